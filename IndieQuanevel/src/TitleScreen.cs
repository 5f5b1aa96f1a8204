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
	class TitleScreen : Screen
	{
		Texture2D backTex;
		Texture2D insertTokenTex;

		/// <summary>
		/// No transition times, and it blocks both drawing and updating of screens below.
		/// </summary>
		public TitleScreen() : base(TimeSpan.Zero, TimeSpan.Zero, true, true)
		{
		}

		public override void LoadContent(ContentManager Content)
		{
			backTex = Content.Load<Texture2D>("titlescreenback");
			insertTokenTex = Content.Load<Texture2D>("titleinserttoken");
			base.LoadContent(Content);
		}

		public override void Update(GameTime gameTime)
		{
			// Waits for the key release rather than the press, so a press held while this screen
			// appears does not carry over.
			if (InputHelper.KeyJustReleased(Keys.Space))
			{
				manager.RemoveScreen(this);
				manager.AddScreen(new InstScreen());
			}
			base.Update(gameTime);
		}

		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(backTex, Vector2.Zero, Color.White);
			// The token prompt blinks: it shows on even whole seconds and hides on odd ones.
			if ((int)gameTime.TotalGameTime.TotalSeconds % 2 == 0)
			{
				spriteBatch.Draw(insertTokenTex, new Vector2((GameSettings.gameWidth - insertTokenTex.Width) / 2f, 300), Color.White);
			}
			base.Draw(gameTime, spriteBatch);
		}
	}
}
