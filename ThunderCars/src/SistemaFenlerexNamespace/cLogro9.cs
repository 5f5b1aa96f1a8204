/*
 * Defines one achievement. Its constructor keeps the extended base and fills Descripcion in
 * English, Spanish or French according to cPrefijo.GetTipoIdioma. The goal it describes is
 * finishing world 1 within one minute per level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace SistemaFenlerexNamespace
{
    public class cLogro9 : cLogroGenerico
    {
        //--------------------------------------------

        

        cBaseExtendida dBaseExtendida;

        //--------------------------------------------
        public cLogro9(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;


            // Each language has its own phrasing of the same one-minute limit. A language value
            // outside these three cases sets no text here, so Descripcion keeps its earlier value.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    Descripcion = "Finish world 1 in one minute max";
                    break;
                case cPrefijo.cTipoIdioma.CASTELLANO:
                    Descripcion = "Termina mundo 1 con 1 minuto por nivel maximo";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    Descripcion = "Fini le monde 1 avec un max de 1 min par niveau";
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

        //------------------------------     
    }
}
