/*
 * Runs a game in three one-way stages: an animated intro, a single loading frame, then play.
 * UpdateGlobal and DrawGlobal are called each frame and share the stage and the cargaDibujada
 * flag, so the blocking load only starts after the loading frame has been drawn. Once loaded, each
 * frame runs the game's virtual hooks, checks achievements and shows them one at a time, and
 * handles the posting overlay. During play, drawing goes through the active cameras, optionally
 * via three render targets for motion blur. Save game, achievements, scores and settings are
 * binary files read once after loading and written on demand and at EndGame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpynDoctor;
using TwitterService;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The frame of a game: the intro, one frame of loading, then the game on the press-start
    /// overlay. It draws the game's 3D passes through each active camera (the middle one with
    /// motion blur), then its 2D pass and the screens of the world menu; it keeps the
    /// achievements, the score table, the posting overlay and the saved files.
    /// </summary>
    public class cSubGamePlantilla
    {
        /// <summary>
        /// The stage only moves forward, from intro to cargando to juego, and never returns.
        /// </summary>
        enum cEstadoPlantilla { intro, cargando, juego }

        /// <summary>
        /// Appended to the save game, achievements and scores base names from dBase; the settings
        /// file name is used without it.
        /// </summary>
        const string EXTENSION = ".savegame";
        /// <summary>
        /// Seconds each obtained achievement stays on screen before the next one in the queue is
        /// shown.
        /// </summary>
        const float SEGUNDOS_LOGRO_POR_PANTALLA = 3f;
        /// <summary>
        /// Base position of the post button; TwitterManagerPosition2D always adds its offset to
        /// this, so repeated sets do not accumulate.
        /// </summary>
        static readonly Vector2 POSICION_BOTON_TWITTER = new Vector2(900, -560);

        cEstadoPlantilla estado = cEstadoPlantilla.intro;
        /// <summary>
        /// Seconds of intro shown so far, summed from each frame's milliseconds.
        /// </summary>
        float tiempoIntro;
        /// <summary>
        /// Set by DrawGlobal after it draws the loading frame; UpdateGlobal waits for it, so the
        /// loading screen is visible while Cargar blocks.
        /// </summary>
        bool cargaDibujada;
        /// <summary>
        /// Set only at the end of Cargar; EndGame checks it so files are not overwritten with data
        /// that was never read from them.
        /// </summary>
        bool cargado;
        /// <summary>
        /// Cleared at the start of each play update and set by
        /// ComprobarVueltaAPressStartOSalidaDelJuegoEnPhone, so the world menu only takes input on
        /// frames where the game called that method.
        /// </summary>
        bool menuEsteFrame;
        bool profileManagerBloqueado;
        /// <summary>
        /// Starts blocked, so the post button does nothing until the game calls
        /// BloquearTwitterManager(false).
        /// </summary>
        bool twitterManagerBloqueado = true;
        bool twitterManagerActivado;
        string textoAPostear = "";
        /// <summary>
        /// The score most recently passed to AnadirPuntuacion, used to build the text to post.
        /// </summary>
        int ultimaPuntuacion;

        cFondoAnimado fondoIntro;
        cFondo fondoCargando;
        cTexto2D textoCargando;
        RenderTarget2D rtPrincipal, rtEscena, rtAcumulado;
        BlendState mezclaMotionBlur;

        /// <summary>
        /// The achievements file stores one flag per achievement by index, so the order of AddLogro
        /// calls must stay the same between runs.
        /// </summary>
        List<cLogroGenerico> logros = new List<cLogroGenerico>();
        /// <summary>
        /// Achievements obtained but not yet shown, in the order they were obtained.
        /// </summary>
        Queue<cLogroGenerico> logrosPorMostrar = new Queue<cLogroGenerico>();
        /// <summary>
        /// Null while no achievement banner is showing.
        /// </summary>
        cLogroGenerico logroEnPantalla;
        cTimer temporizadorLogroEnPantalla;
        cFondo fondoLogroEnPantalla;
        cTexto2D textoLogroEnPantalla;

        cPantallaMenu pantallaLogros, pantallaScores, pantallaCreditos, pantallaOpciones;
        cBoton botonTwitter;
        cFondo fondoTwitter;
        cTexto2D textoTwitter;
        TwitterClient twitter;

        public cBase dBase;
        /// <summary>
        /// Intro length is numFramesIntro / framesPerSecondIntro seconds; for example, 10 frames at
        /// 12.5 gives 0.8 s. Both must be set before the first UpdateGlobal, because CargarIntro
        /// reads the frame count then.
        /// </summary>
        public int numFramesIntro = 1;
        public float framesPerSecondIntro = 12.5f;
        /// <summary>
        /// Only takes effect once LoadMotionBlur has created the render targets.
        /// </summary>
        public bool MotionBlurActivado;
        /// <summary>
        /// Out of 255, how much of the previous blurred image is kept. It is read only in
        /// LoadMotionBlur, so a change needs another LoadMotionBlur call.
        /// </summary>
        public int MotionBlurBlendAmount;
        public readonly ScoreTables mScores = new ScoreTables();
        public readonly ScoreSyncManager mSyncManager = new ScoreSyncManager();

        public bool GameServicesOn
        {
            get { return dBase.GameServicesOn; }
        }

        /// <summary>
        /// While true, the world menu gets no input this frame.
        /// </summary>
        public bool ProfileManagerActivado
        {
            get { return !profileManagerBloqueado && dBase.GuideVisible; }
        }

        //-------------------------------------------- the game's part

        public virtual void EjecutarEnParaleloALaIntro() { }
        /// <summary>
        /// Called once, on the frame the intro ends and before the loading frame is drawn.
        /// </summary>
        public virtual void JustoAntesDeCarga() { }
        /// <summary>
        /// Runs inside Cargar after the menu screens and overlay are built and before the files are
        /// read, so achievements added here get their saved state back.
        /// </summary>
        public virtual void LoadGame() { }
        public virtual void UpdateGame() { }
        /// <summary>
        /// Runs before the frame's render target is chosen and cleared.
        /// </summary>
        public virtual void DrawGame_BeforeMainClear() { }
        public virtual void DrawGame_3DBeforeMotionBlur() { }
        public virtual void DrawGame_3DWithMotionBlur() { }
        public virtual void DrawGame_3DAfterMotionBlur() { }
        /// <summary>
        /// Runs with the full-screen viewport restored, after every camera's 3D passes.
        /// </summary>
        public virtual void DrawGame_2D() { }
        /// <summary>
        /// Called when a menu screen's Update reports that the player has left it.
        /// </summary>
        public virtual void VolverAMenuMundo() { }
        public virtual void DefineLogrosInManager() { }
        public virtual void DefineDefaultOnlineHighscores() { }
        /// <summary>
        /// Called when no save game file exists, and by DeleteSaveGameAllData.
        /// </summary>
        public virtual void ResetAllSaveGameData() { }
        /// <summary>
        /// Must read exactly the layout WriteSaveGameData writes, since the save game file holds
        /// nothing else.
        /// </summary>
        public virtual void ReadSaveGameData(BinaryReader reader) { }
        public virtual void WriteSaveGameData(BinaryWriter writer) { }

        /// <summary>
        /// Writes the reset data at once so it survives a restart; the achievements and scores
        /// files are left as they are.
        /// </summary>
        public virtual void DeleteSaveGameAllData()
        {
            ResetAllSaveGameData();
            SaveSaveGamesInDisk();
        }

        //-------------------------------------------- update

        public void UpdateGlobal(GameTime gameTime)
        {
            // Runs first so LastMilliseconds is current for everything below.
            dBase.Update(gameTime);
            switch (estado)
            {
                case cEstadoPlantilla.intro:
                    // Loaded on the first intro update rather than at construction, so dBase is
                    // already assigned.
                    if (fondoIntro == null)
                        CargarIntro();
                    EjecutarEnParaleloALaIntro();
                    fondoIntro.Update(framesPerSecondIntro);
                    tiempoIntro += dBase.LastMilliseconds / 1000f;
                    // Example: with 1 frame at 12.5 fps, the intro ends once 0.08 s have passed.
                    if (tiempoIntro >= numFramesIntro / framesPerSecondIntro)
                    {
                        JustoAntesDeCarga();
                        estado = cEstadoPlantilla.cargando;
                    }
                    break;

                case cEstadoPlantilla.cargando:
                    // Loads once the loading frame is on screen.
                    if (cargaDibujada)
                    {
                        // Loading and switching to play happen in the same update, so the next
                        // draw is already the game.
                        Cargar();
                        estado = cEstadoPlantilla.juego;
                    }
                    break;

                case cEstadoPlantilla.juego:
                    // Reset before UpdateGame, which may set it again through the world menu
                    // check.
                    menuEsteFrame = false;
                    dBase.Common.Update();
                    UpdateGame();
                    // The menu takes input only if the game asked for it this frame, the
                    // press-start overlay is not showing and the profile manager is not active.
                    dBase.UpdateMenu(menuEsteFrame && !dBase.Common.PressStartActivo && !ProfileManagerActivado);
                    // Runs after UpdateGame so achievement checks see the state of this frame.
                    ComprobarLogros();
                    UpdateTwitterManager();
                    break;
            }
        }

        void CargarIntro()
        {
            // Textures are named fondoIntro_1 to fondoIntro_N, so the count starts at 1.
            for (int i = 1; i <= numFramesIntro; i++)
                dBase.LoadTextureInDictionaryDirect("fondoIntro_" + i);
            dBase.LoadTextureInDictionaryDirect("fondoCargando");
            // Centred at (512, -384) and screen-sized, the same centre the loading background and
            // the posting overlay use.
            fondoIntro = new cFondoAnimado(dBase, "fondoIntro", new Vector2(512, -384), new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), numFramesIntro, cPrefijo.cTipoPrefijo.NO, false);
            fondoCargando = new cFondo(dBase, "fondoCargando", new Vector2(512, -384), new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.NO);
            textoCargando = new cTexto2D(dBase);
            textoCargando.Texto = "LOADING...";
        }

        void Cargar()
        {
            dBase.PreloadAllTexturesInDictionaryManual();
            foreach (string nombre in new[] { "botonMusica", "botonEfectos", "botonBorrarDatos", "botonTwitter", "fondoTwitter" })
                dBase.LoadTextureInDictionaryDirect(nombre);

            // The menu screens are built before LoadGame; pantallaLogros gets the logros list
            // itself.
            pantallaLogros = new cPantallaLogros(dBase, logros);
            pantallaScores = new cPantallaScores(dBase, mScores);
            pantallaCreditos = new cPantallaMenu(dBase, "fondoCreditos");
            pantallaOpciones = new cPantallaOpciones(dBase, this);

            temporizadorLogroEnPantalla = new cTimer(dBase);
            fondoLogroEnPantalla = new cFondo(dBase, "fondoBaseLogroPorPantalla", new Vector2(512, -650), new Vector2(700, 100), cPrefijo.cTipoPrefijo.NO);
            textoLogroEnPantalla = new cTexto2D(dBase);
            textoLogroEnPantalla.relativeTo = cRelative.Centro;
            textoLogroEnPantalla.Position2D = new Vector2(512, -650);
            textoLogroEnPantalla.Size = 30;

            botonTwitter = new cBoton(dBase, "botonTwitter", POSICION_BOTON_TWITTER, new Vector2(160, 80), cPrefijo.cTipoPrefijo.NO, cPad.ControlA, cPad.ControlA);
            fondoTwitter = new cFondo(dBase, "fondoTwitter", new Vector2(512, -384), new Vector2(700, 300), cPrefijo.cTipoPrefijo.NO);
            textoTwitter = new cTexto2D(dBase);
            textoTwitter.relativeTo = cRelative.Centro;
            textoTwitter.Size = 30;
            // The post client keeps its file beside the other saved files.
            twitter = new TwitterClient(RutaArchivo("TwitterPosts.txt"));

            LoadGame();
            // Reading comes after LoadGame so the game's achievements and defaults exist; cargado
            // is set only after this.
            LeerDeDisco();
            cargado = true;
        }

        //-------------------------------------------- world menu

        /// <summary>
        /// Runs on each frame of the world menu: Back returns to the press-start overlay, and Back
        /// there quits. It also lets the menu scroll take left and right this frame.
        /// </summary>
        public void ComprobarVueltaAPressStartOSalidaDelJuegoEnPhone()
        {
            menuEsteFrame = true;
            // Back quits when the press-start overlay is already up; otherwise it returns there.
            if (dBase.Input.BackApretadoEnPhone)
            {
                if (dBase.Common.PressStartActivo)
                    dBase.Game.Exit();
                else
                    dBase.Common.VolverAPressStart();
            }
        }

        /// <summary>
        /// A screen of the menu fades in while it is the current one; leaving it returns to the
        /// world menu.
        /// </summary>
        void ActualizarPantalla(cPantallaMenu pantalla, bool activa)
        {
            if (pantalla.Update(activa))
                VolverAMenuMundo();
        }

        public void UpdateListaDescripcionesLogros(bool activa)
        {
            ActualizarPantalla(pantallaLogros, activa);
        }

        public void UpdatePosicionScoresManager(bool activa)
        {
            ActualizarPantalla(pantallaScores, activa);
        }

        public void UpdateCreditosManager(bool activa)
        {
            ActualizarPantalla(pantallaCreditos, activa);
        }

        public void UpdateOptionsManager(bool activa)
        {
            ActualizarPantalla(pantallaOpciones, activa);
        }

        public void BloquearProfileManager(bool bloquear)
        {
            // Blocking keeps ProfileManagerActivado false even while the guide is visible.
            profileManagerBloqueado = bloquear;
        }

        //-------------------------------------------- achievements

        public void AddLogro(cLogroGenerico logro)
        {
            logros.Add(logro);
        }

        /// <summary>
        /// Each achievement not yet obtained runs its check; one just obtained is saved and shown
        /// once, in turn with the others.
        /// </summary>
        void ComprobarLogros()
        {
            foreach (cLogroGenerico logro in logros)
            {
                // Obtained achievements are never checked again, so each one is queued only once.
                if (logro.Obtenido)
                    continue;
                logro.Comprobar();
                if (logro.Obtenido)
                {
                    logrosPorMostrar.Enqueue(logro);
                    // The file is rewritten for each achievement obtained, so several in one frame
                    // mean several writes.
                    SaveLogrosInDisk();
                }
            }

            // Zero means the current banner's time is up or nothing was showing. For example, two
            // achievements obtained in one frame show for 3 s each, one after the other.
            if (temporizadorLogroEnPantalla.GetZero())
            {
                logroEnPantalla = null;
                if (logrosPorMostrar.Count > 0)
                {
                    logroEnPantalla = logrosPorMostrar.Dequeue();
                    // Set before this frame's Update, so the first frame already takes its time
                    // off the three seconds.
                    temporizadorLogroEnPantalla.ActualTime = SEGUNDOS_LOGRO_POR_PANTALLA;
                }
            }
            temporizadorLogroEnPantalla.Update();
        }

        //-------------------------------------------- scores

        internal void AnadirPuntuacion(string nombre, int puntuacion)
        {
            // Only table 0 is used in this code.
            mScores.addEntry(0, new TopScoreEntry(nombre, puntuacion), mSyncManager);
            ultimaPuntuacion = puntuacion;
        }

        /// <summary>
        /// The first ten of the table, one a line.
        /// </summary>
        public string GetTextoOnlineHighscores()
        {
            string texto = "";
            List<TopScoreEntry> tabla = mScores.GetEntries(0);
            // Stops at NUM_FILAS rows or at the table's end, whichever comes first; an empty table
            // gives an empty string. A row looks like "1. name  500".
            for (int i = 0; i < cPantallaScores.NUM_FILAS && i < tabla.Count; i++)
                texto += (i + 1) + ". " + tabla[i].Gamertag + "  " + tabla[i].Score + "\n";
            return texto;
        }

        //-------------------------------------------- posting the score

        public void BloquearTwitterManager(bool bloquear)
        {
            twitterManagerBloqueado = bloquear;
            // Blocking also closes an open overlay.
            if (bloquear)
                twitterManagerActivado = false;
        }

        /// <summary>
        /// How far the post button is moved from its place, following the summary.
        /// </summary>
        public Vector2 TwitterManagerPosition2D
        {
            set { botonTwitter.Position2D = POSICION_BOTON_TWITTER + value; }
        }

        public bool TwitterManagerActivado
        {
            get { return twitterManagerActivado; }
        }

        public void SetTextoAPostearEnTwitter()
        {
            // Call after AnadirPuntuacion, or the text carries the previous score.
            textoAPostear = "My best score in the race: " + ultimaPuntuacion + " points!";
        }

        /// <summary>
        /// The post button opens the overlay; there A, Enter or a click posts the text, and B or
        /// Back closes it.
        /// </summary>
        void UpdateTwitterManager()
        {
            if (twitterManagerBloqueado)
                return;
            if (!twitterManagerActivado)
            {
                // The opening press returns at once, so the same frame cannot also post.
                twitterManagerActivado = botonTwitter.GetPressed();
                return;
            }
            if (dBase.Input.GetButtonJustPressed(cPad.MandoAbajo) || dBase.Input.GetButtonJustPressed(cPad.Start) || dBase.Input.ClickEn(fondoTwitter.RectanguloEnPantalla))
            {
                twitter.Post(textoAPostear);
                twitterManagerActivado = false;
            }
            else if (dBase.Input.GetButtonJustPressed(cPad.MandoDerecha) || dBase.Input.BackApretadoEnPhone)
            {
                twitterManagerActivado = false;
            }
            else
            {
                // No relevant input: the overlay stays open and input is not reset.
                return;
            }
            // Reached only on the frame the overlay posts or closes.
            dBase.Input.Reset(0.25f, 0.3f);
        }

        public void DrawTwitterManager()
        {
            botonTwitter.Draw();
            if (twitterManagerActivado)
            {
                fondoTwitter.Draw();
                // Text and position are set again on every draw, so later changes to textoAPostear
                // show at once.
                textoTwitter.Texto = textoAPostear;
                textoTwitter.Position2D = new Vector2(512, -384);
                textoTwitter.Draw();
            }
        }

        //-------------------------------------------- files

        /// <summary>
        /// The files live in the folder FilesContainer under the user's data folder.
        /// </summary>
        string RutaArchivo(string nombre)
        {
            // SpecialFolderOption.Create makes the local application data folder exist if it is
            // missing.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), dBase.FilesContainer, nombre);
        }

        void Guardar(string nombre, Action<BinaryWriter> escribir)
        {
            string ruta = RutaArchivo(nombre);
            // Creates the FilesContainer subfolder if needed; File.Create replaces any existing
            // file.
            Directory.CreateDirectory(Path.GetDirectoryName(ruta));
            // The using block closes the file even if the write callback throws.
            using (BinaryWriter writer = new BinaryWriter(File.Create(ruta)))
                escribir(writer);
        }

        bool Leer(string nombre, Func<BinaryReader, bool> leer)
        {
            string ruta = RutaArchivo(nombre);
            // A missing file gives false without calling the callback; callers use false to choose
            // defaults.
            if (!File.Exists(ruta))
                return false;
            using (BinaryReader reader = new BinaryReader(File.OpenRead(ruta)))
                return leer(reader);
        }

        public void SaveSaveGamesInDisk()
        {
            Guardar(dBase.SaveGameFileNameBase + EXTENSION, WriteSaveGameData);
        }

        public void SaveLogrosInDisk()
        {
            Guardar(dBase.LogrosFileNameBase + EXTENSION, writer =>
            {
                // The layout is the count, then one flag per achievement in list order.
                writer.Write(logros.Count);
                foreach (cLogroGenerico logro in logros)
                    writer.Write(logro.Obtenido);
            });
        }

        /// <summary>
        /// The table goes with its version; a file of another version is not read back.
        /// </summary>
        public void SaveScoresInDisk()
        {
            Guardar(dBase.ScoresFileNameBase + EXTENSION, writer =>
            {
                // The version goes first so LeerDeDisco can reject a table of another version
                // before reading it.
                writer.Write(dBase.VersionOnlineHighscores);
                mScores.Save(writer);
            });
        }

        internal void GuardarAjustes()
        {
            Guardar(dBase.LastSavedSettingsFileName, writer =>
            {
                writer.Write(dBase.MusicaActivada);
                writer.Write(dBase.EfectosActivados);
            });
            // Applied after saving so every sound picks up the new music and effects choices.
            AplicarAjustes();
        }

        void AplicarAjustes()
        {
            foreach (cSound sonido in dBase.ListaSonidos)
                sonido.AplicarVolumen();
        }

        /// <summary>
        /// Reads what the files hold; with no save game the game starts its data afresh, and with
        /// no score table of this version the default scores are entered.
        /// </summary>
        void LeerDeDisco()
        {
            // With a save game, ReadSaveGameData fills the data; without one, ResetAllSaveGameData
            // does. Errors while reading are not caught here.
            if (!Leer(dBase.SaveGameFileNameBase + EXTENSION, reader => { ReadSaveGameData(reader); return true; }))
                ResetAllSaveGameData();

            Leer(dBase.LogrosFileNameBase + EXTENSION, reader =>
            {
                // The stored count may differ from the list: extra flags are read and dropped, and
                // achievements beyond the stored count keep their current state.
                int n = reader.ReadInt32();
                for (int i = 0; i < n; i++)
                {
                    bool obtenido = reader.ReadBoolean();
                    if (i < logros.Count)
                        logros[i].Obtenido = obtenido;
                }
                return true;
            });

            if (!Leer(dBase.ScoresFileNameBase + EXTENSION, reader =>
            {
                // On a version mismatch, Load is skipped and the callback returns false, so the
                // defaults are entered.
                if (reader.ReadInt32() != dBase.VersionOnlineHighscores)
                    return false;
                mScores.Load(reader);
                return true;
            }))
                DefineDefaultOnlineHighscores();

            // Without a settings file, dBase keeps its current values; the settings are applied
            // either way.
            Leer(dBase.LastSavedSettingsFileName, reader =>
            {
                dBase.MusicaActivada = reader.ReadBoolean();
                dBase.EfectosActivados = reader.ReadBoolean();
                return true;
            });
            AplicarAjustes();
        }

        /// <summary>
        /// On leaving, what the player reached is saved and every sound stops.
        /// </summary>
        public void EndGame()
        {
            if (cargado)
            {
                SaveSaveGamesInDisk();
                SaveLogrosInDisk();
                SaveScoresInDisk();
            }
            // Sounds are stopped even when the game never finished loading.
            foreach (cSound sonido in dBase.ListaSonidos)
                sonido.Stop();
        }

        //-------------------------------------------- draw

        public void LoadMotionBlur()
        {
            GraphicsDevice device = dBase.Game.GraphicsDevice;
            PresentationParameters p = device.PresentationParameters;
            // rtPrincipal preserves its contents because each camera draws into it in turn, with
            // other targets set in between. rtEscena is cleared each time it is used. rtAcumulado
            // preserves its contents so the blurred image carries over between frames.
            rtPrincipal = new RenderTarget2D(device, p.BackBufferWidth, p.BackBufferHeight, false, SurfaceFormat.Color, DepthFormat.Depth24, 0, RenderTargetUsage.PreserveContents);
            rtEscena = new RenderTarget2D(device, p.BackBufferWidth, p.BackBufferHeight, false, SurfaceFormat.Color, DepthFormat.Depth24);
            rtAcumulado = new RenderTarget2D(device, p.BackBufferWidth, p.BackBufferHeight, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
            // Share of the new image. For example, MotionBlurBlendAmount 200 gives 55/255 ≈ 0.216,
            // so the result is 0.216 of the new pass plus 0.784 of what was there.
            float nuevo = (255 - MotionBlurBlendAmount) / 255f;
            mezclaMotionBlur = new BlendState
            {
                ColorSourceBlend = Blend.BlendFactor,
                AlphaSourceBlend = Blend.BlendFactor,
                ColorDestinationBlend = Blend.InverseBlendFactor,
                AlphaDestinationBlend = Blend.InverseBlendFactor,
                BlendFactor = new Color(nuevo, nuevo, nuevo, nuevo)
            };
        }

        public void DrawGlobal()
        {
            GraphicsDevice device = dBase.Game.GraphicsDevice;
            switch (estado)
            {
                case cEstadoPlantilla.intro:
                    device.Clear(Color.Black);
                    // The first draw can come before the first update has created the intro.
                    if (fondoIntro != null)
                        fondoIntro.Draw();
                    break;

                case cEstadoPlantilla.cargando:
                    device.Clear(Color.Black);
                    fondoCargando.Draw();
                    textoCargando.Position2D = dBase.PosicionTextoLoadingEnJuegoCargaPrincipal;
                    textoCargando.Draw();
                    // Set only after the loading frame is drawn, which lets the next update start
                    // the load.
                    cargaDibujada = true;
                    break;

                case cEstadoPlantilla.juego:
                    DrawJuego(device);
                    break;
            }
        }

        /// <summary>
        /// With motion blur the passes go to a target of their own: the middle pass is drawn
        /// alone and blended into what it left the frames before, MotionBlurBlendAmount out of
        /// 255 being kept.
        /// </summary>
        void DrawJuego(GraphicsDevice device)
        {
            DrawGame_BeforeMainClear();

            // Motion blur needs the targets from LoadMotionBlur; without them, drawing goes
            // straight to the back buffer.
            bool motionBlur = MotionBlurActivado && rtPrincipal != null;
            device.SetRenderTarget(motionBlur ? rtPrincipal : null);
            device.Clear(Color.Black);
            // The full viewport is kept to restore it after the per-camera viewports.
            Viewport pantalla = device.Viewport;

            List<cCamera> camaras = dBase.CamarasActivas;
            for (int i = 0; i < camaras.Count; i++)
            {
                dBase.ActualDrawingCamera = camaras[i];
                // The index and camera let the game's passes know which view they are drawing.
                dBase.IndexOfActualDrawingCamera = i;
                device.Viewport = camaras[i].Viewport;
                DrawGame_3DBeforeMotionBlur();
                if (motionBlur)
                {
                    // Setting a render target resets the viewport to the whole target, so the
                    // camera's viewport is set again after each switch.
                    device.SetRenderTarget(rtEscena);
                    device.Viewport = camaras[i].Viewport;
                    // Cleared transparent so only what the middle pass draws is blended into the
                    // accumulated image.
                    device.Clear(Color.Transparent);
                    DrawGame_3DWithMotionBlur();

                    device.SetRenderTarget(rtAcumulado);
                    // The blend state mixes rtEscena into what rtAcumulado already holds, using
                    // the weights from LoadMotionBlur.
                    dBase.SpriteBatch.Begin(SpriteSortMode.Immediate, mezclaMotionBlur);
                    dBase.SpriteBatch.Draw(rtEscena, Vector2.Zero, Color.White);
                    dBase.SpriteBatch.End();

                    device.SetRenderTarget(rtPrincipal);
                    device.Viewport = camaras[i].Viewport;
                    // Alpha blending lays the blurred image over what DrawGame_3DBeforeMotionBlur
                    // already drew in rtPrincipal.
                    dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
                    dBase.SpriteBatch.Draw(rtAcumulado, Vector2.Zero, Color.White);
                    dBase.SpriteBatch.End();
                }
                else
                {
                    // Without blur, the middle pass draws straight into the current target.
                    DrawGame_3DWithMotionBlur();
                }
                DrawGame_3DAfterMotionBlur();
            }

            if (motionBlur)
            {
                // Copies the composed frame opaquely to the back buffer before the 2D layers.
                device.SetRenderTarget(null);
                dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
                dBase.SpriteBatch.Draw(rtPrincipal, Vector2.Zero, Color.White);
                dBase.SpriteBatch.End();
            }
            device.Viewport = pantalla;

            DrawGame_2D();
            // All four screens are drawn every frame; later draws go on top.
            pantallaCreditos.Draw();
            pantallaScores.Draw();
            pantallaLogros.Draw();
            pantallaOpciones.Draw();
            if (logroEnPantalla != null)
            {
                fondoLogroEnPantalla.Draw();
                textoLogroEnPantalla.Texto = logroEnPantalla.Descripcion;
                textoLogroEnPantalla.Draw();
                logroEnPantalla.DrawObtencionExtended();
            }
            // Drawn last, so the common layer, including the press-start overlay, sits above
            // everything else.
            dBase.Common.Draw();
            dBase.TextoDebugExterno.Draw();
        }
    }
}
