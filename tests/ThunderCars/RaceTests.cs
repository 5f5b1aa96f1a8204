/*
 * Plays races through the test driver and checks what the player sees and hears: the start
 * sequence, driving and scoring, day and night, obstacles, the mega boost, running out of fuel,
 * pause, motion blur and the trial banner. Obstacles and the Hit helper reach into the logic's
 * planet list and set non-public fields by name. This lets a test put a chosen obstacle under the
 * car without steering there. Most tests call StartRace first; where ClearObstacles is used, it
 * comes before StartRace.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using LOGICA_NAMESPACE;
using Xunit;

namespace Tests.ThunderCars
{
    public class RaceTests
    {
        static List<cObstaculo> Obstacles(Driver d, int planet)
        {
            // Two lookups by field name: the planet at the given index in ListaPlanetas, then that
            // planet's obstacle list.
            return Driver.Get<List<cObstaculo>>(Driver.Get<List<cPlanetaGenerico>>(d.Logica, "ListaPlanetas")[planet], "listaObstaculos");
        }

        /// <summary>Puts the obstacle, turned into the given type, under the car and lets it act.</summary>
        static void Hit(Driver d, cObstaculo o, cObstaculo.cTipo tipo)
        {
            // The type is changed on the existing obstacle, which is then moved onto the car and
            // updated once against the active cars. Its effect can therefore be asserted right
            // after the call, without running a frame.
            Driver.Set(o, "tipo", tipo);
            o.LocalWorld = Matrix.CreateTranslation(d.Car.WorldPosition);
            o.Update(d.Logica.ListaCochesActivos);
        }

        [Fact]
        public void StartingARaceResetsTheMapBehindTheWhiteOverlayAndTheStartButtonSetsTheCarGoing()
        {
            using (Driver d = new Driver())
            {
                d.ToMenu();
                d.Tap(Keys.X);
                Assert.Equal("jugando", d.State);
                // A fresh race holds 13 planets and a full tank of 100.
                Assert.Equal(13, Driver.Get<List<cPlanetaGenerico>>(d.Logica, "ListaPlanetas").Count);
                Assert.Equal(100f, d.Car.CantidadFuel);
                // The white overlay is still fading in this first frame. It is gone after 1.2
                // seconds, and the explanatory background then shows.
                Assert.True(Driver.Get<cFondo>(d.Tc, "fondoIniciando").Fading > 0);
                d.Seconds(1.2);
                Assert.Equal(0f, Driver.Get<cFondo>(d.Tc, "fondoIniciando").Fading);
                Assert.Equal(1f, d.Base.FondoExplicativo.Fading);
                // The first Space leaves the car stopped. Only a second Space, a second later,
                // sets it moving, with the engine sound and race music playing and the menu music
                // stopped.
                d.Tap(Keys.Space);
                Assert.Equal("parado", Driver.Get<object>(d.Car, "estado").ToString());
                d.Seconds(1);
                d.Tap(Keys.Space);
                Assert.Equal("enMovimiento", Driver.Get<object>(d.Car, "estado").ToString());
                Assert.True(d.Base.SonidoMotorMovimiento.IsPlaying);
                Assert.True(Driver.Get<cSound>(d.Tc, "musicaJuego").IsPlaying);
                Assert.False(Driver.Get<cSound>(d.Tc, "musicaMenu").IsPlaying);
            }
        }

        [Fact]
        public void DrivingGrowsDistanceAndScoreChangesLaneAndShowsTheHud()
        {
            using (Driver d = new Driver())
            {
                d.ClearObstacles();
                d.StartRace();
                // The field of view is read before driving, so it can be shown to widen over five
                // seconds of movement.
                float fov = d.Car.Camera.FOV;
                d.Seconds(5);
                Assert.True(d.Base.DistanciaActualRecorrida > 0);
                Assert.True(d.Base.PuntuacionActual > 0);
                Assert.True(d.Car.Camera.FOV > fov);
                // The HUD casts score and fuel to int, so a score of 123.7 shows as POINTS: 123.
                Assert.Equal("MULTIPLIER: x1   POINTS: " + (int)d.Base.PuntuacionActual, Driver.Get<cTexto2D>(d.Car, "textoInformacionA").Texto);
                Assert.Equal("\nFUEL: " + (int)d.Car.CantidadFuel, Driver.Get<cTexto2D>(d.Car, "textoInformacionB").Texto);

                float score = d.Base.PuntuacionActual;
                d.Run(1);
                // The test expects one frame to add a thousandth of the total distance to the
                // score, to two decimals; at 2000 m that is +2.
                Assert.Equal(score + 0.001f * d.Base.DistanciaActualRecorrida, d.Base.PuntuacionActual, 2);

                // Holding Left for three seconds leaves the lane angle at exactly 12.
                d.Seconds(3, Keys.Left);
                Assert.Equal(12f, Driver.Get<float>(d.Car, "rotacionZEnPlaneta"));
                object animaciones = Driver.Get<object>(Driver.Get<object>(d.Car, "avatar"), "manejadorAnimaciones");
                // One frame with Right held switches the avatar's current animation to derecha.
                d.Run(1, Keys.Right);
                Assert.Equal("derecha", Driver.Get<object>(animaciones, "actual").ToString());
            }
        }

        [Fact]
        public void TheSkyTurnsFromDayToNightAndTheLightMapIsBuiltEachFrame()
        {
            using (Driver d = new Driver())
            {
                d.StartRace();
                // HoraDelDia starts below 0.3 and passes 0.9 after twenty seconds of race.
                Assert.True(d.Base.HoraDelDia < 0.3f);
                d.Seconds(20);
                Assert.True(d.Base.HoraDelDia > 0.9f);
                d.Draw();
                Assert.IsType<RenderTarget2D>(Driver.Get<Texture2D>(Driver.Get<cManejadorIluminacion2D>(d.Tc, "manejadorIluminacion"), "texturaForzada"));
            }
        }

        [Fact]
        public void ObstaclesActOnTheCarTheyAreUnder()
        {
            using (Driver d = new Driver())
            {
                d.ClearObstacles();
                d.StartRace();
                d.Seconds(2);
                List<cObstaculo> o = Obstacles(d, 0);
                // A wall and a mine ahead of the car stay on the track.
                Driver.PickOnly(o[5], cObstaculo.cTipo.muro);
                Driver.PickOnly(o[6], cObstaculo.cTipo.mina);
                // After a frame, both obstacles keep a zero destruction offset. These tests tell a
                // standing obstacle from a knocked-away one this way; the coin and the mine later
                // show offsets above 1000.
                d.Run(1);
                Assert.Equal(Vector3.Zero, Driver.Get<Vector3>(o[5], "offsetPorDestruccion"));
                Assert.Equal(Vector3.Zero, Driver.Get<Vector3>(o[6], "offsetPorDestruccion"));

                // Fuel is set to 50 so the coin's gain shows below the 100 top: 50 becomes 53, and
                // the score gains 100.
                Driver.Set(d.Car, "cantidadFuel", 50f);
                float score = d.Base.PuntuacionActual;
                Hit(d, o[0], cObstaculo.cTipo.moneda);
                Assert.Equal(53f, d.Car.CantidadFuel);
                Assert.Equal(score + 100, d.Base.PuntuacionActual);
                Assert.True(Driver.Get<Vector3>(o[0], "offsetPorDestruccion").Length() > 1000);
                Assert.True(d.Base.SonidoMoneda.IsPlaying);

                Hit(d, o[1], cObstaculo.cTipo.flechaVelocidad);
                Assert.True(d.Car.TurboActivado);

                // The hard ramp needs half a second of frames before the car's height rises above
                // 0.
                Hit(d, o[2], cObstaculo.cTipo.rampaDificil);
                d.Seconds(0.5);
                Assert.True(d.Car.AlturaActual > 0);

                // A barrel starts the first screen splash fading in.
                Hit(d, o[3], cObstaculo.cTipo.barril);
                Assert.True(Driver.Get<List<cFondo>>(Driver.Get<object>(d.Car, "manejadorManchasPantalla"), "listaManchasPantalla")[0].Fading > 0);

                // A second of driving gives a nonzero speed to compare against; the oil stain
                // halves it at once, checked to three decimals.
                d.Seconds(1);
                float speed = d.Car.GetVelocidadMovimientoActual();
                Hit(d, o[4], cObstaculo.cTipo.manchaAceite);
                Assert.Equal(0.5f * speed, d.Car.GetVelocidadMovimientoActual(), 3);
                Assert.True(d.Base.SonidoManchaDerrape.IsPlaying);

                // A second pass over the same obstacle within its cooldown does nothing.
                Driver.Set(d.Car, "cantidadFuel", 50f);
                Hit(d, o[0], cObstaculo.cTipo.moneda);
                Assert.Equal(50f, d.Car.CantidadFuel);

                // Obstacles 5 and 6 have not touched the car before, so no cooldown applies to
                // them.
                Hit(d, o[5], cObstaculo.cTipo.muro);
                Assert.True(d.Base.SonidoGolpeMuro.IsPlaying);
                // The mine is gone once it has gone off.
                Hit(d, o[6], cObstaculo.cTipo.mina);
                Assert.True(d.Base.SonidoExplosionMina.IsPlaying);
                Assert.True(Driver.Get<Vector3>(o[6], "offsetPorDestruccion").Length() > 1000);
            }
        }

        [Fact]
        public void AFullBoostFiredWithTheStartButtonJumpsToTheNextPlanet()
        {
            using (Driver d = new Driver())
            {
                d.StartRace();
                // A counter of 100 fills the bar. Two frames later the bar shows
                // fondoBarraBoost_10 and the full-bar sound plays.
                d.Base.ContadorMegaBoostActual = 100;
                d.Run(2);
                Assert.Equal("fondoBarraBoost_10", d.Base.FondoBarraBoost.TextureName);
                Assert.True(d.Base.SonidoBarraATope.IsPlaying);
                float score = d.Base.PuntuacionActual;
                // The car's X rotation on the planet is zeroed before Space fires the boost. The
                // jump then reaches planet 1, raises the multiplier to 2 and adds at least 1000
                // points.
                Driver.Set(d.Car, "rotacionXEnPlaneta", 0f);
                d.Run(1, Keys.Space);
                Assert.Equal(1, d.Car.IndicePlanetaActual);
                Assert.Equal(2, d.Base.MultiplicadorActual);
                Assert.True(d.Base.PuntuacionActual >= score + 1000);
                Assert.True(d.Base.SonidoSuperSalto.IsPlaying);
            }
        }

        [Fact]
        public void RunningOutOfFuelEndsTheRaceIntoTheSummaryWhoseButtonsRestartOrLeave()
        {
            using (Driver d = new Driver())
            {
                d.StartRace();
                d.Seconds(3);
                // Almost no fuel after three seconds of driving runs out within two seconds and
                // ends the game in the summary state.
                Driver.Set(d.Car, "cantidadFuel", 0.01f);
                d.Seconds(2);
                Assert.True(d.Logica.PartidaTerminada);
                Assert.Equal("resumen", d.RaceState);
                // Another 2.5 seconds lets the summary fill in. The guest's best score is then in
                // table 0, and text A matches the online highscores text.
                d.Seconds(2.5);
                Assert.Equal("ACTUAL POINTS: " + (int)d.Base.PuntuacionActual, Driver.Get<cTexto2D>(d.Tc, "contenedorTextoResumenB").Texto);
                Assert.Contains(d.Tc.mScores.GetEntries(0), e => e.Gamertag == "Guest" && e.Score == d.Base.PuntuacionMaxima);
                Assert.Equal(d.Tc.GetTextoOnlineHighscores(), Driver.Get<cTexto2D>(d.Tc, "contenedorTextoResumenA").Texto);

                // Y restarts the race. It passes through reiniciando and, after 2.5 seconds, is
                // stopped again with a full tank.
                d.Tap(Keys.Y);
                Assert.Equal("reiniciando", d.RaceState);
                d.Seconds(2.5);
                Assert.Equal("parado", d.RaceState);
                Assert.Equal(100f, d.Car.CantidadFuel);

                // The fuel runs out a second time, and seven seconds cover the run-out and the
                // summary. B then leaves to the menu, by which time both the game save and the
                // score save exist.
                Driver.Set(d.Car, "cantidadFuel", 0.01f);
                d.Tap(Keys.Space);
                d.Seconds(7);
                d.Tap(Keys.B);
                Assert.Equal("menuMundo", d.State);
                Assert.True(File.Exists(d.File("ThunderCars_0400.savegame")));
                Assert.True(File.Exists(d.File("ThunderCars_Score_0400.savegame")));
                d.Seconds(1);
                // One second after leaving, the menu music plays and the stopped-engine sound is
                // silent.
                Assert.True(Driver.Get<cSound>(d.Tc, "musicaMenu").IsPlaying);
                Assert.False(d.Base.SonidoMotorParado.IsPlaying);
            }
        }

        [Fact]
        public void PauseShowsTheDistanceAndItsButtonsContinueRestartOrEnd()
        {
            using (Driver d = new Driver())
            {
                d.StartRace();
                d.Seconds(2);
                d.Tap(Keys.Escape);
                Assert.True(d.Base.EnPausa);
                // The distance is read once paused and must stay the same over a second of paused
                // frames. The pause text shows it followed by " m".
                float distance = d.Base.DistanciaActualRecorrida;
                d.Seconds(1);
                Assert.Equal(distance, d.Base.DistanciaActualRecorrida);
                Assert.Equal(distance + " m", Driver.Get<cTexto2D>(d.Tc, "textoPausa").Texto);
                // X continues, A restarts and B ends the race into the summary; each is reached
                // through its own Escape.
                d.Tap(Keys.X);
                Assert.False(d.Base.EnPausa);

                d.Tap(Keys.Escape);
                d.Tap(Keys.A);
                Assert.Equal("reiniciando", d.RaceState);
                // Three seconds let the restart finish before the game is paused again.
                d.Seconds(3);

                d.Tap(Keys.Escape);
                d.Tap(Keys.B);
                Assert.Equal("resumen", d.RaceState);
            }
        }

        [Fact]
        public void TheDrawRunsTheRaceThroughMotionBlur()
        {
            using (Driver d = new Driver())
            {
                d.StartRace();
                d.Seconds(1);
                Assert.True(d.Tc.MotionBlurActivado);
                d.Draw();
                RenderTarget2D acumulado = Driver.Get<RenderTarget2D>(d.Tc, "rtAcumulado");
                // The accumulation target must hold at least one pixel with nonzero alpha after
                // the draw.
                Color[] pixels = new Color[acumulado.Width * acumulado.Height];
                acumulado.GetData(pixels);
                Assert.Contains(pixels, p => p.A > 0);
                Color[] pantalla = new Color[1];
                // The centre pixel of the 1280 × 720 back buffer, at 640, 360, must not be black.
                d.Game.GraphicsDevice.GetBackBufferData(new Rectangle(640, 360, 1, 1), pantalla, 0, 1);
                Assert.NotEqual(Color.Black, pantalla[0]);
            }
        }

        [Fact]
        public void InTrialTheBannerSlidesInAfterFortySecondsOfRace()
        {
            using (Driver d = new Driver())
            {
                d.StartRace();
                // The trial banner waits at y 640 through 36 seconds and starts moving within the
                // next 1.5 seconds. It rests at -384 two seconds after that.
                Assert.Equal(640f, d.Base.FondoLimitacionTrialMode.Position2DY);
                d.Seconds(36);
                Assert.Equal(640f, d.Base.FondoLimitacionTrialMode.Position2DY);
                d.Seconds(1.5);
                Assert.True(d.Base.FondoLimitacionTrialMode.Position2DY < 640f);
                d.Seconds(2);
                Assert.Equal(-384f, d.Base.FondoLimitacionTrialMode.Position2DY);
            }
        }
    }
}
