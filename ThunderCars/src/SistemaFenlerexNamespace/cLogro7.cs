/*
 * Defines an achievement whose constructor keeps the extended base and sets Descripcion from the
 * current language, English, Spanish or French, with text about collecting more than 900 stars.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro7 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro7(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // With no default case, a language outside these three keeps the base constructor's
            // Descripcion.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    this.Descripcion = "Pick more than 900 stars";
                    break;
                case cPrefijo.cTipoIdioma.ESPANOL:
                    this.Descripcion = "Coge mas de 900 estrellas";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    this.Descripcion = "Atrappe plus de 900 etoiles";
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
