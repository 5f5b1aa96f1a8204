/*
 * Configures world 8 by passing its base 8, -2, 1 and true, then setting a slow background
 * rotation speed and the Especial flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cMundo8 : cMundoGenericoExtendido
    {
        public cMundo8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 8, -2, 1, true)
        {
            this.velocidadRotacionFondoEscenario = 0.00025f;
            this.Especial = true;
        }
    }
}
