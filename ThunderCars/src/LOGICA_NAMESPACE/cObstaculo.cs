/*
 * Spawns and runs one roadside obstacle that is placed around basePosition. GenerarNuevoAleatorio
 * picks a type by a weighted draw from the weights given through CambiarProbabilidad, swaps in the
 * matching model from a list shared by all instances, and picks a signed X tilt. Update then sets
 * the render mode, collision radius and height for that type, and tests every car against the
 * obstacle. A hit applies the type's effect to the car. Two guards stop one contact from firing
 * every frame: the hit animation must have ended, and a per-obstacle timer must be at zero.
 * Destruir and Retirar move the obstacle away until Reset.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cObstaculo : cObjeto3D
    {
        cBaseExtendida dBaseExtendida;
        /// <summary>
        /// Shared by every instance and filled once, by the first constructor. Index i holds the
        /// model for cTipo value i, and the eleventh entry, used by nada, is the flechaVelocidad
        /// mesh again.
        /// </summary>
        static List<Model> listaModelos = new List<Model>();
        /// <summary>
        /// Holds one weight per model, all zero at construction, so the draw in
        /// GenerarNuevoAleatorio has nothing to pick until CambiarProbabilidad gives weights.
        /// </summary>
        List<float> listaProbabilidades = new List<float>();
        /// <summary>
        /// Kept equal to the sum of listaProbabilidades; the constructor and CambiarProbabilidad
        /// both recompute it.
        /// </summary>
        float sumaTotalProbabilidades = 0;

        /// <summary>
        /// This order must match the CargarModelo order in the constructor, since the model list
        /// and the weight list are both indexed by (int)cTipo.
        /// </summary>
        public enum cTipo { barril, rampaFacil, rampaNormal, rampaDificil, muro,
                            mina, cono, manchaAceite, flechaVelocidad, moneda,
                            nada }
        /// <summary>
        /// Starts as nada, and stays nada if no weight is ever set.
        /// </summary>
        cTipo tipo = cTipo.nada;

        /// <summary>
        /// Added to Position at the end of each Update. It is non-zero only after Destruir or
        /// Retirar.
        /// </summary>
        Vector3 offsetPorDestruccion = Vector3.Zero;

        float rotZOffset;
        float rotXOffset = 0f;
        Vector3 basePosition;

        /// <summary>
        /// X is a spin about Y in degrees, read by CalculateLocalWorldExtendedBefore; Y is a hop
        /// height, read by Update.
        /// </summary>
        cSpline splineGolpeRecibido;
        cSpline splineOscilacion;

        /// <summary>
        /// After a hit this timer is set to 2.0, and collisions are ignored until GetZero is true
        /// again, so a car overlapping the obstacle across several frames triggers it once.
        /// </summary>
        cTimer temporizadorEntreDeteccionMismoObstaculo;

        public float DistanciaParaColision = 0.015f;

        public cObstaculo(cBaseExtendida dBaseExtendida, string name, Vector3 pos, float rotZOffset)
            : base(dBaseExtendida, name, cObjeto3D.cTipoRender.normal, cObjeto3D.cTipoPhy.ninguna)
        {
            this.dBaseExtendida = dBaseExtendida;
            this.rotZOffset = rotZOffset;

            AutoLocalWorld = false;
            basePosition = pos;
            LightEnabled = false;
            
            Scale = 0.012f * new Vector3(1, 1, 1);

            // Models load only on the first construction; later obstacles reuse them.
            if (listaModelos.Count <= 0)
            {
                CargarModelo("barril");
                CargarModelo("rampaFacil");
                CargarModelo("rampaNormal");
                CargarModelo("rampaDificil");
                CargarModelo("muro");
                CargarModelo("mina");
                CargarModelo("cono");
                CargarModelo("manchaAceite");
                CargarModelo("flechaVelocidad");
                CargarModelo("moneda");
                CargarModelo("flechaVelocidad");
            }
            
            // Sized from the shared model list, so it has eleven entries and CambiarProbabilidad
            // can index any cTipo.
            for (int a = 0; a < listaModelos.Count; a++)
                listaProbabilidades.Add(0);
            CalcularSumaProbabilidades();

            splineGolpeRecibido = new cSpline(dBase);
            // One hit: X runs from 0 to 360 degrees for a full turn about Y, while Y rises to 400
            // at the middle point and falls back. Update scales that Y by 0.001 into a hop of up
            // to 0.4.
            splineGolpeRecibido.AddPoint(new Vector3(0, 0, 0), false);
            splineGolpeRecibido.AddPoint(new Vector3(180, 400, 0), false);
            splineGolpeRecibido.AddPoint(new Vector3(360, 0, 0), true);

            splineOscilacion = new cSpline(dBase);
            // A gentle bob for the coin: Y goes from 0 to 0.01 and back, and Update adds it
            // straight to the coin's Position.
            splineOscilacion.AddPoint(new Vector3(0, 0, 0), false);
            splineOscilacion.AddPoint(new Vector3(0,0.01f, 0), false);
            splineOscilacion.AddPoint(new Vector3(0, 0, 0), true);

            temporizadorEntreDeteccionMismoObstaculo = new cTimer(dBaseExtendida);
        }

        /// <summary>
        /// p is a relative weight, not a share, and the sum is rebuilt after each change.
        /// </summary>
        public void CambiarProbabilidad(cTipo tipo, float p)
        {
            listaProbabilidades[(int)tipo] = p;
            CalcularSumaProbabilidades();
        }

        private void CalcularSumaProbabilidades()
        {
            sumaTotalProbabilidades = 0;
            for (int a = 0; a < listaProbabilidades.Count; a++)
                sumaTotalProbabilidades += listaProbabilidades[a];
        }

        public void Retirar()
        {
            offsetPorDestruccion = cObjeto3D.POSICIONATOMARPORCULO;
        }

        private void CargarModelo(string name)
        {
            listaModelos.Add(dBase.Game.Content.Load<Model>(dBase.GamePrefix + "Mallas/" + name));
        }

        public void Reset()
        {
            offsetPorDestruccion = Vector3.Zero;
            // Runs the hit spline out with a large step so it is not mid-animation;
            // ComprobarObstaculoSobreCoche ignores cars until EndState is true.
            splineGolpeRecibido.UpdateUntilEnd(99999);

            // Clears the repeat guard so a freshly placed obstacle can be hit at once.
            temporizadorEntreDeteccionMismoObstaculo.ActualTime = 0;
        }

        public void GenerarNuevoAleatorio(Vector3 pos)
        {
            // Weighted draw: pAux lands in [0, sum), and the first type whose running total
            // exceeds it wins. With weights 10,10,10,10,20,20,20,20,10,10 (sum 140) and a random
            // value of 0.5, pAux is 70; the totals run 10, 20, 30, 40, 60, 80, so mina is chosen.
            // If the sum is 0, no total exceeds 0 and tipo keeps its previous value.
            float pAux = sumaTotalProbabilidades * (float)dBase.Random.NextDouble();
            float pAcumulado = 0;

            for (int a = 0; a < listaModelos.Count; a++)
            {
                pAcumulado += listaProbabilidades[a];
                if (pAux < pAcumulado)
                {
                    tipo = (cTipo)a;
                    // Forces the loop to exit after the first match.
                    a = 999999;
                }
            }

            SetModeloDirectamente(listaModelos[(int)tipo]);

            float offsetMin = cBaseExtendida.GRADO_OFFSET_LATERAL_MINIMO_OBSTACULOS;
            float offsetMax = offsetMin + cBaseExtendida.GRADO_OFFSET_LATERAL_EXTRA_OBSTACULOS;
            // The tilt magnitude is uniform between the minimum and the minimum plus the extra;
            // the next draw gives it a sign with even odds.
            float offset = offsetMin + (offsetMax - offsetMin) * (float)dBase.Random.NextDouble();
            if (dBase.Random.Next(0, 100) < 50)
                rotXOffset = offset;
            else
                rotXOffset = -offset;

            // Restores the base scale, because Update changes the scale for flechaVelocidad,
            // moneda and nada.
            Scale = 0.012f * new Vector3(1, 1, 1);

            offsetPorDestruccion = Vector3.Zero;
            Reset();
        }

        public void Update(List<cCoche> listaTotalCoches)
        {
            // Advanced before the heights below read it, so the hop shown this frame is the one
            // just computed.
            splineGolpeRecibido.UpdateUntilEnd(2f);

            switch (tipo)
            {
                case cTipo.barril:
                    tipoRender = cTipoRender.normal;
                    DistanciaParaColision = 0.035f;
                    // At the spline's middle point the barrel rides at 1 + 0.001 * 400 = 1.4.
                    Position = (1f + 0.001f*splineGolpeRecibido.GetActualPoint().Y) * Vector3.UnitY;
                break;
                case cTipo.rampaFacil:
                    tipoRender = cTipoRender.normal;
                    DistanciaParaColision = 0.035f;
                    Position = (1) * Vector3.UnitY;
                break;
                case cTipo.rampaNormal:
                    tipoRender = cTipoRender.normal;
                    DistanciaParaColision = 0.035f;
                    Position = (1) * Vector3.UnitY;
                break;
                case cTipo.rampaDificil:
                    tipoRender = cTipoRender.normal;
                    DistanciaParaColision = 0.035f;
                    Position = (1) * Vector3.UnitY;
                break;
                case cTipo.muro:
                    tipoRender = cTipoRender.normal;
                    DistanciaParaColision = 0.035f;
                     Position = (1 + 0.001f*splineGolpeRecibido.GetActualPoint().Y) * Vector3.UnitY;
                break;
                case cTipo.mina:
                    tipoRender = cTipoRender.normal;
                    DistanciaParaColision = 0.03f;
                    Position = 0.993f * Vector3.UnitY;
                break;
                case cTipo.cono:
                    tipoRender = cTipoRender.normal;
                    DistanciaParaColision = 0.035f;
                    Position = (0.995f + 0.001f*splineGolpeRecibido.GetActualPoint().Y) * Vector3.UnitY;
                break;
                case cTipo.manchaAceite:
                    tipoRender = cTipoRender.alpha;
                    DistanciaParaColision = 0.035f;
                    Position = 0.996f * Vector3.UnitY;
                break;
                case cTipo.flechaVelocidad:
                    tipoRender = cTipoRender.alpha;
                    DistanciaParaColision = 0.045f;
                    Position = 0.996f * Vector3.UnitY;
                    Scale = 0.012f * new Vector3(2, 1, 1);
                break;
                case cTipo.moneda:
                    tipoRender = cTipoRender.normal;
                    DistanciaParaColision = 0.035f;
                    Position = 1.01f * Vector3.UnitY + splineOscilacion.GetActualPoint();
                    Scale = 0.1f * new Vector3(1, 1, 1);
                break;
                // nada is sent far off and shrunk. Its radius of 0 means distance < 0 never holds,
                // so it can't collide.
                case cTipo.nada:
                    tipoRender = cTipoRender.alpha;
                    DistanciaParaColision = 0f;
                    Position = 999991 * Vector3.UnitY;
                    Scale = 0.0000120f * new Vector3(2, 1, 1);
                break;
            }
            // Applied after the switch, so a removed obstacle stays away whatever its type.
            Position += offsetPorDestruccion;

            // Rebuilt every frame from the fixed rotZOffset and the tilt chosen in
            // GenerarNuevoAleatorio.
            Rotation =
                MathHelper.ToRadians(rotZOffset) * Vector3.UnitZ +
                MathHelper.ToRadians(rotXOffset) * Vector3.UnitX;

            splineOscilacion.Update(2f);

            // Every car is tested, but the timer set by the first hit blocks the cars after it in
            // the same frame.
            for (int a = 0; a < listaTotalCoches.Count; a++)
                ComprobarObstaculoSobreCoche(listaTotalCoches[a]);

            // Ticked after the checks, so a hit made this frame starts counting down from the next
            // call.
            temporizadorEntreDeteccionMismoObstaculo.Update();
        }

        private void QuitarBoost()
        {
            // Clears boost state held on the shared dBaseExtendida, not on car c.
            dBaseExtendida.ContadorMegaBoostActual = 0;
            dBaseExtendida.TemporizadorMegaBoostActivado.ActualTimeSinProteccion = 0;
        }

        private void ComprobarObstaculoSobreCoche(cCoche c)
        {
            // There are three gates: the car is within DistanciaParaColision, the hit spline has
            // finished, and the repeat timer is at zero.
            if (Vector3.Distance(c.WorldPosition, WorldPosition) < DistanciaParaColision)
            if (splineGolpeRecibido.EndState == true)
                if (temporizadorEntreDeteccionMismoObstaculo.GetZero() == true)
                {
                    temporizadorEntreDeteccionMismoObstaculo.ActualTime = (2.0f);

                    switch (tipo)
                    {
                        // Barrel, wall and cone restart the hit spline, which also closes the
                        // EndState gate until their spin ends.
                        case cTipo.barril:
                            RecibirGolpe();
                            c.ActivarManchasEnPantalla();
                            dBaseExtendida.SonidoBarrilQueMancha.Play();
                        break;
                        // Ramps throw the car with larger arguments for harder ramps; they neither
                        // animate nor vanish.
                        case cTipo.rampaFacil:
                            c.LanzarHaciaArriba(40, 10);
                            dBaseExtendida.SonidoSalto.Play();
                        break;
                        case cTipo.rampaNormal:
                            c.LanzarHaciaArriba(70, 25);
                            dBaseExtendida.SonidoSalto.Play();
                        break;
                        case cTipo.rampaDificil:
                            c.LanzarHaciaArriba(100, 50);
                            dBaseExtendida.SonidoSalto.Play();
                        break;
                        case cTipo.muro:
                            RecibirGolpe();
                            c.Decelerar(true, 2.0f, 0);
                            QuitarBoost();
                            dBaseExtendida.SonidoGolpeMuro.Play();
                        break;
                        // The mine is gone once it has gone off, until Reset or
                        // GenerarNuevoAleatorio clears the offset.
                        case cTipo.mina:
                            c.Explotar();
                            QuitarBoost();
                            dBaseExtendida.SonidoExplosionMina.Play();
                            Destruir();
                        break;
                        case cTipo.cono:
                            RecibirGolpe();
                            c.Decelerar(false, 1.0f, 0.75f);
                            QuitarBoost();
                        break;
                        case cTipo.manchaAceite:
                            c.Decelerar(false, 1.0f, 0.50f);
                            c.Derrapar();
                            QuitarBoost();
                            dBaseExtendida.SonidoManchaDerrape.Play();
                        break;
                        case cTipo.flechaVelocidad:
                            c.ActivarTurbo();
                            dBaseExtendida.SonidoMotorTurboA.Play();
                            dBaseExtendida.ActivarTextoPuntoExtra(10);
                        break;
                        case cTipo.moneda:
                            // The coin is removed after one pickup.
                            dBaseExtendida.AnadirMasFuel();
                            Destruir();
                        break;
                    }
                }
        }
        private void Destruir()
        {
            // Reset and GenerarNuevoAleatorio set this offset back to zero.
            offsetPorDestruccion = cObjeto3D.POSICIONATOMARPORCULO;
        }
        private void RecibirGolpe()
        {
            // Replays the spin-and-hop from its start.
            splineGolpeRecibido.Restart();
        }

        

        public override void ComprobarSiHayQueDibujarFramePorDrawingDistance()
        { 
            // Keeps MaxFading at 1 on every call, whatever the distance.
            MaxFading = 1;
        }

        public override void CalculateLocalWorldExtendedBefore()
        {
            // The spin about the mesh's own Y axis comes first, before scaling and placement.
            // After it comes the same chain as the checkpoint: lift by Position plus 0.005, tilt
            // about X then Z, then move to basePosition.
            localWorld =
                Matrix.CreateRotationY(MathHelper.ToRadians(splineGolpeRecibido.GetActualPoint2D().X)) *
                    Matrix.CreateScale(scale) *
                Matrix.CreateTranslation(Position + 0.005f*Vector3.UnitY) *
                Matrix.CreateRotationX(Rotation.X) *
                Matrix.CreateRotationZ(Rotation.Z) *
                Matrix.CreateTranslation(basePosition);
        }

        public void DrawSinAlpha()
        {
            // Opaque pass. DrawConAlpha draws the other render types, so each obstacle is drawn by
            // exactly one of the two calls.
            if (tipoRender == cTipoRender.normal)
                Draw();
        }

        public void DrawConAlpha()
        {
            if (tipoRender != cTipoRender.normal)
                Draw();
        }
    }
}
