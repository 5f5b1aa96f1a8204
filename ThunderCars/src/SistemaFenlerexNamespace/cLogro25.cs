/*
 * Defines a hidden achievement: the constructor keeps the extended base, sets oculto, and picks
 * Descripcion by language, with text about creating a profile whose name contains bionic.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro25 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro25(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Sets the base's oculto flag to true before the description is chosen.
            this.oculto = true;
            // No default case: any other language leaves Descripcion as the base set it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    this.Descripcion = "Bionico : crear un perfil con bionic en el nombre";
                    break;
                case cPrefijo.cTipoIdioma.ESPANOL:
                    this.Descripcion = "Bionico : crear un perfil con bionic en el nombre";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    this.Descripcion = "Bionico : cree un profile bionic";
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
