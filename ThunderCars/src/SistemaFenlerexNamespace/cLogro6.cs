/*
 * Defines an achievement whose constructor keeps the extended base and sets Descripcion from the
 * current language, English, Spanish or French, with text about collecting more than 500 stars.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro6 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro6(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Without a default case, any other language leaves Descripcion as the base
            // constructor set it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    this.Descripcion = "Pick more than 500 stars";
                    break;
                case cPrefijo.cTipoIdioma.ESPANOL:
                    this.Descripcion = "Coge mas de 500 estrellas";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    this.Descripcion = "Atrappe plus de 500 etoiles";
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
