using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheetRuntime;
using SpynDoctor;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// What every object of a game shares: the game and its device, time, input, textures,
    /// cameras, the world menu's scroll, the file names of the saved data and the Xbox services.
    /// The 2D screen is 1024x768 with Y running from 0 at the top to -768 at the bottom, stretched
    /// over the window.
    /// </summary>
    public class cBase
    {
        public const float ANCHO_PANTALLA = 1024f;
        public const float ALTO_PANTALLA = 768f;
        const float PASO_MENU = 512f;
        const float TIEMPO_COMPROBACION_TRIAL = 1f;

        /// <summary>
        /// Window height over the 768 of the 2D screen: the scale of what keeps its proportions.
        /// </summary>
        public static float RelacionResBase = 1f;

        Game game;
        cSubGamePlantilla subGame;
        string gamePrefix;
        Dictionary<string, Texture2D> texturas = new Dictionary<string, Texture2D>();
        List<cCamera> camarasActivas = new List<cCamera>();
        List<cMundoGenerico> mundos = new List<cMundoGenerico>();
        List<cObjeto3D> objetos3D = new List<cObjeto3D>();
        nkast.Aether.Physics2D.Dynamics.World mundoFisico;
        float objetivoMenu;
        float tiempoComprobacionTrial;
        bool trial = true;
        double milisegundosTotales;

        public readonly SamplerState SamplerState3D;
        public readonly SpriteBatch SpriteBatch;
        public readonly SpriteFont Fuente;
        public readonly Random Random = new Random();
        public readonly cInput Input;
        public readonly cUtils Utils = new cUtils();
        public readonly cTexto2D TextoDebugExterno;
        public readonly List<cSound> ListaSonidos = new List<cSound>();
        public cCommon Common;
        public AvatarRenderer AvatarRendererPrimerJugador;

        public GameTime GameTime = new GameTime();
        public float LastMilliseconds;
        public bool _3DModeON;
        public bool FogEnabled;
        public bool ActualizarFisica;
        public bool GameServicesOn;
        public float GlobalIlumination2D;
        public float GlobalFog2D;
        public cCamera ActualDrawingCamera;
        public int IndexOfActualDrawingCamera;
        public Vector2 PosicionTextoLoadingEnJuegoCargaPrincipal;

        public float DesplazamientoActualMenu;
        public float LIMITE_IZQUIERDA_MENU;
        public float LIMITE_DERECHA_MENU;
        public int indiceMundoActual;

        public string FilesContainer = "";
        public string SaveGameFileNameBase = "";
        public string LogrosFileNameBase = "";
        public string ScoresFileNameBase = "";
        public string LastSavedSettingsFileName = "";
        public int VersionOnlineHighscores;

        public bool MusicaActivada = true;
        public bool EfectosActivados = true;
        /// <summary>
        /// The controller that pressed Start, or null when it was the keyboard.
        /// </summary>
        public int? MandoJugando;
        public bool EsInvitado = true;

        public cBase(Game game, cSubGamePlantilla subGame, string gamePrefix, SamplerState samplerState, bool modoDepuracion, GraphicsDeviceManager graphicsDeviceManager)
        {
            this.game = game;
            this.subGame = subGame;
            this.gamePrefix = gamePrefix;
            SamplerState3D = samplerState;
            SpriteBatch = new SpriteBatch(game.GraphicsDevice);
            Fuente = game.Content.Load<SpriteFont>(gamePrefix + "Fuentes/fuente");
            RelacionResBase = game.GraphicsDevice.PresentationParameters.BackBufferHeight / ALTO_PANTALLA;
            Input = new cInput(this);
            TextoDebugExterno = new cTexto2D(this);
            TextoDebugExterno.Position2D = new Vector2(10, -740);
            TextoDebugExterno.Size = 20;
        }

        public Game Game
        {
            get { return game; }
        }

        public string GamePrefix
        {
            get { return gamePrefix; }
        }

        /// <summary>
        /// Blinks ten times a second.
        /// </summary>
        public bool Parpadeo2
        {
            get { return ((int)(milisegundosTotales / 100)) % 2 == 0; }
        }

        public bool GuideVisible
        {
            get { return Guide.IsVisible; }
        }

        /// <summary>
        /// The marketplace's trial answer, asked again once a second.
        /// </summary>
        public bool GuideIsTrialModeWithTimer
        {
            get { return trial; }
        }

        public float OffsetRestanteParaObjetivoMenu
        {
            get { return objetivoMenu - DesplazamientoActualMenu; }
        }

        //-------------------------------------------- frame

        internal void Update(GameTime gameTime)
        {
            GameTime = gameTime;
            LastMilliseconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            milisegundosTotales += LastMilliseconds;
            Input.Update();

            tiempoComprobacionTrial -= LastMilliseconds / 1000f;
            if (tiempoComprobacionTrial <= 0)
            {
                tiempoComprobacionTrial = TIEMPO_COMPROBACION_TRIAL;
                trial = Guide.IsTrialMode;
            }

            UpdateExtended();

            foreach (cObjeto3D objeto in objetos3D)
                objeto.CalculateLocalWorld();

            if (ActualizarFisica && mundoFisico != null)
                mundoFisico.Step(LastMilliseconds / 1000f);
        }

        public virtual void UpdateExtended()
        {
        }

        /// <summary>
        /// Left and right move the world menu one entry at a time within its limits while
        /// leerInput; the scroll eases towards its target, and the current world is the one at
        /// the centre of the screen.
        /// </summary>
        internal void UpdateMenu(bool leerInput)
        {
            if (leerInput)
            {
                if (Input.GetButtonJustPressed(cPad.cursor_izquierda))
                    objetivoMenu = Math.Min(objetivoMenu + PASO_MENU, LIMITE_DERECHA_MENU);
                if (Input.GetButtonJustPressed(cPad.cursor_derecha))
                    objetivoMenu = Math.Max(objetivoMenu - PASO_MENU, LIMITE_IZQUIERDA_MENU);
            }

            float resto = objetivoMenu - DesplazamientoActualMenu;
            if (Math.Abs(resto) < 0.5f)
                DesplazamientoActualMenu = objetivoMenu;
            else
                DesplazamientoActualMenu += resto * Math.Min(1f, 10f * LastMilliseconds / 1000f);

            for (int i = 0; i < mundos.Count; i++)
            {
                if (mundos[i].IsInLimits(ANCHO_PANTALLA / 2, PASO_MENU / 2))
                    indiceMundoActual = i;
            }
        }

        internal void RegistrarObjeto3D(cObjeto3D objeto)
        {
            objetos3D.Add(objeto);
        }

        internal void RegistrarMundo(cMundoGenerico mundo)
        {
            mundos.Add(mundo);
        }

        //-------------------------------------------- loads

        public virtual bool PreloadAllTexturesInDictionaryManual()
        {
            return true;
        }

        public void LoadCommon()
        {
            Common = new cCommon(this);
        }

        public void LoadAvatarRendererPrimerJugador()
        {
            AvatarRendererPrimerJugador = new AvatarRenderer();
        }

        public void LoadFisica2D(Vector2 gravedad)
        {
            mundoFisico = new nkast.Aether.Physics2D.Dynamics.World(gravedad);
        }

        public void LoadTextureInDictionaryDirect(string name)
        {
            LoadTextureInDictionaryDirectConRutaConcreta(gamePrefix + "Texturas/", name);
        }

        public void LoadTextureInDictionaryDirectConRutaConcreta(string ruta, string name)
        {
            texturas[name] = game.Content.Load<Texture2D>(ruta + name);
        }

        public void LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente(string name, Texture2D textura)
        {
            texturas[name] = textura;
        }

        /// <summary>
        /// Copies the named region into a texture of its own, so the sheet can be disposed.
        /// </summary>
        public void LoadTextureInDictionaryFromSpritesheet(SpriteSheet spriteSheet, string name)
        {
            Rectangle region = spriteSheet.SourceRectangle(name);
            Color[] datos = new Color[region.Width * region.Height];
            spriteSheet.Texture.GetData(0, region, datos, 0, datos.Length);
            Texture2D textura = new Texture2D(game.GraphicsDevice, region.Width, region.Height);
            textura.SetData(datos);
            texturas[name] = textura;
        }

        public Texture2D GetTexture(string name)
        {
            Texture2D textura;
            if (!texturas.TryGetValue(name, out textura))
                throw new KeyNotFoundException("No texture named " + name + " has been loaded");
            return textura;
        }

        //-------------------------------------------- cameras

        public void AddNewCamera(cCamera camera)
        {
            camarasActivas.Add(camera);
        }

        public void ClearAllActiveCameras()
        {
            camarasActivas.Clear();
        }

        internal List<cCamera> CamarasActivas
        {
            get { return camarasActivas; }
        }

        //-------------------------------------------- scores

        /// <summary>
        /// Enters the score in the table under the player's name (a guest has no profile).
        /// </summary>
        public void AddNewHighScore(int puntuacion)
        {
            subGame.AnadirPuntuacion(EsInvitado ? "Guest" : "Player", puntuacion);
        }

        //-------------------------------------------- 2D screen

        /// <summary>
        /// Window pixel of a point of the 2D screen.
        /// </summary>
        internal Vector2 APantalla(Vector2 posicion)
        {
            return new Vector2(posicion.X * EscalaPantalla.X, -posicion.Y * EscalaPantalla.Y);
        }

        /// <summary>
        /// Pixels per unit of size: stretched like the screen, or the same on both axes for what
        /// keeps its proportions.
        /// </summary>
        internal Vector2 EscalaTamano(bool proporcional)
        {
            return proporcional ? new Vector2(RelacionResBase) : EscalaPantalla;
        }

        Vector2 EscalaPantalla
        {
            get
            {
                PresentationParameters p = game.GraphicsDevice.PresentationParameters;
                return new Vector2(p.BackBufferWidth / ANCHO_PANTALLA, p.BackBufferHeight / ALTO_PANTALLA);
            }
        }

        /// <summary>
        /// The window rectangle of a sprite centred at posicion with the given size.
        /// </summary>
        internal Rectangle RectanguloEnPantalla(Vector2 posicion, Vector2 tamano, bool proporcional)
        {
            Vector2 centro = APantalla(posicion);
            Vector2 medida = tamano * EscalaTamano(proporcional);
            return new Rectangle((int)(centro.X - medida.X / 2), (int)(centro.Y - medida.Y / 2), (int)medida.X, (int)medida.Y);
        }

        internal void Dibujar(Texture2D textura, Vector2 posicion, Vector2 tamano, bool proporcional, Color color, float rotacion, bool espejo)
        {
            Vector2 medida = tamano * EscalaTamano(proporcional);
            Vector2 centro = APantalla(posicion);
            Rectangle destino = new Rectangle((int)centro.X, (int)centro.Y, (int)medida.X, (int)medida.Y);
            SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullNone);
            SpriteBatch.Draw(textura, destino, null, color, rotacion, new Vector2(textura.Width / 2f, textura.Height / 2f),
                espejo ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
            SpriteBatch.End();
        }
    }
}
