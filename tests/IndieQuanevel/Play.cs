using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Indie_Quanevel;
using Indie_Quanevel.GSMan;

namespace Tests.IndieQuanevel
{
    /// <summary>
    /// Runs Game1 through the GameDriver, with the screen stack at hand.
    /// </summary>
    sealed class Play : GameDriver<Game1>
    {
        public Play()
        {
            Hold();
            Game = new Game1();
            Game.RunOneFrame();
        }

        public ScreenManager Manager { get { return Get<ScreenManager>(Game, "scMan"); } }
        public Screen Top { get { return Manager.screens[Manager.screens.Count - 1]; } }

        /// <summary>Presses the key for one update and releases it on the next.</summary>
        public void Tap(Keys key) { Run(1, key); Run(1); }

        /// <summary>Leaves only the given level on the screen stack.</summary>
        public T Start<T>(T level) where T : Level
        {
            Manager.screens.Clear();
            Manager.AddScreen(level);
            return level;
        }

        /// <summary>Draws one frame and returns the window's pixels inside the rectangle.</summary>
        public Color[] Shot(Rectangle r)
        {
            Draw();
            Color[] c = new Color[r.Width * r.Height];
            Game.GraphicsDevice.GetBackBufferData(r, c, 0, c.Length);
            return c;
        }

        public Color Pixel(int x, int y) { return Shot(new Rectangle(x, y, 1, 1))[0]; }
    }
}
