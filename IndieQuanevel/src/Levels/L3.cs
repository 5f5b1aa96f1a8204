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
    class L3 : Level
    {
        /// <summary>
        /// The next level is null, so this is the last level.
        /// </summary>
        public L3()
            : base("Level 3", new Vector2(0,130), new Vector2(0,-125), .2f, null)
        {
        }

        public override void SetUpLevel()
        {
            // A floor 20 units thick along the bottom edge of the tumbler's interior.
            AddPlatform(new Vector2(-200, 180), new Vector2(200, 200));

			AddPlatform(160, -10, 200, 180);
			AddPlatform(0, -10, 160, 30);

			AddPlatform(-200, 100, 30, 120);

            // A block resting on the platform at y = 100, to be pushed aside.
            AddLooseBlock(new Vector2(-175, 10), new Vector2(0, 100));

            AddPlatform(-200, -10, -30, 10);
            AddLooseBlock(new Vector2(-200, -130), new Vector2(-100, -50));

            
            base.SetUpLevel();
        }
    }
}
