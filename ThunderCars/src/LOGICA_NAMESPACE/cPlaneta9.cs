/*
 * Defines a planet variant that hands its position and the value 24 to the generic planet base. It
 * assigns a weight to each of ten obstacle types.
 */
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta9 : cPlanetaGenerico
    {
        public cPlaneta9(cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida, pos, 24)
        {
        }

        protected override void AsignarProbabilidadesAObstaculos()
        {
            // The weights total 155. Walls lead at 30; mines, barrels, cones and oil slicks sit at
            // 20; coins are lowest at 5.
            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 30);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 5);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 10);
        }
    }
}
