/*
 * Defines an achievement whose description is picked from the language that cPrefijo reports.
 * English, Spanish or French each set Descripcion, while any other language keeps the base class
 * value. The extended base is stored in a private field.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 3
    // Desbloquea el mundo 4
    public class cLogro3 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro3(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch (cPrefijo.GetTipoIdioma())
            {
                // Listed first, yet default only runs for languages with no case below.
                default: break;
                case cPrefijo.cTipoIdioma.english: Descripcion = "Unlock world 4"; break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Desbloquea mundo 4"; break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Debloque le monde 4"; break;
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
