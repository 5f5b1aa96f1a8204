using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Indie_Quanevel.GSMan;

namespace Indie_Quanevel.Levels
{
    /// <summary>
    /// The base arguments appear to be the name, the player start, the goal position, the spin
    /// speed and the next level.
    /// </summary>
    class L1 : Level
    {
        public L1()
            : base("Level 1", new Vector2(0,50), new Vector2(0,-50), .15f, new L2())
        {
        }

        public override void SetUpLevel()
        {
			// Four platforms form a closed ring around the center area.
			AddPlatform(new Vector2(-95, -75), new Vector2(-75, 95));
			AddPlatform(new Vector2(-75, 75), new Vector2(95, 95));
			AddPlatform(new Vector2(75, -95), new Vector2(95, 75));
			AddPlatform(new Vector2(-95, -95), new Vector2(75, -75));
            for (int i = 0; i < 5; i++)
            {
                // Five mines spaced 25 apart along y = 185, with x running from -185 to -85.
                AddRollingMine(new Vector2(-185 + i * 25, 185));
            }
            base.SetUpLevel();
        }
    }
}
