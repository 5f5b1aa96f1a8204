/*
 * Planet 6 of the track, built through cPlanetaGenerico with the value 24, with its own obstacle
 * table.
 */
using Microsoft.Xna.Framework;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta6:cPlanetaGenerico
    {
        public cPlaneta6(SistemaFenlerexNamespace.cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida, pos, 24)
        {
            
        }

        /// <summary>
        /// Compared with cPlaneta5, mines rise to 20, for a total of 160 across the ten types.
        /// </summary>
        protected override void AsignarProbabilidadesAObstaculos()
        {
            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 30f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 20f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 20f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 10f);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 30f);
        }
    }

}
