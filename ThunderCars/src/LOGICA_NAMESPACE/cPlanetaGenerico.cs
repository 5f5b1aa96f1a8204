/*
 * Models a planet as a shaded 3D mesh that owns a checkpoint and a ring of obstacles placed by
 * angle around it. The constructor builds the obstacles, lets a subclass set per-type
 * probabilities on them, creates the checkpoint and then regenerates every obstacle. Each Update
 * rescales the mesh by RadioActualPlaneta and updates the obstacles against all cars. Drawing is
 * split into an opaque pass and an alpha pass.
 */
using System.Collections.Generic;
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LOGICA_NAMESPACE
{
    public class cPlanetaGenerico : cObjeto3D
    {

        /// <summary>
        /// Creation counter shared by all planets. index % 3 + 1 cycles the mesh and lightmap
        /// through variants 1, 2 and 3, so the fourth planet (index 3) uses variant 1 again.
        /// </summary>
        static int _INDEX = 0;
        int index;

        cBaseExtendida dBaseExtendida;
        List<cObstaculo> listaObstaculos = new List<cObstaculo>();
        public float RadioActualPlaneta = 1;
        cCheckpoint checkpoint;

        public cPlanetaGenerico(cBaseExtendida dBaseExtendida, Vector3 pos, int numObstaculos)
            : base(dBaseExtendida, "Mallas/planeta_" + (_INDEX % 3 + 1), cTipoRender.Sombreado, cTipoPhy.Ninguno)
        {
            index = _INDEX;
            _INDEX++;
            DefaultCull = RasterizerState.CullNone;
            LightmapTexture = dBase.Game.Content.Load<Texture2D>(dBase.GamePrefix + "Mallas/planeta" + (index % 3 + 1) + "_lightMap");

            Position = pos;

            this.dBaseExtendida = dBaseExtendida;
            LightEnabled = false;

            // The obstacles must exist first, because SetProbabilidadAObstaculo only changes
            // obstacles already in listaObstaculos.
            CargarObstaculos(numObstaculos);
            AsignarProbabilidadesAObstaculos();
            checkpoint = new cCheckpoint(dBaseExtendida, pos, 0);
            Reset();

        }


        protected virtual void AsignarProbabilidadesAObstaculos()
        {
            //Valores por defecto...
        }

        protected void SetProbabilidadAObstaculo(cObstaculo.cTipo tipo, float p)
        {
            for (int a = 0; a < listaObstaculos.Count; a++)
            {
                listaObstaculos[a].CambiarProbabilidad(tipo, p);
            }
        }


        void CargarObstaculos(int numObstaculos)
        {

            float angInicial = 20;
            // With 24 obstacles the step is 340 / 24 ≈ 14.17 degrees, giving angles 20, 34.17 and
            // so on up to about 345.83. With zero obstacles the loop adds nothing.
            float difAngulo = (360 - angInicial) / numObstaculos;

            for (int a = 0; a < numObstaculos; a++)
            {
                listaObstaculos.Add(new cObstaculo(dBaseExtendida, "Mallas/cajaEspecial", Position, (angInicial + a * difAngulo)));
            }

            ReposicionarYRecalcularObstaculos();
        }

        public void ReposicionarYRecalcularObstaculos()
        {
            for (int a = 0; a < listaObstaculos.Count; a++)
            {
                // Each obstacle is regenerated from the point that lies RadioActualPlaneta above
                // the planet's centre.
                listaObstaculos[a].GenerarNuevoAleatorio(WorldPosition + new Vector3(0, RadioActualPlaneta, 0));
            }
        }



        public void Reset()
        {
            for (int a = 0; a < listaObstaculos.Count; a++)
            {
                listaObstaculos[a].GenerarNuevoAleatorio(WorldPosition + new Vector3(0, RadioActualPlaneta, 0));
            }
        }

        public void Update(List<cCoche> ListaTotalCoches)
        {
            // The uniform scale follows the radius, so a change to RadioActualPlaneta shows from
            // the next Update.
            Scale = RadioActualPlaneta * Vector3.One;
            for (int a = 0; a < listaObstaculos.Count; a++)
            {
                listaObstaculos[a].Update(ListaTotalCoches);
            }
        }

        public void DrawSinAlpha()
        {
            Draw();
            checkpoint.Draw();
            for (int a = 0; a < listaObstaculos.Count; a++)
            {
                listaObstaculos[a].DrawSinAlpha();
            }
        }

        public void DrawConAlpha()
        {
            for (int a = 0; a < listaObstaculos.Count; a++)
            {
                listaObstaculos[a].DrawConAlpha();
            }
        }

    }
}
