using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// An achievement: its row in the achievements list and its check. A subclass marks it
    /// obtained from TestComprobacion, which runs while it is not.
    /// </summary>
    public class cLogroGenerico
    {
        protected cBase dBase;
        cFondo fondo;
        cFondo fondoDesbloqueado;
        cTexto2D texto;

        public string Descripcion = "";
        public bool oculto;
        public int Puntos;

        public cLogroGenerico(cBase dBase)
        {
            this.dBase = dBase;
            fondo = new cFondo(dBase, "fondoBaseDescripcionLogro", Vector2.Zero, new Vector2(900, 20), cPrefijo.cTipoPrefijo.NO);
            fondoDesbloqueado = new cFondo(dBase, "fondoBaseDescripcionLogroDesb", Vector2.Zero, new Vector2(900, 20), cPrefijo.cTipoPrefijo.NO);
            texto = new cTexto2D(dBase);
            texto.Size = 18;
            texto.relativeTo = cRelative.Izquierda;
        }

        public bool Obtenido { get; protected internal set; }

        protected virtual void TestComprobacion()
        {
        }

        public virtual void DrawDescripcionExtended()
        {
        }

        public virtual void DrawObtencionExtended()
        {
        }

        internal void Comprobar()
        {
            if (!Obtenido)
                TestComprobacion();
        }

        /// <summary>
        /// A hidden achievement shows as hidden until it is obtained.
        /// </summary>
        internal string TextoFila
        {
            get
            {
                string t = oculto && !Obtenido ? "??? (hidden)" : Descripcion;
                return Puntos > 0 ? t + "  (" + Puntos + ")" : t;
            }
        }

        internal void DrawDescripcion(float posicionY, float fading)
        {
            cFondo f = Obtenido ? fondoDesbloqueado : fondo;
            f.Position2D = new Vector2(512, posicionY);
            f.Fading = fading;
            f.Draw();
            texto.Texto = TextoFila;
            texto.Position2D = new Vector2(100, posicionY + 10);
            texto.Fading = fading;
            texto.Draw();
            DrawDescripcionExtended();
        }
    }

    /// <summary>
    /// An entry of the world menu; the base finds the current world by asking each one whether
    /// it lies at the centre.
    /// </summary>
    public class cMundoGenerico
    {
        public cMundoGenerico(cBase dBase)
        {
            dBase.RegistrarMundo(this);
        }

        public virtual bool IsInLimits(float posX, float r)
        {
            return false;
        }
    }
}
