/*
 * Defines a hidden achievement: the constructor keeps the extended base, sets oculto, and picks
 * Descripcion by language, with text about a world where every level is unlocked but none is
 * finished.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro26 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro26(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Sets the base's oculto flag to true before the description is chosen.
            this.oculto = true;
            // No default case: a language outside these three leaves Descripcion as the base set
            // it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    this.Descripcion = "Apurando: Mundo con todos los niveles activos y sin acabar";
                    break;
                case cPrefijo.cTipoIdioma.ESPANOL:
                    this.Descripcion = "Apurando: Mundo con todos los niveles activos y sin acabar";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    this.Descripcion = "Presse : Debloque tout les niveau d'un monde sans finir aucun niveau.";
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
