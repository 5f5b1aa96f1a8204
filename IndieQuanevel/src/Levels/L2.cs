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
	/// The spin speed is .4, the fastest of the levels shown. Finishing it leads to L3.
	/// </summary>
	class L2 : Level
	{
		public L2()
			: base("Level 2", new Vector2(0, 130), new Vector2(0, -130), .4f, new L3())
		{
		}

		public override void SetUpLevel()
		{
			// An outer ring of platforms 20 units thick, with its inner edge at ±150.
			AddPlatform(new Vector2(-170, -150), new Vector2(-150, 170));
			AddPlatform(new Vector2(-150, 150), new Vector2(170, 170));
			AddPlatform(new Vector2(150, -170), new Vector2(170, 150));
			AddPlatform(new Vector2(-170, -170), new Vector2(150, -150));
			

			// The integer overload takes the corners as x1, y1, x2, y2.
			AddPlatform(30, -150, 150, -65);
			AddPlatform(-150, -150, -30, 20);
			AddPlatform(30, -45, 150, 150);
			AddPlatform(-150, 40, -30, 150);

			// The loose blocks sit in the gaps between the inner platforms.
			AddLooseBlock(new Vector2(10, -65), new Vector2(150, -46));
			AddLooseBlock(new Vector2(-150, 20), new Vector2(-10, 39));
            	
			base.SetUpLevel();
		}
	}
}
