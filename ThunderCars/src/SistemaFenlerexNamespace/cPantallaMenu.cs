/*
 * Menu screens that fade in and out around their own content. Update is called each frame with
 * whether the screen is the current one and moves the fading of both frames up or down. Only once
 * the background is fully shown does it run the subclass's UpdateContenido and check for leaving.
 * Draw paints the background, then the subclass's DrawContenido at the background's fading, then
 * the top frame. The achievement, score and option screens fill in those two hooks, and the
 * options screen flips the base's switches and saves them through the sub-game.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SpynDoctor;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A screen of the world menu (achievements, scores, credits, options): its background and top
    /// frame fade in while it is the current screen and out otherwise, and Back (or B) leaves it
    /// once it shows in full.
    /// </summary>
    public class cPantallaMenu
    {
        protected cBase dBase;
        cFondo fondo;
        cFondo fondoSuperior;

        public cPantallaMenu(cBase dBase, string nombreFondo)
        {
            this.dBase = dBase;
            fondo = new cFondo(dBase, nombreFondo, new Vector2(512, -384), new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.Idioma);
            fondoSuperior = new cFondo(dBase, nombreFondo + "Superior", new Vector2(512, -384), new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.Idioma);
            fondo.Fading = 0;
            fondoSuperior.Fading = 0;
        }

        /// <summary>
        /// Only the background is read, since Update gives both frames the same steps.
        /// </summary>
        public float Fading
        {
            get { return fondo.Fading; }
        }

        /// <summary>
        /// True when the player leaves the screen.
        /// </summary>
        public bool Update(bool activa)
        {
            // An inactive screen only fades out and never reports leaving, even if Back is
            // pressed.
            if (!activa)
            {
                fondo.DecrementarFading(2);
                fondoSuperior.DecrementarFading(2);
                return false;
            }
            fondo.IncrementarFading(2);
            fondoSuperior.IncrementarFading(2);
            // Until the background reaches full fading, content input is ignored and Back cannot
            // leave, so nothing acts while the screen is still appearing.
            if (fondo.Fading < 1)
                return false;
            // Content runs before the leave check; the option buttons use X, Y and A, so they do
            // not share B with leaving.
            UpdateContenido();
            // Back is Escape or the gamepad Back button. MandoDerecha is the B key or the B button
            // on any of the four controllers.
            return dBase.Input.BackApretadoEnPhone || dBase.Input.GetButtonJustPressed(cPad.MandoDerecha);
        }

        protected virtual void UpdateContenido()
        {
        }

        public void Draw()
        {
            // A fully faded-out screen draws nothing, neither background nor content.
            if (fondo.Fading <= 0)
                return;
            fondo.Draw();
            DrawContenido(fondo.Fading);
            // The top frame is drawn last so it lies over the content.
            fondoSuperior.Draw();
        }

        protected virtual void DrawContenido(float fading)
        {
        }
    }

    /// <summary>
    /// One row an achievement, in the order they were added.
    /// </summary>
    public class cPantallaLogros : cPantallaMenu
    {
        List<cLogroGenerico> logros;

        public cPantallaLogros(cBase dBase, List<cLogroGenerico> logros)
            : base(dBase, "fondoLogros")
        {
            this.logros = logros;
        }

        protected override void DrawContenido(float fading)
        {
            // Rows step 22 units from y -70, so the tenth row sits at -268. Every achievement is
            // drawn, however many there are.
            for (int i = 0; i < logros.Count; i++)
                logros[i].DrawDescripcion(-70 - 22 * i, fading);
        }
    }

    /// <summary>
    /// The first ten of the score table, best first.
    /// </summary>
    public class cPantallaScores : cPantallaMenu
    {
        public const int NUM_FILAS = 10;

        ScoreTables scores;
        cFondo fondoFila;
        cTexto2D textoFila;

        public cPantallaScores(cBase dBase, ScoreTables scores)
            : base(dBase, "fondoScore")
        {
            this.scores = scores;
            fondoFila = new cFondo(dBase, "fondoBaseScore", Vector2.Zero, new Vector2(800, 50), cPrefijo.cTipoPrefijo.NO);
            textoFila = new cTexto2D(dBase);
            textoFila.Size = 36;
        }

        protected override void DrawContenido(float fading)
        {
            // Table 0 is read again on every draw. Rows stop at ten or at the table's end, so an
            // empty table draws only the screen.
            List<TopScoreEntry> tabla = scores.GetEntries(0);
            for (int i = 0; i < NUM_FILAS && i < tabla.Count; i++)
            {
                // Rows are 55 apart from -150, so the tenth sits at -645. The text is placed 18
                // off that and at x 140.
                float y = -150 - 55 * i;
                fondoFila.Position2D = new Vector2(512, y);
                fondoFila.Fading = fading;
                fondoFila.Draw();
                textoFila.Texto = (i + 1) + ". " + tabla[i].Gamertag + "   " + tabla[i].Score;
                textoFila.Position2D = new Vector2(140, y + 18);
                textoFila.Fading = fading;
                textoFila.Draw();
            }
        }
    }

    /// <summary>
    /// Music on or off (X), sound effects on or off (Y) and deleting all saved data (A); the
    /// switches are saved at once.
    /// </summary>
    public class cPantallaOpciones : cPantallaMenu
    {
        cSubGamePlantilla subGame;
        cBoton botonMusica, botonEfectos, botonBorrarDatos;
        cTexto2D textoMusica, textoEfectos, textoBorrarDatos;
        cBoton[] botones;
        cTexto2D[] textos;

        public cPantallaOpciones(cBase dBase, cSubGamePlantilla subGame)
            : base(dBase, "fondoOpciones")
        {
            this.subGame = subGame;
            botonMusica = Boton("botonMusica", -300, cPad.MandoIzquierda, out textoMusica);
            botonEfectos = Boton("botonEfectos", -420, cPad.MandoArriba, out textoEfectos);
            botonBorrarDatos = Boton("botonBorrarDatos", -540, cPad.MandoAbajo, out textoBorrarDatos);
            textoBorrarDatos.Texto = "DELETE ALL SAVED DATA";
            botones = new[] { botonMusica, botonEfectos, botonBorrarDatos };
            textos = new[] { textoMusica, textoEfectos, textoBorrarDatos };
        }

        /// <summary>
        /// The label goes 120 to the right of the button and 20 off its y. The same pad is passed
        /// for both of cBoton's pad arguments.
        /// </summary>
        cBoton Boton(string nombre, float y, cPad pad, out cTexto2D texto)
        {
            texto = new cTexto2D(dBase);
            texto.Position2D = new Vector2(420, y + 20);
            return new cBoton(dBase, nombre, new Vector2(300, y), new Vector2(200, 100), cPrefijo.cTipoPrefijo.NO, pad, pad);
        }

        protected override void UpdateContenido()
        {
            // The else-if chain lets at most one option act in a frame. Each switch is saved as
            // soon as it flips.
            if (botonMusica.GetPressed())
            {
                dBase.MusicaActivada = !dBase.MusicaActivada;
                subGame.GuardarAjustes();
            }
            else if (botonEfectos.GetPressed())
            {
                dBase.EfectosActivados = !dBase.EfectosActivados;
                subGame.GuardarAjustes();
            }
            else if (botonBorrarDatos.GetPressed())
            {
                subGame.DeleteSaveGameAllData();
            }
        }

        protected override void DrawContenido(float fading)
        {
            // These labels are rebuilt on each draw so they show the switches as they stand. The
            // delete label was set once in the constructor.
            textoMusica.Texto = "MUSIC: " + (dBase.MusicaActivada ? "ON" : "OFF");
            textoEfectos.Texto = "SOUND EFFECTS: " + (dBase.EfectosActivados ? "ON" : "OFF");
            // Buttons are drawn before the labels, so the labels show over them.
            foreach (cBoton boton in botones)
            {
                boton.Fading = fading;
                boton.Draw();
            }
            foreach (cTexto2D texto in textos)
            {
                texto.Fading = fading;
                texto.Draw();
            }
        }
    }
}
