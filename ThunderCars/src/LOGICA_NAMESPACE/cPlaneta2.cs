/*
 * Planet variant with a mixed obstacle set; it also sets its current radius to 1.0 after base
 * construction.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta2 : cPlanetaGenerico
    {
        public cPlaneta2(cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida, pos, 24)
        {
            // Runs after the base constructor, so it replaces any radius value the base assigned.
            RadioActualPlaneta = 1.0f;
        }

        /// <summary>
        /// Six types are nonzero: rampaFacil, flechaVelocidad, moneda and nada at 20 each, and
        /// barril and muro at 4. The harder ramps, mines, cones and oil stay 0.
        /// </summary>
        protected override void AsignarProbabilidadesAObstaculos()
        {
            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 4);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 4);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 0);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.nada, 20);
        }
    }
}
