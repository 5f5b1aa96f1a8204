// Stand-in for Farseer Physics' FarseerPhysics.Dynamics (with .Contacts and .Joints): the World,
// Body, Fixture and RevoluteJoint members that IndieQuanevel calls, each one a thin wrapper
// that hands the work on to the same object of Aether.Physics2D (nkast.Aether.Physics2D).
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics.Contacts;
using A = nkast.Aether.Physics2D.Dynamics;

namespace FarseerPhysics.Dynamics
{
    public enum BodyType { Kinematic = (int)A.BodyType.Kinematic, Dynamic = (int)A.BodyType.Dynamic }

    public enum CollisionCategory { Cat1 = (int)A.Category.Cat1, Cat2 = (int)A.Category.Cat2 }

    /// <summary>The fixture the handler was added to comes first, the fixture it touched second.</summary>
    public delegate bool CollisionEventHandler(Fixture fixtureA, Fixture fixtureB, Contact contact);
    public delegate void SeparationEventHandler(Fixture fixtureA, Fixture fixtureB);

    public class World
    {
        internal readonly A.World aether;

        public World(Vector2 gravity) { aether = new A.World(gravity); }

        public void Step(float dt) { aether.Step(dt); }
    }

    public class Body
    {
        internal readonly A.Body aether;
        public readonly List<Fixture> FixtureList = new List<Fixture>();

        internal Body(A.Body aether) { this.aether = aether; }

        public Vector2 Position { get { return aether.Position; } set { aether.Position = value; } }
        public float Rotation { get { return aether.Rotation; } }
        public BodyType BodyType { set { aether.BodyType = (A.BodyType)value; } }
        public bool FixedRotation { set { aether.FixedRotation = value; } }
        public float AngularVelocity { set { aether.AngularVelocity = value; } }
        public float Inertia { set { aether.Inertia = value; } }

        public void ApplyForce(Vector2 force) { aether.ApplyForce(force); }
        public void ApplyTorque(float torque) { aether.ApplyTorque(torque); }
        public void ApplyLinearImpulse(ref Vector2 impulse) { aether.ApplyLinearImpulse(ref impulse); }
    }

    public class Fixture
    {
        internal readonly A.Fixture aether;
        /// <summary>Returning false makes the contact not solid.</summary>
        public CollisionEventHandler OnCollision;
        public SeparationEventHandler OnSeparation;

        internal Fixture(A.Fixture aether)
        {
            this.aether = aether;
            aether.Tag = this;
            // Aether also passes its own fixture first; Tag leads back to the wrapper.
            aether.OnCollision += (mine, other, contact) =>
                OnCollision == null || OnCollision(this, (Fixture)other.Tag, new Contact(contact));
            aether.OnSeparation += (mine, other, contact) =>
            {
                if (OnSeparation != null)
                    OnSeparation(this, (Fixture)other.Tag);
            };
        }

        public float Friction { set { aether.Friction = value; } }
        public CollisionCategory CollidesWith { set { aether.CollidesWith = (A.Category)value; } }
        public CollisionCategory CollisionCategories { set { aether.CollisionCategories = (A.Category)value; } }
    }
}

namespace FarseerPhysics.Dynamics.Contacts
{
    public class Contact
    {
        internal readonly A.Contacts.Contact aether;

        internal Contact(A.Contacts.Contact aether) { this.aether = aether; }
    }
}

namespace FarseerPhysics.Dynamics.Joints
{
    public class RevoluteJoint
    {
        internal readonly A.Joints.RevoluteJoint aether;

        internal RevoluteJoint(A.Joints.RevoluteJoint aether) { this.aether = aether; }

        public bool CollideConnected { set { aether.CollideConnected = value; } }
        public bool LimitEnabled { set { aether.LimitEnabled = value; } }
        public float LowerLimit { set { aether.LowerLimit = value; } }
        public float UpperLimit { set { aether.UpperLimit = value; } }
        /// <summary>Angle of the second body relative to the first, in radians.</summary>
        public float JointAngle { get { return aether.JointAngle; } }
    }
}
