/*
 * Defines an achievement that assigns 100000 to the inherited Puntos before choosing its
 * description. The description comes from the language that cPrefijo reports, with English,
 * Spanish or French setting Descripcion.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    // Logro 31
    // Gloton
    public class cLogro31 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro31(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Assigned in the constructor, so the value is in place before the base class can read
            // it after construction.
            Puntos = 100000;
            switch (cPrefijo.GetTipoIdioma())
            {
                default: break;
                case cPrefijo.cTipoIdioma.english: Descripcion = "Gloton: Come una estrella con el azul"; break;
                case cPrefijo.cTipoIdioma.spanish: Descripcion = "Gloton: Come una estrella con el azul"; break;
                case cPrefijo.cTipoIdioma.french: Descripcion = "Gloton: Come una estrella con el azul"; break;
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
