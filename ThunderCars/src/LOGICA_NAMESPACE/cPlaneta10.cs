/*
 * Defines a planet variant that hands its position and the value 24 to the generic planet base. It
 * assigns a weight to each of ten obstacle types.
 */
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta10 : cPlanetaGenerico
    {
        public cPlaneta10(cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida, pos, 24)
        {
        }

        protected override void AsignarProbabilidadesAObstaculos()
        {
            // The weights total 174. Walls at 40 and mines at 30 are the heaviest, and coins at 4
            // the lightest. Against cPlaneta9, walls and mines are higher and coins are lower.
            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 40);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 30);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 4);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 10);
        }
    }
}
