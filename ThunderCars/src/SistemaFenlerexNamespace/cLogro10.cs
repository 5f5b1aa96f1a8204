/*
 * Defines an achievement whose description is picked from the language that cPrefijo reports.
 * English, Spanish or French each set Descripcion, while any other language leaves it as the base
 * class left it. The extended base passed in is stored in a private field.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 10
    // Termina el mundo 2 con menos de 1 minuto en sus 5 niveles
    public class cLogro10 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro10(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch (cPrefijo.GetTipoIdioma())
            {
                // Switch order doesn't affect matching; this branch only catches languages without
                // a case.
                default: break;
                case cPrefijo.cTipoIdioma.english: Descripcion = "Finish world 2 in one minute max";  break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Termina mundo 2 con 1 minuto por nivel maximo";  break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Fini le monde 2 avec un max de 1 min par niveau";  break;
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
