/*
 * Simulates one car that runs around a chain of planets. Each frame UpdateMovimiento runs a
 * three-state machine (parado, enMovimiento, detenido) that reads pad input or random AI choices,
 * integrates jump height, sideways angle, forward speed and fuel, checks contact with the other
 * cars, and decides when to jump to the next planet. The results stay in fields as angles, heights
 * and spline offsets. CalculateLocalWorldExtendedBefore later turns them into matrices for the
 * car, its shadow, the avatar and two invisible boxes that the camera follows. Score, multiplier,
 * distance and the mega-boost counter live on the shared cBaseExtendida, so every instance writes
 * the same totals and Reset on any car clears them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    // --------------------------------------------------------------------------
    //
    // --------------------------------------------------------------------------
    public class cCoche : cObjeto3D
    {
        //--------------------------------------------------------------------------
        private enum cEstado { parado, enMovimiento, detenido };

        /// <summary>
        /// Camera box offsets, overwritten during placement each frame: the position box sits 0.09
        /// back along local X and the look-at box 0.1 ahead. Increasing the travel angle moves the
        /// car toward +X, so the camera looks the way the car goes.
        /// </summary>
        Vector3 offsetCameraPosition = -0.09f * Vector3.UnitX; 
        Vector3 offsetCameraLookAt = 0.1f * Vector3.UnitX;

        /// <summary>
        /// Limit in degrees for rotacionPorGiro, the steering tilt; GestionarCambioDeCarril clamps
        /// the tilt to plus or minus 9.
        /// </summary>
        const float ROTACION_GIRO_MAXIMA = 9f;
        /// <summary>
        /// Fuel lost per millisecond while the car is on a planet; a full tank of 100 lasts 100 /
        /// 0.0018, about 55,556 ms, if nothing refills it.
        /// </summary>
        const float VELOCIDAD_PERDIDA_FUEL = 0.0018f;
       
        /// <summary>
        /// One accumulated rotation per planet, indexed by IndicePlanetaActual; the constructor
        /// fills it with NUM_PLANETAS zeros, so the index must stay below that count.
        /// </summary>
        List<float> listaContadoresMovimientoPorPlaneta = new List<float>();

        //--------------------------------------------------------------------------
        static int _INDEX = 0;
        /// <summary>
        /// Sequential id taken from the static _INDEX counter; id 0 marks the main car, and the
        /// collision loop uses the id to skip the car itself.
        /// </summary>
        public int Index;

        //--------------------------------------------------------------------------
        cEstado estado;
        cBaseExtendida dBaseExtendida;

        /// <summary>
        /// Sideways speed in degrees of Z angle per millisecond; an AI car replaces it with a
        /// random value below 0.002, and forced control uses 0.02 instead for that frame.
        /// </summary>
        float velocidadDesplazamientoLateral = 0.01f;

        /// <summary>
        /// Forward speed; ControlarJugador turns it into degrees around the planet (0.75 per unit
        /// each call) and UpdateCamera widens the FOV with it.
        /// </summary>
        float VelocidadMovimientoActual;

        /// <summary>
        /// Total forward rotation across all planets, gathered only while not detenido; it also
        /// raises the shared DistanciaActualRecorrida.
        /// </summary>
        float ContadorMovimiento;

        /// <summary>
        /// Shadow mesh that follows the car's planet angles and skid spin but ignores jump height,
        /// explosion spin and tilt.
        /// </summary>
        cObjeto3D sombraVehiculoAsociado;

        /// <summary>
        /// Steering tilt in degrees: it falls while turning left, rises while turning right,
        /// springs back toward 0 when no turn is applied, and stays within plus or minus
        /// ROTACION_GIRO_MAXIMA.
        /// </summary>
        float rotacionPorGiro;

        /// <summary>
        /// While true, the car climbs toward aturaMaximaActual; on reaching it the flag clears and
        /// gravedadActual pulls AlturaActual back to 0.
        /// </summary>
        bool saltar;
        float aturaMaximaActual = 20f;
        /// <summary>
        /// Height above the surface in thousandths of a world unit, added to the fixed 10.1 during
        /// placement.
        /// </summary>
        public float AlturaActual;
        public float gravedadActual;

        /// <summary>
        /// Latched when fuel reaches 0 and cleared only by Reset; for the player car it makes
        /// MoverPersonaje brake to a stop and enter detenido.
        /// </summary>
        bool detener;

        /// <summary>
        /// Switches steering from the pad to random choices, exempts the car from the fuel-out
        /// stop, and keeps screen stains off.
        /// </summary>
        public bool EsUnaIA;

        /// <summary>
        /// Position on the current planet in degrees: the X value is the angle along the travel
        /// circle, the Z value the sideways angle, limited to plus or minus 12. The Anterior copies
        /// hold the values from the start of the frame so the capping flags can undo that frame's
        /// change.
        /// </summary>
        float rotacionXEnPlaneta, rotacionXEnPlanetaAnterior;
        float rotacionZEnPlaneta, rotacionZEnPlanetaAnterior;

        /// <summary>
        /// Set from outside during a frame to cancel that frame's movement on one axis;
        /// GestionarPosicion applies them and then clears both on every unpaused frame.
        /// </summary>
        public bool CaparMovimientoX;
        public bool CaparMovimientoZ;

        /// <summary>
        /// Steering intent for the current frame, set by the pad, the AI or forced control, and
        /// read by GestionarCambioDeCarril.
        /// </summary>
        bool haciaIzquierda, haciaDerecha;

        /// <summary>
        /// While the turbo timer runs, top speed is this multiple of the normal maximum and
        /// acceleration is multiplied by 400.
        /// </summary>
        public float MultiplicadorVelocidadTurbo = 2f;
        float multiplicadorAceleracionTurbo = 400;
        
        /// <summary>
        /// Turbo window: ActivarTurbo sets it to 2, and Decelerar and Reset zero it.
        /// </summary>
        cTimer temporizadorTurboActivado;
      
        /// <summary>
        /// Current planet radius as a +Y vector, refreshed every unpaused frame and used as the
        /// base height in every placement matrix.
        /// </summary>
        Vector3 RadioPlanetaActual = Vector3.UnitY;
        Vector3 PosicionActualPlaneta = Vector3.Zero;
      
        /// <summary>
        /// Cooldown of 0.5 after each accepted deceleration, so hits landing inside that window
        /// change nothing.
        /// </summary>
        cTimer temporizadorAntesDeProximaDeceleracion;
        /// <summary>
        /// While it runs, the car, avatar and shadow skip drawing on frames where dBase.Parpadeo2
        /// is set, which makes them blink.
        /// </summary>
        cTimer temporizadorParpadeando;

        /// <summary>
        /// Time left before the AI rolls a new direction; each roll sets it between 0 and 9.
        /// </summary>
        cTimer temporizadorAntesDeCambioDeDireccionIA;
        /// <summary>
        /// Cooldown between fuel pickups, with the length supplied by the caller of AnadirFuel.
        /// </summary>
        cTimer temporizadorAntesDeProximaRecargarDeFuel;
        /// <summary>
        /// Invisible boxes placed next to the car each frame; UpdateCamera copies their world
        /// positions into the camera and takes its up vector from the look-at box.
        /// </summary>
        public cObjeto3D CajaCamaraPosition;
        public cObjeto3D CajaCamaraLookAt;

        cAvatarExtendido avatar;
        /// <summary>
        /// X runs 0 to 360 and serves as a spin in degrees about Y; Y peaks at 400 midway and
        /// replaces AlturaActual while the spline plays.
        /// </summary>
        cSpline splineExplosion;
        /// <summary>
        /// X runs 0 to 360 as a skid spin in degrees about Y; Y stays 0, so the skid turns the car
        /// without lifting it.
        /// </summary>
        cSpline splineDerrapaje;

        /// <summary>
        /// Side pushed by forced control: true steers left, false right.
        /// </summary>
        bool direccionForzandoControl;
        /// <summary>
        /// While it runs, input and AI choices are ignored, direccionForzandoControl steers at 0.02
        /// per millisecond, and collision checks for this car are skipped.
        /// </summary>
        cTimer temporizadorForzandoControl;

        /// <summary>
        /// Short 0.15 windows after a rear or front hit; during them acceleration and top speed
        /// take fixed values and collision checks pause.
        /// </summary>
        cTimer temporizadorGolpeadoPorDetras;
        cTimer temporizadorGolpeadoPorDelante;

        /// <summary>
        /// Delay after Reset before the start button can put the car in motion.
        /// </summary>
        cTimer temporizadorAntesDePoderEmpezarCarrera;

        /// <summary>
        /// Fuel, kept between 0 and 100.
        /// </summary>
        float cantidadFuel;
        /// <summary>
        /// Index into the planet list; only a mega-boost jump raises it, and Reset sets it back to
        /// 0.
        /// </summary>
        public int IndicePlanetaActual;
        /// <summary>
        /// Two-point path from the previous planet centre to the target planet's Position. While it
        /// has not ended, the car is in flight: fuel does not drain, forward angle and score do not
        /// advance, and the boost is cancelled.
        /// </summary>
        cSpline splineCambioDePlaneta;
        /// <summary>
        /// Landing bounce as small Y offsets, added at double size to the planet centre.
        /// </summary>
        cSpline splineReboteCoche;
        /// <summary>
        /// Set when a planet change starts, so that exactly one vibration fires on landing.
        /// </summary>
        bool vibrarPorRebote;

        //----------------------------------------------------------------
        cCamera camera;
        /// <summary>
        /// Looping wobble added to the camera position at one hundredth of its size.
        /// </summary>
        cSpline splineOscilacionCamara;
        /// <summary>
        /// Selects one of four camera offset pairs; placement assigns 0 just before the switch.
        /// </summary>
        int cameraIndex;

        //----------------------------------------------------------------
        cSkybox skybox1;
        /// <summary>
        /// Two skyboxes updated against this car each frame; skybox2 is drawn first.
        /// </summary>
        cSkybox skybox2;
        /// <summary>
        /// Screen-stain effect, activated only for the player car.
        /// </summary>
        cManejadorManchasPantalla manejadorManchasPantalla;
        /// <summary>
        /// Two HUD lines anchored to the top-right corner; the first shows multiplier and score,
        /// the second fuel.
        /// </summary>
        cTexto2D textoInformacionA;
        cTexto2D textoInformacionB;

        //----------------------------------------------------------------
        public cCoche(cBaseExtendida dBaseExtendida, String nombrePadre)
            : base(dBaseExtendida, "Mallas/cochePrincipal_1", cObjeto3D.cTipoRender.opacoNoTiling, cObjeto3D.cTipoPhy.ghost)
        {
            // Take the next id and advance the shared static counter; nothing resets the counter,
            // so ids keep climbing across every car created.
            Index = _INDEX;
            _INDEX++;
            this.dBaseExtendida = dBaseExtendida;

            // The first car created registers itself as the main car on the shared state.
            if (Index == 0)
            {
                dBaseExtendida.CochePrincipal = this;
            }

            AutoLocalWorld = false;
            LightEnabled = false;

            // Placement uses 0.18 * Scale, so the mesh is drawn at 0.00009 of its modelled size.
            Scale = 0.0005f * Vector3.One;

            // Shadow uses full alpha rendering and is drawn in DrawConAlpha, separate from the
            // opaque car.
            sombraVehiculoAsociado = new cObjeto3D(dBase, "Mallas/sombraVehiculo", cTipoRender.alphaTotal,cTipoPhy.ghost);

            sombraVehiculoAsociado.LightEnabled = false;
            sombraVehiculoAsociado.AutoLocalWorld = false;

            // Both camera boxes use the same mesh; no draw method here draws them, so they only
            // serve as positions.
            CajaCamaraPosition = new cObjeto3D(dBase, "Mallas/cajaParticulas", cTipoRender.opacoNoTiling, cTipoPhy.ghost);
            CajaCamaraPosition.LightEnabled = false;
            CajaCamaraPosition.AutoLocalWorld = false;

            CajaCamaraLookAt = new cObjeto3D(dBase, "Mallas/cajaParticulas", cTipoRender.opacoNoTiling, cTipoPhy.ghost);
            CajaCamaraLookAt.LightEnabled = false;
            CajaCamaraLookAt.AutoLocalWorld = false;

            temporizadorAntesDeCambioDeDireccionIA = new cTimer(dBase);

            temporizadorAntesDeProximaDeceleracion = new cTimer(dBase);
            temporizadorParpadeando = new cTimer(dBase);
            temporizadorAntesDeProximaRecargarDeFuel = new cTimer(dBase);

            avatar = new cAvatarExtendido(dBase, nombrePadre);

            //-----------------------------------------------------
            splineExplosion = new cSpline(dBase);

            // Explosion path: X sweeps a full turn while Y rises to 400 and falls back.
            splineExplosion.AddPoint(new Vector3(0, 0, 0), false);
            splineExplosion.AddPoint(new Vector3(180, 400, 0), false);
            splineExplosion.AddPoint(new Vector3(360, 0, 0), true);

            //-----------------------------------------------------
            splineDerrapaje = new cSpline(dBase);

            // Skid path: a full turn in X with Y held at 0.
            splineDerrapaje.AddPoint(new Vector3(0, 0, 0), false);
            splineDerrapaje.AddPoint(new Vector3(180, 0, 0), false);
            splineDerrapaje.AddPoint(new Vector3(360, 0, 0), true);

            //-----------------------------------------------------
            temporizadorForzandoControl = new cTimer(dBase);
            temporizadorAntesDePoderEmpezarCarrera = new cTimer(dBase);

            temporizadorGolpeadoPorDetras = new cTimer(dBase);
            temporizadorGolpeadoPorDelante = new cTimer(dBase);
            
            //-----------------------------------------------------
            splineCambioDePlaneta = new cSpline(dBase);

            // Starts as a zero-length path at the origin; RecalcularSplineCambioDePlaneta clears
            // it and rebuilds it toward a planet.
            splineCambioDePlaneta.AddPoint(Vector3.Zero, false);
            splineCambioDePlaneta.AddPoint(Vector3.Zero, true);

            //-----------------------------------------------------
            splineReboteCoche = new cSpline(dBase);

            // Bounce heights run 0, 0.04, 0.01, 0.02, 0.01, 0.01, 0; placement doubles them, so
            // the highest lift is 0.08.
            splineReboteCoche.AddPoint(Vector3.Zero, false);
            splineReboteCoche.AddPoint(0.04f * Vector3.UnitY, false);
            splineReboteCoche.AddPoint(0.01f * Vector3.UnitY, false);
            splineReboteCoche.AddPoint(0.02f * Vector3.UnitY, false);
            splineReboteCoche.AddPoint(0.01f * Vector3.UnitY, false);
            splineReboteCoche.AddPoint(0.01f * Vector3.UnitY, false);
            splineReboteCoche.AddPoint(Vector3.Zero, true);

            //-----------------------------------------------------
            for (int i = 0; i < cBaseExtendida.NUM_PLANETAS; i++)
            {
                // One zero per planet so later code can index the list directly without growing
                // it.
                listaContadoresMovimientoPorPlaneta.Add(0);
            }

            skybox1 = new cSkybox(dBaseExtendida, cSkybox.cTipo.sol, 400);
            skybox2 = new cSkybox(dBaseExtendida, cSkybox.cTipo.luna, 500);

            manejadorManchasPantalla = new cManejadorManchasPantalla(dBaseExtendida);

            temporizadorTurboActivado = new cTimer(dBase);

            //----------------------------------------------------
            LoadTextoInformacion();

            //----------------
            LoadCamera();

            // With no planet list, Reset zeroes state and finishes the one-shot splines but leaves
            // the flight path at the origin; Reset has to run again with the planets before a
            // race.
            Reset(null);

        }

        //--------------------------------------------------------
        void LoadTextoInformacion()
        {
            // Fading starts at 0 so the HUD fades in through UpdateTextoInformacion.
            textoInformacionA = new cTexto2D(dBase);
            textoInformacionA.Position2D = new Vector2(240, -50);
            textoInformacionA.relativeTo = cRelative.relativeTopRight;
            textoInformacionA.Size = 40;
            textoInformacionA.Fading = 0;

            textoInformacionB = new cTexto2D(dBase);
            textoInformacionB.Position2D = new Vector2(30, -120);
            textoInformacionB.relativeTo = cRelative.relativeTopRight;
            textoInformacionB.Size = 40;
            textoInformacionB.Fading = 0; 

        }

        //--------------------------------------------------------
        public void UpdateTextoInformacion(int posicion, int numCochesTotal)
        {
            // Texts are rebuilt on every call from the shared multiplier and score; the score is
            // truncated to an int.
            textoInformacionA.Texto = "MULTIPLIER: x" + dBaseExtendida.MultiplicadorActual.ToString();
            textoInformacionA.Texto += "   POINTS: " + ((int)dBaseExtendida.PuntuacionActual).ToString();

            // Fuel is truncated, so 0.9 shows as 0; the leading newline drops this line below the
            // first.
            textoInformacionB.Texto = "\nFUEL: " + ((int)CantidadFuel).ToString();

            // Fade the HUD out by 9 per call while paused and back in otherwise.
            if (dBaseExtendida.EnPausa)
            {
                textoInformacionA.DecrementarFading(9);
                textoInformacionB.DecrementarFading(9);
            }
            else 
            { 
                textoInformacionA.IncrementarFading(9);
                textoInformacionB.IncrementarFading(9);
            }
        } 
  

        //----------------------------------------------------
        public void ActivarManchasEnPantalla()
        {
            // Only the player car shows screen stains.
            if (!EsUnaIA)
            {
                manejadorManchasPantalla.ActivarManchasEnPantalla();
            }
        }

        //----------------------------------------------------
        public cCamera Camera
        {
            get
            {
                return camera;
            }
        }

        //------------------------------------------------------
        void LoadCamera()
        {
            // Each car owns a camera, named with its Index.
            camera = new cCamera(dBaseExtendida, "camera de coche " + Index.ToString());
            // The camera sits only about 0.1 world units from the car, so the near plane has to be
            // small.
            camera.NearPlaneDistance = 0.01f;

            // Placeholder position and target until the first UpdateCamera replaces them.
            camera.Position = new Vector3(512, -384, 925);
            camera.LookAt = new Vector3(512, -384, 0);

            splineOscilacionCamara = new cSpline(dBaseExtendida);
            // Wobble points start and end at the origin and move at most 1 per axis, about 0.01
            // once scaled in UpdateCamera.
            splineOscilacionCamara.AddPoint(new Vector3(0, 0, 0), false);
            splineOscilacionCamara.AddPoint(new Vector3(1, 0, 0), false);
            splineOscilacionCamara.AddPoint(new Vector3(1, 0.5f, 0), false);
            splineOscilacionCamara.AddPoint(new Vector3(0, 0.5f, 1), false);
            splineOscilacionCamara.AddPoint(new Vector3(0, 0, 1), false);
            splineOscilacionCamara.AddPoint(new Vector3(-1, 0, -1), false);
            splineOscilacionCamara.AddPoint(new Vector3(0, 0, -1), false);
            splineOscilacionCamara.AddPoint(new Vector3(0, 0, 0), true);
        }

        //------------------------------------------------------
        void UpdateCamera()
        {
            // Advanced on every call, including while paused, because UpdateCamera runs outside
            // the pause check.
            splineOscilacionCamara.Update(0.5f);

            // Target FOV grows with speed: at speed 0.5 it is 45 + 15 = 60 degrees, and the FOV
            // then eases toward it.
            float FOV_MAXIMO_AVANZANDO = 45 + VelocidadMovimientoActual * 30;
            float FOV_MINIMO_EN_STOP = 45;
            float FOV_MAXIMO = 90;

            //-----------------------------AJUSTES POCO CALIBRADOS
            //TurboInfinito
            if (!dBaseExtendida.TemporizadorMegaBoostActivado.GetZero())
            {
                FOV_MAXIMO = 90;
            }

            //----------------------------camera FOV
            if (camera.FOV > FOV_MAXIMO_AVANZANDO)
            {
                // Narrow at 0.03 degrees per millisecond, about 0.48 per 16 ms frame, and snap to
                // the target instead of passing it.
                camera.FOV -= 0.03f * dBaseExtendida.LastMilliseconds;
                if (camera.FOV <= FOV_MAXIMO_AVANZANDO)
                {
                    camera.FOV = FOV_MAXIMO_AVANZANDO;
                }
            }

            if (camera.FOV < FOV_MAXIMO_AVANZANDO)
            {
                // Widen twice as fast while the mega boost runs.
                if (!dBaseExtendida.TemporizadorMegaBoostActivado.GetZero())
                {
                    camera.FOV += 0.06f * dBaseExtendida.LastMilliseconds;
                }
                else
                {
                    camera.FOV += 0.03f * dBaseExtendida.LastMilliseconds;
                }

                if (camera.FOV >= FOV_MAXIMO_AVANZANDO)
                {
                    camera.FOV = FOV_MAXIMO_AVANZANDO;
                }
            }


            //--------------------------------estamos parados o GameOver
            if (camera.FOV <= FOV_MINIMO_EN_STOP)
            {
                // Whatever the target, the final clamps hold FOV between 45 and 90, so a very fast
                // car stops at 90.
                camera.FOV = FOV_MINIMO_EN_STOP;
            }

            //--------------------------------turbo a tope
            if (camera.FOV >= FOV_MAXIMO)
            {
                camera.FOV = FOV_MAXIMO;
            }

            //--------------------------------------FIJO ELUP DE LA CAMARA
            camera.UpVector = CajaCamaraLookAt.LocalWorld.Up;

            //------------------------------------------------------------
            camera.Position = CajaCamaraPosition.WorldPosition + 0.01f * splineOscilacionCamara.GetActualPoint();
            // Only the position gets the wobble, so the camera shakes while still aiming at the
            // point 0.1 ahead of the car.
            camera.LookAt = CajaCamaraLookAt.WorldPosition;
        }

        //------------------------------------------------------
        public float CantidadFuel
        {
            get
            {
                return cantidadFuel;
            }
        }

        //----------------------------------------------------------------
        public void AnadirFuel(float cantidad, float timerAntesDeProximaRecarga)
        {
            // Pickups during the cooldown are ignored entirely, including the bonus text and the
            // coin background.
            if (temporizadorAntesDeProximaRecargarDeFuel.GetZero())
            {
                dBaseExtendida.ActivarTextoPuntoExtra(100);
                temporizadorAntesDeProximaRecargarDeFuel.ActualTime = timerAntesDeProximaRecarga;

                // Capped at 100: 95 plus 20 ends at 100.
                cantidadFuel += cantidad;
                if (cantidadFuel >= 100)
                {
                    cantidadFuel = 100;
                }

                dBaseExtendida.ActivarFondoMoneda();
            }
        }


        //------------------------------------------------------
        public bool EsPrincipal
        {
            get
            {
                return (Index == 0);
            }
        }

        //------------------------------------------------------
        public bool TurboActivado
        {
            get
            {
                return (!temporizadorTurboActivado.GetZero());
            }
        }    
        
        //----------------------------------------------------------------
        public void Explotar()
        {
            // An explosion already playing is not restarted; a new one halves speed and flashes
            // for 2, unless the deceleration cooldown blocks that part.
            if (splineExplosion.EndState)
            {
                splineExplosion.Restart();
                Decelerar(false, 2, 0.5f);
            }
        }

        //------------------------------------------------------
        void PosicionarCochesEnPlaneta()
        {
            // Only the car with Index 0 gets a start offset, 2 degrees to one side; the others
            // keep the zeros Reset set just before.
            float offsetAAplicarEnX = 0;

            switch (Index)
            {
                case 0:
                    //----------------------------
                    rotacionZEnPlaneta = 1 * 2f;
                    rotacionXEnPlaneta = 0 + offsetAAplicarEnX;
                    break;
            }
        }

        //------------------------------------------------------
        public bool Detenido
        {
            get
            {
                return (estado == cEstado.detenido);
            }
        }

        //------------------------------------------------------
        public void Decelerar(bool total, float tiempoParpadeo, float porcentaje)
        {
            // Ignored during the 0.5 cooldown, so overlapping hits count once; each accepted call
            // also ends the turbo at once.
            if (temporizadorAntesDeProximaDeceleracion.GetZero())
            {
                temporizadorAntesDeProximaDeceleracion.ActualTime = 0.5f; 
                temporizadorParpadeando.ActualTime = tiempoParpadeo;
                temporizadorTurboActivado.ActualTimeSinProteccion = 0;

                if (total)
                {
                    VelocidadMovimientoActual = 0;
                }
                else
                {
                    // porcentaje is a fraction of the current speed: 0.5 halves it and 1.0 keeps
                    // it, so GolpearPorDelante uses this call only to cancel turbo and start the
                    // cooldown.
                    VelocidadMovimientoActual = porcentaje * VelocidadMovimientoActual;
                }
            }
        }

        //------------------------------------------------------
        public void Derrapar()
        {
            // Next(0, 100) below 50 forces left, so each side comes up half the time.
            if (dBase.Random.Next(0, 100) < 50)
            {
                direccionForzandoControl = true;
            }
            else
            {
                direccionForzandoControl = false;
            }

            // The skid spin plays while forced steering pushes the car sideways for 0.5.
            splineDerrapaje.Restart();
            temporizadorForzandoControl.ActualTime = 0.5f;

        }

        //------------------------------------------------------
        public void MoverLateralmente(bool izquierda)
        {
            // A nudge applies only when no forced control runs, so it cannot shorten or turn
            // around a skid in progress.
            if (temporizadorForzandoControl.GetZero())
            {
                temporizadorForzandoControl.ActualTime = 0.25f;
                direccionForzandoControl = izquierda;
            }
        }

        //------------------------------------------------------
        public void GolpearPorDetras()
        {
            // A rear hit skids the car and opens the 0.15 window that sets acceleration to 320 and
            // caps speed at 1.2.
            Derrapar();
            temporizadorGolpeadoPorDetras.ActualTime = 0.15f;
        }

        //------------------------------------------------------
        public void GolpearPorDelante()
        {
            // A front hit keeps speed but cancels turbo, and the 0.15 window then caps speed at
            // 0.4.
            Decelerar(false, 0, 1.0f);
            temporizadorGolpeadoPorDelante.ActualTime = 0.15f;
        }

        //------------------------------------------------------
        public void ActivarTurbo()
        {
            // Assigns 2 rather than adding, so a second call while running restarts the window.
            temporizadorTurboActivado.ActualTimeSinProteccion = 2;
        }

        //------------------------------------------------------
        public void LanzarHaciaArriba(float alturaMaximaParaLanzar, int puntosExtra)
        {
            // Gravity is zeroed so the fall after the peak starts slowly; the climb runs at 0.6 *
            // |speed| per millisecond until the given height.
            dBaseExtendida.ActivarTextoPuntoExtra(puntosExtra);
            saltar = true;
            aturaMaximaActual = alturaMaximaParaLanzar;
            gravedadActual = 0;

            avatar.HacerPirueta();
        }

        //------------------------------------------------------
        public float GetContadorMovimiento()
        {
            return ContadorMovimiento;
        }

        //------------------------------------------------------
        public float GetVelocidadMovimientoActual()
        {
            return VelocidadMovimientoActual;
        }

        //------------------------------------------------------
        public void Reset(List<cPlanetaGenerico> ListaPlanetas)
        {
            //---------------------------------------
            estado = cEstado.parado;
            
            // Shared score and boost state are cleared too, so resetting any car resets the totals
            // for all.
            dBaseExtendida.ContadorMegaBoostActual = 0;
            dBaseExtendida.TemporizadorMegaBoostActivado.ActualTimeSinProteccion = 0;
            dBaseExtendida.MultiplicadorActual = 0;
            dBaseExtendida.PuntuacionActual = 0;

            //---------------------------------------
            ContadorMovimiento = 0;
            VelocidadMovimientoActual = 0;
            for (int i = 0; i < listaContadoresMovimientoPorPlaneta.Count; i++)
            {
                listaContadoresMovimientoPorPlaneta[i] = 0;
            }

            //---------------------------------------
            AlturaActual = 0;
            gravedadActual = 0;
            saltar = false;

            //---------------------------------------
            rotacionXEnPlaneta = 0;
            rotacionXEnPlanetaAnterior = 0;
            rotacionZEnPlaneta = 0;
            rotacionZEnPlanetaAnterior = 0;

            //---------------------------------------
            detener = false;
            temporizadorTurboActivado.ActualTimeSinProteccion = 0;
           
            //---------------------------------------
            cantidadFuel = 100;
            IndicePlanetaActual = 0;

            //---------------------------------------
            RecalcularSplineCambioDePlaneta(ListaPlanetas);
            // Run the one-shot splines to their end so nothing is in progress; with a planet list
            // the flight just built also finishes, so the car lands on planet 0 at once.
            splineExplosion.UpdateUntilEnd(999999);

            splineDerrapaje.UpdateUntilEnd(999999);

            splineCambioDePlaneta.UpdateUntilEnd(999999);

            manejadorManchasPantalla.Reset();

            // Start delay before the button can launch the car.
            temporizadorAntesDePoderEmpezarCarrera.ActualTime = 2;

            splineReboteCoche.UpdateUntilEnd(999999);
            // Cancels the landing vibration that RecalcularSplineCambioDePlaneta requested; the
            // multiplier it raised goes from 0 to 1 with no bonus, since the bonus needs a value
            // above 1.
            vibrarPorRebote = false;
            
           
            //PARA PONER A CERO EN 3D
            PosicionarCochesEnPlaneta();
        }

        //------------------------------------------------------
        public void UpdateMovimiento(List<cCoche> listaTotalCoches, List<cPlanetaGenerico> ListaPlanetas)
        {
            // Save the angles before any movement so the capping flags can roll back this frame.
            rotacionXEnPlanetaAnterior = rotacionXEnPlaneta;
            rotacionZEnPlanetaAnterior = rotacionZEnPlaneta;

            // While paused no state, timer or position changes, but the camera still updates.
            if (!dBaseExtendida.EnPausa)
            {
               
                switch (estado)
                {
                    //------------------------------
                    case cEstado.parado:
                        dBaseExtendida.SonidoMotorMovimiento.Stop();
                        if (!dBaseExtendida.SonidoMotorParado.IsPlaying)
                        {
                            dBaseExtendida.SonidoMotorParado.Play();
                        }

                        // Starting needs both an expired delay and the cPad.iddle button.
                        if ((temporizadorAntesDePoderEmpezarCarrera.GetZero())
                            && (dBaseExtendida.Input.GetButtonPressedAS(cPad.iddle)))
                        {
                            estado = cEstado.enMovimiento;
                        }

                        // The start delay counts down only in parado.
                        temporizadorAntesDePoderEmpezarCarrera.Update();
                        break;

                    //------------------------------
                    case cEstado.enMovimiento:
                        dBaseExtendida.FondoExplicativo.DecrementarFading(4);
                        dBaseExtendida.SonidoMotorParado.Stop();
                        if (!dBaseExtendida.SonidoMotorMovimiento.IsPlaying)
                        {
                            dBaseExtendida.SonidoMotorMovimiento.Play();
                        }

                        // Order matters: height first, so lane changes see whether the car is
                        // airborne; steering before lane change; ControlarJugador advances the
                        // angle with last frame's speed before MoverPersonaje changes it; fuel
                        // last, so a latched stop takes effect next frame.
                        GestionarSalto();
                        ControlarJugador();
                        GestionarCambioDeCarril();
                        MoverPersonaje(listaTotalCoches);
                        GestionarFuel();

                        // The shared end-of-game flag stops the car even while it still has fuel.
                        if (dBaseExtendida.NoEstamosJugando)
                        {
                            estado = cEstado.detenido;
                        }

                        break;

                    //------------------------------
                    case cEstado.detenido:
                        dBaseExtendida.SonidoMotorMovimiento.Stop();
                        if (!dBaseExtendida.SonidoMotorParado.IsPlaying)
                        {
                            dBaseExtendida.SonidoMotorParado.Play();
                        }

                        break;

                }

                // Collisions and planet handling run in every state, so a stopped car can still be
                // hit and still tracks the planet radius.
                GestionarColisiones(listaTotalCoches);
                GestionarPosicion(ListaPlanetas);

                avatar.Update();

                temporizadorAntesDeProximaDeceleracion.Update();
                temporizadorParpadeando.Update();

                temporizadorAntesDeProximaRecargarDeFuel.Update();

                temporizadorGolpeadoPorDetras.Update();
                temporizadorGolpeadoPorDelante.Update();

                temporizadorTurboActivado.Update();
            }

            UpdateCamera();
        }

        //-----------------------------------------------------
        private void GestionarFuel()
        {
            if (splineCambioDePlaneta.EndState)
            {
                // Drain depends on elapsed time, not speed: 16 ms costs 0.0288.
                cantidadFuel -= VELOCIDAD_PERDIDA_FUEL * dBase.LastMilliseconds;
            }

            // At zero the stop is latched; MoverPersonaje ignores it for AI cars.
            if (cantidadFuel <= 0)
            {
                cantidadFuel = 0;
                detener = true;
            }
        }


        //-----------------------------------------------------
        private void GestionarColisiones(List<cCoche> listaTotalCoches)
        {
            // Skipped while this car recovers from a hit or is under forced control, so one
            // contact is not handled again on every frame.
            if ((temporizadorGolpeadoPorDetras.GetZero())
                && (temporizadorForzandoControl.GetZero())
                && (temporizadorGolpeadoPorDelante.GetZero()))
            {
                for (int i = 0; i < listaTotalCoches.Count; i++)
                {
                    if (listaTotalCoches[i].Index != Index)
                    {
                        // Contact means a world distance under 0.03. The first car to check sets
                        // timers on both cars, so the second skips the same contact that frame.
                        float distancia = Vector3.Distance(WorldPosition, listaTotalCoches[i].WorldPosition);
                        if (distancia < 0.03f)
                        {
                            float deltaX = WorldPosition.X - listaTotalCoches[i].WorldPosition.X;

                            // A negative deltaX puts this car at lower world X: it takes the front
                            // hit and the other car the rear hit; equal X goes to the other
                            // branch.
                            if (deltaX < 0)
                            {
                                GolpearPorDelante();
                                listaTotalCoches[i].GolpearPorDetras();
                            }
                            else
                            {
                                GolpearPorDetras();
                                listaTotalCoches[i].GolpearPorDelante();
                            }
                        }
                    }
                }
            }
        }


        //------------------------------------------------------
        void RecalcularSplineCambioDePlaneta(List<cPlanetaGenerico> ListaPlanetas)
        {
            // With null, as from the constructor, nothing changes.
            if (ListaPlanetas != null)
            {
                // The new flight starts from wherever the path currently sits, normally the centre
                // of the planet just left.
                Vector3 actual = splineCambioDePlaneta.GetActualPoint();

                splineCambioDePlaneta.Clear();
                splineCambioDePlaneta.AddPoint(actual, false);
                // IndicePlanetaActual must be a valid index into ListaPlanetas here.
                splineCambioDePlaneta.AddPoint(ListaPlanetas[IndicePlanetaActual].Position, true);

                splineCambioDePlaneta.Restart();

                // Each planet change raises the multiplier by one; from 2 upward it also flashes
                // the multiplier background and awards a 1000-point text.
                dBaseExtendida.MultiplicadorActual +=1;
                if (dBaseExtendida.MultiplicadorActual > 1)
                {
                    dBaseExtendida.TemporizadorFondoMultiplicador.ActualTime= 1.5f;
                    dBaseExtendida.ActivarTextoPuntoExtra(1000);
                }

                // The bounce restarts now but only advances after the flight ends, so it plays on
                // landing.
                splineReboteCoche.Restart();
                vibrarPorRebote = true;
            }
        }

        //------------------------------------------------------
        private void GestionarPosicion(List<cPlanetaGenerico> ListaPlanetas)
        {
            //-----------------------------------------
            bool cambioDePlaneta = false;

            //-----------------------------------------
            if (dBaseExtendida.Input.GetButtonPressedAS(cPad.iddle) && (dBaseExtendida.ContadorMegaBoostActual >= 100))
            {
                // Pressing cPad.iddle with the boost counter at 100 spends it: the counter goes to
                // 0, the mega-boost timer to 2, and this car's turbo starts.
                dBaseExtendida.Input.NuevaVibracion(0.5f, 0.5f, 0.5f);

                dBaseExtendida.ContadorMegaBoostActual = 0;
                dBaseExtendida.TemporizadorMegaBoostActivado.ActualTimeSinProteccion = 2;
                ActivarTurbo();
                dBaseExtendida.SonidoMotorTurboB.Play();
            }

            //-----------------------------------------
            if (splineCambioDePlaneta.EndState)
            {
                // A jump needs the mega boost running, the car within 4 degrees of angle 0 on its
                // circle, and a further planet in the list; an angle of 3 qualifies, 10 does not.
                if ((!dBaseExtendida.TemporizadorMegaBoostActivado.GetZero())
                    && (Math.Abs(rotacionXEnPlaneta) < 4)
                   && (IndicePlanetaActual < ListaPlanetas.Count - 1))
                {
                    IndicePlanetaActual++;
                    cambioDePlaneta = true;

                    dBaseExtendida.SonidoSuperSalto.Play();
                }
            }

            //-----------------------------------------
            if (splineCambioDePlaneta.EndState)
            {
                // The vibration fires once, on the first frame after landing.
                if (vibrarPorRebote)
                {
                    vibrarPorRebote = false;
                    dBaseExtendida.Input.NuevaVibracion(0.5f, 0.5f, 0.5f);
                }

                // The bounce advances only while the car is on a planet.
                splineReboteCoche.UpdateUntilEnd(4.0f);
            }

            //-----------------------------------------
            if (cambioDePlaneta)
            {
                // Rebuilding restarts the flight, so from the next frame fuel stops draining and
                // the boost is cancelled until the car lands.
                RecalcularSplineCambioDePlaneta(ListaPlanetas);
            }

            //-----------------------------------------
            if (CaparMovimientoX)
            {
                // Undo this frame's movement on each capped axis using the values saved at the
                // start of UpdateMovimiento.
                rotacionXEnPlaneta = rotacionXEnPlanetaAnterior;
            }

            if (CaparMovimientoZ)
            {
                rotacionZEnPlaneta = rotacionZEnPlanetaAnterior;
            }

            //-----------------------------------------
            if (splineCambioDePlaneta.EndState)
            {
                // The shadow shows at 0.4 on a planet and disappears in flight.
                sombraVehiculoAsociado.Fading = 0.4f;
            }
            else
            {
                sombraVehiculoAsociado.Fading = 0;
            }

            //-----------------------------------------
            RadioPlanetaActual = ListaPlanetas[IndicePlanetaActual].RadioActualPlaneta * Vector3.UnitY;

            //-----------------------------------------

            CaparMovimientoX = false;
            // Both flags are cleared on every unpaused frame, so other code must set them again
            // before each call it wants to block.
            CaparMovimientoZ = false;
        }


        //------------------------------------------------------
        private void GestionarSalto()
        {
            if (!saltar)
            {
                // Falling: gravity grows by 0.0001 per millisecond up to
                // GRAVEDAD_MAXIMA_PERSONAJE, and height drops by gravity times milliseconds,
                // stopping at 0.
                gravedadActual += 0.0001f * dBaseExtendida.LastMilliseconds;
                if (gravedadActual >= cBaseExtendida.GRAVEDAD_MAXIMA_PERSONAJE)
                {
                    gravedadActual = cBaseExtendida.GRAVEDAD_MAXIMA_PERSONAJE;
                }

                AlturaActual -= gravedadActual * dBaseExtendida.LastMilliseconds;
                if (AlturaActual <= 0)
                {
                    AlturaActual = 0;
                }
            }
            else
            {
                // The climb rate follows forward speed, so at speed 0 the car does not rise.
                AlturaActual += 0.6f * Math.Abs(VelocidadMovimientoActual) * dBaseExtendida.LastMilliseconds;
                if (AlturaActual >= aturaMaximaActual)
                {
                    AlturaActual = aturaMaximaActual;
                    saltar = false;                  
                }
            }

            //-----------------------------------
            splineExplosion.UpdateUntilEnd(2);

            // While the explosion plays, its Y replaces the height, up to 400 units, which
            // placement turns into 0.4 world units; it only advances in enMovimiento.
            if (!splineExplosion.EndState)
            {
                AlturaActual = splineExplosion.GetActualPoint().Y;
            }
        }

        //------------------------------------------------------
        private void GestionarCambioDeCarril()
        {
            bool actualizado = false;

            // Normal sideways speed, replaced by 0.02 while forced control runs.
            float velocidadDesplazamientoLateralActual = velocidadDesplazamientoLateral;

            if (!temporizadorForzandoControl.GetZero())
            {
                velocidadDesplazamientoLateralActual = 0.02f;
            }

            // No sideways movement while airborne.
            if (AlturaActual <= 0)
            {
                float rotacionZ = velocidadDesplazamientoLateralActual;

                //---hacia la izquierda
                if (haciaIzquierda)
                {
                    // At 0.01 per millisecond, reaching the 12-degree edge from the centre takes
                    // 1200 ms.
                    rotacionZEnPlaneta += rotacionZ * dBaseExtendida.LastMilliseconds;

                    // At the edge the avatar stops turning and actualizado stays false, so the
                    // tilt springs back.
                    if (rotacionZEnPlaneta >= 12)
                    {
                        rotacionZEnPlaneta = 12;
                    }
                    else
                    {
                        avatar.GirarIzquierda();
                        actualizado = true;
                        // Tilt changes by 0.2 per millisecond, reaching the 9-degree limit in 45
                        // ms.
                        rotacionPorGiro -= 0.2f * dBaseExtendida.LastMilliseconds;
                    }

                }
                else
                {
                    //---hacia la derecha
                    if (haciaDerecha)
                    {
                        rotacionZEnPlaneta -= rotacionZ * dBaseExtendida.LastMilliseconds;

                        if (rotacionZEnPlaneta <= -12)
                        {
                            rotacionZEnPlaneta = -12;
                        }
                        else
                        {
                            avatar.GirarDerecha();
                            actualizado = true;
                            rotacionPorGiro += 0.2f * dBaseExtendida.LastMilliseconds;
                        }
                    }
                }
            }

            // With no turn applied, the tilt returns toward 0 at 1 per millisecond and snaps to 0
            // instead of crossing it.
            if (!actualizado)
            {
                if (rotacionPorGiro > 0)
                {
                    rotacionPorGiro -= 1 * dBaseExtendida.LastMilliseconds;
                    if (rotacionPorGiro <= 0)
                    {
                        rotacionPorGiro = 0;
                    }
                }

                if (rotacionPorGiro < 0)
                {
                    rotacionPorGiro += 1 * dBaseExtendida.LastMilliseconds;
                    if (rotacionPorGiro >= 0)
                    {
                        rotacionPorGiro = 0;
                    }
                }
            }


            // Clamp the tilt to the allowed range in both directions.
            if (rotacionPorGiro <= -ROTACION_GIRO_MAXIMA)
            {
                rotacionPorGiro = -ROTACION_GIRO_MAXIMA;
            }

            if (rotacionPorGiro >= ROTACION_GIRO_MAXIMA)
            {
                rotacionPorGiro = ROTACION_GIRO_MAXIMA;
            }
        }

        //------------------------------------------------------
        private void ControlarJugador()
        {
            if (temporizadorForzandoControl.GetZero())
            {
                if (EsUnaIA)
                {

                    // A new choice is made each time the timer expires: rolls 0 to 32 go left, 33
                    // to 65 right, 66 to 99 straight, plus a random sideways speed below 0.002.
                    if (temporizadorAntesDeCambioDeDireccionIA.GetZero())
                    {
                        temporizadorAntesDeCambioDeDireccionIA.ActualTime = 9 * (float)(dBase.Random.NextDouble());

                        float suerteCarril = dBase.Random.Next(0, 100);
                        haciaIzquierda = false;
                        haciaDerecha = false;
                        if (suerteCarril < 33)
                        {
                            haciaIzquierda = true;
                        }
                        else if (suerteCarril < 66)
                        {
                            haciaDerecha = true;
                        }

                        velocidadDesplazamientoLateral = 0.002f * (float)dBase.Random.NextDouble();
                    }

                    // The AI timer counts down only while no forced control runs.
                    temporizadorAntesDeCambioDeDireccionIA.Update();

                }
                else
                {
                    // The player steers only while the left or right cursor is held.
                    haciaIzquierda = dBase.Input.GetButtonPressedAS(cPad.cursor_izquierda);
                    haciaDerecha = dBase.Input.GetButtonPressedAS(cPad.cursor_derecha);
                }
            }
            else
            {
                // Forced control overrides both input and AI for its whole window.
                if (direccionForzandoControl)
                {
                    haciaIzquierda = true;
                    haciaDerecha = false;
                }
                else
                {
                    haciaIzquierda = false;
                    haciaDerecha = true;
                }

            }

            // The forced-control timer advances only here, so it counts down only in enMovimiento.
            temporizadorForzandoControl.Update();

            if (splineCambioDePlaneta.EndState)
            {
                // The angle grows by 0.75 * speed on each call: at speed 1.0 that is 0.75 degrees.
                float AceleracionMaximaPorMilisegundo = 0.75f;
                float AceleracionAAplicar = AceleracionMaximaPorMilisegundo * VelocidadMovimientoActual;
                    
                rotacionXEnPlaneta += AceleracionAAplicar;

                // Wrap past a full turn: 361.5 becomes 1.5.
                if (rotacionXEnPlaneta > 360)
                {
                    rotacionXEnPlaneta -= 360;
                }

                if (rotacionXEnPlaneta < 0)
                {
                    rotacionXEnPlaneta = -(rotacionXEnPlaneta - 360);
                }

                // Distance and boost stop growing once detenido; the boost gains 0.4 per degree,
                // so it fills to 100 after 250 degrees.
                if (estado != cEstado.detenido)
                {
                    ContadorMovimiento += AceleracionAAplicar;
                    listaContadoresMovimientoPorPlaneta[IndicePlanetaActual] += AceleracionAAplicar;
                    dBaseExtendida.ContadorMegaBoostActual += 0.4f * AceleracionAAplicar;
                    if (dBaseExtendida.ContadorMegaBoostActual > 100)
                    {
                        dBaseExtendida.ContadorMegaBoostActual = 100;
                    }

                }

                // The shared distance keeps the largest ContadorMovimiento of any car.
                if (ContadorMovimiento > dBaseExtendida.DistanciaActualRecorrida)
                {
                    dBaseExtendida.DistanciaActualRecorrida = ContadorMovimiento;
                }

                // Score grows every call by 0.001 * multiplier * shared distance: multiplier 2 and
                // distance 500 give 1 point per call, and multiplier 0 gives none.
                dBaseExtendida.PuntuacionActual += (0.001f * dBaseExtendida.MultiplicadorActual * dBaseExtendida.DistanciaActualRecorrida);
            }
            else
            {
                // In flight the boost is cancelled and steering is cleared.
                dBaseExtendida.TemporizadorMegaBoostActivado.ActualTimeSinProteccion = 0;
                dBaseExtendida.ContadorMegaBoostActual = 0;
                haciaIzquierda = false;
                haciaDerecha = false;
            }

           
            // Keep the shared best score and best distance up to date.
            if ((int)dBaseExtendida.PuntuacionActual > dBaseExtendida.PuntuacionMaxima)
            {
                dBaseExtendida.PuntuacionMaxima = (int)dBaseExtendida.PuntuacionActual;
            }

            if (dBaseExtendida.DistanciaActualRecorrida > dBaseExtendida.DistanciaMaximaRecorrida)
            {
                dBaseExtendida.DistanciaMaximaRecorrida = dBaseExtendida.DistanciaActualRecorrida;
            }
        }

        //------------------------------------------------------
        private float GetAceleracionMaximaActual(List<cCoche> listaTotalCoches)
        {
            // During either hit window acceleration is a fixed 320 per millisecond, so speed
            // reaches the window's cap almost at once.
            if (!temporizadorGolpeadoPorDelante.GetZero())
            {
                return 320;
            }

            if (!temporizadorGolpeadoPorDetras.GetZero())
            {
                return 320;
            }

            // Turbo multiplies the normal acceleration by multiplicadorAceleracionTurbo.
            if (TurboActivado)
            {
                return multiplicadorAceleracionTurbo * cBaseExtendida.ACELERACION_PERSONAJE; 
            }

            return cBaseExtendida.ACELERACION_PERSONAJE;
        }

        //------------------------------------------------------
        private float GetVelocidadMaximaActual(List<cCoche> listaTotalCoches)
        {
            // A front hit caps speed at 0.4 and a rear hit at 1.2; the front check runs first, so
            // it wins when both windows run.
            if (!temporizadorGolpeadoPorDelante.GetZero())
            {
                return 0.4f;
            }

            if (!temporizadorGolpeadoPorDetras.GetZero())
            {
                return 1.2f;
            }

            if (TurboActivado)
            {
                return MultiplicadorVelocidadTurbo * cBaseExtendida.VELOCIDAD_MAXIMA_ABSOLUTA_PERSONAJE ;
            }

            return cBaseExtendida.VELOCIDAD_MAXIMA_ABSOLUTA_PERSONAJE;
        }

        //------------------------------------------------------
        private void MoverPersonaje(List<cCoche> listaTotalCoches)
        {
            // Only the player car runs out of fuel: it brakes by DECELERACION_PERSONAJE per
            // millisecond and enters detenido at 0, after which this method is no longer called.
            if ((!EsUnaIA) && (detener))
            {
                VelocidadMovimientoActual -= cBaseExtendida.DECELERACION_PERSONAJE * dBase.LastMilliseconds;
                if (VelocidadMovimientoActual <= 0)
                {
                    VelocidadMovimientoActual = 0;
                    estado = cEstado.detenido;
                }
            }
            else
            {
                // Otherwise the car always accelerates, since there is no throttle input; the cap
                // can lower speed at once, so a front hit drops any faster speed to 0.4.
                VelocidadMovimientoActual += GetAceleracionMaximaActual(listaTotalCoches) * dBase.LastMilliseconds;
                if (VelocidadMovimientoActual >= GetVelocidadMaximaActual(listaTotalCoches))
                {
                    VelocidadMovimientoActual = GetVelocidadMaximaActual(listaTotalCoches);
                }
            }
        }

        //------------------------------------------------------
        public override void CalculateLocalWorldExtendedBefore()
        {
            // Fixed clearance in thousandths: the car sits at radius + 0.001 * (10.1 +
            // AlturaActual).
            float ALTURA_FIJA_SOBRE_PLANETA = 10.1f;

            // A quarter turn about Y applied before scaling; the shadow and both camera boxes get
            // the same turn.
            Matrix MRotacionY = Matrix.CreateRotationY(MathHelper.ToRadians(90));
            Matrix MEscala = Matrix.CreateScale(0.18f * Scale);

            // Axis names are crossed: the sideways angle rotates about X and the travel angle
            // about Z, both negated.
            Matrix MRotacionZPlantea = Matrix.CreateRotationX(MathHelper.ToRadians(-1 * rotacionZEnPlaneta));
            Matrix MRotacionXPlantea = Matrix.CreateRotationZ(MathHelper.ToRadians(-1 *  rotacionXEnPlaneta));

            // The planet centre comes from the flight path, plus the landing bounce doubled.
            Matrix MTraslacionPlaneta = Matrix.CreateTranslation(splineCambioDePlaneta.GetActualPoint() + 2 * splineReboteCoche.GetActualPoint());


            Matrix MRotacionZ = Matrix.CreateRotationZ(MathHelper.ToRadians(rotacionPorGiro));
         
            Matrix MRotacionEnDerrapar = Matrix.CreateRotationY(MathHelper.ToRadians(splineDerrapaje.GetActualPoint2D().X));

            Matrix MRotacionExplosion = Matrix.CreateRotationY(MathHelper.ToRadians(splineExplosion.GetActualPoint2D().X));
            Matrix MTraslacionY = Matrix.CreateTranslation(RadioPlanetaActual + 0.001f * (ALTURA_FIJA_SOBRE_PLANETA + AlturaActual) * Vector3.UnitY);
            // XNA row vectors apply these left to right: skid, explosion and tilt spins on the
            // model, the quarter turn, the scale, the lift to the surface, the sideways and travel
            // rotations about the planet centre, and finally the move to that centre.
            LocalWorld = MRotacionEnDerrapar * MRotacionExplosion * MRotacionZ * MRotacionY * MEscala * MTraslacionY * MRotacionZPlantea * MRotacionXPlantea * MTraslacionPlaneta;
    
            //--------------------------
            Matrix MRotacionEnDerrapar2 = Matrix.CreateRotationY(MathHelper.ToRadians(splineDerrapaje.GetActualPoint2D().X));
       
            // The shadow slides sideways by -0.1 * tilt in model units before scaling; a tilt of 9
            // gives -0.9, which the 0.00009 scale shrinks to about 0.00008.
            Matrix MTraslacionZ2 = Matrix.CreateTranslation(-0.1f * rotacionPorGiro * Vector3.UnitZ);
            // The shadow sits a fixed 0.02 above base height and ignores jumps, so it stays on the
            // ground.
            Matrix MTraslacionY2 = Matrix.CreateTranslation(RadioPlanetaActual + 0.001f * (ALTURA_FIJA_SOBRE_PLANETA + 0.02f) * Vector3.UnitY);
            sombraVehiculoAsociado.LocalWorld = MRotacionEnDerrapar2 * MTraslacionZ2 * MRotacionY * MEscala * MTraslacionY2 * MRotacionZPlantea * MRotacionXPlantea * MTraslacionPlaneta;

            //--------------------------
            cameraIndex = 0;
            // Each case pairs a camera position offset with an opposite look-at offset along one
            // local axis.
            switch (cameraIndex)
            {
                case 0:
                    //-------frontal
                    offsetCameraPosition = -0.09f * Vector3.UnitX;
                    offsetCameraLookAt = 0.1f * Vector3.UnitX;
                    break;

                case 1:
                    //--------derecha
                    offsetCameraPosition = -0.09f * Vector3.UnitZ;
                    offsetCameraLookAt = 0.1f * Vector3.UnitZ;
                    break;

                case 2:
                    //-------posterior
                    offsetCameraPosition = 0.09f * Vector3.UnitZ;
                    offsetCameraLookAt = -0.1f * Vector3.UnitZ;
                    break;

                case 3:
                    //--------izquierda
                    offsetCameraPosition = 0.09f * Vector3.UnitX;
                    offsetCameraLookAt = -0.1f * Vector3.UnitX;
                    break;
            }

            // The position box is 0.09 higher than the car and 0.09 back; the look-at box sits at
            // car height 0.1 ahead. Both follow jumps but not tilt or spins.
            CajaCamaraPosition.LocalWorld = MRotacionY * MEscala * Matrix.CreateTranslation(RadioPlanetaActual +offsetCameraPosition+ 0.001f *(ALTURA_FIJA_SOBRE_PLANETA+90 + AlturaActual) * Vector3.UnitY)* MRotacionZPlantea * MRotacionXPlantea * MTraslacionPlaneta;
            CajaCamaraLookAt.LocalWorld = MRotacionY * MEscala * Matrix.CreateTranslation(RadioPlanetaActual +offsetCameraLookAt+ 0.001f * (ALTURA_FIJA_SOBRE_PLANETA+0 + AlturaActual) * Vector3.UnitY)* MRotacionZPlantea* MRotacionXPlantea * MTraslacionPlaneta;

            //--------------------------
            avatar.LocalWorld = LocalWorld;

            // The skid and flight paths advance here during placement, outside UpdateMovimiento's
            // pause check.
            splineDerrapaje.UpdateUntilEnd(2);
            splineCambioDePlaneta.UpdateUntilEnd(0.25f);
            AnadirParticulas();
        }


        //--------------------------------
        void AnadirParticulas()
        {
           
        }

        //---------------------------------
        public void UpdateSkyBoxAndManejadorManchasPantalla()
        {
            // Stains and skyboxes are updated against this car.
            manejadorManchasPantalla.Update(this);
            skybox1.Update(this);
            skybox2.Update(this);
        }

        //---------------------------------
        public void DrawSkyBox()
        {
            // skybox2 is drawn first, then skybox1.
            skybox2.Draw();
            skybox1.Draw();
        }

        //--------------------------------
        public void Draw2D()
        {
            // 2D overlay: stains first, then the two HUD lines above them.
            manejadorManchasPantalla.Draw();
            textoInformacionA.Draw();
            textoInformacionB.Draw();
        }
     
        //------------------------------
        public void DrawSinAlpha()
        {
            bool mostrar = true;

            // While the flashing timer runs, the car and avatar are skipped on frames where
            // dBase.Parpadeo2 is true.
            if ((!temporizadorParpadeando.GetZero()) && (dBase.Parpadeo2))
            {
                mostrar = false;
            }

            if (mostrar)
            {
                //---------coche
                Draw();

                //----avatar dentro del coche
                avatar.Draw();
            }
        }
     
        //------------------------------
        public void DrawConAlpha()
        {
            bool mostrar = true;

            // The shadow blinks on the same rule as the car, so the two vanish together.
            if ((!temporizadorParpadeando.GetZero()) && (dBase.Parpadeo2))
            {
                mostrar = false;
            }

            if (mostrar)
            {
                //----sombra
                sombraVehiculoAsociado.Draw();
            }
        }

        //------------------------------
        public void DrawParticles()
        {
        }
    }


}
