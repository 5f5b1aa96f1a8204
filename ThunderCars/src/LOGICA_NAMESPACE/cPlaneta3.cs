/*
 * Sets up one concrete planet. The constructor passes the shared base object, the position and the
 * fixed value 24 to cPlanetaGenerico. The override fills the obstacle table by calling
 * SetProbabilidadAObstaculo once for each of eleven obstacle kinds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    //-----------------------------------------------------
    public class cPlaneta3 : cPlanetaGenerico
    {
        //-----------------------------------------------------
        public cPlaneta3(cBaseExtendida dBaseExtendida, Vector3 pos)
            : base(dBaseExtendida,pos,24)
        {
            
        }
        //-----------------------------------------------------
        protected override void AsignarProbabilidadesAObstaculos()
            {
            //todos los niveles planeta------------------------------------------------

                SetProbabilidadAObstaculo(cObstaculo.cTipo.barril, 10f);
                SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaFacil, 30f);
                SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaNormal, 10f);
                // Zero goes to rampaDificil, cono and manchaAceite, while rampaFacil and
                // flechaVelocidad get the largest value, 30.
                SetProbabilidadAObstaculo(cObstaculo.cTipo.rampaDificil, 0);
                SetProbabilidadAObstaculo(cObstaculo.cTipo.muro, 10f);
                SetProbabilidadAObstaculo(cObstaculo.cTipo.mina, 10f);
                SetProbabilidadAObstaculo(cObstaculo.cTipo.cono, 0f);
                SetProbabilidadAObstaculo(cObstaculo.cTipo.manchaAceite, 0f);
                SetProbabilidadAObstaculo(cObstaculo.cTipo.flechaVelocidad, 30f);
                SetProbabilidadAObstaculo(cObstaculo.cTipo.moneda, 15f);
                // The eleven values set in this method add up to 125, which is the total any share
                // of the table is taken from.
                SetProbabilidadAObstaculo(cObstaculo.cTipo.nada, 10f);

            

            //-------------------------------------------------------------------------
            }
        //-----------------------------------------------------
    }

    //-----------------------------------------------------

}
