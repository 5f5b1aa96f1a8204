/*
 * Defines a hidden achievement: the constructor keeps the extended base, sets oculto, and picks
 * Descripcion by language, with text about taking more than 20 minutes to pass a level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro27 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro27(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Sets the base's oculto flag to true before the description is picked.
            this.oculto = true;
            // No default case: any other language leaves Descripcion as the base set it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    this.Descripcion = "Estratega : Pasarse un nivel en mas de 20 min";
                    break;
                case cPrefijo.cTipoIdioma.ESPANOL:
                    this.Descripcion = "Estratega : Pasarse un nivel en mas de 20 min";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    this.Descripcion = "Stratege : Passe un monde au bout de plus de 20 minutes";
                    break;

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
