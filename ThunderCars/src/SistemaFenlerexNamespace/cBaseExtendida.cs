/*
 * Extends the framework base with this racing game's shared state: tuning constants, the main car,
 * score, boost and trial-mode fields, HUD pieces, sound effects and a spline that drives
 * HoraDelDia. The constructor fixes save-file names, a 60 frames-per-second fixed step and the
 * spline points. UpdateExtended then advances the day spline and the camera-transition timer on
 * each call. Floating "+N points!" texts and coin sprites are reused through ring indices, and
 * level textures load once per world on demand. PreloadAllTexturesInDictionaryManual fills the
 * texture dictionary from loose files and from spritesheets whose textures it disposes afterwards.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
//--------------------------------
using SpriteSheetRuntime;
using LOGICA_NAMESPACE;

namespace SistemaFenlerexNamespace
{    
    
    public class cBaseExtendida : cBase
    {
        //-----------------------------------------------------
        public const int NUM_MUNDOS_REALES = 1;
        public const int NUM_MUNDOS = 5;

        public const bool CAMBIO_DE_CARRIL_PERMITIDO = true;
        //-----------------------------------------------------
        //-----------------------------------------------------
        public const int NUM_PLANETAS = 13;
        public const int NUM_MODELOS_OBSTACULOS = 4;
        //----------------------------------------------
        public const float GRADO_OFFSET_LATERAL_MINIMO_DECORACION = 10f;
        public const float GRADO_OFFSET_LATERAL_EXTRA_DECORACION = 10f;
        public const float PORCENTAJE_DECORACION_A_LA_IZQUIERDA = 50f;
        //-----
        public const float GRADO_OFFSET_LATERAL_MINIMO_OBSTACULOS = 0f;
        public const float GRADO_OFFSET_LATERAL_EXTRA_OBSTACULOS = 9f;
        //---------
        public const float GRAVEDAD_MAXIMA_PERSONAJE = 0.5f;
        public const float DECELERACION_PERSONAJE = 0.001f;
        public const float ACELERACION_PERSONAJE = 0.0001f;
        public const float VELOCIDAD_MAXIMA_ABSOLUTA_PERSONAJE = 0.8f;
        //-----------------------------------------------------
        public LOGICA_NAMESPACE.cCoche CochePrincipal;
        public cTimer temporizadorTransicionSuaveDeCamaraActivada;
        public bool EstamosSobreHielo;
        public TimeSpan loadTime;
        /// <summary>
        /// Every cMundoGenericoExtendido adds itself here from its constructor, so the list holds
        /// worlds in creation order.
        /// </summary>
        public List<cMundoGenericoExtendido> ListaMundosTotal = new List<cMundoGenericoExtendido>();
        //--------------------------------------------
        bool texturasGenericasDeNivelCargadas;
        //-----------------------------------------------------
        private cManejadorIluminacion2D manejadorIluminacion2D;
        /// <summary>
        /// Source of HoraDelDia: the X coordinate of its current point is read as the time of day.
        /// </summary>
        private cSpline splineHoraDelDia;
        //
        public bool inputBloqueadoPorNoJugando = true;
        public bool editorMode = true;
        /// <summary>
        /// One loaded flag per world, indexed by indiceMundoActual in LoadTexturasNivel. The
        /// constructor adds four entries, so that index must stay between 0 and 3.
        /// </summary>
        List<bool> texturasLevelCargado = new List<bool>();

        public Vector3 OffsetEspecialCamara = Vector3.Zero;
        //-----
        public bool EnPausa;

        //----

        public float DistanciaMaximaRecorrida;


        public float DistanciaActualRecorrida;

        public int MultiplicadorActual;

        public float PuntuacionActual;

        public int PuntuacionMaxima;


        //----

        public float ContadorMegaBoostActual;

        public cTimer TemporizadorMegaBoostActivado;

        public bool NoEstamosJugando;


        public cTimer TemporizadorParpadeoBoostYBarra;

        //-----------------

        public cFondo FondoBoostActivado;
        public cFondo FondoBarraBoost;
        public cFondo FondoMultiplicador;
        public cTimer TemporizadorFondoMultiplicador;

        //-----------------------------------------------------

        public int NumKilometrosRecorridosDesdeElPrincipio = 0;


        public float ContadorLimitacionTrialMode;

        public cFondo FondoLimitacionTrialMode;


        /// <summary>
        /// Ring index of the next coin sprite ActivarFondoMoneda will show; it wraps to 0 after the
        /// last one.
        /// </summary>
        int contFondoMonedaActual;
        public List<cFondo> ListaFondosMoneda = new List<cFondo>();

        /// <summary>
        /// Parallel to ListaFondosMoneda: entry i is the path that moves coin sprite i, so both
        /// lists need the same length.
        /// </summary>
        public List<cRecta> ListaRectasFondoMoneda = new List<cRecta>();

        public cFondo FondoExplicativo;


        /// <summary>
        /// Ring index of the next entry in ListaTextoPuntosExtra to reuse.
        /// </summary>
        int contPuntosExtraActual;

        public List<cTexto2D> ListaTextoPuntosExtra = new List<cTexto2D>();


        //sonidos---------
        public cSound SonidoBarrilQueMancha;
        public cSound SonidoGolpeMuro;
        public cSound SonidoManchaDerrape;
        public cSound SonidoExplosionMina;
        public cSound SonidoSalto;
        public cSound SonidoMotorTurboA;
        public cSound SonidoMotorTurboB;
        public cSound SonidoMotorParado;
        public cSound SonidoMotorMovimiento;
        public cSound SonidoSuperSalto;
        public cSound SonidoBarraATope;
        public cSound SonidoMoneda;
        //-----------------------------------------------------
        public cBaseExtendida(Microsoft.Xna.Framework.Game game, cSubGamePlantilla subGame, GraphicsDeviceManager GraphicsDeviceManager)
            : base(game, subGame, "ThunderCars/", SamplerState.LinearWrap, false, GraphicsDeviceManager)
        {
            _3DModeON = true;

            PosicionTextoLoadingEnJuegoCargaPrincipal = new Vector2(999450f, -700f);

            LoadAvatarRendererPrimerJugador();

            VersionOnlineHighscores = 9;

            TextoDebugExterno.Fading = 1f;



            //--------------
            //---
            string numero = "0400";
            // The shared number is appended to all five file names, for example
            // ThunderCars_Score_0400, so changing it changes every one of them at once.
            FilesContainer = "ThunderCarsContainer_" + numero;
            SaveGameFileNameBase = "ThunderCars_" + numero;
            LogrosFileNameBase = "ThunderCars_Logros_" + numero;
            ScoresFileNameBase = "ThunderCars_Score_" + numero;
            LastSavedSettingsFileName = "ThunderCars_SettingsFile_" + numero + ".savegame";
            //--------------
            //--------------

            float framesPorSegundo = 60f;
            // frameRate is a fraction of a 30 fps frame: 30 / 60 = 0.5.
            float frameRate = 30f / framesPorSegundo;

            game.IsFixedTimeStep = true;
            // 333333 ticks of 100 ns make one 30 fps frame (33.3 ms). Half of that is 166666 ticks
            // after the cast, about 16.7 ms, which gives a fixed 60 fps step.
            game.TargetElapsedTime = TimeSpan.FromTicks((long)(frameRate * 333333f));




            temporizadorTransicionSuaveDeCamaraActivada = new cTimer(this);

            TemporizadorMegaBoostActivado = new cTimer(this);

            loadTime = DateTime.Now.TimeOfDay;

            // One flag per world texture set, all starting as not loaded.
            for (int i = 0; i < 4; i++)
            {
                texturasLevelCargado.Add(false);
            }

            TemporizadorFondoMultiplicador = new cTimer(this);


            //------------------
            LIMITE_IZQUIERDA_MENU = 0f;
            LIMITE_DERECHA_MENU = 2048f;



            // The control points added below run 0, 1, 1, 0, 0 in X, with all three components
            // equal. HoraDelDia reads that X, and cSkybox turns it into the sun and moon positions
            // and fades.
            splineHoraDelDia = new cSpline(this);
            //------------------
            splineHoraDelDia.AddPoint(Vector3.Zero, false);
            splineHoraDelDia.AddPoint(Vector3.One, false);
            splineHoraDelDia.AddPoint(Vector3.One, false);
            splineHoraDelDia.AddPoint(Vector3.Zero, false);
            // The last point repeats the first value and is the only one added with the flag true.
            splineHoraDelDia.AddPoint(Vector3.Zero, true);//repetido

            // Sound objects are created once here and shared by callers such as
            // ActivarFondoMoneda.
            SonidoBarrilQueMancha = new cSound(this, "SonidoBarrilQueMancha", true);
            SonidoGolpeMuro = new cSound(this, "SonidoGolpeMuro", true);
            SonidoManchaDerrape = new cSound(this, "SonidoManchaDerrape", true);
            SonidoExplosionMina = new cSound(this, "SonidoExplosionMina", true);
            SonidoSalto = new cSound(this, "SonidoSalto", true);
            SonidoMotorTurboA = new cSound(this, "SonidoMotorTurboA", true);
            SonidoMotorTurboB = new cSound(this, "SonidoMotorTurboB", true);
            SonidoMotorParado = new cSound(this, "SonidoMotorParado", true);
            SonidoMotorMovimiento = new cSound(this, "SonidoMotorMovimiento", true);
            SonidoSuperSalto = new cSound(this, "SonidoSuperSalto", true);
            SonidoBarraATope = new cSound(this, "SonidoBarraATope", true);
            SonidoMoneda = new cSound(this, "SonidoMoneda", true);
        }


        /// <summary>
        /// Hides every floating points text by zeroing its fade, without moving the ring index.
        /// </summary>
        public void ResetTextoPuntosExtra()
        {
            for (int i = 0; i < ListaTextoPuntosExtra.Count; i++)
            {
                ListaTextoPuntosExtra[i].Fading = 0f;
            }
        }

        /// <summary>
        /// Adds the bonus to the current score and shows it in the next reusable text slot. With
        /// three texts, successive calls use slots 0, 1, 2, 0 and overwrite the oldest one. The
        /// list must be filled before the first call, or the indexing throws.
        /// </summary>
        public void ActivarTextoPuntoExtra(int puntosExtra)
        {
            PuntuacionActual += puntosExtra;
            // For example, puntosExtra 50 shows "+50 points!".
            ListaTextoPuntosExtra[contPuntosExtraActual].Texto = "+" + puntosExtra.ToString() + " points!";
            ListaTextoPuntosExtra[contPuntosExtraActual].Fading = 1f;

            contPuntosExtraActual++;
            if (contPuntosExtraActual >= ListaTextoPuntosExtra.Count)
            {
                contPuntosExtraActual = 0;
            }

        }

        /// <summary>
        /// Fades every text by the same step on each call. A slot picked again by
        /// ActivarTextoPuntoExtra jumps back to fade 1.
        /// </summary>
        public void UpdateTextoPuntoExtra()
        {
            for (int i = 0; i < ListaTextoPuntosExtra.Count; i++)
            {
                ListaTextoPuntosExtra[i].DecrementarFading(1f);
            }
        }


        public void DrawTextoPuntoExtra()
        {
            for (int i = 0; i < ListaTextoPuntosExtra.Count; i++)
            {
                ListaTextoPuntosExtra[i].Draw();
            }
        }

        //-----

        public void ResetFondosMonedas()
        {
            // Hides all coin sprites and pushes each path forward by one very large step.
            // ListaRectasFondoMoneda must have at least as many entries as ListaFondosMoneda.
            for (int i = 0; i < ListaFondosMoneda.Count; i++)
            {
                ListaFondosMoneda[i].Fading = 0f;
                ListaRectasFondoMoneda[i].Update(999999f);
            }
            
        }

        /// <summary>
        /// Plays the coin sound, shows the next coin sprite in the ring and restarts its path. With
        /// four sprites, the fifth call reuses sprite 0 even if it is still moving.
        /// </summary>
        public void ActivarFondoMoneda()
        {
            SonidoMoneda.Play();

                ListaFondosMoneda[contFondoMonedaActual].Fading = 1f;

                ListaRectasFondoMoneda[contFondoMonedaActual].Restart();
                contFondoMonedaActual++;
                if (contFondoMonedaActual >= ListaFondosMoneda.Count)
                {
                    contFondoMonedaActual = 0;
                }
            
        }

        /// <summary>
        /// Each coin starts fading only once its path reports EndState. The sprite is placed at the
        /// path's current point before the path advances, so it trails the path by one update.
        /// </summary>
        public void UpdateFondosMoneda()
        {
            for(int i=0;i<ListaFondosMoneda.Count;i++)
            {
                if (ListaRectasFondoMoneda[i].EndState)
                {
                    ListaFondosMoneda[i].DecrementarFading(2f);
                }
                ListaFondosMoneda[i].Position2D = ListaRectasFondoMoneda[i].GetActualPoint2D();
                ListaRectasFondoMoneda[i].UpdateUntilEnd(2f);
            }
        }

        public void DrawFondosMoneda()
        {
            for (int i = 0; i < ListaFondosMoneda.Count; i++)
            {
                ListaFondosMoneda[i].Draw();
            }
        }


        /// <summary>
        /// CochePrincipal must already be assigned; the car receives the fixed amounts 3 and 0.5.
        /// </summary>
        public void AnadirMasFuel()
        {
            CochePrincipal.AnadirFuel(3f, 0.5f);
        }


        //-----------------------------------------------------
        public cManejadorIluminacion2D ManejadorIluminacion2D
        {
            get { return manejadorIluminacion2D; }
            set { manejadorIluminacion2D = value; }
        }


        /// <summary>
        /// These lighting methods do nothing while ManejadorIluminacion2D is null, so callers need
        /// not check it first.
        /// </summary>
        public void ActivarLuz(cPlano3D plano3DAsociado, Vector2 sca1, Vector2 sca2, Vector2 offset, Color color, string tipo, float intensityA, float intensityB, float timeVariation, float speed, bool detras)
        {
            if (manejadorIluminacion2D != null)
            {
                manejadorIluminacion2D.ActivarLuz(plano3DAsociado, sca1, sca2, offset, color, tipo, intensityA, intensityB, timeVariation, speed, detras);
            }
        }

        public void ResetManejadorIluminacion2D()
        {
            if (manejadorIluminacion2D != null)
            {
                manejadorIluminacion2D.Reset();
            }
        }

        public void UpdateManejadorIluminacion2D()
        {
            if (manejadorIluminacion2D != null)
            {
                manejadorIluminacion2D.Update();
            }
        }
        /// <summary>
        /// Loads a world's textures the first time that world is current, and the shared ice
        /// platform textures the first time any world is. Each flag is set before its loads run, so
        /// a call that throws partway through is not repeated on the next call.
        /// </summary>
        public void LoadTexturasNivel()
        {
            if (!texturasLevelCargado[indiceMundoActual])
            {
                texturasLevelCargado[indiceMundoActual] = true;

                // Folders and names count worlds from 1: indiceMundoActual 0 loads from
                // Texturas/Niveles/1/ with names such as n1_scroll_4.
                int numMundo = indiceMundoActual + 1;
                LoadTexturaDeNivel(numMundo, "scroll_4");
                LoadTexturaDeNivel(numMundo, "scroll_1");
                LoadTexturaDeNivel(numMundo, "scroll_2");
                LoadTexturaDeNivel(numMundo, "scroll_3");
                LoadTexturaDeNivel(numMundo, "plataforma_250_125");
                LoadTexturaDeNivel(numMundo, "plataforma_500_125");
                LoadTexturaDeNivel(numMundo, "plataforma_500_250");
                LoadTexturaDeNivel(numMundo, "plataforma_500_500");
                LoadTexturaDeNivel(numMundo, "plataforma_500_1000");
                LoadTexturaDeNivel(numMundo, "suelo_1");
                LoadTexturaDeNivel(numMundo, "suelo_2");
                LoadTexturaDeNivel(numMundo, "pared");
                LoadTexturaDeNivel(numMundo, "techo");
            }

            //-----
            
            if (!texturasGenericasDeNivelCargadas)
            {
                texturasGenericasDeNivelCargadas = true;

                LoadTexturaGenericaDeNivel("plataformaHielo_250_125");
                LoadTexturaGenericaDeNivel("plataformaHielo_500_125");
                LoadTexturaGenericaDeNivel("plataformaHielo_500_250");
                LoadTexturaGenericaDeNivel("plataformaHielo_500_500");
                LoadTexturaGenericaDeNivel("plataformaHielo_500_1000");
            }

        }

        private void LoadTexturaGenericaDeNivel(string name)
        {
            // Shared textures come from a single Generic folder and carry no world number in their
            // names.
            string rutaConPrefijo = GamePrefix + "Texturas/Niveles/Generic/";
            LoadTextureInDictionaryDirectConRutaConcreta(rutaConPrefijo, name);
        }

        private void LoadTexturaDeNivel(int numMundo, string name)
        {
            // For example, numMundo 2 and "pared" give n2_pared under GamePrefix +
            // Texturas/Niveles/2/.
            string nameConSufix = "" + "n" + numMundo.ToString() + "_" + name;
            string rutaConPrefijo = GamePrefix + "Texturas/Niveles/" + numMundo.ToString() + "/";
            LoadTextureInDictionaryDirectConRutaConcreta(rutaConPrefijo, nameConSufix);
        }

        public float HoraDelDia
        {
            // Reads the X of the spline's current point; the other two components carry the same
            // control values.
            get { return splineHoraDelDia.GetActualPoint().X; }
        }


        public override void UpdateExtended()
        {
            // Moves the day spline on by a fixed 0.05 per call rather than by elapsed time, so its
            // pace follows the fixed 60 fps step set in the constructor.
            splineHoraDelDia.Update(0.05f);
            
            //----------------
            temporizadorTransicionSuaveDeCamaraActivada.Update();
        }

        /// <summary>
        /// Always returns true. Names built with cPrefijo.GetSufixAuto or GetSufixSoloIdiomaAuto
        /// load a suffixed variant, while plain names load a single shared texture.
        /// </summary>
        public override bool PreloadAllTexturesInDictionaryManual()
        {
            LoadTextureInDictionaryDirect("fondoOpciones" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoOpcionesSuperior" + cPrefijo.GetSufixAuto());

            LoadTextureInDictionaryDirect("fondoCreditos" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoCreditosSuperior" + cPrefijo.GetSufixAuto());

            LoadTextureInDictionaryDirect("fondoScore" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoScoreSuperior" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoBaseScore");

            LoadTextureInDictionaryDirect("fondoLogros" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoLogrosSuperior" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoBaseDescripcionLogro");
            LoadTextureInDictionaryDirect("fondoBaseDescripcionLogroDesb");
            LoadTextureInDictionaryDirect("fondoBaseLogroPorPantalla");

            LoadTextureInDictionaryDirect("fondoIniciando" + cPrefijo.GetSufixSoloIdiomaAuto());

            //-----------

            for (int i = 1; i <= NUM_MUNDOS_REALES; i++)
            {
                // One menu base per world counted by NUM_MUNDOS_REALES, such as fondoMenuBase_1.
                LoadTextureInDictionaryDirect("fondoMenuBase_" + i.ToString());
            }

            LoadTextureInDictionaryDirect("fondoMenuSuperior");
            LoadTextureInDictionaryDirect("fondoMenuNubes");
            LoadTextureInDictionaryDirect("fondoResumenNube1" + cPrefijo.GetSufixSoloIdiomaAuto());
            LoadTextureInDictionaryDirect("fondoResumenNube2");
            LoadTextureInDictionaryDirect("fondoPausa" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("ruido");
            LoadTextureInDictionaryDirect("fondoBoostActivado");
            LoadTextureInDictionaryDirect("fondoLimitacionTrialMode");
            LoadTextureInDictionaryDirect("fondoMultiplicador");
            LoadTextureInDictionaryDirect("fondoHud");

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryDirect("fondoBarraBoost_" + i.ToString());
            }

            LoadTextureInDictionaryDirect("fondoMoneda");

            LoadTextureInDictionaryDirect("fondoExplicativo");

            for (int i = 1; i <= 9; i++)
            {
                // Nine frames each for the sun and the moon, matching the frame count of 9 that
                // cSkybox passes for its fondoSol and fondoLuna animations.
                LoadTextureInDictionaryDirect("fondoSol_" + i.ToString());
            }
			for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryDirect("fondoLuna_" + i.ToString());
            }

            LoadTextureInDictionaryDirect("manchaPantalla");

            //-----------
            SpriteSheet SpriteSheetOtros = this.Game.Content.Load<SpriteSheet>("ThunderCars/Spritesheet/otros");
            //-----------

            for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(SpriteSheetOtros, "numKilometrosMaximosRecorridosMenu_" + i.ToString());
            }

            LoadTextureInDictionaryFromSpritesheet(SpriteSheetOtros, "invisible");
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetOtros, "negro");
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetOtros, "blanco");

            // One light texture per type, luz_1 up to cManejadorIluminacion2D.NUM_LIGTH_TYPES.
            for (int i = 1; i <= cManejadorIluminacion2D.NUM_LIGTH_TYPES; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(SpriteSheetOtros, "luz_" + i.ToString());
            }

            // Each sheet's texture is disposed right after its last region is read, so any new
            // lookup from a sheet has to be added before its Dispose line.
            SpriteSheetOtros.Texture.Dispose();

            //-----------
            SpriteSheet SpriteSheetMiniMapas = this.Game.Content.Load<SpriteSheet>("ThunderCars/Spritesheet/miniMapas");
            //-----------

            for (int i = 1; i <= 9; i++)
            {
                // fondoMiniMapa_1_1 to _1_9 have no language suffix. Worlds 7 to 10 below take
                // GetSufixAuto, in line with cMundo9 and cMundo10, which pass cTipoPrefijo.AUTO
                // for their _1 backgrounds.
                LoadTextureInDictionaryFromSpritesheet(SpriteSheetMiniMapas, "fondoMiniMapa_1_" + i.ToString());
            }

            //-----------

            LoadTextureInDictionaryFromSpritesheet(SpriteSheetMiniMapas, "fondoMiniMapa_7_1" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetMiniMapas, "fondoMiniMapa_8_1" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetMiniMapas, "fondoMiniMapa_9_1" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetMiniMapas, "fondoMiniMapa_10_1" + cPrefijo.GetSufixAuto());

            SpriteSheetMiniMapas.Texture.Dispose();
            //-----------            

            SpriteSheet SpriteSheetBotones = this.Game.Content.Load<SpriteSheet>("ThunderCars/Spritesheet/Botones"+cPrefijo.GetSufixAuto());


            // The button sheet is itself chosen by suffix, so each language variant is a separate
            // sheet; within it, only botonPausa is looked up without a suffix.
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetBotones, "botonPausa");            

            LoadTextureInDictionaryFromSpritesheet(SpriteSheetBotones, "botonContinuar" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetBotones, "botonBack" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetBotones, "botonForzarVictoria" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetBotones, "botonPlayInvisible" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetBotones, "botonRestart" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(SpriteSheetBotones, "botonSiguienteNivel" + cPrefijo.GetSufixAuto());


            SpriteSheetBotones.Texture.Dispose();

            //-----------------------------------------

            SpriteSheet SpriteSheetMensajes = this.Game.Content.Load<SpriteSheet>("ThunderCars/Spritesheet/Mensajes");

            LoadTextureInDictionaryFromSpritesheet(SpriteSheetMensajes, "fondoEnGo");


            SpriteSheetMensajes.Texture.Dispose();

            return true;
        }

    }
}
