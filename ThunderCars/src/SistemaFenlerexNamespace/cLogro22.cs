/*
 * Defines an achievement whose description is picked from the language that cPrefijo reports.
 * English, Spanish or French each set Descripcion, while any other language keeps whatever the
 * base class assigned. The extended base passed in is stored in a private field.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 22
    // Desbloquea todos los retos anteriores a este    
    public class cLogro22 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro22(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch (cPrefijo.GetTipoIdioma())
            {
                // Switch order doesn't affect matching; this branch only catches languages without
                // a case.
                default: break;
                case cPrefijo.cTipoIdioma.english: Descripcion = "Unlock all challenges until this one"; break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Obtener todos los logros anteriores a este"; break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Obtener todos los logros anteriores a este"; break;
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
