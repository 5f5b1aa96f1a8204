/*
 * Defines an achievement whose constructor keeps the extended base and picks Descripcion by the
 * current language, English, Spanish or French, with text about finishing world 2 with every
 * medal.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro15 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro15(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // There is no default case, so any other language keeps whatever Descripcion the base
            // constructor set.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    this.Descripcion = "Finish world 2 with all medals";
                    break;
                case cPrefijo.cTipoIdioma.ESPANOL:
                    this.Descripcion = "Termina mundo 2 con todas las medallas";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    this.Descripcion = "Fini le monde 2 avec toutes les medailles";
                    break;

            }
        }

        protected override void TestComprobacion()
        {
            
        }

        public override void DrawObtencionExtended()
        {
            
        }

        public override void DrawDescripcionExtended()
        {
            
        }
    }
}
