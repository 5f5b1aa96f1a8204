/*
 * Shows a short-lived pop-up label (score, multiplier, countdown or event word) on screen and
 * plays a matching sound. Every instance shares two static lists of textures and sounds. The first
 * constructor fills them in the same order as cTipo, so (int)tipo indexes both lists. Enable picks
 * the texture, places the background at pos plus the instance offset, restarts the scale spline
 * and arms the timer. Update then grows the scale along the spline until the timer reports zero,
 * and Disable parks the label again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SistemaFenlerexNamespace;
using System.Collections.Generic;

namespace LOGICA_NAMESPACE
{
    public class cOnomatopeyaIndividual
    {
        /// <summary>
        /// The order of these values must match the Load calls in the constructor, because each
        /// value is used as an index into both static lists. For example, o_go is 14, and "go" is
        /// the fifteenth Load, at index 14.
        /// </summary>
        public enum cTipo
        {
            o_1punto,
            o_5Puntos,
            o_10Puntos,
            o_15Puntos,
            o_20Puntos,
            o_25Puntos,
            o_x1,
            o_x2,
            o_x3,
            o_x4,
            o_x5,
            o_1,
            o_2,
            o_3,
            o_go,
            o_bam,
            o_crash,
            o_piruetaMal,
            o_hurry,
            o_respawn,
            o_i,
            o_n,
            o_s,
            o_a,
            o_e,
            o_insane
        }

        /// <summary>
        /// Shared by every instance and filled only once; together with the sound list it is
        /// indexed by (int)cTipo.
        /// </summary>
        private static List<Texture2D> listaTexturasOnomatopeyas = new List<Texture2D>();
        private static List<cSound> listaSonidosOnomatopeyas = new List<cSound>();
        private cBase dBase;
        private cTipo tipo;
        private cFondo fondoOnomatopeya;
        /// <summary>
        /// Added to every position given to Enable, but not to positions set through the Position
        /// setter.
        /// </summary>
        private Vector2 offset = Vector2.Zero;
        private cTimer temporizadorActivo;
        /// <summary>
        /// While the label is active, Update copies this spline's current point into Scale2D each
        /// frame.
        /// </summary>
        private cSpline splineEscala;

        public cOnomatopeyaIndividual(cBase dBase, Vector2 offset)
        {
            this.dBase = dBase;
            this.offset = offset;
            // Starts with the placeholder texture at the parked position; Enable swaps in the real
            // texture for the chosen type.
            fondoOnomatopeya = new cFondo(dBase, "texturaInvisible",
                cFondo.POSICIONATOMARPORCULO2D, Vector2.One, cPrefijo.cTipoPrefijo.BLANCO);

            // Only the first instance loads assets; later constructors reuse the static lists.
            // Adding or reordering a Load call without changing cTipo shifts every later index.
            if (listaTexturasOnomatopeyas.Count < 1)
            {
                this.Load("1punto");
                this.Load("5puntos");
                this.Load("10puntos");
                this.Load("15puntos");
                this.Load("20puntos");
                this.Load("25puntos");
                this.Load("x1");
                this.Load("x2");
                this.Load("x3");
                this.Load("x4");
                this.Load("x5");
                this.Load("1");
                this.Load("2");
                this.Load("3");
                this.Load("go");
                this.Load("bam");
                this.Load("crash");
                this.Load("piruetaMal");
                this.Load("hurry");
                this.Load("respawn");
                this.Load("i");
                this.Load("n");
                this.Load("s");
                this.Load("a");
                this.Load("e");
                this.Load("insane");
            }
            temporizadorActivo = new cTimer(dBase);
            splineEscala = new cSpline(dBase);
            // The control points are 1, 450 and 300 on both axes, in that order.
            splineEscala.AddPoint2D(Vector2.One, false);
            splineEscala.AddPoint2D(450 * Vector2.One, false);
            splineEscala.AddPoint2D(300 * Vector2.One, true);
            // A new instance starts inactive: parked, with Fading 0 and the timer at 0.
            this.Disable();
        }

        private void Load(string name)
        {
            // The texture and the sound are appended together, so both lists stay the same length
            // and share indices.
            listaTexturasOnomatopeyas.Add(dBase.Game.Content.Load<Texture2D>("Textures/onomatopeyas/onomatopeya_" + name));
            listaSonidosOnomatopeyas.Add(new cSound(dBase, name, false));
        }

        private void ReproducirSonidoCelebracionAleatorio()
        {
            // Next(0, 6) returns 0 to 5. Cases 0 and 3 play the 25-points sound, 1 and 4 the
            // 10-points sound, and 2 and 5 the 15-points sound, so each of the three has a
            // two-in-six chance.
            switch (dBase.Random.Next(0, 6))
            {
                case 0:
                    listaSonidosOnomatopeyas[(int)cTipo.o_25Puntos].Play();
                    break;
                case 1:
                    listaSonidosOnomatopeyas[(int)cTipo.o_10Puntos].Play();
                    break;
                case 2:
                    listaSonidosOnomatopeyas[(int)cTipo.o_15Puntos].Play();
                    break;
                case 3:
                    listaSonidosOnomatopeyas[(int)cTipo.o_25Puntos].Play();
                    break;
                case 4:
                    listaSonidosOnomatopeyas[(int)cTipo.o_10Puntos].Play();
                    break;
                case 5:
                    listaSonidosOnomatopeyas[(int)cTipo.o_15Puntos].Play();
                    break;
                case 6:
                    listaSonidosOnomatopeyas[(int)cTipo.o_25Puntos].Play();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Pone esta onomatopeya a activa.
        /// </summary>
        public void Enable(Vector2 pos, cTipo tipo)
        {
            this.tipo = tipo;
            // Restarting makes each activation replay the scale curve from its first point;
            // Scale2D is set to One until the next Update.
            this.splineEscala.Restart();

            this.fondoOnomatopeya.Scale2D = Vector2.One;
            this.fondoOnomatopeya.Position2D = pos+offset;
            this.fondoOnomatopeya.ForceTextureForVideo(listaTexturasOnomatopeyas[(int)tipo]);
            this.fondoOnomatopeya.Fading = 1;

            // A nonzero time keeps the next Update from disabling the label straight away.
            this.temporizadorActivo.ActualTime = 1;

            //Para que no haya solapamientes.
            for (int i = 0; i < listaSonidosOnomatopeyas.Count; i++)
            {
                // The sound list is static, so this also cuts off sounds started by other
                // instances.
                listaSonidosOnomatopeyas[i].Stop();
            }

            // 21 types play their own sound; 10, 15, 20 and 25 points and x5 play a random
            // celebration sound instead.
            switch (this.tipo)
            {
                case cTipo.o_1punto:
                case cTipo.o_5Puntos:
                case cTipo.o_x1:
                case cTipo.o_x2:
                case cTipo.o_x3:
                case cTipo.o_x4:
                case cTipo.o_1:
                case cTipo.o_2:
                case cTipo.o_3:
                case cTipo.o_go:
                case cTipo.o_bam:
                case cTipo.o_crash:
                case cTipo.o_piruetaMal:
                case cTipo.o_hurry:
                case cTipo.o_respawn:
                case cTipo.o_i:
                case cTipo.o_n:
                case cTipo.o_s:
                case cTipo.o_a:
                case cTipo.o_e:
                case cTipo.o_insane:
                    listaSonidosOnomatopeyas[(int)tipo].Play();
                    break;
                case cTipo.o_10Puntos:
                case cTipo.o_15Puntos:
                case cTipo.o_20Puntos:
                case cTipo.o_25Puntos:
                case cTipo.o_x5:
                    this.ReproducirSonidoCelebracionAleatorio();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Pone esta onomatopeya a inactiva.
        /// </summary>
        public void Disable()
        {
            this.fondoOnomatopeya.Position2D = cFondo.POSICIONATOMARPORCULO2D;
            this.fondoOnomatopeya.Fading = 0;
            this.temporizadorActivo.ActualTime = 0;
        }

        /// <summary>
        /// Pone la posicion de la onomatopeya.
        /// </summary>
        public Vector2 Position
        {
            // Moves the background directly; unlike Enable, the offset is not added.
            set { this.fondoOnomatopeya.Position2D = value; }
        }

        /// <summary>
        /// Las onomatopeyas individulales se actulizan solas si estan activas y manda a desabilitar la este si han agotado su timepo de vida.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            //Si el timer llega a 0 es momento de borrar esta onomatopeya.
            if (this.temporizadorActivo.GetZero())
            {
                // While GetZero reports true, every Update calls Disable again, which keeps an
                // inactive label parked and transparent.
                this.Disable();
            }
            else
            {
                // Advances the spline and uses its current point as the label's scale.
                splineEscala.UpdateUntilEnd(6);
                this.fondoOnomatopeya.Scale2D = splineEscala.GetActualPoint2D();
            }

            // Runs after the zero check, so whatever this changes is only tested on the next
            // Update.
            this.temporizadorActivo.Update();
        }

        /// <summary>
        /// Dibuja la onomatopeya, siempre que este activa.
        /// </summary>
        public void Draw()
        {
            // Draws whatever the state; when inactive, the background has Fading 0 and sits at the
            // parked position.
            this.fondoOnomatopeya.Draw();
        }
    }
}
