using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

namespace Indie_Quanevel
{
    /// <summary>
    /// The rotating box: four 10-unit walls forming a 420x420 square, with inner faces 200 units
    /// from the center.
    /// </summary>
    class Tumbler
    {
        Texture2D tex;
        public Body body;
        Level level;
        public float Rotation
        {
            get { return body.Rotation; }
        }

        public Tumbler(World physWorld, float spinSpeed, Level level)
        {
            this.level = level;

            body = BodyFactory.CreateBody(physWorld, new Vector2(GameSettings.gameWidth / 2, GameSettings.gameHeight / 2));
            // Each wall sits at an offset of 205, so its inner face is at 205 - 5 = 200.
            FixtureFactory.CreateRectangle(400, 10, 1f, body, new Vector2(0, -205));
            FixtureFactory.CreateRectangle(10, 400, 1f, body, new Vector2(205, 0));
            FixtureFactory.CreateRectangle(400, 10, 1f, body, new Vector2(0, 205));
            FixtureFactory.CreateRectangle(10, 400, 1f, body, new Vector2(-205, 0));
            // Kinematic, so it spins at a constant rate and collisions never slow it.
            // FixedRotation stays set, and rotation comes only from AngularVelocity.
            body.BodyType = BodyType.Kinematic;
            body.FixedRotation = true;
            body.AngularVelocity = spinSpeed;
        }

        public void LoadContent(ContentManager Content)
        {
            tex = Content.Load<Texture2D>("tumbler");
        }

        public void Update(GameTime gameTime)
        {
        }

        public void Draw(SpriteBatch sb)
        {
            sb.Draw(tex, body.Position, null, new Color(30,30,30), body.Rotation,
                new Vector2(tex.Width / 2, tex.Height / 2), 1f, SpriteEffects.None, 0);
        }
    }
}
