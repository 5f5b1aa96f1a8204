/*
 * Planet variant built with the value 24, whose obstacle values are highest for muro and mina.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta12 : cPlanetaGenerico
    {
        public cPlaneta12(cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida, pos, 24)
        {
        }

        /// <summary>
        /// Ten types are set: muro 60 and mina 50 are highest, and moneda 2 is lowest. nada is not
        /// set here, so this override leaves its value to cPlanetaGenerico.
        /// </summary>
        protected override void AsignarProbabilidadesAObstaculos()
        {
            SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 30);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 10);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 60);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 50);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 20);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 30);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 2);
            SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 10);

            
        }
    }
}
