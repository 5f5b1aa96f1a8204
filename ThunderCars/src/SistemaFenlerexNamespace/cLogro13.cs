/*
 * Defines an achievement whose constructor keeps the extended base and sets Descripcion from the
 * current language, English, Spanish or French, with text about finishing a level without moving
 * blue.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro13 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro13(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // There is no default case, so any other language value leaves Descripcion as the base
            // constructor set it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    this.Descripcion = "Complete a level without using blue";
                    break;
                case cPrefijo.cTipoIdioma.ESPANOL:
                    this.Descripcion = "Supera un nivel sin mover el azul";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    this.Descripcion = "Finir un niveau sans bouger le bleu";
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
