/*
 * Runs the whole game as a per-frame state machine. LoadGame builds, in order, the worlds, the
 * menu, the scene objects and the achievements, and the update and draw paths rely on all four
 * having run. UpdateGame then updates the logic manager and lets UpdateEstados act on the
 * top-level screen (loading, world menu, scores, achievements, credits, options or play); during
 * play it also acts on a race sub-state (neutral, go, racing or paused, restarting, summary).
 * Screens never switch abruptly: each element carries a Fading value that UpdateFades and the
 * handlers raise or lower every frame, and the draw methods paint in layer order. offsetResumen is
 * shared between update and draw: it slides the summary clouds in, and once it reaches zero the
 * race is no longer drawn. Progress is saved as one best score followed by a fixed block of
 * placeholder integers, written and read in the same layout.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LOGICA_NAMESPACE;

namespace SistemaFenlerexNamespace
{
	/// <summary>
	/// Subgame controller built on cSubGamePlantilla; its public overrides (LoadGame, UpdateGame,
	/// the DrawGame_* steps, the intro hooks and the save-game methods) are its entry points, and
	/// every other method is reached from them.
	/// </summary>
	public class ThunderCarsGame : cSubGamePlantilla
	{
        	/// <summary>
        	/// Top-level screen. Its default value is loading, so the first UpdateEstados call runs
        	/// the loading branch once and then moves to the world menu.
        	/// </summary>
        	private enum cEstadoJuego {

			loading,
			menuMundo,
			score,
			creditos,
			logros,
			opciones,
			jugando,
        	}
       		/// <summary>
       		/// Race sub-state, read only while the screen is jugando. The usual cycle is
       		/// reiniciando (white fade and map reset), then neutro (the fade clears), then parado
       		/// (racing, with pause), then resumen (score summary), and from there back to
       		/// reiniciando or out to the menu.
       		/// </summary>
       		private enum cEstadoPartida {
			neutro,
			enGo,
			parado, 
			reiniciando,
			resumen,
        	}	
        	
		/// <summary>
		/// Shared extended base that holds pause, score, distance, menu scroll and sound state; the
		/// same reference is handed to the worlds, achievements and logic manager, so a value set
		/// here is seen by them too.
		/// </summary>
		private cBaseExtendida dBaseExtendida;


          	//***************************************************************
	        // ESTADOS
        	//***************************************************************     

		private ThunderCarsGame.cEstadoJuego estadoJuegoActual;
		private ThunderCarsGame.cEstadoPartida estadoPartidaActual;
		/// <summary>
		/// Seconds spent racing while unpaused; it grows in GestionarEstadoPartidaParado and is
		/// zeroed by ResetMapa.
		/// </summary>
		private float tiempoActual;
		private int numIntentosActual;

		/// <summary>
		/// One-shot flag, set whenever a restart is requested and cleared as soon as the map is
		/// reset under full white, so ResetMapa runs once per restart even though the reiniciando
		/// handler runs every frame.
		/// </summary>
		private bool resetearMapaEnEstadoReiniciando = true;


		/// <summary>
		/// Menu scroll still left before the carousel reaches its target world; play is accepted
		/// only while this is exactly 0.
		/// </summary>
		private float desplazamientoQueQuedaParaPosicionObjetivoMenu;

		#region GESTIONADORES
		/// <summary>
		/// Race logic: reset by ResetMapa, updated on every frame the guide is closed, and drawn in
		/// three motion-blur passes.
		/// </summary>
		LOGICA_NAMESPACE.cLogica manejadorLogica;
		/// <summary>
		/// Indexed by dBaseExtendida.indiceMundoActual: index 0 starts a race, and indices 1 to 4
		/// open the achievements, scores, credits and options screens.
		/// </summary>
		List<cMundoGenericoExtendido> listaMundos = new List<cMundoGenericoExtendido>();
		#endregion

		#region ESCENA

		// Sonidos
		cSound sonidoPantallaAcabada;

		// Temporizadores
		cTimer temporizadorReiniciando;
		/// <summary>
		/// Held at 1 while the summary is still sliding in, so its buttons are not read until this
		/// timer has been updated after the slide ends.
		/// </summary>
		cTimer temporizadorMinimoEnResumen;	

		// Textos
		cTexto2D textoPausa;

		// Fondos
		cFondo fondoPausa;

		// Resumen
		float offsetResumen;
		/// <summary>
		/// Score line shown in the summary's right-hand text block.
		/// </summary>
		string textoResumen = "";
		cFondo fondoResumenNube1;
		cFondo fondoResumenNube2;
		cTexto2D contenedorTextoResumenA;
		cTexto2D contenedorTextoResumenB;
		cBoton botonSiguienteResumen;
		cBoton botonBackResumen;
		cBoton botonReiniciarResumen;
		/// <summary>
		/// Full-screen overlay faded in and out around restarts; ResetMapa runs while it is fully
		/// opaque.
		/// </summary>
		cFondo fondoIniciando;
		/// <summary>
		/// Overlay that fades out at rate 2 in the enGo sub-state.
		/// </summary>
		cFondo fondoEnGo;
		cBoton botonContinuarPausa;
		cBoton botonBackPausa;
		cBoton botonRestartPausa;
		cBoton botonForzarVictoriaPausa;
		cBoton botonPausa;

		// Selección de niveles
		cBoton botonBackSeleccionNiveles;

		// Cielo
		cFondo fondoIniciandoNadaMasCargar;	// Es un fade que se enciende al entrar y se va apagando muy rápido

		// Iluminación
		cManejadorIluminacion2D manejadorIluminacion;

		// Música
		cTimer temporizadorAntesDeEjecutarMusicaMenuEnIntro;
		cSound musicaMenu;
		cSound musicaJuego;	


		#endregion

		#region MENU

		/// <summary>
		/// Only element 0 is read, as a gate, by the menu logic and by DrawMenu, so this list must
		/// hold at least one entry.
		/// </summary>
		List<cFondoAnimado>	listaFondosMenuBase 	= new List<cFondoAnimado> ();
		List<cFondo> listaFondosMenuNubes= new List<cFondo>();
		cFondo fondoMenuSuperior;
				
		/// <summary>
		/// Works as the menu's select input; GestionarManejoMenuMundo reads it twice in the same
		/// frame.
		/// </summary>
		cBoton botonPlayInvisible;		
		cSound sonidoSeleccion;		

		cTimer temporizadorEntreCambioDeMapa;
		/// <summary>
		/// While it has not reached zero, the loading cover is pinned fully opaque.
		/// </summary>
		cTimer temporizadorNadaMasCargar;

		cFondoAnimado animacionDistanciaRecorridaMenu;
		cTexto2D textoDistanciaMaximaRecorridaMenu;

		/// <summary>
		/// Cleared by DesbloquearAlInicio the first time the world menu state runs.
		/// </summary>
		bool hayQueDesbloquearAlInicio = true;

		#endregion

		/// <summary>
		/// Rate limit for DesbloquearSiguienteFaseYGuardar, re-armed to 1.4 after each accepted
		/// call.
		/// </summary>
		cTimer temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar;
		cTimer temporizadorGuardado;
		cTimer temporizadorEntreVibraciones;
		cTimer temporizadorProfileManagerDesactivado;

		/// <summary>
		/// Order matters here: the extended base is created and assigned to dBase before any cSound
		/// or cTimer is built, because those take dBase, and motion blur is loaded only after that
		/// assignment.
		/// </summary>
		public ThunderCarsGame (Game game, GraphicsDeviceManager GraphicsDeviceManager)
		{
			// The intro frame count is assigned twice; the later value of 1 is the one that stays
			// in effect.
			numFramesIntro = 161;
			framesPerSecondIntro = 12.5f;

			// Activar o no, que lo ralentiza mucho!!
			MotionBlurActivado = true;
			MotionBlurBlendAmount = 150;


			// Depth testing and depth writes are off for the whole device, so what ends up on top
			// depends only on call order in the draw methods.
			DepthStencilState disableDepthStencilState = new DepthStencilState();   
          		disableDepthStencilState.DepthBufferEnable = false;
          		disableDepthStencilState.DepthBufferWriteEnable = false;
          		game.GraphicsDevice.DepthStencilState = disableDepthStencilState;

			numFramesIntro = 1;

			// Creamos una nueva clase BASE
			dBaseExtendida = new cBaseExtendida (game, this, GraphicsDeviceManager);

			dBaseExtendida.GameServicesOn = true;

			dBaseExtendida.LoadCommon ();
			
			dBaseExtendida.FogEnabled = false;
			

			// Cargamos la física
			dBaseExtendida.LoadFisica2D (-1960*Vector2.UnitY);

			// La asiganmos a la clase base de sistemajosema
			dBase = dBaseExtendida;

			base.LoadMotionBlur ();

			// Cargar la música del menú
			musicaMenu = new cSound (dBase, "musicaMenu", true);
			// Both tracks are tagged as music; ActualizarMusica keeps exactly one of them playing
			// at a time.
			musicaMenu.TipoSonido = cSound.cTipoSonido.Musica;

			// Cargar la música del juego
			musicaJuego = new cSound (dBase, "musicaEscena_1", true);
			musicaJuego.TipoSonido = cSound.cTipoSonido.Musica;
		
			temporizadorAntesDeEjecutarMusicaMenuEnIntro = new cTimer (dBase);
			// Delay before the menu music starts during the intro; EjecutarEnParaleloALaIntro
			// checks it on each intro frame.
			temporizadorAntesDeEjecutarMusicaMenuEnIntro.ActualTime = 12.5f;


		}	

		public override void  DefineDefaultOnlineHighscores(){
			// Seeds leaderboard 0 with ten default entries. They are added in this fixed order,
			// which is not sorted by score, so any ordering is left to the score table.
			int leaderboardId = 0;
			
			mScores.addEntry ( leaderboardId, new SpynDoctor.TopScoreEntry("RacerAlpha", 35001 ), mSyncManager);
			
			mScores.addEntry ( leaderboardId, new SpynDoctor.TopScoreEntry("RacerBravo", 34500), mSyncManager);
			
			mScores.addEntry ( leaderboardId, new SpynDoctor.TopScoreEntry("RacerCharlie", 46430), mSyncManager);
			
			mScores.addEntry ( leaderboardId, new SpynDoctor.TopScoreEntry("RacerDelta", 43347 ), mSyncManager);
			
			mScores.addEntry ( leaderboardId, new SpynDoctor.TopScoreEntry("RacerEcho", 25436), mSyncManager);
			
			mScores.addEntry ( leaderboardId, new SpynDoctor.TopScoreEntry("RacerFoxtrot", 14345), mSyncManager);
			
			mScores.addEntry ( leaderboardId, new SpynDoctor.TopScoreEntry("RacerGolf", 11433), mSyncManager);
			
			mScores.addEntry ( leaderboardId, new SpynDoctor.TopScoreEntry("RacerHotel", 9430), mSyncManager);
			
			mScores.addEntry ( leaderboardId, new SpynDoctor.TopScoreEntry("RacerIndia", 8744 ), mSyncManager);
			
			mScores.addEntry ( leaderboardId, new SpynDoctor.TopScoreEntry("RacerJuliet", 2444), mSyncManager);

		}
	
          	//***************************************************************
	        public override void  VolverAMenuMundo(){

			// Input is reset before the screen changes, as on the other transitions in this class,
			// so the press that caused the switch is cleared before the menu reads input.
			dBase.Input.Reset (0.25f, 0.3f);
			estadoJuegoActual = cEstadoJuego.menuMundo;
		}

          	//***************************************************************
		public override void  JustoAntesDeCarga(){
		
			// Starts the menu music before loading, so it is already playing when the menu
			// appears.
			musicaMenu.Play();

		}

          	//***************************************************************
		public override void  EjecutarEnParaleloALaIntro(){
		
			// Plays the menu music once the delay timer set in the constructor reports zero; the
			// check runs before the timer is updated each frame.
			if (temporizadorAntesDeEjecutarMusicaMenuEnIntro.GetZero ()) {
				musicaMenu.Play ();			
			}

			temporizadorAntesDeEjecutarMusicaMenuEnIntro.Update ();
		}
 
          	//***************************************************************
        	private void  GestionarEstadoPartidaEnGo(){

			// Input stays blocked during the go overlay; this runs after UpdateEstados has
			// unblocked input for jugando, so the block holds for the rest of the frame.
			dBaseExtendida.inputBloqueadoPorNoJugando = true;

			if (botonRestartPausa.GetPressed ()) {

				// A restart from here uses the same setup as the pause menu: timer at 1, reset
				// flag armed, sub-state reiniciando.
				temporizadorReiniciando.ActualTime = 1;

				resetearMapaEnEstadoReiniciando = true;
				estadoPartidaActual = cEstadoPartida.reiniciando;			
			
			}else{


				// Otherwise the go overlay fades out at rate 2, and racing starts once it is fully
				// transparent.
				fondoEnGo.DecrementarFading (2);		
            			if (fondoEnGo.Fading <= 0)
            			{
					estadoPartidaActual = cEstadoPartida.parado;
				}
			}
			
		
		}
          	//***************************************************************
        	private void  GestionarEstadoPartidaReiniciando(){

			// Ponemos a blanco el tipohice, y va desapareciendo
			bool saleDeHaciendoFading = true;
		

          		// While the timer is still running, the white overlay fades in; once the timer
          		// reaches zero, the overlay fades out. The state ends only when the timer is at
          		// zero and the overlay has fully cleared.
          		if (temporizadorReiniciando.GetZero () == false ){

				saleDeHaciendoFading = false;

				fondoIniciando.IncrementarFading (1);

			}else {
		
				fondoIniciando.DecrementarFading (1);

			}


		
			// The map is swapped only while the screen is fully covered, so the reset is never
			// visible; the flag makes it happen only once.
			if (fondoIniciando.Fading >= 1 && resetearMapaEnEstadoReiniciando){
				
				resetearMapaEnEstadoReiniciando = false;
			
				// Passing true leaves the sub-state at reiniciando, so this handler can finish the
				// fade-out itself.
				ResetMapa (true, "reiniciando");

			}

			// Si aun no hemos terminado de hacer el fading, es porque no ha acabado la animación de color blanco, por lo tanto no hemos finalizado
			if (fondoIniciando.Fading > 0 ){

				saleDeHaciendoFading = false;
			}
				
			temporizadorReiniciando.Update();

       			// Example: with the timer at 1, the overlay climbs to full white, the map resets,
       			// the overlay falls back to 0, and control passes to neutro.
       			if (saleDeHaciendoFading == true) {

				estadoPartidaActual = cEstadoPartida.neutro;
				estadoJuegoActual = cEstadoJuego.jugando;
			}		
		}
          	//***************************************************************
        	private void  GestionarEstadoPartidaMoviendo(){	 

		}
          	//***************************************************************
        	private void  GestionarEstadoPartidaNeutro(){

			// Input stays blocked while the start overlay clears.
			dBaseExtendida.inputBloqueadoPorNoJugando = true;

			// Fades out the white restart overlay; racing begins in parado once it is gone.
			fondoIniciando.DecrementarFading (1);

			if (fondoIniciando.Fading <= 0) {

				// Fading a negro
				fondoEnGo.Fading = 0;

				estadoPartidaActual = cEstadoPartida.parado;
           		}

		}

		//***************************************************************
		private void GestionarVisualizacionMenuMundo ()
		{

			// While temporizadorNadaMasCargar is not at zero, the loading cover is held at full
			// opacity; after that it fades out by 2 each frame.
			if (temporizadorNadaMasCargar.GetZero () == false) {

				fondoIniciandoNadaMasCargar.Fading = 1;

			} else {
				
				fondoIniciandoNadaMasCargar.DecrementarFading (2);
			}

			temporizadorNadaMasCargar.Update ();

			// Every world updates the menu scroll in the shared base; the remaining distance is
			// copied back only after all of them have run.
			desplazamientoQueQuedaParaPosicionObjetivoMenu = 0;

			// Actualizamos todos los mundos
			for (int i = 0; i < listaMundos.Count; i++) {

				listaMundos [i].Update ();

			}

			desplazamientoQueQuedaParaPosicionObjetivoMenu = dBaseExtendida.OffsetRestanteParaObjetivoMenu;

         }
		
		private void GestionarManejoMenuMundo ()
		{
		
		
			// Menu input is taken only once the menu background is fully visible and the loading
			// cover has fully cleared. This runs before GestionarVisualizacionMenuMundo in the
			// same frame, so it sees the scroll value left from the previous frame.
			if (listaFondosMenuBase [0].Fading >= 1 && fondoIniciandoNadaMasCargar.Fading <= 0) {

                bool accionDeJugar = false;

				// Pasar a juego
				if (botonPlayInvisible.GetPressed () == true && GetMundoActual ().MundoJugable) {

						accionDeJugar = true;

                }
                    // Hay accion de jugar?
				if (accionDeJugar == true &&
					desplazamientoQueQuedaParaPosicionObjetivoMenu == 0 &&
					dBase.Common.fondoPressStart.Fading <= 0 &&
					botonPlayInvisible.GetPressed () == true && ProfileManagerActivado == false) {
					
					// All the conditions above must hold at once: play pressed on a playable
					// world, carousel settled, press-start overlay gone and profile manager
					// closed. The world index then picks the target: 1 achievements, 2 scores, 3
					// credits, 4 options, and anything else starts a race.
					if (dBaseExtendida.indiceMundoActual == 1) {
						
						estadoJuegoActual = cEstadoJuego.logros;

					} else if (dBaseExtendida.indiceMundoActual == 2) {
						
						estadoJuegoActual = cEstadoJuego.score;
					
					}else if (dBaseExtendida.indiceMundoActual == 3) {
						
						estadoJuegoActual = cEstadoJuego.creditos;
					}else if (dBaseExtendida.indiceMundoActual == 4) {
						
						estadoJuegoActual = cEstadoJuego.opciones;
					}else {

						// Starting a race: input is reset, ResetMapa(false) sets the sub-state to
						// neutro and clears the pause UI, and then the screen becomes jugando.
						dBase.Input.Reset (0.25f, 0.3f);

						// Mundo 1
						ResetMapa (false, "GestionarManejoMenuNiveles");

						estadoJuegoActual = cEstadoJuego.jugando;
					}
				
				
				}
			}

			for (int i = 0; i < listaFondosMenuBase.Count; i++) {
				
				listaFondosMenuBase [i].Update (24);
			}
			for (int i = 0; i < listaFondosMenuNubes.Count; i++) {
				// The cloud layer scrolls at half the menu scroll, with layers placed 1024 apart
				// starting at -2048. Example: layer 0 with a scroll of -400 sits at -2048 - 200 =
				// -2248.
				listaFondosMenuNubes [i].Position2DX = -2048 + 1024 * i + 0.5f * dBaseExtendida.DesplazamientoActualMenu;
			}
		}
          	//***************************************************************
        	private void  GestionarEstadoJugando(){

			// Called on every play frame; it stops the menu music, then hands control to the
			// handler for the current race sub-state.
			GestionarMusica ();

			switch (estadoPartidaActual) {

				case cEstadoPartida.neutro:
					GestionarEstadoPartidaNeutro ();
					break;

				case cEstadoPartida.enGo:
					GestionarEstadoPartidaEnGo ();
					break;			

				case cEstadoPartida.parado:
					GestionarEstadoPartidaParado ();
					break;

				case cEstadoPartida.resumen:
					GestionarEstadoPartidaResumen ();
					break;	
			
				case cEstadoPartida.reiniciando:
					GestionarEstadoPartidaReiniciando ();
					break;

			}
		}

          	//***************************************************************
		private void  LoadMapas(){
			
	
			// Mundo 1
			listaMundos.Add (new cMundo1 (dBaseExtendida));
		  
			// Mundo 2
			listaMundos.Add (new cMundo7 (dBaseExtendida));

			// Mundo 3
			listaMundos.Add (new cMundo8 (dBaseExtendida));

			// Mundo 4
			listaMundos.Add (new cMundo9 (dBaseExtendida));

			// Mundo 5
			listaMundos.Add (new cMundo10 (dBaseExtendida));

		}

          	//***************************************************************
		public override void DefineLogrosInManager(){

			// Registers the 31 achievements in ascending order; LoadGame calls this last, after
			// the scene has been built.
			AddLogro (new cLogro1 (dBaseExtendida));
			AddLogro (new cLogro2 (dBaseExtendida));
			AddLogro (new cLogro3 (dBaseExtendida));
			AddLogro (new cLogro4 (dBaseExtendida));
			AddLogro (new cLogro5 (dBaseExtendida));
			AddLogro (new cLogro6 (dBaseExtendida));
			AddLogro (new cLogro7 (dBaseExtendida));
			AddLogro (new cLogro8 (dBaseExtendida));
			AddLogro (new cLogro9 (dBaseExtendida));
			AddLogro (new cLogro10 (dBaseExtendida));
			AddLogro (new cLogro11 (dBaseExtendida));
			AddLogro (new cLogro12 (dBaseExtendida));
			AddLogro (new cLogro13 (dBaseExtendida));
			AddLogro (new cLogro14 (dBaseExtendida));
			AddLogro (new cLogro15 (dBaseExtendida));
			AddLogro (new cLogro16 (dBaseExtendida));
			AddLogro (new cLogro17 (dBaseExtendida));
			AddLogro (new cLogro18 (dBaseExtendida));
			AddLogro (new cLogro19 (dBaseExtendida));
			AddLogro (new cLogro20 (dBaseExtendida));
			AddLogro (new cLogro21 (dBaseExtendida));
			AddLogro (new cLogro22 (dBaseExtendida));
			AddLogro (new cLogro23 (dBaseExtendida));
			AddLogro (new cLogro24 (dBaseExtendida));
			AddLogro (new cLogro25 (dBaseExtendida));
			AddLogro (new cLogro26 (dBaseExtendida));
			AddLogro (new cLogro27 (dBaseExtendida));
			AddLogro (new cLogro28 (dBaseExtendida));
			AddLogro (new cLogro29 (dBaseExtendida));
			AddLogro (new cLogro30 (dBaseExtendida));
			AddLogro (new cLogro31 (dBaseExtendida));
		}


		//***************************************************************
		private void DesbloquearAlInicio ()
		{

			// On its first call from the menu state this only clears its one-shot flag; later
			// calls change nothing.
			if (hayQueDesbloquearAlInicio) {		
			
				hayQueDesbloquearAlInicio = false;

			}

		}

		//***************************************************************
		private void  LoadEscena(){

			
			// Gestor de lógica
			manejadorLogica = new LOGICA_NAMESPACE.cLogica (dBaseExtendida);

			// Sonidos
			sonidoPantallaAcabada = new cSound (dBase, "sonidoPantallaAcabada", true);

			// Builds every scene object the play, pause and summary handlers use; the logic
			// manager is created first because UpdateGame calls it every frame.
			temporizadorReiniciando = new cTimer (dBase);

			// Pausa, posición en medio de todo
			textoPausa = new cTexto2D (dBase);
			// Full-screen backgrounds of 1024 by 768 are centred at (512, -384), so screen Y runs
			// from 0 at the top to -768 at the bottom; the pause text sits near the bottom-left.
			textoPausa.Position2D = new Vector2 (20, -720);
			textoPausa.Size = 60.0f;
			textoPausa.relativeTo = cRelative.Izquierda;
			textoPausa.Fading = 0;
				
			fondoPausa = new cFondo (dBase, "fondoPausa", new Vector2 (512, -384), new Vector2 (cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.Idioma);
			fondoPausa.Fading = 0;


			// Todo negro
			fondoIniciando = new cFondo (dBase, "fondoIniciando", new Vector2 (512, -384), new Vector2 (cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.Comun);

			// Cielo
			fondoIniciandoNadaMasCargar = new cFondo (dBase, "fondoIniciando", new Vector2 (512, -384), new Vector2 (cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.Comun);

			// RESUMEN LLAMA 

			offsetResumen = 1024;

			// The summary starts 1024 units away from its resting place, with one cloud above the
			// screen and the other below it, so both stay out of view until the offset shrinks.
			fondoResumenNube1 = new cFondo (dBase, "fondoResumenNube1", new Vector2 (512, -384 + offsetResumen), new Vector2 (cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.Comun);
			
						fondoResumenNube2 = new cFondo (dBase, "fondoResumenNube2", new Vector2 (512, -384 - offsetResumen), new Vector2 (cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.Zoom);

			contenedorTextoResumenA = new cTexto2D (dBase);
			contenedorTextoResumenA.Size = 40;
			contenedorTextoResumenA.relativeTo = cRelative.Izquierda;
			contenedorTextoResumenA.Position2D = new Vector2 (400, -410 + offsetResumen);

			contenedorTextoResumenB = new cTexto2D (dBase);
			contenedorTextoResumenB.Size = 40;
			contenedorTextoResumenB.relativeTo = cRelative.Izquierda;
			contenedorTextoResumenB.Position2D = new Vector2 (400, -410 + offsetResumen);

			// These positions hold only until GestionarResumen runs; it moves the three buttons to
			// x = 262, 512 and 762 on every frame the offset is below 1024.
			botonSiguienteResumen = new cBoton (dBase, "botonSiguienteNivel", new Vector2 (282, -690 + offsetResumen), 2 * new Vector2 (110, 55), cPrefijo.cTipoPrefijo.Idioma, cPad.MandoArriba, cPad.MandoIzquierda);
			botonBackResumen = new cBoton (dBase, "botonBack", new Vector2 (512, -690 + offsetResumen), 2 * new Vector2 (110, 55), cPrefijo.cTipoPrefijo.Idioma, cPad.MandoDerecha, cPad.MandoDerecha);
			botonReiniciarResumen = new cBoton (dBase, "botonRestart", new Vector2 (742, -690 + offsetResumen), 2 * new Vector2 (110, 55), cPrefijo.cTipoPrefijo.Idioma, cPad.MandoAbajo, cPad.MandoAbajo);

			// En go
			fondoEnGo = new cFondo (dBase, "fondoEnGo", new Vector2 (512, -384), new Vector2 (256, 256), cPrefijo.cTipoPrefijo.Zoom);
			// The go overlay starts fully transparent.
			fondoEnGo.Fading = 0;

			// Botón "Back" del menú de pausa
			botonBackPausa = new cBoton (dBase, "botonBack", new Vector2 (512, -365), new Vector2 (256, 128), cPrefijo.cTipoPrefijo.Idioma, cPad.MandoDerecha, cPad.Start);

			// Botón "Restart" del menú de pausa
			botonRestartPausa = new cBoton (dBase, "botonRestart", new Vector2 (512, -495), new Vector2 (256, 128), cPrefijo.cTipoPrefijo.Idioma, cPad.MandoAbajo, cPad.MandoAbajo);

			// Botón "continuar" del menú de pausa
			botonContinuarPausa = new cBoton (dBase, "botonContinuar", new Vector2 (512, -235), new Vector2 (256, 128), cPrefijo.cTipoPrefijo.Idioma, cPad.MandoIzquierda, cPad.MandoIzquierda);
			botonContinuarPausa.Fading = 0;

			botonForzarVictoriaPausa = new cBoton (dBase, "botonForzarVictoria", new Vector2 (1000899, -40), new Vector2 (32, 32), cPrefijo.cTipoPrefijo.Idioma, cPad.ControlA, cPad.ControlA);
		
			// Seleccion de mapas
			botonBackSeleccionNiveles = new cBoton (dBase, "botonBack", new Vector2 (812, -700), 2 * new Vector2 (110, 55), cPrefijo.cTipoPrefijo.Idioma, cPad.MandoDerecha, cPad.Start);
			botonBackSeleccionNiveles.Fading = 0;

			// Botón de PAUSA
			botonPausa = new cBoton (dBase, "botonPausa", new Vector2 (110, -50), new Vector2 (180, 90), cPrefijo.cTipoPrefijo.Zoom, cPad.Back, cPad.Start);

			// Summary and save timers; they are read through GetZero and re-armed by assigning
			// ActualTime.
			temporizadorMinimoEnResumen = new cTimer (dBase);

			// Mínimo tiempo y desbloque de nivel
			temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar = new cTimer (dBase);
			temporizadorGuardado = new cTimer (dBase);
			temporizadorEntreVibraciones = new cTimer (dBase);
			temporizadorProfileManagerDesactivado = new cTimer (dBase);

			// Cargar el generador de manejadorilla
			manejadorIluminacion = new cManejadorIluminacion2D (dBaseExtendida);
		}

          	//***************************************************************
		private void  LoadMenu(){

			// Cargar fondos completos
			for (int i = 0; i < cBaseExtendida.NUM_MUNDOS_REALES; i++) {

				// The loop makes one pass, so exactly one base layer and one cloud layer exist;
				// the menu code reads element 0 of the base list directly.
				listaFondosMenuBase.Add(new cFondoAnimado(dBase, "fondoMenuBase", new Vector2 (512, -384), new Vector2 (cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), 1, cPrefijo.cTipoPrefijo.Zoom, true));	
				listaFondosMenuNubes.Add(new cFondo(dBase, "fondoMenuNubes", new Vector2 (512, -384), new Vector2 (cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.Zoom));

			}

			fondoMenuSuperior = new cFondo (dBase, "fondoMenuSuperior", new Vector2 (512, -384), new Vector2 (cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.Zoom);


		
			// Empezar
			botonPlayInvisible = new cBoton (dBase, "botonPlayInvisible", cFondo.POSICIONATOMARPORCULO2D, new Vector2 (360, 240), cPrefijo.cTipoPrefijo.Idioma, cPad.MandoIzquierda, cPad.Back);
			botonPlayInvisible.Fading = 0;		
	
			// Sonidos
			sonidoSeleccion = new cSound (dBase, "sonidoSeleccion", false);

			temporizadorEntreCambioDeMapa = new cTimer (dBase);
			temporizadorNadaMasCargar = new cTimer (dBase);
			animacionDistanciaRecorridaMenu = new cFondoAnimado (dBase, "numKilometrosMaximosRecorridosMenu", new Vector2 (1000 * 999.92f, -120), 150 * Vector2.One, 9, cPrefijo.cTipoPrefijo.Zoom, true);
			animacionDistanciaRecorridaMenu.fixedResolution = true;
			textoDistanciaMaximaRecorridaMenu = new cTexto2D (dBase);
			textoDistanciaMaximaRecorridaMenu.Size = 45.0f;
			textoDistanciaMaximaRecorridaMenu.relativeTo = cRelative.Centro;
			textoDistanciaMaximaRecorridaMenu.Position2D = new Vector2 (9991010, -370);
			textoDistanciaMaximaRecorridaMenu.fixedResolution = true;

		}

          	//***************************************************************
		private void GestionarEstadoPartidaResumen()
        	{

			// Hacer cosas
			offsetResumen -= 1.0f * dBase.GameTime.ElapsedGameTime.Milliseconds;

			// offsetResumen was just reduced by this frame's elapsed milliseconds. At about 16 ms
			// a frame, the summary takes roughly 64 frames (about one second) to travel 1024
			// units, and it is clamped at 0.
			if (offsetResumen <= 0) {
			
				offsetResumen = 0;
			}

			// The score line is built only when the language is English.
			if (cPrefijo.GetTipoIdioma () == cPrefijo.cTipoIdioma.EN) {

				textoResumen = "ACTUAL POINTS: " + ((int)dBaseExtendida.PuntuacionActual);

			}

			contenedorTextoResumenB.Texto = textoResumen;


			

			// The left block shows the online highscores, and the text to post is refreshed every
			// frame, so both follow the latest score.
			contenedorTextoResumenA.Texto = GetTextoOnlineHighscores();

			// Actualiza el texto a postear:
			SetTextoAPostearEnTwitter ();


			// Si hemos acabado con la animación de las llamas:
			if (offsetResumen <= 0) {

				// Buttons are read only once the slide is over, the minimum-time timer is at zero
				// and the posting overlay is inactive; the first matching button wins.
				if (temporizadorMinimoEnResumen.GetZero () && TwitterManagerActivado== false) {


					if (botonSiguienteResumen.GetPressed ()) {

						DesbloquearSiguienteFaseYGuardar (false);

						dBase.Input.Reset (0.25f, 0.3f);

						estadoJuegoActual = cEstadoJuego.jugando;

						resetearMapaEnEstadoReiniciando = true;
						estadoPartidaActual = cEstadoPartida.reiniciando;			
				
						temporizadorReiniciando.ActualTime = 1;
					
						// Starting the overlay at full white lets the reiniciando handler reset
						// the map on its very first frame.
						fondoIniciando.Fading = 1;

					} else if (botonBackResumen.GetPressed () == true || dBase.Input.BackApretadoEnPhone == true) {

					
						// Passing true also saves to disk. The state assignments below run after
						// this call and replace the jugando and reiniciando values it sets, so the
						// game ends up in the menu.
						DesbloquearSiguienteFaseYGuardar (true);

						dBase.Input.Reset (0.25f, 0.3f);

						// Volver al menuBack
						estadoJuegoActual = cEstadoJuego.menuMundo;						
	
						estadoPartidaActual = cEstadoPartida.neutro;			

					
					} else if (botonReiniciarResumen.GetPressed ()) {

						// Restart runs the same steps as the next button above.
						DesbloquearSiguienteFaseYGuardar (false);

						dBase.Input.Reset (0.25f, 0.3f);

						estadoJuegoActual = cEstadoJuego.jugando;

						resetearMapaEnEstadoReiniciando = true;
						estadoPartidaActual = cEstadoPartida.reiniciando;			


						temporizadorReiniciando.ActualTime = 1;

						fondoIniciando.Fading = 1;
					}
				}
				// The timer advances only after the slide is complete.
				temporizadorMinimoEnResumen.Update ();

				} else {

					// While the summary is still sliding in, the minimum-time timer is held at 1.
					temporizadorMinimoEnResumen.ActualTime = 1;
				}
		
        	}

          	//***************************************************************
        	private void  GestionarEstadoPartidaParado(){

			// Si estamos en pausa

			if (dBaseExtendida.EnPausa == true) {

		
				// While paused, all pause controls fade in by 1 each frame and the pause button
				// fades out; the text shows the distance driven.
				botonContinuarPausa.IncrementarFading (1);

				botonBackPausa.IncrementarFading (1);
				botonRestartPausa.IncrementarFading (1);
				botonForzarVictoriaPausa.IncrementarFading (1);

				textoPausa.IncrementarFading (1);
						
				fondoPausa.IncrementarFading (1);

				// Desabilitar botón play
				botonPausa.DecrementarFading (1);

				textoPausa.Texto = dBaseExtendida.DistanciaActualRecorrida.ToString () + " m";


				// Back, or the phone back key, ends the run and goes straight to the summary,
				// recording the best score as a normal finish does.
				if (botonBackPausa.GetPressed () || dBase.Input.BackApretadoEnPhone) {

					NuevoNivelAcabado ();

				}else if (botonRestartPausa.GetPressed ()) {
		
					temporizadorReiniciando.ActualTime = 1;

					resetearMapaEnEstadoReiniciando = true;
					estadoPartidaActual = cEstadoPartida.reiniciando;			


				}else if (botonContinuarPausa.GetPressed ()) {

					dBaseExtendida.EnPausa = false;

				}

			} else {

				// Race time advances only while unpaused. Example: a 16 ms frame adds 16 / 1000 =
				// 0.016 s.
				tiempoActual += 1f * dBase.LastMilliseconds / 1000;




				botonContinuarPausa.DecrementarFading (1);
				botonBackPausa.DecrementarFading (1);
				botonRestartPausa.DecrementarFading (1);
				botonForzarVictoriaPausa.DecrementarFading (1);

				textoPausa.DecrementarFading (1);
						
				fondoPausa.DecrementarFading (1);


				// Activar botón play
				botonPausa.IncrementarFading (1);


				// A finished race is checked before the pause button, so on a frame where the race
				// ends the game goes to the summary even if pause was also pressed.
				if (manejadorLogica.PartidaTerminada) {

					NuevoNivelAcabado ();

				} else if (botonPausa.GetPressed () || dBase.Input.BackApretadoEnPhone) {

					// Input is reset before pausing, as on the other transitions, so the same
					// press is cleared before the pause menu reads input.
					dBase.Input.Reset (0.25f, 0.3f);

					dBaseExtendida.EnPausa = true;
				
				}
			}
		}
          	//***************************************************************
        	private void  UpdateEscena(){

			if (estadoJuegoActual == cEstadoJuego.jugando && dBaseExtendida.EnPausa == false) {
							

			}
		}
	
          	//***************************************************************
		private void  ResetMapa(bool reiniciando, string zona){

				
			// Reseteamos todo
			manejadorLogica.Reset();

			// Resets the race logic and all pause UI. When called from the menu, it also sets the
			// sub-state to neutro; during a restart it leaves the sub-state alone so the
			// reiniciando handler can finish its fade.
			if (reiniciando == false) {
	
				estadoPartidaActual = cEstadoPartida.neutro;
		

			}

			// El número de intentos actuales lo ponemos a cero
			numIntentosActual = 0;

			// Pause controls become fully transparent and the pause button fully visible, so a new
			// race never starts with the pause menu showing.
			tiempoActual = 0.0f;
			botonContinuarPausa.Fading = 0f;
			botonBackPausa.Fading = 0f;
			botonRestartPausa.Fading = 0f;
			botonForzarVictoriaPausa.Fading = 0f;
		
			textoPausa.Fading = 0.0f;
						
			fondoPausa.Fading = 0.0f;

			botonPausa.Fading = 1;

			dBaseExtendida.EnPausa = false;
			
			
		}
          	//***************************************************************
        	private void  ComprobarSiEstamosJugando(){

			// Sets the shared not-playing flag at the start of each state update, so everything
			// later in the frame sees the current screen.
			if (estadoJuegoActual == cEstadoJuego.jugando) {
				dBaseExtendida.NoEstamosJugando = false;	
			} else {
				dBaseExtendida.NoEstamosJugando = true;
			}


		}
          	//***************************************************************
        	private void  UpdateEstados(){

			ComprobarSiEstamosJugando ();

			// Physics steps only in jugando; every other screen turns it off.
			switch (estadoJuegoActual) {
			
				case cEstadoJuego.loading:
					// The loading state lasts one frame: it runs the menu visuals once and hands
					// over to the world menu.
					dBase.ActualizarFisica = false;
					dBaseExtendida.inputBloqueadoPorNoJugando = true;
					GestionarVisualizacionMenuMundo ();
					estadoJuegoActual = cEstadoJuego.menuMundo;

					break;

				case cEstadoJuego.menuMundo:

					dBase.ActualizarFisica = false;
					ComprobarVueltaAPressStartOSalidaDelJuegoEnPhone ();


					DesbloquearAlInicio ();

					dBaseExtendida.inputBloqueadoPorNoJugando = true;

					dBase.Common.GestionarOpcionDeCompra ();

					GestionarManejoMenuMundo ();
					GestionarVisualizacionMenuMundo ();

					ActualizarMusica ();
					break;

				// The four info screens are handled the same way; their content fades in through
				// the managers called in UpdateFades.
				case cEstadoJuego.score:
					dBase.Common.GestionarOpcionDeCompra ();
					GestionarJuegoPausado ();
					ActualizarMusica ();
					break;
				case cEstadoJuego.logros:
					dBase.Common.GestionarOpcionDeCompra ();
					GestionarJuegoPausado ();
					ActualizarMusica ();
					break;
				case cEstadoJuego.opciones:
					dBase.Common.GestionarOpcionDeCompra ();
					GestionarJuegoPausado ();
					ActualizarMusica ();
					break;
				case cEstadoJuego.creditos:
					dBase.Common.GestionarOpcionDeCompra ();
					GestionarJuegoPausado ();
					ActualizarMusica ();
					break;

				case cEstadoJuego.jugando:
					dBase.ActualizarFisica = true;
					// Input is unblocked for play here, but GestionarEstadoJugando runs next and
					// blocks it again in neutro and enGo, so the player controls the car only in
					// the later sub-states.
					dBaseExtendida.inputBloqueadoPorNoJugando = false;		

					GestionarJuegoPausado ();
					GestionarEstadoJugando ();
					ActualizarMusica ();
					break;

			}
		}

          	//***************************************************************
        	private void  ActualizarMusica () {

			// Keeps exactly one music track playing: game music while jugando, menu music
			// everywhere else.
			if (estadoJuegoActual == cEstadoJuego.jugando) {

				musicaMenu.Stop ();

				if (musicaJuego.IsPlaying == false) {

					musicaJuego.Play ();
				}
			} else {

				musicaJuego.Stop ();

				if (musicaMenu.IsPlaying == false) {

				

				musicaMenu.Play();

				}



				// Parar sonidos infinitos

				dBaseExtendida.SonidoBarrilQueMancha.Stop ();
				dBaseExtendida.SonidoGolpeMuro.Stop ();
				dBaseExtendida.SonidoManchaDerrape.Stop ();
				dBaseExtendida.SonidoExplosionMina.Stop ();
				dBaseExtendida.SonidoSalto.Stop ();
				dBaseExtendida.SonidoMotorTurboA.Stop ();
				dBaseExtendida.SonidoMotorTurboB.Stop ();
				dBaseExtendida.SonidoMotorParado.Stop ();
				dBaseExtendida.SonidoMotorMovimiento.Stop ();
				dBaseExtendida.SonidoSuperSalto.Stop ();
				dBaseExtendida.SonidoBarraATope.Stop ();
				dBaseExtendida.SonidoMoneda.Stop ();


			}



		}

          	//***************************************************************
        	private void  GestionarJuegoPausado(){

			// Estamos en menu o en resumen necesariamente
			if (estadoJuegoActual != cEstadoJuego.jugando) {				
				// Outside play the pause flag is forced off, so a race is never entered already
				// paused.
				dBaseExtendida.EnPausa = false;

			}

			if (dBaseExtendida.EnPausa == false) {

				// These fades move by 9 each frame, on top of the rate-1 fades that
				// GestionarEstadoPartidaParado applies during play, so the pause UI appears and
				// disappears quickly.
				textoPausa.DecrementarFading (9);

				// Activar botón play
				botonPausa.IncrementarFading (9);
						
				fondoPausa.DecrementarFading (9);

				botonContinuarPausa.DecrementarFading (9);
				botonBackPausa.DecrementarFading (9);
				botonRestartPausa.DecrementarFading (9);
				botonForzarVictoriaPausa.DecrementarFading (9);


			} else {

				textoPausa.IncrementarFading (9);

				botonPausa.DecrementarFading (9);

				fondoPausa.IncrementarFading (9);

				botonContinuarPausa.IncrementarFading (9);
				botonBackPausa.IncrementarFading (9);
				botonRestartPausa.IncrementarFading (9);
				botonForzarVictoriaPausa.IncrementarFading (9);
			}
		}
          	//***************************************************************
        	private void  GestionarResumen(){



			// Espectro en resumen

			if (estadoPartidaActual == cEstadoPartida.resumen) {

				// During the summary only the cloud texture name is refreshed with the language
				// suffix; the offset itself is moved by GestionarEstadoPartidaResumen.
				fondoResumenNube1.TextureNameWithManualSufix = "fondoResumenNube1" + cPrefijo.GetSufixSoloIdiomaAuto ();

			}else{

				// Outside the summary, the offset grows by the elapsed milliseconds back up to
				// 1024, sliding the summary out of view.
				offsetResumen += 1.0f * dBase.GameTime.ElapsedGameTime.Milliseconds;

				// Aseguramos que no se salga
				if (offsetResumen >= 1024) {
					offsetResumen = 1024;
				}

			}


			// Positions are recomputed only while something is on screen; at 1024 everything is
			// already out of view.
			if (offsetResumen < 1024) {

				// The two clouds move the same distance in opposite directions from the centre and
				// meet at (512, -384) when the offset is 0. Example: an offset of 512 puts them at
				// Y 128 and -896.
				fondoResumenNube1.Position2D = new Vector2 (512, -384 + offsetResumen);
				fondoResumenNube2.Position2D = new Vector2 (512, -384 - offsetResumen);

				contenedorTextoResumenA.Position2D = new Vector2 (80, -145 + offsetResumen);
				contenedorTextoResumenB.Position2D = new Vector2 (580, -300 + offsetResumen);

				botonSiguienteResumen.Position2D = new Vector2 (262, -680 + offsetResumen);
				botonReiniciarResumen.Position2D = new Vector2 (512, -680 + offsetResumen);
				botonBackResumen.Position2D = new Vector2 (762, -680 + offsetResumen);

				// The posting overlay follows the same vertical slide.
				TwitterManagerPosition2D = offsetResumen * Vector2.UnitY;

			}


			// The unlock-and-save rate limit advances here on every frame the guide is closed,
			// whatever the screen.
			temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar.Update ();

        	}

          	//***************************************************************
		private cMundoGenericoExtendido GetMundoActual (){

			// Throws if indiceMundoActual is outside 0 to 4, the range of the five worlds added in
			// LoadMapas.
			return listaMundos[dBaseExtendida.indiceMundoActual];
		}



          	//***************************************************************
		private void ForzarVueltaAMenu (string zona)
		{

			// Only arms the profile-manager timer to 2; UpdateGame updates it every frame.
			temporizadorProfileManagerDesactivado.ActualTime = 2;

		}
		
		
	
          	//***************************************************************
		private int GetHighscoreActual() {
			
			// Returns the current score converted to int.
			return (int)dBaseExtendida.PuntuacionActual;
			
		}
	
          	//***************************************************************
		private void GestionarMusica() {

			// Runs on every play frame, so the menu track stays stopped for the whole race.
			musicaMenu.Stop ();
			

        	}

          	//***************************************************************
		private void NuevoNivelAcabado() {


			// Records the best score, not the current one, as the new high-score entry, then
			// switches to the summary; the screen stays jugando, so GestionarEstadoJugando runs
			// the summary handler.
			dBase.AddNewHighScore (dBaseExtendida.PuntuacionMaxima);

			sonidoPantallaAcabada.Play ();


			estadoPartidaActual = cEstadoPartida.resumen;

        	}
		
		//***************************************************************
		private void GuardarRecordsActuales(string zona) {

		}

		//***************************************************************
		private void DesbloquearSiguienteFaseYGuardar(bool haciaMenu) {

			// Sólo desbloqueamos uno cada vez que ha pasado el timepo mínimo. Si no se consumen las monedas. Y así no guardamos tantas veces en disco
			if (temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar.GetZero ()) {

				// Calls that arrive before the timer is back at zero do nothing, so a second press
				// soon after the first neither restarts again nor saves twice.
				temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar.ActualTime = 1.4f;

				GuardarRecordsActuales ("DesbloquearSiguienteFaseYGuardar");

				temporizadorReiniciando.ActualTime = 1;

				// Sets up a restart; callers that return to the menu overwrite these two states
				// right after this call.
				estadoPartidaActual = cEstadoPartida.reiniciando;
			
				estadoJuegoActual = cEstadoJuego.jugando;


				// Guardamos si hemos vuelto a menú
				if (haciaMenu == true) {

					// Only a return to the menu writes to disk.
					GuardarADisco ("DesbloquearSiguienteFaseYGuardar");
				}

			}

		}
		
		
	
          	//***************************************************************
		private void GuardarADisco(string zona) {

			// Writes save games, achievements and scores, in that order.
			temporizadorGuardado.ActualTime = 0.5f;
	
			// Guardar estado juego
			this.SaveSaveGamesInDisk ();
			this.SaveLogrosInDisk ();
			this.SaveScoresInDisk ();

        	}

          	//***************************************************************
		private void UpdateFades() { 	

			// Juego
			UpdateCreditosManager (estadoJuegoActual == cEstadoJuego.creditos);
			// Each manager gets true only on its own screen, so at most one of the four is fading
			// in at a time.
			UpdatePosicionScoresManager (estadoJuegoActual == cEstadoJuego.score);
			UpdateListaDescripcionesLogros (estadoJuegoActual == cEstadoJuego.logros);
			UpdateOptionsManager (estadoJuegoActual == cEstadoJuego.opciones);




			// Menú de mundo actual
			if (estadoJuegoActual == cEstadoJuego.loading ||   estadoJuegoActual == cEstadoJuego.menuMundo) {

				// Mostrar último fondo
				for (int i = 0; i < listaFondosMenuBase.Count; i++) {
					// Menu layers, the record text and the worlds fade in during loading and the
					// world menu, and fade out everywhere else.
					listaFondosMenuBase [i].IncrementarFading (1);
				}
				for (int i = 0; i < listaFondosMenuNubes.Count; i++) {
					listaFondosMenuNubes [i].IncrementarFading (1);
				}
				fondoMenuSuperior.IncrementarFading (1);


				if (GameServicesOn == true) {
					
					 // The purchase button shows only in the world menu while the trial timer is
					 // running.
					 if (estadoJuegoActual == cEstadoJuego.menuMundo && dBaseExtendida.GuideIsTrialModeWithTimer == true) {
					dBaseExtendida.Common.botonPurchase.IncrementarFading (1);
					} else {
						dBaseExtendida.Common.botonPurchase.DecrementarFading (1);


					}
				}


				botonBackSeleccionNiveles.DecrementarFading (1);

				animacionDistanciaRecorridaMenu.IncrementarFading (1);
				// The menu shows the best score as its record.
				textoDistanciaMaximaRecorridaMenu.Texto = dBaseExtendida.PuntuacionMaxima.ToString ();
				textoDistanciaMaximaRecorridaMenu.IncrementarFading (1);





				// Mundo actual
				for (int i = 0; i < listaMundos.Count; i++) {

					listaMundos[i].IncrementarFading(1);

				}

			} else {

				botonBackSeleccionNiveles.DecrementarFading (1);

				// Ocultar todos los fondos
				for (int i = 0; i < listaFondosMenuBase.Count; i++) {
					listaFondosMenuBase [i].DecrementarFading (1);
				}
				for (int i = 0; i < listaFondosMenuNubes.Count; i++) {
					listaFondosMenuNubes [i].DecrementarFading (1);
				}
				fondoMenuSuperior.DecrementarFading (1);


				animacionDistanciaRecorridaMenu.DecrementarFading (1);
				textoDistanciaMaximaRecorridaMenu.DecrementarFading (1);


				if (GameServicesOn == true) {
					
					dBaseExtendida.Common.botonPurchase.DecrementarFading (1);
				}
				

				// Mundo actual
				for (int i = 0; i < listaMundos.Count; i++) {

					listaMundos[i].DecrementarFading(1);

				}
			}



 		}




	
          	//***************************************************************
		private void  DrawResumen(){

			// Drawn only in the summary sub-state: the back cloud first, then the front cloud, the
			// text and the buttons on top.
			if (estadoPartidaActual == cEstadoPartida.resumen) {

				fondoResumenNube2.Draw ();
				
				fondoResumenNube1.Draw ();

				contenedorTextoResumenA.Draw ();
				contenedorTextoResumenB.Draw ();

				botonSiguienteResumen.Draw ();
				botonBackResumen.Draw ();
				botonReiniciarResumen.Draw ();


				DrawTwitterManager ();
			}
		}

          	//***************************************************************
		private void  DrawMenu(){

			// Nothing in the menu is drawn until the base layer has some opacity. Layer order is
			// base, invisible play button, world backgrounds, clouds, record, top frame and then
			// overlays, with the loading cover last so it hides everything else.
			if (listaFondosMenuBase [0].Fading > 0) {

				for (int i = 0	; i < listaFondosMenuBase.Count; i++) {
					listaFondosMenuBase [i].Draw ();
				}
				// Botón invisible
				botonPlayInvisible.Draw ();


				if (GameServicesOn == true) {

					dBaseExtendida.Common.botonPurchase.Position2D = new Vector2 (130, -180);
					dBaseExtendida.Common.botonPurchase.Draw ();
				}


				// Dibujar fondos escenarios			
				for (int i = 0	; i < listaMundos.Count; i++) {
					listaMundos[i].DrawFondoEscenario ();
				}


				for (int i = 0; i < listaFondosMenuNubes.Count; i++) {
					listaFondosMenuNubes [i].Draw ();
				}
				botonBackSeleccionNiveles.Draw ();

				animacionDistanciaRecorridaMenu.Draw ();
				textoDistanciaMaximaRecorridaMenu.Draw ();


				fondoMenuSuperior.Draw ();


				if (GameServicesOn == true) {
					dBaseExtendida.Common.botonPurchase.Draw ();
				}



				if (GameServicesOn == true) {
					dBaseExtendida.Common.fondoEresUnGuest.Draw ();
				}



				// Fondo que indica que se está cargando
				fondoIniciandoNadaMasCargar.Draw ();
			}
		}

          	//***************************************************************
		public override void LoadGame() {
		
			// LoadMapas
			LoadMapas();


			// LoadMenu
			LoadMenu();


			// LoadEscena
			LoadEscena();	



			// Se cargan los logros
			DefineLogrosInManager();



		}

          	//***************************************************************
		public override void UpdateGame() {

			// Every frame the profile manager is locked, and the posting overlay is unlocked only
			// during the summary of a race. While the system guide is visible the game logic
			// freezes, but the save, vibration and profile timers below keep running.
			BloquearProfileManager (true);

			// Si el menú de compra no está activo
			BloquearTwitterManager (this.estadoJuegoActual != cEstadoJuego.jugando || this.estadoPartidaActual != cEstadoPartida.resumen);

			// Si está activo, que no actualice nada
			if (dBaseExtendida.GuideVisible == false) {
			
				// Menú Mundo
	
				manejadorLogica.Update();

	 			// UpdateEstados
				UpdateEstados();

				// UpdateFades:
				UpdateFades();

				// UpdateEscena
				UpdateEscena ();
	
				// Resumen
	
				GestionarResumen();

			}



			// These timers advance even while the guide is open.
			temporizadorGuardado.Update ();
			temporizadorEntreVibraciones.Update ();
		
			temporizadorProfileManagerDesactivado.Update ();

		}

          	//***************************************************************
		public override void DrawGame_BeforeMainClear(){
	
			manejadorIluminacion.Generate();

		}

          	//***************************************************************
		public override void DrawGame_3DBeforeMotionBlur() { 

			// The race is drawn only while the summary has not fully covered the screen; at offset
			// 0 the logic manager's draw calls are skipped, and the two later 3D passes follow the
			// same rule.
			if (estadoJuegoActual == cEstadoJuego.jugando) {

				if (offsetResumen > 0) { 
					manejadorLogica.DrawBeforeMotionBlur ();
				}

			} 				
		
        	}

          	//***************************************************************
		public override void DrawGame_3DWithMotionBlur() { 
			
			if (estadoJuegoActual == cEstadoJuego.jugando) {

				if (offsetResumen > 0) { 
					manejadorLogica.DrawWithMotionBlur ();
				}

			} 				

        	}

          	//***************************************************************
		public override void DrawGame_3DAfterMotionBlur() { 


				if (estadoJuegoActual == cEstadoJuego.jugando) {

					if (offsetResumen > 0) { 
						manejadorLogica.DrawAfterMotionBlur ();
					}

				} 				
		}

          	//***************************************************************
		public override void DrawGame_2D() {
		

			// Pintar pausa y juego
			if (estadoJuegoActual == cEstadoJuego.jugando) { 
				

				// Play layer order: pause button, pause background and text, pause buttons, go
				// overlay, then the white restart overlay on top of everything.
				if ( offsetResumen > 0 ) { 

					botonPausa.Draw ();

					fondoPausa.Draw();				
					textoPausa.Draw ();

					botonContinuarPausa.Draw();
					botonBackPausa.Draw();
					botonRestartPausa.Draw();
					botonForzarVictoriaPausa.Draw();

					fondoEnGo.Draw();
					fondoIniciando.Draw();
				}
			}

			// Dibujamos el menu
			DrawMenu ();	

			// Dibujar Resumen
			DrawResumen ();


			// The demo-lock and gamepad notices are drawn after the menu and summary, so they
			// cover both.
			if (GameServicesOn == true) {
					
				dBaseExtendida.Common.fondoLockedInDemo.Draw ();
			}

			dBaseExtendida.Common.fondoInsertarGamepad.Draw ();
		}



          	//***************************************************************
        	public override void ResetAllSaveGameData() {

			// Only the total kilometres are reset; the best score is left as it is.
			dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio = 0;

			
		}

          	//***************************************************************
        	public override void ReadSaveGameData(BinaryReader reader) {

			// Primero leemos los récords absolutos
			dBaseExtendida.PuntuacionMaxima = reader.ReadInt32 ();


			// resetear todo
			reader.ReadInt32 ();
			// The save layout is one best score followed by 40 Int32 placeholders, 41 values or
			// 164 bytes in all. Each placeholder is read and discarded; the count must match
			// WriteSaveGameData exactly, or the reader falls out of step.
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
			reader.ReadInt32 ();
		}

          	//***************************************************************
        	public override void WriteSaveGameData(BinaryWriter writer) {



			// Primero guardamos los récords absolutos
			writer.Write (dBaseExtendida.PuntuacionMaxima);


			// resetear todo
			writer.Write (0);
			// The 40 placeholder zeros written after the best score; keep this count equal to the
			// reads in ReadSaveGameData.
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
			writer.Write (0);
		}

          	//***************************************************************
        	public override void DeleteSaveGameAllData() {

			// Reseteamos kilometros recorridos y el récord
			dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio = 0;
			dBaseExtendida.PuntuacionMaxima = 0;

			// Guardamos después de resetear
			SaveSaveGamesInDisk ();

		}



	}
}
