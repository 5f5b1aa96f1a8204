/*
 * Hosts the XNA game loop and forwards it to a ThunderCarsGame instance. The constructor creates
 * the graphics device manager, and Initialize sets the display mode and adds the gamer services
 * component. LoadContent then builds ThunderCarsGame, and each Update, Draw and exit is passed on
 * to it. Update and Draw rely on LoadContent having run first, which XNA does inside
 * base.Initialize.
 */
using SistemaFenlerexNamespace;
using LOGICA_NAMESPACE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace MainNamespace
{
    public class MainGame : Microsoft.Xna.Framework.Game
    {
        ThunderCarsGame ThunderCarsGame;
        GraphicsDeviceManager graphics;

        protected override void LoadContent()
        {
            // Runs during base.Initialize, after CargarResoluciones has applied the display
            // settings, so the graphics manager handed over is already configured.
            ThunderCarsGame = new ThunderCarsGame(this, graphics);
        }

        protected override void UnloadContent()
        {
           
        }   
            
        protected override void Update(GameTime gameTime)
        {           
            ThunderCarsGame.UpdateGlobal(gameTime);
            base.Update(gameTime);
        }
        
        protected override void Draw(GameTime gameTime)
        {
            ThunderCarsGame.DrawGlobal();            
            base.Draw(gameTime);
        }

        protected override void OnExiting(object sender, ExitingEventArgs args)
        {
            // The game is ended before the framework's own exit handling runs.
            ThunderCarsGame.EndGame();
            base.OnExiting(sender, args);
        }

        public MainGame()
        {            
            graphics = new GraphicsDeviceManager(this);
           
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            // Both run before base.Initialize, which is where XNA calls LoadContent, so the
            // display mode and gamer services exist before ThunderCarsGame is built.
            CargarResoluciones();
            CargarGameServices();
            base.Initialize();
        }

        private void CargarGameServices()
        {
            Components.Add(new GamerServicesComponent(this));
        }

        private void CargarResoluciones()
        {
            // Requests a full-screen 1280x720 back buffer with a 24-bit depth format, vsync and
            // multisampling; ApplyChanges makes the device adopt them immediately.
            graphics.PreferredDepthStencilFormat = DepthFormat.Depth24;
            graphics.SynchronizeWithVerticalRetrace = true;
            graphics.PreferMultiSampling = true;
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.IsFullScreen = true;            
            graphics.ApplyChanges();            
        }                       
    }
}
