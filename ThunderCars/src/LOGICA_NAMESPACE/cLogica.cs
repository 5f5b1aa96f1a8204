/*
 * Runs one race session. Load builds the cars, planets and HUD pieces, many of them held on the
 * shared cBaseExtendida. Reset puts them back to their starting state and picks the human cars and
 * their cameras. Update then advances the HUD timers, planets, car movement and ranking once per
 * frame. The draw methods use IndexOfActualDrawingCamera to render the skybox for the car behind
 * the current camera, the planets next to that car, every car, and then the HUD on top.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework.Input.Touch;



namespace LOGICA_NAMESPACE
{
    public class cLogica
    {
        /// <summary>
        /// Number of cars created in Load. After ActivateCameras it is also the number of human
        /// cars with a camera, and the active list, info lists and skybox loop are all sized from
        /// it.
        /// </summary>
        public const int NUM_COCHES_TOTAL = 1;
        /// <summary>
        /// Milliseconds since the noise overlay last flipped; DrawWithMotionBlur resets it once it
        /// passes 200.
        /// </summary>
        private float contRuido = 0f;
        private cFondo fondoRuidoJuego;
        private cFondo fondoHud;

        /// <summary>
        /// Planets in track order; a car's IndicePlanetaActual is an index into this list.
        /// </summary>
        List<cPlanetaGenerico> ListaPlanetas = new List<cPlanetaGenerico>();
        
        /// <summary>
        /// Every car built in Load; ListaCochesActivos holds the first entries of this list.
        /// </summary>
        List<cCoche> ListaCochesTotal = new List<cCoche>();
        public List<cCoche> ListaCochesActivos = new List<cCoche>();
        /// <summary>
        /// Ranking records, one per active car. The temporary list is the merge sort's scratch
        /// buffer and must be at least as long as this one.
        /// </summary>
        List<cInformacionCoche> ListaInformacionCoches = new List<cInformacionCoche>();
        List<cInformacionCoche> ListaInformacionCochesTemporal = new List<cInformacionCoche>();

        private cBaseExtendida dBaseExtendida;

        /// <summary>
        /// Rebuilds the active list from the first numeroACargar cars and gives each a fresh pair
        /// of info records, so all three lists have the length ActualizarListaInformacionesDeCoches
        /// indexes by. numeroACargar must not exceed ListaCochesTotal.Count.
        /// </summary>
        private void CargarCochesActivos(int numeroACargar)
        {
            ListaCochesActivos.Clear();
            ListaInformacionCoches.Clear();
            ListaInformacionCochesTemporal.Clear();
            for (int i = 0; i < numeroACargar; i++)
            {
                ListaCochesActivos.Add(ListaCochesTotal[i]);
                ListaInformacionCoches.Add(new cInformacionCoche());
                ListaInformacionCochesTemporal.Add(new cInformacionCoche());
            }
        }
        /// <summary>
        /// Marks every car as AI, then makes the first NUM_COCHES_TOTAL cars human and registers
        /// their cameras in the same order, so camera index k matches active car k when drawing.
        /// The first active car's viewport covers the whole screen.
        /// </summary>
        private void ActivateCameras()
        {
            dBaseExtendida.ClearAllActiveCameras();

            //SOLO HUMANO
            for (int i = 0; i < ListaCochesTotal.Count; i++)
            {
                ListaCochesTotal[i].EsUnaIA = true;
            }

            //SOLO HUMANO - AIs para el ranking y demás
            for (int i = 0; i < NUM_COCHES_TOTAL; i++)
            {
                ListaCochesTotal[i].EsUnaIA = false;
                dBaseExtendida.AddNewCamera(ListaCochesTotal[i].Camera);

            }

            //Esto podría no estar, pero lo dejamos por si las moscas
            CargarCochesActivos(NUM_COCHES_TOTAL);

            //Posiciones y escalas en pantalla
            ListaCochesActivos[0].Camera.ViewportPosition = new Vector2(0, 0);
            ListaCochesActivos[0].Camera.ViewportScale = new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA);

            ListaCochesActivos[0].EsUnaIA = false;
        }

        public void Update()
        {
            
            // While the timed trial is on, ContadorLimitacionTrialMode adds up frame milliseconds.
            // Past 40000 it is held at 40000, and the trial panel's Position2DY falls by the
            // frame's milliseconds until it is clamped at -384. From the starting Y of 640 that is
            // 1024 units, about 1.02 seconds of frames.
            if (dBaseExtendida.GuideIsTrialModeWithTimer)
            {
                dBaseExtendida.ContadorLimitacionTrialMode += dBaseExtendida.LastMilliseconds;
                if (dBaseExtendida.ContadorLimitacionTrialMode > 40000f)
                {
                    dBaseExtendida.ContadorLimitacionTrialMode = 40000f;
                    dBaseExtendida.FondoLimitacionTrialMode.Position2DY -= dBaseExtendida.LastMilliseconds;
                    if (dBaseExtendida.FondoLimitacionTrialMode.Position2DY < -384f)
                        dBaseExtendida.FondoLimitacionTrialMode.Position2DY = -384f;
                }
            }
            

            //BOOST
            if (!dBaseExtendida.TemporizadorMegaBoostActivado.GetZero())
            {
                // While the mega boost timer is not at zero, the boost banner blinks between full
                // (1) and dim (0.4) fading, driven by the shared blink timer; otherwise it is
                // hidden.
                if (dBaseExtendida.TemporizadorParpadeoBoostYBarra.ActualTime > 0.2f)
                    dBaseExtendida.FondoBoostActivado.Fading = 1f;
                else
                    dBaseExtendida.FondoBoostActivado.Fading = 0.4f;
            }
            else
                dBaseExtendida.FondoBoostActivado.Fading = 0f;

            dBaseExtendida.TemporizadorMegaBoostActivado.Update();

            //BARRA BOOST

            int stateBarraEspacio = (int)(dBaseExtendida.ContadorMegaBoostActual/10) + 1;
            // Maps the boost counter to one of ten bar textures: (int)(counter/10)+1, clamped to
            // 1..10. For example, 37 gives 3+1 = 4, "fondoBarraBoost_4", and 120 gives 13, clamped
            // to 10.
            if (stateBarraEspacio < 1 )stateBarraEspacio = 1;
            if (stateBarraEspacio > 10) stateBarraEspacio = 10;

            dBaseExtendida.FondoBarraBoost.TextureName = "fondoBarraBoost_" + stateBarraEspacio.ToString();

            //MULTIPLICADOR
            if (!dBaseExtendida.TemporizadorFondoMultiplicador.GetZero())
            {
                // Same blink pattern as the boost banner, driven by the multiplier timer.
                if (dBaseExtendida.TemporizadorParpadeoBoostYBarra.ActualTime > 0.2f)
                    dBaseExtendida.FondoMultiplicador.Fading = 1f;
                else
                    dBaseExtendida.FondoMultiplicador.Fading = 0.4f;
            }
            else
                dBaseExtendida.FondoMultiplicador.Fading = 0f;

            dBaseExtendida.TemporizadorFondoMultiplicador.Update();

            //Hacemos sonido (cuando esté a tope) y parpadee el cartel (en la a tope y en la normal)
            if (stateBarraEspacio >= 10)
            {
                // A full bar (state 10) starts the full-bar sound only if it is not already
                // playing, so it is not restarted every frame, and it makes the bar blink. Any
                // lower state keeps the bar solid and stops the sound.
                if (!dBaseExtendida.SonidoBarraATope.IsPlaying)
                    dBaseExtendida.SonidoBarraATope.Play();
                
                if (dBaseExtendida.TemporizadorParpadeoBoostYBarra.ActualTime > 0.2f)
                    dBaseExtendida.FondoBarraBoost.Fading = 1f;
                else
                    dBaseExtendida.FondoBarraBoost.Fading = 0.4f;
            }
            else
            {
                dBaseExtendida.FondoBarraBoost.Fading = 1f;
                dBaseExtendida.SonidoBarraATope.Stop();
            }

            //Miramos si tenemos que activar de nuevo
            if(dBaseExtendida.TemporizadorParpadeoBoostYBarra.GetZero())
                dBaseExtendida.TemporizadorParpadeoBoostYBarra.ActualTime = 0.4f;
            // The blink timer is reloaded to 0.4 whenever it reports zero, so the > 0.2 checks
            // above split each cycle into a bright part and a dim part. It is updated last, so all
            // three blinking elements read the same value this frame.
            dBaseExtendida.TemporizadorParpadeoBoostYBarra.Update();

            

            // Planets update first with the active cars. Each car then moves using the full active
            // list and the planets, and only the first NUM_COCHES_TOTAL cars update their skybox
            // and screen splats.
            for (int i = 0; i < ListaPlanetas.Count; i++)
                ListaPlanetas[i].Update(ListaCochesActivos);

            for (int i = 0; i < ListaCochesActivos.Count; i++)
                ListaCochesActivos[i].UpdateMovimiento(ListaCochesActivos, ListaPlanetas);

            for (int i = 0; i < NUM_COCHES_TOTAL; i++)
                ListaCochesActivos[i].UpdateSkyBoxAndManejadorManchasPantalla();

            // Runs after movement, so the ranking uses this frame's movement counters.
            ActualizarListaInformacionesDeCoches();

            dBaseExtendida.UpdateFondosMoneda();
            dBaseExtendida.UpdateTextoPuntoExtra();
            
        }

        /// <summary>
        /// Copies each active car's Index and movement counter into both record lists, sorts them
        /// ascending by counter, and gives each car its place: the smallest counter gets position 1
        /// out of Count. The sorted IndexEnLista is used to index ListaCochesActivos, so each car's
        /// Index must equal its position there.
        /// </summary>
        private void ActualizarListaInformacionesDeCoches()
        {
            for (int i = 0; i < ListaCochesActivos.Count; i++)
            {
                ListaInformacionCoches[i].IndexEnLista = ListaCochesActivos[i].Index;
                ListaInformacionCoches[i].ContadorMovimiento = ListaCochesActivos[i].GetContadorMovimiento();
                ListaInformacionCochesTemporal[i].IndexEnLista = ListaCochesActivos[i].Index;
                ListaInformacionCochesTemporal[i].ContadorMovimiento = ListaCochesActivos[i].GetContadorMovimiento();
            }
            //  ***************       MergeSort ****************
            MergeSortInformacionCoches(ListaInformacionCoches, ListaInformacionCochesTemporal, 0, ListaInformacionCoches.Count - 1);

            for (int i = 0; i < ListaInformacionCoches.Count; i++)
                ListaCochesActivos[ListaInformacionCoches[i].IndexEnLista].UpdateTextoInformacion(i + 1, ListaInformacionCoches.Count);
        }
        /// <summary>
        /// Recursive top-down merge sort over x[izq..der], with xTemp as scratch. Ranges of one or
        /// zero elements return at once, so an empty list (der = -1) is left as it is. For example,
        /// 0..4 splits at centro 2 into 0..2 and 3..4.
        /// </summary>
        public void MergeSortInformacionCoches(List<cInformacionCoche> x, List<cInformacionCoche> xTemp, int izq, int der)
        {
            if (izq < der)
            {
                int centro = (izq + der) / 2;
                MergeSortInformacionCoches(x, xTemp, izq, centro);
                MergeSortInformacionCoches(x, xTemp, centro + 1, der);
                MergeInformacionCoches(x, xTemp, izq, centro + 1, der);
            }
        }
        /// <summary>
        /// Merges the sorted runs x[posIzq..posDer-1] and x[posDer..posFin] into xAux at the same
        /// positions, then copies that span back into x, starting from the end. On equal counters
        /// the right run's element goes first. Entries are references, so afterwards both lists can
        /// hold the same records, which the caller fills with identical values.
        /// </summary>
        private void MergeInformacionCoches(List<cInformacionCoche> x, List<cInformacionCoche> xAux, int posIzq, int posDer, int posFin)
        {
            //mezcla los datos en orden hasta que uno de los dos subarreglos se termine
            int finIzq = posDer - 1;
            int posAux = posIzq;
            // Taken before posIzq advances, so the copy-back knows how many slots to restore.
            int numElementos = posFin - posIzq + 1;

            while ((posIzq <= finIzq) && (posDer <= posFin))
            {
                if (x[posIzq].ContadorMovimiento < x[posDer].ContadorMovimiento)
                {
                    xAux[posAux++] = x[posIzq++];
                }
                else
                {
                    xAux[posAux++] = x[posDer++];
                }
            }
            //mezcla el resto de elementos
            while (posIzq <= finIzq)
                xAux[posAux++] = x[posIzq++];
            while (posDer <= posFin)
                xAux[posAux++] = x[posDer++];
            //Copia el array original y deja los valores ordenados en el

            for (int i = 0; i < numElementos; i++)
            {
                // The merge loops never change posFin, so stepping it down numElementos times
                // covers exactly the merged span.
                x[posFin] = xAux[posFin];
                posFin--;
            }

        }

        /// <summary>
        /// Reads the first active car, which ActivateCameras makes the full-screen human car; at
        /// least one active car must exist, which Load ensures.
        /// </summary>
        public float FuelCochePrincipal
        {
            get { return ListaCochesActivos[0].CantidadFuel; }
            
        }

        /// <summary>
        /// True once the first active car reports Detenido.
        /// </summary>
        public bool PartidaTerminada
        {
            get { return ListaCochesActivos[0].Detenido; }
        }

        /// <summary>
        /// Builds everything once: extra-point texts, the trial panel, cars, coin icons, the
        /// explanation screen, thirteen planets, and the boost, multiplier, HUD and noise overlays.
        /// Update, the draw methods and Reset all expect these to exist.
        /// </summary>
        public void Load()
        {

            for (int i = 0; i < NUM_COCHES_TOTAL; i++)
            {
                // One extra-point text per car, placed 60 apart along X from 400 and hidden until
                // shown.
                dBaseExtendida.ListaTextoPuntosExtra.Add(new cTexto2D(dBaseExtendida));
                dBaseExtendida.ListaTextoPuntosExtra[i].Position2D = new Vector2(400 + 60 * i, -121f);
                dBaseExtendida.ListaTextoPuntosExtra[i].Size = 45f;
                dBaseExtendida.ListaTextoPuntosExtra[i].relativeTo = cRelative.top;
                dBaseExtendida.ListaTextoPuntosExtra[i].Fading = 0f;
            }



            dBaseExtendida.FondoLimitacionTrialMode = new cFondo(dBaseExtendida, "fondoLimitacionTrialMode", new Vector2(512, 640), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.bothPrefix);

            //Inicializar los coches (hay más que números restantes => AIs)
            for (int i = 0; i < NUM_COCHES_TOTAL; i++)
            {
                // Only car 0 starts as human; ActivateCameras later sets this again for the first
                // NUM_COCHES_TOTAL cars.
                ListaCochesTotal.Add(new cCoche(dBaseExtendida, "coche_" + i.ToString() + " -> "));
                ListaCochesTotal[i].EsUnaIA = i > 0;
                ListaInformacionCoches.Add(new cInformacionCoche());
                ListaInformacionCochesTemporal.Add(new cInformacionCoche());
            }
            
            // Replaces the info records added above with fresh ones that match the active cars.
            CargarCochesActivos(NUM_COCHES_TOTAL);
            

            //FONDOS MONEDA
            for (int i = 0; i < 9; i++)
            {
                // Nine coin icons, each paired with a line from (512, -384) to (100, -150) at the
                // same index in ListaRectasFondoMoneda.
                dBaseExtendida.ListaFondosMoneda.Add(new cFondo(dBaseExtendida, "fondoMoneda", cFondo.POSICIONATOMARPORCULO2D, 90 * new Vector2(1f, 1f), cPrefijo.cTipoPrefijo.bothPrefix));
                dBaseExtendida.ListaFondosMoneda[i].fixedResolution = true;
                dBaseExtendida.ListaRectasFondoMoneda.Add(new cRecta(dBaseExtendida));
                dBaseExtendida.ListaRectasFondoMoneda[i].setAB2D(new Vector2(512f, -384f), new Vector2(100, -150));
            }

            dBaseExtendida.FondoExplicativo = new cFondo(dBaseExtendida, "fondoExplicativo", new Vector2(512, -384), new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.bothPrefix);
            dBaseExtendida.FondoExplicativo.fixedResolution = true;


            //PLANETAS
            ListaPlanetas.Add(new cPlaneta1(dBaseExtendida, new Vector3(0, 0, 0)));
            // The order added here is track order: list index k is the planet a car means by
            // IndicePlanetaActual k.
            ListaPlanetas.Add(new cPlaneta2(dBaseExtendida, new Vector3(10, 0, 0)));
            ListaPlanetas.Add(new cPlaneta3(dBaseExtendida, new Vector3(15, 0, 0)));
            ListaPlanetas.Add(new cPlaneta4(dBaseExtendida, new Vector3(20, 0, 0)));
            ListaPlanetas.Add(new cPlaneta5(dBaseExtendida, new Vector3(25, 0, 0)));
            ListaPlanetas.Add(new cPlaneta6(dBaseExtendida, new Vector3(30, 0, 0)));
            ListaPlanetas.Add(new cPlaneta7(dBaseExtendida, new Vector3(35, 0, 0)));
            ListaPlanetas.Add(new cPlaneta8(dBaseExtendida, new Vector3(40, 0, 0)));
            ListaPlanetas.Add(new cPlaneta9(dBaseExtendida, new Vector3(45, 0, 0)));
            ListaPlanetas.Add(new cPlaneta10(dBaseExtendida, new Vector3(50, 0, 0)));
            ListaPlanetas.Add(new cPlaneta11(dBaseExtendida, new Vector3(55, 0, 0)));
            ListaPlanetas.Add(new cPlaneta12(dBaseExtendida, new Vector3(60, 0, 0)));
            ListaPlanetas.Add(new cPlaneta13(dBaseExtendida, new Vector3(65, 0, 0)));

            // Shared blink timer that Update reads for the boost banner, the multiplier banner and
            // the full bar.
            dBaseExtendida.TemporizadorParpadeoBoostYBarra = new cTimer(dBaseExtendida);
            dBaseExtendida.FondoBoostActivado = new cFondo(dBaseExtendida, "fondoBoostActivado", new Vector2(800, -200f), new Vector2(300, 150), cPrefijo.cTipoPrefijo.bothPrefix);
            dBaseExtendida.FondoBoostActivado.fixedResolution = true;
            dBaseExtendida.FondoBoostActivado.Fading = 0f;
            // Starts on the first bar texture; Update swaps the texture name every frame.
            dBaseExtendida.FondoBarraBoost = new cFondo(dBaseExtendida, "fondoBarraBoost_1", new Vector2(900, -540), new Vector2(200, 400), cPrefijo.cTipoPrefijo.bothPrefix);
            dBaseExtendida.FondoBarraBoost.fixedResolution = true;

            dBaseExtendida.FondoMultiplicador = new cFondo(dBaseExtendida, "fondoMultiplicador", new Vector2(512, -240), new Vector2(400, 200), cPrefijo.cTipoPrefijo.bothPrefix);
            dBaseExtendida.FondoMultiplicador.fixedResolution = true;
            dBaseExtendida.FondoMultiplicador.Fading = 0f;

            fondoHud = new cFondo(dBaseExtendida, "fondoHud", new Vector2(512, -384), new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.bothPrefix);
            fondoHud.fixedResolution = true;
            // Full-screen noise at 0.05 fading, mirrored every 200 ms in DrawWithMotionBlur.
            fondoRuidoJuego = new cFondo(dBaseExtendida, "ruido", new Vector2(512, -384), new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.bothPrefix);
            fondoRuidoJuego.Fading = 0.05f;
            fondoRuidoJuego.fixedResolution = true;
        }

        /// <summary>
        /// Stores the shared base before Load, which uses it throughout; cameras are only
        /// registered later, when Reset calls ActivateCameras.
        /// </summary>
        public cLogica(cBaseExtendida dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            Load();
        }
        //**************************  DRAWS   ********************************
        public void DrawBeforeMotionBlur()
        {
            // 3D mode is on for the skybox of the car whose camera is being drawn.
            dBaseExtendida._3DModeON = true;
           
            ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].DrawSkyBox();

        }

        public void DrawWithMotionBlur()
        {


            //PLANETAS (DIBUJAMOS SOLO PLANETAS CONTIGUOS)
            if (ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].IndicePlanetaActual > 0)
                ListaPlanetas[ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].IndicePlanetaActual - 1].DrawSinAlpha();
            // Only the current planet and its neighbours are drawn, and the index checks keep
            // within 0..Count-1. At index 0 only planets 0 and 1 are drawn, and at the last index
            // only the last two. The opaque pass runs with 3D mode on; the alpha pass below runs
            // with it off.
            ListaPlanetas[ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].IndicePlanetaActual].DrawSinAlpha();
            
            if (ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].IndicePlanetaActual < ListaPlanetas.Count - 1)
                ListaPlanetas[ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].IndicePlanetaActual + 1].DrawSinAlpha();

            dBaseExtendida._3DModeON = false;


            if (ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].IndicePlanetaActual > 0)
                ListaPlanetas[ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].IndicePlanetaActual - 1].DrawConAlpha();
            ListaPlanetas[ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].IndicePlanetaActual].DrawConAlpha();
            
            if (ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].IndicePlanetaActual < ListaPlanetas.Count - 1)
                ListaPlanetas[ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].IndicePlanetaActual + 1].DrawConAlpha();
            

            //OBSTACULOS - CONOS  (+ RAMPAS)
            for (int i = 0; i < ListaCochesActivos.Count; i++)
                ListaCochesActivos[i].DrawConAlpha();   //Cono, rampas, misiles

            // Turned back on for car models and particles.
            dBaseExtendida._3DModeON = true;

            //COCHES Y MISILES
            for (int i = 0; i < ListaCochesActivos.Count; i++)
                ListaCochesActivos[i].DrawSinAlpha();

            for (int i = 0; i < ListaCochesActivos.Count; i++)
                ListaCochesActivos[i].DrawParticles();

            // Mirrors the noise overlay each time more than 200 ms have built up, about five flips
            // a second.
            contRuido += dBaseExtendida.LastMilliseconds;
            if (contRuido > 200)
            {
                contRuido = 0f;
                fondoRuidoJuego.Mirror = !fondoRuidoJuego.Mirror;
            }
            
            
            //HUD
            fondoHud.Draw();
            // Only the current camera's car draws its 2D overlay. The HUD layers follow the 3D
            // scene, and the noise overlay is drawn after all of them.
            ListaCochesActivos[dBaseExtendida.IndexOfActualDrawingCamera].Draw2D();

            dBaseExtendida.DrawTextoPuntoExtra();

            dBaseExtendida.DrawFondosMoneda();
            //BOOSTS
            dBaseExtendida.FondoBoostActivado.Draw();
            dBaseExtendida.FondoBarraBoost.Draw();
            dBaseExtendida.FondoMultiplicador.Draw();

            dBaseExtendida.FondoLimitacionTrialMode.Draw();
            dBaseExtendida.FondoExplicativo.Draw();
            fondoRuidoJuego.Draw();
        }

        public void DrawAfterMotionBlur()
        {

        }


        //******************************************   RESET  ***************************************************

        public void Reset()
        {
            // Puts the trial counter and panel back to the values Load set.
            dBaseExtendida.ContadorLimitacionTrialMode = 0;
            dBaseExtendida.FondoLimitacionTrialMode.Position2D = new Vector2(512, 640);
            //FOndos Boosts
            dBaseExtendida.FondoBoostActivado.Fading = 0f;
            dBaseExtendida.FondoBarraBoost.TextureName = "fondoBarraBoost_1";
            dBaseExtendida.FondoMultiplicador.Fading = 0f;
            // A zero multiplier timer makes Update hide its banner.
            dBaseExtendida.TemporizadorFondoMultiplicador.ActualTime = 0f;

            //PLanetas
            for (int i = 0; i < ListaPlanetas.Count; i++)
                ListaPlanetas[i].Reset();
            //Coches
            for (int i = 0; i < ListaCochesTotal.Count; i++)
                ListaCochesTotal[i].Reset(ListaPlanetas);
            //Monedas
            dBaseExtendida.ResetFondosMonedas();

            dBaseExtendida.ResetTextoPuntosExtra();

            // Shows the explanation screen again at full fading.
            dBaseExtendida.FondoExplicativo.Fading = 1f;

            // Runs last: planets are reset first, then cars, which receive the planet list, and
            // only then are AI flags and cameras set on the reset cars.
            ActivateCameras();
        }
    }
    
}
