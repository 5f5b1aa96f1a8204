/*
 * Sets up a planet with 24 obstacles and its own per-type obstacle values: muro, mina and cono get
 * 20 each and the other seven types get 10 each, so the ten values add up to 130.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta7: cPlanetaGenerico
    {
        /// <summary>
        /// The base constructor calls the override below once the 24 obstacles exist, so these
        /// values reach every obstacle before this constructor body runs.
        /// </summary>
        public cPlaneta7(cBaseExtendida dBaseExtendida, Vector3 pos)
            :base(dBaseExtendida, pos, 24)
        {
        }

        protected override void AsignarProbabilidadesAObstaculos()
        {

            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 10);
        }
    
    }
}
