// Stand-in for Farseer Physics' FarseerPhysics.Factories (BodyFactory, FixtureFactory,
// JointFactory) as far as IndieQuanevel calls them. The bodies, fixtures and joints are made
// by Aether.Physics2D and wrapped in the FarseerPhysics.Dynamics stand-ins.
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Joints;
using A = nkast.Aether.Physics2D.Dynamics;

namespace FarseerPhysics.Factories
{
    public static class BodyFactory
    {
        /// <summary>The body is static until its BodyType is set.</summary>
        public static Body CreateBody(World world, Vector2 position = default(Vector2))
        {
            return new Body(world.aether.CreateBody(position, 0f, A.BodyType.Static));
        }
    }

    /// <summary>Sizes are full widths and heights; offsets are from the body origin.</summary>
    public static class FixtureFactory
    {
        public static void CreateRectangle(float width, float height, float density, Body body, Vector2 offset)
        {
            body.FixtureList.Add(new Fixture(body.aether.CreateRectangle(width, height, density, offset)));
        }

        public static void CreateCircle(World world, float radius, float density, Vector2 offset, Body body)
        {
            body.FixtureList.Add(new Fixture(body.aether.CreateCircle(radius, density, offset)));
        }
    }

    public static class JointFactory
    {
        /// <summary>The anchor is a point of bodyB, in bodyB's local coordinates.</summary>
        public static RevoluteJoint CreateRevoluteJoint(World world, Body bodyA, Body bodyB, Vector2 anchor)
        {
            Vector2 anchorA = bodyA.aether.GetLocalPoint(bodyB.aether.GetWorldPoint(anchor));
            return new RevoluteJoint(A.Joints.JointFactory.CreateRevoluteJoint(world.aether, bodyA.aether, bodyB.aether, anchorA, anchor, false));
        }

        /// <summary>Each anchor is in its own body's local coordinates.</summary>
        public static void CreateWeldJoint(World world, Body bodyA, Body bodyB, Vector2 anchorA, Vector2 anchorB)
        {
            A.Joints.JointFactory.CreateWeldJoint(world.aether, bodyA.aether, bodyB.aether, anchorA, anchorB, false);
        }
    }
}
