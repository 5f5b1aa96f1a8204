/*
 * Defines the first test level: the player starts 25 units below centre, the goal sits 65 units
 * right of centre, platforms spin at 0.1, and a null next level sends the end panel to its closing
 * screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;

namespace Indie_Quanevel.Levels
{
    class Level1 : Level
    {
        public Level1()
            : base("Test Level", new Vector2(0,25), new Vector2(65,0), .1f, null)
        {
            
        }

        public override void SetUpLevel()
        {
            AddPlatform(new Vector2(-75, 75), new Vector2(95, 95));
            AddPlatform(new Vector2(75, -75), new Vector2(95, 75));
            AddPlatform(new Vector2(-100, -200), new Vector2(-80, -180));
            AddPlatform(new Vector2(-20, -70), new Vector2(0, -10));
            AddPlatform(new Vector2(0, -70), new Vector2(50, -50));
            AddPlatform(new Vector2(0, -30), new Vector2(50, -10));

            for (int i = 0; i < 5; i++)
            {
                // Five mines in a row at y = 185, with x from -185 to -85 in steps of 25.
                AddRollingMine(new Vector2(-185 + (i * 25), 185));
            }

            AddLooseBlock(new Vector2(1, -50), new Vector2(50, -31));
            base.SetUpLevel();
        }
    }
}
