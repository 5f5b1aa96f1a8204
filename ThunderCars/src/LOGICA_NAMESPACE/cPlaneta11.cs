/*
 * Sets up a level variant: the constructor forwards its position and the fixed value 24 to the
 * generic base, and the override assigns a value to each of ten obstacle types.
 */
using Microsoft.Xna.Framework;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta11 : cPlanetaGenerico
    {
        public cPlaneta11(SistemaFenlerexNamespace.cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida, pos, 24)
        {
        }

        /// <summary>
        /// The ten values add up to 193, so they are not shares of a 100 total; walls get the
        /// largest value (50), coins the smallest (3).
        /// </summary>
        protected override void AsignarProbabilidadesAObstaculos()
        {

            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 50);

            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 30);

            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 30);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 3);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 10);
        }
    }
}
