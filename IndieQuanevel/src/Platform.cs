/*
 * Builds a kinematic, spinning rectangular platform and draws it. The body sits at the centre of
 * the game area and the rectangle fixture is offset from it, so turning the body swings the
 * platform around that centre. Draw repeats the same rotation of the offset to place the sprite.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Common.Decomposition;
using FarseerPhysics.Common;
using FarseerPhysics.Collision.Shapes;

namespace Indie_Quanevel
{
    class Platform
    {
        Body body;
        Vector2 offset;
        Texture2D tex;
        int height, width;

        public Platform(World physWorld, Vector2 position, int width, int height, float levelSpinSpeed)
        {
            ConstructPlatform(physWorld, position, width, height, levelSpinSpeed);
        }

        public Platform(World physWorld, Vector2 topLeft, Vector2 bottomRight, float levelSpinSpeed)
        {
            // Corner differences are cast to int, so fractional sizes are truncated.
            int width = (int)(bottomRight.X - topLeft.X);
            int height = (int)(bottomRight.Y - topLeft.Y);
            ConstructPlatform(physWorld, topLeft, width, height, levelSpinSpeed);
        }

        void ConstructPlatform(World physWorld, Vector2 position, int width, int height, float levelSpinSpeed)
        {
            // The fixture is placed by its centre, e.g. top-left (-75,75) with size 170 by 20
            // gives (10,85).
            Vector2 placePosition = position + new Vector2(width / 2f, height / 2f);

            offset = placePosition;

            body = FarseerPhysics.Factories.BodyFactory.CreateBody(physWorld, new Vector2(GameSettings.gameWidth / 2, GameSettings.gameHeight / 2));
            FarseerPhysics.Factories.FixtureFactory.CreateRectangle(width, height, 1f, body, placePosition);
            body.BodyType = BodyType.Kinematic;
            body.FixedRotation = true;
            body.AngularVelocity = levelSpinSpeed;
            // The rectangle just made is the body's only fixture, and it goes into collision
            // category 1.
            body.FixtureList[0].CollisionCategories = FarseerPhysics.Dynamics.CollisionCategory.Cat1;

            this.width = width;
            this.height = height;
        }
        public void LoadContent(ContentManager Content)
        {
            tex = Content.Load<Texture2D>("pixel");
        }

        public void Draw(SpriteBatch sb)
        {
            // The offset is rotated by the body's angle and added to its position; the texture is
            // drawn about its own centre and scaled by width and height.
            sb.Draw(tex, body.Position + new Vector2((float)(Math.Cos(body.Rotation) * offset.X - Math.Sin(body.Rotation) * offset.Y), (float)(Math.Sin(body.Rotation) * offset.X + Math.Cos(body.Rotation) * offset.Y)), null, Color.Orange, body.Rotation, new Vector2(tex.Width / 2f, tex.Height / 2f), new Vector2(width, height), SpriteEffects.None, 0);
        }
    }
}
