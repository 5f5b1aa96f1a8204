/*
 * Defines a hidden achievement. Its constructor keeps the extended base, raises the inherited
 * oculto flag and fills Descripcion in one of three languages. The goal it describes is passing a
 * level after more than 160 movements.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace SistemaFenlerexNamespace
{
    public class cLogro28 : cLogroGenerico
    {
        //--------------------------------------------

        cBaseExtendida dBaseExtendida;

        //--------------------------------------------
        public cLogro28(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;


            // Only this achievement among those shown sets oculto, so it is the one that differs
            // in that flag.
            oculto = true;



            // The text is chosen once from cPrefijo.GetTipoIdioma; a language outside these three
            // cases leaves Descripcion unchanged by this switch.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    Descripcion = "PathFinder : Pasarse un nivel con mas de 160 movimientos";
                    break;
                case cPrefijo.cTipoIdioma.CASTELLANO:
                    Descripcion = "PathFinder : Pasarse un nivel con mas de 160 movimientos";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    Descripcion = "PathFinder : Passe un monde apres plus de 160 mouvements";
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
