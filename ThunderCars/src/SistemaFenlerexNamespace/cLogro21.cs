/*
 * Defines an achievement whose description is picked from the language that cPrefijo reports.
 * English, Spanish or French each set Descripcion, while any other language keeps whatever the
 * base class assigned. The extended base passed in is stored in a private field.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 21
    // Completa 6 niveles del mundo 4 en el mínimo número de movimientos   
    public class cLogro21 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;
        public cLogro21(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch (cPrefijo.GetTipoIdioma())
            {
                // Switch order doesn't affect matching; this branch only catches languages without
                // a case.
                default: break;
                case cPrefijo.cTipoIdioma.english: Descripcion = "Complete 6 levels from world 4 with min movements"; break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Completa 6 fases del mundo 4 en min movimientos"; break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Completa 6 fases del mundo 4 en min movimientos"; break;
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
