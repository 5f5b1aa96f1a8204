/*
 * Defines an achievement whose description is picked from the language that cPrefijo reports.
 * English, Spanish or French each set Descripcion, while any other language leaves it as the base
 * class left it. The extended base passed in is stored in a private field.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 4
    // Coje más de 100 estrellas
    public class cLogro4 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro4(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch (cPrefijo.GetTipoIdioma())
            {
                // Placed first, default still only runs for languages with no case below.
                default: break;
                case cPrefijo.cTipoIdioma.english: Descripcion = "Pick more than 100 stars"; break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Coge mas de 100 estrellas"; break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Atrappe plus de 100 etoiles"; break;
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
