/*
 * Planet 5 of the track, built through cPlanetaGenerico with the value 24, with its own obstacle
 * table.
 */
using Microsoft.Xna.Framework;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta5:cPlanetaGenerico
    {
        public cPlaneta5(SistemaFenlerexNamespace.cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida, pos, 24)
        {

        }

        /// <summary>
        /// Compared with cPlaneta4, difficult ramps rise to 10 and walls to 20, for a total of 150
        /// across the ten types.
        /// </summary>
        protected override void AsignarProbabilidadesAObstaculos()
        {
            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 30f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 20f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 30f);
        }
    }

}
