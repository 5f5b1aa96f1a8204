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
    /// A dynamic rectangle the player can push. The position is given relative to the screen
    /// center, as a top-left corner.
    /// </summary>
    class LooseBlock
    {
        Texture2D tex;
        Body body;
        int width;
        int height;

        public LooseBlock(World physWorld, Vector2 position, int width, int height)
        {
            // Moves the top-left corner from center-relative coordinates to the body's center in
            // world coordinates.
            body = BodyFactory.CreateBody(physWorld, 
                new Vector2(GameSettings.gameWidth / 2f, GameSettings.gameHeight / 2f) + position + new Vector2(width / 2f, height / 2f));
            FixtureFactory.CreateRectangle(width, height, 1f, body, Vector2.Zero);
            body.BodyType = BodyType.Dynamic;

            this.width = width;
            this.height = height;
        }

        public void LoadContent(ContentManager Content)
        {
            tex = Content.Load<Texture2D>("pixel");
        }

        public void Draw(SpriteBatch sb)
        {
            // A 1x1 pixel texture stretched to width by height. The origin is the texture center,
            // so it spins about the body center.
            sb.Draw(tex, body.Position, null, Color.DarkOrange, body.Rotation,
                new Vector2(tex.Width / 2f, tex.Height / 2f), new Vector2(width, height), SpriteEffects.None, 0);
        }
    }
}
