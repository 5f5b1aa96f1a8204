/*
 * Configures world one by passing 1, 1, 9 and false to the generic extended world, then setting a
 * normal scale of 360 on both axes and a 150-unit X offset.
 */
using Microsoft.Xna.Framework;
namespace SistemaFenlerexNamespace
{
    public class cMundo1 : cMundoGenericoExtendido
    {        
        public cMundo1(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 1, 1, 9, false)
        {
            escalaNormal = 360 * Vector2.One;            
            offsetEspecifico = 150 * Vector2.UnitX;            
        }
    }
}
