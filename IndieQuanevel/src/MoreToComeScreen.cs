using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Indie_Quanevel.GSMan;

namespace Indie_Quanevel
{
	/// <summary>
	/// Shown after the final level. Pressing Space returns to a new title screen.
	/// </summary>
	class MoreToComeScreen : Screen
	{
		Texture2D backTex;
		public MoreToComeScreen()
			: base(TimeSpan.Zero, TimeSpan.Zero, true, true)
		{
		}

		public override void LoadContent(ContentManager Content)
		{
			backTex = Content.Load<Texture2D>("moretocome");
			base.LoadContent(Content);
		}

		public override void Update(GameTime gameTime)
		{
			// Waits for the key release so that the press which reached this screen does not skip
			// it at once.
			if (InputHelper.KeyJustReleased(Keys.Space))
			{
				manager.RemoveScreen(this);
				manager.AddScreen(new TitleScreen());
			}
			base.Update(gameTime);
		}

		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(backTex, Vector2.Zero, Color.White);
			base.Draw(gameTime, spriteBatch);
		}
	}
}
