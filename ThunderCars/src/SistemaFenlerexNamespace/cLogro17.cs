/*
 * Defines one achievement. Its constructor keeps the extended base and sets Descripcion in
 * English, Spanish or French, chosen by cPrefijo.GetTipoIdioma. The text states the goal of
 * finishing world 4 with all medals.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace SistemaFenlerexNamespace
{
    public class cLogro17 : cLogroGenerico
    {
        //--------------------------------------------

        cBaseExtendida dBaseExtendida;

        //--------------------------------------------
        public cLogro17(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // Only these three languages are handled. Any other value matches no case and leaves
            // Descripcion as it was before this switch, and the text is chosen once here at
            // construction.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    Descripcion = "Finish world 4 with all medals";
                    break;
                case cPrefijo.cTipoIdioma.CASTELLANO:
                    Descripcion = "Termina mundo 4 con todas las medallas";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    Descripcion = "Fini le monde 4 avec toutes les medailles";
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

        //--------------------------------------------------------

    }
}
