/*
 * Planet variant built with the value 24, with the largest wall and mine values among these
 * planets.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta13 : cPlanetaGenerico
    {
        public cPlaneta13(cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida, pos, 24)
        {
        }

        /// <summary>
        /// muro and mina are both 90, manchaAceite 60, cono 40, and moneda drops to 1. nada is not
        /// set here, so this override leaves its value to cPlanetaGenerico.
        /// </summary>
        protected override void AsignarProbabilidadesAObstaculos()
        {
            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 30);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 90);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 90);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 40);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 60);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 1);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 10);

            
        }
    }
}
