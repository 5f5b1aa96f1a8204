/*
 * Achievement 19, built on cLogroGenerico. The constructor picks its description for English,
 * Spanish or Catalan, and the three overrides do no work of their own.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using LOGICA_NAMESPACE;
using Microsoft.Xna.Framework.Input.Touch;

namespace SistemaFenlerexNamespace
{
    public class cLogro19 : cLogroGenerico
    {
        
        cBaseExtendida dBaseExtendida;

        public cLogro19(cBaseExtendida dBaseExtendida):base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

          
            // The language comes from cPrefijo.GetTipoIdioma; for any other language, Descripcion
            // keeps whatever value the base left.
            if (cPrefijo.GetTipoIdioma() == cPrefijo.cTipoIdioma.english)
                Descripcion = "Complete 6 levels from world 2 with min movements";
            else
                if (cPrefijo.GetTipoIdioma() == cPrefijo.cTipoIdioma.spanish)
                    Descripcion = "Completa 6 fases del mundo 2 en min movimientos";
                else
                    if (cPrefijo.GetTipoIdioma() == cPrefijo.cTipoIdioma.catalan)
                        Descripcion = "Completa 6 fases del mundo 2 con los min movimientos";
            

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
