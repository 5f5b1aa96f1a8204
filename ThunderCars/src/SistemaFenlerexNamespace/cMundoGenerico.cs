/*
 * Represents one world entry in a menu row: an animated, spinning minimap button whose slot
 * scrolls with the menu. Each instance adds itself to ListaMundosTotal when built and positions
 * itself right away. Update then has to run every frame to follow DesplazamientoActualMenu, show
 * the current animation frame and apply spin, and Fading lives on the button itself. cMundo9 and
 * cMundo10 fix only the world number, slot, frame count and spin speed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace SistemaFenlerexNamespace
{    
    public class cMundoGenericoExtendido : cMundoGenerico
    {
        //--------------------------------------------
        protected cBaseExtendida dBaseExtendida;

        int indexMundo;
        int indexPosicion;

        cFondoAnimado animacionEscenario;
        cBoton fondoEscenario;

        float posicionActual;

        protected float velocidadRotacionFondoEscenario;
        protected bool Especial;

        protected Vector2 escalaNormal = 360f * Vector2.One;
        protected Vector2 offsetEspecifico = Vector2.Zero;

        public bool MundoJugable = true;

        //--------------------------------------------
        public cMundoGenericoExtendido(cBaseExtendida dBaseExtendida, int indexMundo, int indexPosicion, int numFrames, bool fondoEscenarioConPrefijo)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            this.indexMundo = indexMundo;
            this.indexPosicion = indexPosicion;

            this.dBaseExtendida.ListaMundosTotal.Add(this);

            cPrefijo.cTipoPrefijo tipoPrefijo = cPrefijo.cTipoPrefijo.NO;
            if (fondoEscenarioConPrefijo)
            {
                tipoPrefijo = cPrefijo.cTipoPrefijo.AUTO;
            }

            animacionEscenario = new cFondoAnimado(dBaseExtendida, "fondoMiniMapa_" + indexMundo.ToString(), cFondo.POSICIONATOMARPORCULO2D, Vector2.One, numFrames, tipoPrefijo, true);
            // Odd world numbers sit 50 units lower: world 9 at Y -470, world 10 at Y -420.
            fondoEscenario = new cBoton(dBaseExtendida, "fondoMiniMapa_" + indexMundo.ToString() + "_1", new Vector2(512f, -420 - (indexMundo % 2) * 50), escalaNormal * Vector2.One, tipoPrefijo, cPad.NINGUNO, cPad.NINGUNO);

            // Called last, so the button already has its X, texture and scale when construction
            // ends.
            Update();
        }

        //--------------------------------------------
        public override bool IsInLimits(float posX, float r)
        {
            // This is an open interval: with posX 512 and r 100, X must lie strictly between 412
            // and 612.
            return fondoEscenario.Position2D.X > posX - r && fondoEscenario.Position2D.X < posX + r;
        }

        public bool Terminado
        {
            get { return false; }
        }

        public int GetNumStarsFormUnlockedLevels()
        {
            return 0;
        }

        public void IncrementarFading(float f)
        {
            // The change is f per 1000 units of LastMilliseconds, and the value is not clamped
            // here.
            Fading += f * dBaseExtendida.LastMilliseconds / 1000f;
        }

        public void DecrementarFading(float f)
        {
            Fading -= f * dBaseExtendida.LastMilliseconds / 1000f;
        }

        public float Fading
        {
            get { return fondoEscenario.Fading; }
            set { fondoEscenario.Fading = value; }
        }

        public void DrawFondoEscenario()
        {
            fondoEscenario.Draw();
        }

        public void Update()
        {
            // Slots are 512 apart. With no menu shift, cMundo9 (slot -3) gives 20 - 1536 = -1516
            // and X -1546, while cMundo10 (slot 0) gives 20 and X -10.
            posicionActual = 20f + dBaseExtendida.DesplazamientoActualMenu + 512 * indexPosicion;

            animacionEscenario.Update(24f);

            // Copies the frame name on every call so the button shows the animation's current
            // frame.
            fondoEscenario.TextureNameWithManualSufix = animacionEscenario.TextureName;
            // Spin speed is per unit of LastMilliseconds: 0.00025 over 1000 units adds 0.25.
            fondoEscenario.Rotation2D += velocidadRotacionFondoEscenario * dBaseExtendida.LastMilliseconds;
            fondoEscenario.Position2DX = posicionActual - 30f + offsetEspecifico.X;
            fondoEscenario.CubicScale = true;
            // Scale is reset on every call, so a scale set from outside lasts only until the next
            // Update.
            fondoEscenario.Scale2D = escalaNormal;
        }
        //--------------------------------------------
    }


    public class cMundo9 : cMundoGenericoExtendido
    {
        public cMundo9(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida,9,-3, 1,true)
        {
            // Slot -3 places this world three slots to the left of cMundo10, which uses slot 0.
            velocidadRotacionFondoEscenario = 0.00025f;
            Especial = true;
        }
    }


    public class cMundo10 : cMundoGenericoExtendido
    {
        public cMundo10(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida,10,0, 1,true)
        {
            velocidadRotacionFondoEscenario = 0.00025f;
            Especial = true;
        }
    }
}
