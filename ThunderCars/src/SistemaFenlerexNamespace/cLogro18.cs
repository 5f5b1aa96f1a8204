/*
 * Defines one achievement. Its constructor keeps the extended base and fills Descripcion in one of
 * three languages picked by cPrefijo.GetTipoIdioma. The goal it describes is completing nine
 * levels of world 1 with the minimum number of movements.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using LOGICA_NAMESPACE;

namespace SistemaFenlerexNamespace
{
    public class cLogro18 : cLogroGenerico
    {
        //--------------------------------------------

        cBaseExtendida dBaseExtendida;

        //--------------------------------------------
        public cLogro18(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // Only English, Spanish and French set a text. Any other language value falls through
            // every case and leaves Descripcion as it stood before the switch.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    Descripcion = "Complete 9 levels from world 1 with min movements";
                    break;
                case cPrefijo.cTipoIdioma.CASTELLANO:
                    Descripcion = "Completa 9 fases del mundo 1 en min movimientos";
                    break;		
                case cPrefijo.cTipoIdioma.FRANCES:
                    Descripcion = "Fini 9 niveaux du monde 1 avec un min de mouvements";
                    break;		
            }
        }
        //----------------------------------------
        protected override void TestComprobacion()
                {
                 
                }

        //----------------------------------------
        public override void DrawObtencionExtended()
                {


				 
                }
        //----------------------------------------
        public override void DrawDescripcionExtended()
                {

				 
                }

        //---------------------------------------------------    
    }
}
