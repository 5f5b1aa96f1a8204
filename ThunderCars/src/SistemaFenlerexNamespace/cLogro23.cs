/*
 * Defines an achievement that is flagged hidden through the inherited oculto field. Its
 * description is picked from the language that cPrefijo reports: English, Spanish or French set
 * Descripcion, and any other language keeps the base class value.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 23
    // Super patoso
    public class cLogro23 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro23(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Set before the language switch, so the hidden flag holds whatever language is
            // active.
            this.oculto = true;
            switch (cPrefijo.GetTipoIdioma())
            {
                default: break;
                case cPrefijo.cTipoIdioma.english: Descripcion = "Super patoso: completa un nivel con mas 3 reinicios"; break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Super patoso: completa un nivel con mas 3 reinicios"; break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Super maladroit: Passe un niveau apres l'avoir recommencer 3 fois."; break;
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
