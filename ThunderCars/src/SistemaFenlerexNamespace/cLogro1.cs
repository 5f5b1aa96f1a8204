/*
 * Defines an achievement whose description is picked from the language that cPrefijo reports.
 * English, Spanish or French each set Descripcion, while any other language leaves it as the base
 * class left it. The constructor also keeps the extended base reference in its own field.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 1
    // Desbloquea el mundo 2
    public class cLogro1 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro1(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch (cPrefijo.GetTipoIdioma())
            {
                // Although it is listed first, default still runs only for languages with no
                // matching case below.
                default: break;                
                case cPrefijo.cTipoIdioma.english: Descripcion = "Unlock world 2"; break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Desbloquea mundo 2"; break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Debloque le monde 2"; break;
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
