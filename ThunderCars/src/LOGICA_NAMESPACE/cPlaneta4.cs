/*
 * Planet 4 of the track, built through cPlanetaGenerico with the value 24, with its own obstacle
 * table.
 */
using Microsoft.Xna.Framework;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta4:cPlanetaGenerico
    {
        public cPlaneta4(SistemaFenlerexNamespace.cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida, pos, 24)
        {

        }

        /// <summary>
        /// Sets a value for each of the ten obstacle types through SetProbabilidadAObstaculo.
        /// Difficult ramps get 0, easy ramps and speed arrows 30, and the rest 10, for a total of
        /// 130.
        /// </summary>
        protected override void AsignarProbabilidadesAObstaculos()
        {
            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 30f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 0f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 30f);
        }
    }

}
