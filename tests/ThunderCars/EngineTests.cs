/*
 * Exercises ThunderCars engine pieces and game rules through Driver: timers, splines and straight
 * lines, fading, texture naming, obstacle picking, fuel burn, the save file and the local score
 * table. Engine objects are built on the game's base object. The expected values here show that
 * each Update or fade step advances by a fixed 1/60 s, whatever the game's own frames did, and the
 * numbers below are traced from that.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using LOGICA_NAMESPACE;
using SpynDoctor;
using Xunit;

namespace Tests.ThunderCars
{
    public class EngineTests
    {
        [Fact]
        public void TimersCountDownInSecondsToZero()
        {
            using (Driver d = new Driver())
            {
                cTimer t = new cTimer(d.Base);
                Assert.True(t.GetZero());
                t.ActualTime = 0.5f;
                // Fifteen game frames pass, yet the next Update takes off only 1/60 s (0.5 to
                // about 0.4833), so the timer does not catch up on frames it was not updated for.
                d.Run(15);
                t.Update();
                Assert.Equal(0.5f - 1 / 60f, t.ActualTime, 4);
                // Forty more updates would take off 40/60 s, more than the 0.483 left; the time
                // stops at exactly 0 rather than going negative.
                for (int i = 0; i < 40; i++)
                    t.Update();
                Assert.True(t.GetZero());
                Assert.Equal(0f, t.ActualTime);
                // Setting a negative time reads back as 0.
                t.ActualTime = -3;
                Assert.Equal(0f, t.ActualTime);
            }
        }

        [Fact]
        public void SplinesWalkTheirPointsAtSegmentsPerSecond()
        {
            using (Driver d = new Driver())
            {
                cSpline s = new cSpline(d.Base);
                s.AddPoint(Vector3.Zero, false);
                s.AddPoint(new Vector3(180, 400, 0), false);
                s.AddPoint(new Vector3(360, 0, 0), true);
                // At speed 2, thirty updates are 30/60 × 2 = 1 segment, which lands on the middle
                // point with the end not yet reached.
                for (int i = 0; i < 30; i++)
                    s.UpdateUntilEnd(2);
                Assert.False(s.EndState);
                Assert.True(Vector3.Distance(new Vector3(180, 400, 0), s.GetActualPoint()) < 0.01f);
                // Forty more bring the total to 70/60 × 2 ≈ 2.33 segments, past the two the path
                // has, so UpdateUntilEnd stops exactly on the last point.
                for (int i = 0; i < 40; i++)
                    s.UpdateUntilEnd(2);
                Assert.True(s.EndState);
                Assert.Equal(new Vector2(360, 0), s.GetActualPoint2D());
                s.Restart();
                Assert.Equal(Vector3.Zero, s.GetActualPoint());
                // Ninety updates are 3 segments' worth; Update does not stop at the end, and the
                // point comes back to the middle point.
                for (int i = 0; i < 90; i++)
                    s.Update(2);
                Assert.False(s.EndState);
                Assert.True(Vector3.Distance(new Vector3(180, 400, 0), s.GetActualPoint()) < 0.01f);

                cRecta r = new cRecta(d.Base);
                r.setAB2D(new Vector2(512, -384), new Vector2(100, -150));
                r.UpdateUntilEnd(2);
                Vector2 p = r.GetActualPoint2D();
                // After one step the point must lie on the line through A and B: the cross product
                // of (p − A) and (B − A) is zero to one decimal.
                Assert.Equal(0, (p.X - 512) * (-150 + 384) - (p.Y + 384) * (100 - 512), 1);
                // A very large speed must stop exactly on B rather than overshoot.
                r.UpdateUntilEnd(999999);
                Assert.True(r.EndState);
                Assert.Equal(new Vector2(100, -150), r.GetActualPoint2D());
            }
        }

        [Fact]
        public void FadingChangesPerSecondWithinZeroAndOne()
        {
            using (Driver d = new Driver())
            {
                cFondo f = new cFondo(d.Base, "blanco", Vector2.Zero, Vector2.One, cPrefijo.cTipoPrefijo.NO);
                Assert.Equal(1f, f.Fading);
                // A fade of 2 a second takes off 2/60 per call, 1 to about 0.9667. Sixty more
                // calls would take off 2, but the value stops at 0, and setting 5 reads back 1, so
                // fading stays within 0 and 1.
                f.DecrementarFading(2);
                Assert.Equal(1 - 2 / 60f, f.Fading, 4);
                for (int i = 0; i < 60; i++)
                    f.DecrementarFading(2);
                Assert.Equal(0f, f.Fading);
                f.Fading = 5;
                Assert.Equal(1f, f.Fading);
                cTexto2D t = new cTexto2D(d.Base);
                t.Fading = 0;
                // Increasing from 0 at 9 a second gives 9/60 = 0.15 after one call.
                t.IncrementarFading(9);
                Assert.Equal(9 / 60f, t.Fading, 4);
            }
        }

        [Fact]
        public void TextureNamesTakeTheSuffixOfTheirPrefixType()
        {
            using (Driver d = new Driver())
            {
                // Idioma and Comun names both get the _EN suffix, while bothPrefix leaves the name
                // as given.
                Assert.Equal("fondoPausa_EN", new cFondo(d.Base, "fondoPausa", Vector2.Zero, Vector2.One, cPrefijo.cTipoPrefijo.Idioma).TextureName);
                Assert.Equal("fondoIniciando_EN", new cFondo(d.Base, "fondoIniciando", Vector2.Zero, Vector2.One, cPrefijo.cTipoPrefijo.Comun).TextureName);
                Assert.Equal("fondoHud", new cFondo(d.Base, "fondoHud", Vector2.Zero, Vector2.One, cPrefijo.cTipoPrefijo.bothPrefix).TextureName);
                cFondoAnimado a = new cFondoAnimado(d.Base, "fondoMiniMapa_7", Vector2.Zero, Vector2.One, 3, cPrefijo.cTipoPrefijo.AUTO, true);
                // The animated name of three frames starts at frame 1 with _EN. Six updates move
                // it to frame 3, and two more wrap it back to 1.
                Assert.Equal("fondoMiniMapa_7_1_EN", a.TextureName);
                d.Run(1);
                for (int i = 0; i < 6; i++)
                    a.Update(24);
                Assert.Equal("fondoMiniMapa_7_3_EN", a.TextureName);
                a.Update(24);
                a.Update(24);
                Assert.Equal("fondoMiniMapa_7_1_EN", a.TextureName);
            }
        }

        [Fact]
        public void ObstaclesArePickedByTheirPlanetsWeights()
        {
            using (Driver d = new Driver())
            {
                List<cPlanetaGenerico> planetas = Driver.Get<List<cPlanetaGenerico>>(d.Logica, "ListaPlanetas");
                HashSet<string> tipos = new HashSet<string>();
                foreach (cObstaculo o in Driver.Get<List<cObstaculo>>(planetas[0], "listaObstaculos"))
                {
                    // Twenty picks for each of the first planet's obstacles must yield exactly
                    // these three types and no other.
                    for (int i = 0; i < 20; i++)
                    {
                        o.GenerarNuevoAleatorio(Vector3.Zero);
                        tipos.Add(Driver.Get<object>(o, "tipo").ToString());
                    }
                }
                Assert.Equal(new HashSet<string> { "flechaVelocidad", "moneda", "nada" }, tipos);

                cObstaculo uno = Driver.Get<List<cObstaculo>>(planetas[3], "listaObstaculos")[0];
                // With cono weighted alone, the pick must be cono. With its weight then set to 0,
                // every weight is zero, and a new pick leaves the type at cono.
                Driver.PickOnly(uno, cObstaculo.cTipo.cono);
                Assert.Equal(cObstaculo.cTipo.cono, Driver.Get<cObstaculo.cTipo>(uno, "tipo"));
                uno.CambiarProbabilidad(cObstaculo.cTipo.cono, 0);
                uno.GenerarNuevoAleatorio(Vector3.Zero);
                Assert.Equal(cObstaculo.cTipo.cono, Driver.Get<cObstaculo.cTipo>(uno, "tipo"));
            }
        }

        [Fact]
        public void FuelBurnsOnAPlanetButNotDuringAJump()
        {
            using (Driver d = new Driver())
            {
                // Every obstacle is set to nada first so that no coin or arrow changes the fuel
                // during the race.
                d.ClearObstacles();
                d.StartRace();
                d.Seconds(3);
                float fuel = d.Car.CantidadFuel;
                d.Seconds(1);
                // After three seconds of racing, one more second must burn 0.0018 × 1000 = 1.8
                // units, to one decimal.
                Assert.Equal(fuel - 0.0018f * 1000, d.Car.CantidadFuel, 1);
                d.Base.ContadorMegaBoostActual = 100;
                Driver.Set(d.Car, "rotacionXEnPlaneta", 0f);
                // With the boost counter filled and the car's rotation on the planet set to 0, one
                // update with Space held starts the jump, during which no fuel must burn for a
                // second.
                d.Run(1, Microsoft.Xna.Framework.Input.Keys.Space);
                fuel = d.Car.CantidadFuel;
                d.Seconds(1);
                Assert.Equal(fuel, d.Car.CantidadFuel);
            }
        }

        [Fact]
        public void TheSaveGameIsTheBestScoreAndFortyPlaceholders()
        {
            using (Driver d = new Driver())
            {
                d.Base.PuntuacionMaxima = 99;
                d.Tc.SaveSaveGamesInDisk();
                byte[] bytes = File.ReadAllBytes(d.File("ThunderCars_0400.savegame"));
                // 164 bytes is the best score as a 4-byte int followed by forty 4-byte
                // placeholders: 4 + 40 × 4.
                Assert.Equal(164, bytes.Length);
                Assert.Equal(99, System.BitConverter.ToInt32(bytes, 0));
                d.Base.PuntuacionMaxima = 0;
                using (BinaryReader r = new BinaryReader(new MemoryStream(bytes)))
                {
                    d.Tc.ReadSaveGameData(r);
                    // Reading the file back must consume all 164 bytes and restore the score of
                    // 99.
                    Assert.Equal(164, r.BaseStream.Position);
                }
                Assert.Equal(99, d.Base.PuntuacionMaxima);
            }
        }

        [Fact]
        public void TheScoreTableKeepsThePlayersBestAndIgnoresAFileOfAnotherVersion()
        {
            string data;
            using (Driver d = new Driver())
            {
                data = d.Data;
                d.Base.AddNewHighScore(40000);
                d.Base.AddNewHighScore(20000);
                d.Base.AddNewHighScore(45000);
                List<TopScoreEntry> tabla = d.Tc.mScores.GetEntries(0);
                // Three scores leave 11 entries with Guest second at 45000, so the table already
                // holds other entries and keeps only Guest's best of the three.
                Assert.Equal(11, tabla.Count);
                Assert.Equal("Guest", tabla[1].Gamertag);
                Assert.Equal(45000, tabla[1].Score);
                // The scores are saved marked as version 8, which a freshly started game does not
                // take.
                d.Base.VersionOnlineHighscores = 8;
                d.Tc.SaveScoresInDisk();
            }
            // A fresh game on the same data folder reads the saved scores; Guest must be missing,
            // so the file of the other version was ignored.
            using (Driver d = new Driver(data))
                Assert.DoesNotContain(d.Tc.mScores.GetEntries(0), e => e.Gamertag == "Guest");
        }
    }
}
