/*
 * Defines an achievement whose description is picked from the language that cPrefijo reports.
 * English, Spanish or French each set Descripcion, while any other language keeps the base class
 * value. The extended base is stored in a private field.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 2
    // Desbloquea el mundo 3
    public class cLogro2 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro2(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch (cPrefijo.GetTipoIdioma())
            {
                // Listed first, yet default only runs for languages with no case below.
                default: break;
                case cPrefijo.cTipoIdioma.english: Descripcion = "Unlock world 3"; break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Desbloquea mundo 3"; break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Debloque le monde 3"; break;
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
