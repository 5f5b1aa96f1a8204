/*
 * Configures world 7 by passing its base 7, -1, 1 and true, then setting a slow background
 * rotation speed and the Especial flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cMundo7 : cMundoGenericoExtendido
    {
        public cMundo7(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 7, -1, 1, true)
        {
            this.velocidadRotacionFondoEscenario = 0.00025f;
            this.Especial = true;
        }
    }
}
