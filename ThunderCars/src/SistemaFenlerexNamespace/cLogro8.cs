/*
 * Defines an achievement whose constructor keeps the extended base and sets Descripcion from the
 * current language, English, Spanish or French, with text about collecting three stars in one
 * move.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro8 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // There is no default case, so any other language leaves Descripcion as the base
            // constructor set it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    this.Descripcion = "Pick 3 stars in one movement";
                    break;
                case cPrefijo.cTipoIdioma.ESPANOL:
                    this.Descripcion = "Coge 3 estrellas en un solo movimiento";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    this.Descripcion = "Atrappe 3 etoiles d'un seul mouvement";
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
