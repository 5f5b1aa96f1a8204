/*
 * Checks the screens opened from the menu carousel (achievements, scores, credits and options),
 * along with saving and reloading, the guest notice, trial purchase and posting a score from the
 * race summary. Open walks the carousel to an entry and opens it. Tests of persistence keep the
 * first driver's Data and build a second Driver from it after the first is disposed; the second
 * game then reads what the first wrote. LogroDePrueba is an achievement whose outcome the test
 * sets by hand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using SpynDoctor;
using Xunit;

namespace Tests.ThunderCars
{
    public class ScreenTests
    {
        /// <summary>Moves the menu to the entry of the given index and opens it.</summary>
        static void Open(Driver d, int index)
        {
            d.ToMenu();
            // These are the Left taps needed per entry index, from the carousel order 0, 4, 1, 2,
            // 3. Index 1 needs two taps, index 4 only one.
            int[] lefts = { 0, 2, 3, 4, 1 };
            for (int i = 0; i < lefts[index]; i++)
                d.Tap(Keys.Left);
            // One second lets the carousel stop before X opens the entry; the next second lets the
            // screen fade in.
            d.Seconds(1);
            d.Tap(Keys.X);
            d.Seconds(1);
        }

        /// <summary>An achievement whose check is passed once Pasa is set.</summary>
        class LogroDePrueba : cLogroGenerico
        {
            public bool Pasa;
            public LogroDePrueba(cBase b) : base(b) { Descripcion = "Test achievement"; }
            /// <summary>
            /// Each check copies Pasa into Obtenido, so the achievement stays unobtained until the
            /// test sets Pasa.
            /// </summary>
            protected override void TestComprobacion() { Obtenido = Pasa; }
        }

        [Fact]
        public void AchievementsListTheirRowsInOrderHidingTheHiddenOnesAndKeepWhatIsObtained()
        {
            using (Driver d = new Driver())
            {
                Open(d, 1);
                Assert.Equal("logros", d.State);
                cPantallaMenu pantalla = Driver.Get<cPantallaMenu>(d.Tc, "pantallaLogros");
                Assert.Equal(1f, pantalla.Fading);
                List<cLogroGenerico> logros = Driver.Get<List<cLogroGenerico>>(d.Tc, "logros");
                // There are thirty-one built-in achievements, from cLogro1 to cLogro31. Row 22 is
                // hidden, and its row text comes from a non-public property read by reflection.
                Assert.Equal(31, logros.Count);
                Assert.IsType<cLogro1>(logros[0]);
                Assert.IsType<cLogro31>(logros[30]);
                Assert.Equal("Unlock world 2", Driver.Get<string>(logros[0], "Descripcion"));
                Assert.Equal("??? (hidden)", (string)typeof(cLogroGenerico).GetProperty("TextoFila", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(logros[22]));

                LogroDePrueba nuevo = new LogroDePrueba(d.Base);
                d.Tc.AddLogro(nuevo);
                d.Seconds(1);
                // Once added with Pasa still false, the achievement is not shown after a second of
                // checks.
                Assert.Null(Driver.Get<cLogroGenerico>(d.Tc, "logroEnPantalla"));
                nuevo.Pasa = true;
                // Two frames after Pasa is set, the new achievement is on screen and already
                // written to its save file.
                d.Run(2);
                Assert.Same(nuevo, Driver.Get<cLogroGenerico>(d.Tc, "logroEnPantalla"));
                using (BinaryReader r = new BinaryReader(File.OpenRead(d.File("ThunderCars_Logros_0400.savegame"))))
                {
                    // The file starts with a count: 32, the 31 built-in achievements plus the
                    // added one. Skipping 31 bytes reaches the added one's flag, so the test
                    // expects one byte per earlier achievement.
                    Assert.Equal(32, r.ReadInt32());
                    r.BaseStream.Seek(31, SeekOrigin.Current);
                    Assert.True(r.ReadBoolean());
                }
                // 3.5 seconds later the achievement notice is gone.
                d.Seconds(3.5);
                Assert.Null(Driver.Get<cLogroGenerico>(d.Tc, "logroEnPantalla"));

                d.Tap(Keys.B);
                Assert.Equal("menuMundo", d.State);
            }
        }

        [Fact]
        public void ScoresAreBestFirstWithTheNewHighScoreAndSurviveInTheirFile()
        {
            string data;
            using (Driver d = new Driver())
            {
                // Data is kept so the second driver below reopens the same saves.
                data = d.Data;
                Open(d, 2);
                Assert.Equal("score", d.State);
                List<TopScoreEntry> tabla = d.Tc.mScores.GetEntries(0);
                Assert.Equal(10, tabla.Count);
                Assert.Equal("RacerCharlie", tabla[0].Gamertag);
                for (int i = 1; i < tabla.Count; i++)
                    Assert.True(tabla[i - 1].Score >= tabla[i].Score);
                // 40000 lies below 46430 and 43347 and above the rest, so Guest lands at index 2.
                // tabla was fetched before the call, so the test relies on GetEntries returning
                // the live table.
                d.Base.AddNewHighScore(40000);
                Assert.Equal("Guest", tabla[2].Gamertag);
                Assert.StartsWith("1. RacerCharlie  46430\n2. RacerDelta  43347\n3. Guest  40000\n", d.Tc.GetTextoOnlineHighscores());
                // The scores are written to disk here, so the second driver reads 40000 back at
                // index 2.
                d.Tc.SaveScoresInDisk();
                d.Tap(Keys.B);
                Assert.Equal("menuMundo", d.State);
            }
            using (Driver d = new Driver(data))
                Assert.Equal(40000, d.Tc.mScores.GetEntries(0)[2].Score);
        }

        [Fact]
        public void CreditsShowTheirBackgroundAndBackReturns()
        {
            using (Driver d = new Driver())
            {
                Open(d, 3);
                Assert.Equal("creditos", d.State);
                Assert.Equal(1f, Driver.Get<cPantallaMenu>(d.Tc, "pantallaCreditos").Fading);
                // Escape works as back on this screen, and the credits screen fades to 0 within a
                // second.
                d.Tap(Keys.Escape);
                Assert.Equal("menuMundo", d.State);
                d.Seconds(1);
                Assert.Equal(0f, Driver.Get<cPantallaMenu>(d.Tc, "pantallaCreditos").Fading);
            }
        }

        [Fact]
        public void OptionsSwitchMusicAndEffectsKeepTheSwitchesAndDeleteTheSavedData()
        {
            string data;
            using (Driver d = new Driver())
            {
                data = d.Data;
                Open(d, 4);
                Assert.Equal("opciones", d.State);
                cSound musica = Driver.Get<cSound>(d.Tc, "musicaMenu");
                // X turns music off: the menu music's instance volume drops to 0 while the coin
                // sound stays at 1. Y then turns effects off.
                d.Tap(Keys.X);
                Assert.False(d.Base.MusicaActivada);
                Assert.Equal(0f, Driver.Get<Microsoft.Xna.Framework.Audio.SoundEffectInstance>(musica, "instancia").Volume);
                Assert.Equal(1f, Driver.Get<Microsoft.Xna.Framework.Audio.SoundEffectInstance>(d.Base.SonidoMoneda, "instancia").Volume);
                d.Tap(Keys.Y);
                Assert.False(d.Base.EfectosActivados);
                // A nonzero distance makes the delete with A show up as a reset to 0. The game
                // save file still exists afterwards.
                d.Base.NumKilometrosRecorridosDesdeElPrincipio = 7;
                d.Tap(Keys.A);
                Assert.Equal(0, d.Base.NumKilometrosRecorridosDesdeElPrincipio);
                Assert.True(File.Exists(d.File("ThunderCars_0400.savegame")));
                d.Tap(Keys.B);
                Assert.Equal("menuMundo", d.State);
            }
            using (Driver d = new Driver(data))
            {
                // The reloaded game keeps both switches off.
                Assert.False(d.Base.MusicaActivada);
                Assert.False(d.Base.EfectosActivados);
            }
        }

        [Fact]
        public void TheBestScoreSurvivesQuittingAndShowsInTheMenuRecord()
        {
            string data;
            using (Driver d = new Driver())
            {
                data = d.Data;
                // A fresh game starts with no game save on disk.
                Assert.False(File.Exists(d.File("ThunderCars_0400.savegame")));
                d.ToMenu();
                d.Base.PuntuacionMaxima = 4321;
                // The first Escape returns to press start and the second quits and saves. The
                // extra frame lets the save complete before disposal.
                d.Tap(Keys.Escape);
                d.Tap(Keys.Escape);
                d.Game.RunOneFrame();
            }
            using (Driver d = new Driver(data))
            {
                Assert.Equal(4321, d.Base.PuntuacionMaxima);
                d.ToMenu();
                Assert.Equal("4321", Driver.Get<cTexto2D>(d.Tc, "textoDistanciaMaximaRecorridaMenu").Texto);
            }
        }

        [Fact]
        public void StartSignsInAsAGuestAndTheGamepadNoticeFollowsThePlayingController()
        {
            using (Driver d = new Driver())
            {
                // X on the very first frame leaves the press-start screen up while the state
                // already reads menuMundo.
                d.Tap(Keys.X);
                Assert.True(d.Base.Common.PressStartActivo);
                Assert.Equal("menuMundo", d.State);
                d.ToMenu();
                Assert.False(d.Base.Common.PressStartActivo);
                // After ToMenu the player is a guest: its notice shows, the profile manager is off
                // and the gamepad notice is hidden.
                Assert.True(d.Base.EsInvitado);
                Assert.Equal(1f, d.Base.Common.fondoEresUnGuest.Fading);
                Assert.False(d.Tc.ProfileManagerActivado);
                Assert.Equal(0f, d.Base.Common.fondoInsertarGamepad.Fading);
                // With the playing controller set to 0, one frame brings up the insert-gamepad
                // notice.
                d.Base.MandoJugando = 0;
                d.Run(1);
                Assert.Equal(1f, d.Base.Common.fondoInsertarGamepad.Fading);
            }
        }

        [Fact]
        public void ThePurchaseButtonOpensTheMarketplaceAndTheGameStaysATrial()
        {
            using (Driver d = new Driver())
            {
                d.ToMenu();
                Assert.True(d.Base.GuideIsTrialModeWithTimer);
                Assert.Equal(1f, d.Base.Common.botonPurchase.Fading);
                // In trial mode, Y shows the locked notice. It fades out within three seconds and
                // the game remains a trial.
                d.Tap(Keys.Y);
                Assert.Equal(1f, d.Base.Common.fondoLockedInDemo.Fading);
                d.Seconds(3);
                Assert.True(d.Base.GuideIsTrialModeWithTimer);
                Assert.Equal(0f, d.Base.Common.fondoLockedInDemo.Fading);
            }
        }

        [Fact]
        public void WhenBoughtThePurchaseButtonHides()
        {
            // The trial flag is a non-public static field of the Guide type in cBase's assembly.
            // It is set through reflection so that the game starts as bought.
            FieldInfo trial = typeof(cBase).Assembly.GetType("Microsoft.Xna.Framework.GamerServices.Guide").GetField("isTrialMode", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                trial.SetValue(null, false);
                using (Driver d = new Driver())
                {
                    d.ToMenu();
                    Assert.False(d.Base.GuideIsTrialModeWithTimer);
                    Assert.Equal(0f, d.Base.Common.botonPurchase.Fading);
                }
            }
            finally
            {
                // The flag is restored in finally, so later tests in the same process still start
                // in trial mode even when an assertion fails.
                trial.SetValue(null, true);
            }
        }

        [Fact]
        public void ThePostButtonOfTheSummaryPostsTheScoreWhileTheSummaryWaits()
        {
            using (Driver d = new Driver())
            {
                d.StartRace();
                Driver.Set(d.Car, "cantidadFuel", 0.01f);
                // Six seconds are enough for the near-empty tank to run out and reach the summary.
                d.Seconds(6);
                Assert.Equal("resumen", d.RaceState);
                // LeftControl opens the posting screen, and Y there keeps the summary as it is. A
                // posts and closes it, writing the best score with a trailing newline to
                // TwitterPosts.txt.
                d.Tap(Keys.LeftControl);
                Assert.True(d.Tc.TwitterManagerActivado);
                d.Tap(Keys.Y);
                Assert.Equal("resumen", d.RaceState);
                d.Tap(Keys.A);
                Assert.False(d.Tc.TwitterManagerActivado);
                Assert.Equal("resumen", d.RaceState);
                Assert.Equal("My best score in the race: " + d.Base.PuntuacionMaxima + " points!\n", File.ReadAllText(d.File("TwitterPosts.txt")));
            }
        }
    }
}
