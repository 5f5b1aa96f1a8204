/*
 * Defines an achievement flagged hidden through the inherited oculto field. Its description is
 * picked from the language that cPrefijo reports, with English, Spanish and French each setting
 * Descripcion and any other language keeping the base class value.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 30
    // Placeholder    
    public class cLogro30 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro30(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Applied regardless of the language branch taken below.
            oculto = true;
            switch (cPrefijo.GetTipoIdioma())
            {
                default: break;
                case cPrefijo.cTipoIdioma.english: Descripcion = "Placeholder";  break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Placeholder"; break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Placeholder"; break;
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
