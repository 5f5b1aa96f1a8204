/*
 * Defines an achievement whose description is picked from the language that cPrefijo reports.
 * English, Spanish or French each set Descripcion, while any other language leaves it as the base
 * class left it. The extended base passed in is stored in a private field.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 11
    // Termina el mundo 3 con menos de 1 minuto en sus 5 niveles
    public class cLogro11 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro11(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch (cPrefijo.GetTipoIdioma())
            {
                // Switch order doesn't affect matching; this branch only catches languages without
                // a case.
                default: break;
                case cPrefijo.cTipoIdioma.english: Descripcion = "Finish world 3 in one minute max";  break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Termina mundo 3 con 1 minuto por nivel maximo";  break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Fini le monde 3 avec un max de 1 min par niveau";  break;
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
