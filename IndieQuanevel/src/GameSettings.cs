using Microsoft.Xna.Framework;

namespace Indie_Quanevel
{
    /// <summary>
    /// drawWidth and drawHeight set the window size; gameWidth and gameHeight set the render
    /// target. Game1 scales between the two.
    /// </summary>
    static class GameSettings
    {
		public static int drawWidth = 640;
        public static int drawHeight = 480;
        public static int gameWidth = 640;
        public static int gameHeight = 480;
    }
}
