/*
 * Sets up planet 8 through cPlanetaGenerico, passing pos and 24 to the base constructor, and gives
 * the planet its obstacle weights.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta8 : cPlanetaGenerico
    {
        public cPlaneta8(cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida, pos, 24)
        {
        }
        protected override void AsignarProbabilidadesAObstaculos()
        {
            // The ten weights sum to 140: wall, mine, cone and oil take 20 each, and the other six
            // take 10. nada is not assigned here.
            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 10);

            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 20);

            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 10);
        }
    }
}
