/*
 * Creates a dynamic circle of radius 8 at an offset from the centre of the game area, so gravity
 * and the shapes around it move it, and draws its texture at the body's position.
 */
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Indie_Quanevel
{
    class RollingMine
    {
        Texture2D tex;
        Body body;
        public RollingMine(World physWorld, Vector2 position)
        {
            body = FarseerPhysics.Factories.BodyFactory.CreateBody(physWorld);
            FarseerPhysics.Factories.FixtureFactory.CreateCircle(physWorld, 8, 1f, Vector2.Zero, body);
            body.BodyType = BodyType.Dynamic;
            body.Position = new Vector2(GameSettings.gameWidth / 2f, GameSettings.gameHeight / 2f) + position;
        }

        public void LoadContent(ContentManager Content)
        {
            tex = Content.Load<Texture2D>("rollingmine");
        }

        public void Draw(SpriteBatch sb)
        {
            // Origin (8,8) matches the radius, and the angle is fixed at 0, so the sprite does not
            // turn as the body rolls.
            sb.Draw(tex, body.Position, null, Color.ForestGreen, 0f, new Vector2(8, 8), 1f, SpriteEffects.None, 0f);
        }
    }
}
