using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Indie_Quanevel.GSMan;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

namespace Indie_Quanevel
{
	/// <summary>
	/// The level's target. It sits in collision category Cat2, and the player's wheel collides only
	/// with Cat1.
	/// </summary>
	class Goal
	{
		Texture2D tex;
		public Body body;

		TimeSpan colorTimer;

		/// <summary>
		/// The position as passed to the constructor, kept even after the body moves.
		/// </summary>
		public Vector2 PositionInLevel { get; private set; }
		public Vector2 Position
		{
			set { body.Position = value; }
			get { return body.Position; }
		}

		public Goal(World physWorld, Vector2 position)
		{
			PositionInLevel = position;

			body = BodyFactory.CreateBody(physWorld, position);
			FixtureFactory.CreateRectangle(8, 8, 1f, body, Vector2.Zero);
			body.BodyType = BodyType.Dynamic;
			body.FixtureList[0].CollisionCategories = FarseerPhysics.Dynamics.CollisionCategory.Cat2;

			colorTimer = TimeSpan.Zero;
		}

		public void LoadContent(ContentManager Content)
		{
			tex = Content.Load<Texture2D>("goal");
		}

		public void Update(GameTime gameTime)
		{
			colorTimer += gameTime.ElapsedGameTime;
		}

		public void Draw(SpriteBatch sb)
		{
			Color clr;
			// Sine in -1..1 is mapped to 0..1, then to 85..255, so the green tint pulses about 1.9
			// times per second.
			int val = (int)(((Math.Sin(colorTimer.TotalSeconds * 12) + 1) / 2) * 170 + 85);
			clr = new Color(val, 220, val);

			sb.Draw(tex, body.Position, null, clr, body.Rotation,
				new Vector2(tex.Width / 2f, tex.Height / 2f), 1f, SpriteEffects.None, 0);
		}
	}
}
