/*
 * Achievement 29, built on cLogroGenerico and marked hidden. The constructor picks its description
 * by language, and the three overrides do no work of their own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using LOGICA_NAMESPACE;
using Microsoft.Xna.Framework.Input.Touch;

namespace SistemaFenlerexNamespace
{
    public class cLogro29 : cLogroGenerico
    {
        
        cBaseExtendida dBaseExtendida;

        public cLogro29(cBaseExtendida dBaseExtendida):base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;


            // Marks this achievement as hidden through the flag inherited from cLogroGenerico.
            oculto = true;
          
            // The language comes from cPrefijo.GetTipoIdioma; for any other language, Descripcion
            // keeps whatever value the base left.
            if (cPrefijo.GetTipoIdioma() == cPrefijo.cTipoIdioma.english)
                Descripcion = "Placeholder";
            else
                if (cPrefijo.GetTipoIdioma() == cPrefijo.cTipoIdioma.spanish)
                    Descripcion = "Placeholder";
                else
                    if (cPrefijo.GetTipoIdioma() == cPrefijo.cTipoIdioma.catalan)
                        Descripcion = "Placeholder";
            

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
