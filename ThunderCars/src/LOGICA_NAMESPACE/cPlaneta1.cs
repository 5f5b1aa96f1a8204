/*
 * Planet variant that passes its base the position and the fixed value 24, and supplies its own
 * obstacle values.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
namespace LOGICA_NAMESPACE
{
    public class cPlaneta1 : cPlanetaGenerico
    {
        public cPlaneta1(cBaseExtendida dBaseExtendida, Vector3 pos)
            :base(dBaseExtendida, pos, 24)
        {
        }

        /// <summary>
        /// Only three types get nonzero values: flechaVelocidad 10, moneda 20 and nada 40. Barrels,
        /// all ramps, walls, mines, cones and oil are set to 0.
        /// </summary>
        protected override void AsignarProbabilidadesAObstaculos()
        {
            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.nada, 40);
        }
    }
}
