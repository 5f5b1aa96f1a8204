using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Indie_Quanevel.GSMan;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics.Joints;

namespace Indie_Quanevel
{
    /// <summary>
    /// A box body riding on a circular wheel joined by a revolute axle. The wheel is locked while
    /// no direction key is held, so the player does not roll freely.
    /// </summary>
    class Player
    {
        World physWorld;
        Texture2D tex;
        
        public Body body;
        Body wheelBody;
        RevoluteJoint axle;
        bool wheelLocked;

        bool onSurface;
        List<Fixture> wheelTouching;

        public Player(World physWorld, Vector2 position)
        {
            this.physWorld = physWorld;

            body = BodyFactory.CreateBody(physWorld, position);
            body.Inertia = .1f;
            body.FixedRotation = true;
            body.AngularVelocity = 0;
            body.BodyType = BodyType.Dynamic;
            FixtureFactory.CreateRectangle(10, 10, 1f, body, new Vector2(0, 0));

            // The wheel starts 10 units below the body's center.
            wheelBody = BodyFactory.CreateBody(physWorld, position + new Vector2(0, 10));
            wheelBody.BodyType = BodyType.Dynamic;
            wheelBody.Inertia = .1f;
            FixtureFactory.CreateCircle(physWorld, 4f, 1f, Vector2.Zero, wheelBody);
            wheelBody.FixtureList[0].Friction = 5f;
            wheelBody.FixtureList[0].OnSeparation += new SeparationEventHandler(this.OnWheelSeperation);
            wheelBody.FixtureList[0].OnCollision += new CollisionEventHandler(this.OnWheelCollision);
            // The wheel ignores every category except Cat1, so it never touches the goal's Cat2
            // fixture.
            wheelBody.FixtureList[0].CollidesWith = FarseerPhysics.Dynamics.CollisionCategory.Cat1;

            // The anchor is (0,0) and the wheel sits at (0,10), so the anchor's meaning depends on
            // Farseer's local/world convention.
            axle = JointFactory.CreateRevoluteJoint(physWorld, body, wheelBody, new Vector2(0, 0));
            axle.CollideConnected = false;
            axle.LimitEnabled = false;


            onSurface = false;
            wheelTouching = new List<Fixture>();
            wheelLocked = false;
            // wheelLocked was just set to false so that this call really applies the lock.
            LockWheel();
        }

        public void LoadContent(ContentManager Content)
        {
            tex = Content.Load<Texture2D>("pixel");
        }

        public void Update(GameTime gameTime)
        {
            if (InputHelper.IsKeyDown(Keys.A) || InputHelper.IsKeyDown(Keys.Left) || InputHelper.IsKeyDown(Keys.D) || InputHelper.IsKeyDown(Keys.Right))
            {
                if (wheelLocked)
                    UnlockWheel();
                if (InputHelper.IsKeyDown(Keys.A) || InputHelper.IsKeyDown(Keys.Left))
                {
                    // On the ground, drive mainly through wheel torque. In the air, only a larger
                    // horizontal force on the body steers.
                    if (onSurface)
                    {
                        wheelBody.ApplyTorque(-200000f);
                        body.ApplyForce(new Vector2(-5000, 0));
                    }
                    else
                    {
                        body.ApplyForce(new Vector2(-20000, 0));
                    }
                }
                if (InputHelper.IsKeyDown(Keys.D) || InputHelper.IsKeyDown(Keys.Right))
                {
                    if (onSurface)
                    {
                        wheelBody.ApplyTorque(200000f);
                        body.ApplyForce(new Vector2(5000, 0));
                    }
                    else
                    {
                        body.ApplyForce(new Vector2(20000, 0));
                    }
                }
            }
            else {
                if (!wheelLocked)
                    LockWheel();
            }
            if (onSurface)
            {
                // A jump is allowed only while the wheel touches something.
                if (InputHelper.KeyJustPressed(Keys.W) || InputHelper.KeyJustPressed(Keys.Up))
                {
                    Vector2 vel = new Vector2(0, -9000000);
                    body.ApplyLinearImpulse(ref vel);
                }
            }
        }

        public void Draw(SpriteBatch sb)
        {
            // Drawn 10 wide and 20 tall from the body's top-left corner, so the sprite also covers
            // the wheel below.
            sb.Draw(tex, body.Position - new Vector2(5, 5), null, Color.White, body.Rotation,
                Vector2.Zero, new Vector2(10, 20), SpriteEffects.None, 0);
        }

        private void LockWheel()
        {
            if (!wheelLocked)
            {
                wheelLocked = true;
                axle.LimitEnabled = true;
                // Equal limits at the current angle fix the wheel in place, which works as a
                // brake.
                axle.LowerLimit = axle.JointAngle;
                axle.UpperLimit = axle.JointAngle;
            }
        }
        private void UnlockWheel()
        {
            if (wheelLocked)
            {
                axle.LimitEnabled = false;
                wheelLocked = false;
            }
        }
        /// <summary>
        /// Every contact is recorded, so onSurface stays true until the last one separates.
        /// Returning true keeps the collision solid.
        /// </summary>
        public bool OnWheelCollision(Fixture fixA, Fixture fixB, Contact contact)
        {
            wheelTouching.Add(fixB);
            if (!onSurface)
            {
                onSurface = true;
            }
            return true;
        }
        public void OnWheelSeperation(Fixture fixA, Fixture fixB)
        {
            // List.Remove takes out one matching entry, which balances one Add per contact.
            wheelTouching.Remove(fixB);
            if (wheelTouching.Count == 0)
            {
                onSurface = false;
            }
        }
    }
}
