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
	/// Shows instructions for just over 4 seconds of game time, then replaces itself with the first
	/// level.
	/// </summary>
	class InstScreen : Screen
	{
		Texture2D backTex;
		TimeSpan time;

		public InstScreen()
			: base(TimeSpan.Zero, TimeSpan.Zero, true, true)
		{
		}

		public override void LoadContent(ContentManager Content)
		{
			backTex = Content.Load<Texture2D>("instScreen");
			base.LoadContent(Content);
		}

		public override void Update(GameTime gameTime)
		{
			time += gameTime.ElapsedGameTime;
			// The screen removes itself before adding L1, so the instruction screen is never
			// updated again.
			if (time.TotalSeconds > 4)
			{
				manager.RemoveScreen(this);
				manager.AddScreen(new Levels.L1());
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
