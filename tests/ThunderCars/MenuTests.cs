/*
 * Drives the game through its start-up menu and checks the screen size, fades, music, the world
 * carousel and quitting. Each test builds its own Driver in a using block, so every case starts
 * from a fresh game and ends by disposing it. Keys are fed with Tap and time is advanced with
 * Seconds. State is then read through public members or through Driver.Get, which takes a member
 * name as a string.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace Tests.ThunderCars
{
    public class MenuTests
    {
        [Fact]
        public void StartShowsTheWorldMenuUnderPressStartWithTheMenuMusic()
        {
            using (Driver d = new Driver())
            {
                // One second lets the opening fades settle, so they can be compared with exact 0
                // and 1.
                d.Seconds(1);
                Assert.Equal(1280, d.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(720, d.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Assert.Equal("menuMundo", d.State);
                Assert.Equal(1f, Driver.Get<List<cFondoAnimado>>(d.Tc, "listaFondosMenuBase")[0].Fading);
                Assert.Equal(0f, Driver.Get<cFondo>(d.Tc, "fondoIniciandoNadaMasCargar").Fading);
                Assert.Equal(1f, d.Base.Common.fondoPressStart.Fading);
                Assert.True(Driver.Get<cSound>(d.Tc, "musicaMenu").IsPlaying);
                // The five entries sit 512 apart, cMundo1 (slot 1) shifted 150 to the right.
                float[] x = new float[5];
                for (int i = 0; i < 5; i++)
                    x[i] = Driver.Get<cBoton>(d.Base.ListaMundosTotal[i], "fondoEscenario").Position2D.X;
                Assert.Equal(new float[] { 652, -522, -1034, -1546, -10 }, x);
                Assert.Equal(d.Base.PuntuacionMaxima.ToString(), Driver.Get<cTexto2D>(d.Tc, "textoDistanciaMaximaRecorridaMenu").Texto);
            }
        }

        [Fact]
        public void CarouselMovesOneEntryAtATimeWithinItsLimitsAndSelectOpensTheEntry()
        {
            using (Driver d = new Driver())
            {
                d.ToMenu();
                // Right at the first entry is already at the carousel's limit, so the offset stays
                // 0.
                d.Tap(Keys.Right);
                d.Seconds(1);
                Assert.Equal(0f, d.Base.DesplazamientoActualMenu);
                string[] abre = { "opciones", "logros", "score", "creditos" };
                // Each Left moves one slot of 512, and the entries come up in the order 4, 1, 2,
                // 3. abre names the state each one opens, so the second Left lands on index 1 and
                // X opens logros.
                int[] indice = { 4, 1, 2, 3 };
                for (int i = 0; i < 4; i++)
                {
                    d.Tap(Keys.Left);
                    // Just after the tap the carousel is still travelling; one second later the
                    // remaining offset is back to 0.
                    Assert.NotEqual(0f, d.Base.OffsetRestanteParaObjetivoMenu);
                    d.Seconds(1);
                    Assert.Equal(512f * (i + 1), d.Base.DesplazamientoActualMenu);
                    Assert.Equal(0f, d.Base.OffsetRestanteParaObjetivoMenu);
                    Assert.Equal(indice[i], d.Base.indiceMundoActual);
                    d.Tap(Keys.X);
                    Assert.Equal(abre[i], d.State);
                    d.Seconds(1);
                    d.Tap(Keys.B);
                    Assert.Equal("menuMundo", d.State);
                    d.Seconds(1);
                }
                // A fifth Left goes past the last entry, so the offset stays at 4 × 512 = 2048.
                d.Tap(Keys.Left);
                d.Seconds(1);
                Assert.Equal(2048f, d.Base.DesplazamientoActualMenu);
                // Four Rights tapped in a row still bring the carousel back to index 0 within 1.5
                // seconds.
                for (int i = 0; i < 4; i++)
                    d.Tap(Keys.Right);
                d.Seconds(1.5);
                Assert.Equal(0, d.Base.indiceMundoActual);
                d.Tap(Keys.X);
                Assert.Equal("jugando", d.State);
            }
        }

        [Fact]
        public void BackReturnsToPressStartAndBackThereQuitsSavingTheGame()
        {
            using (Driver d = new Driver())
            {
                d.ToMenu();
                // The best score is set after reaching the menu, so the value written on quitting
                // is known.
                d.Base.PuntuacionMaxima = 1234;
                d.Tap(Keys.Escape);
                Assert.True(d.Base.Common.PressStartActivo);
                d.Tap(Keys.X);
                Assert.Equal("menuMundo", d.State);
                d.Seconds(1);
                d.Tap(Keys.Escape);
                // One more frame after the second Escape lets the save happen before the file is
                // read; its first Int32 holds the best score.
                d.Game.RunOneFrame();
                using (BinaryReader r = new BinaryReader(File.OpenRead(d.File("ThunderCars_0400.savegame"))))
                    Assert.Equal(1234, r.ReadInt32());
            }
        }
    }
}
