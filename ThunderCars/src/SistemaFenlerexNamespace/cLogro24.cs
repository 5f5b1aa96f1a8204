/*
 * Defines a hidden achievement: the constructor keeps the extended base, sets oculto, and picks
 * Descripcion by language, with text about finishing a level after more than ten restarts.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro24 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro24(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Sets the base's oculto flag to true before the text is chosen.
            this.oculto = true;
            // No default case: any other language leaves Descripcion as the base constructor set
            // it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    this.Descripcion = "Super patoso: completa un nivel con mas 10 reinicios";
                    break;
                case cPrefijo.cTipoIdioma.ESPANOL:
                    this.Descripcion = "Super patoso: completa un nivel con mas 10 reinicios";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    this.Descripcion = "Mega maladroit: Passe un niveau apres l'avoir recommencer 10 fois.";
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
