// Stand-in for Farseer Physics' FarseerPhysics.Common (Vertices, PolygonTools) and
// FarseerPhysics.Collision.Shapes (PolygonShape) as far as IndieQuanevel calls them, wrapping
// the same Aether.Physics2D types, plus FarseerPhysics.Common.Decomposition, which IndieQuanevel only
// imports.
using FarseerPhysics.Common;
using AC = nkast.Aether.Physics2D.Common;
using AS = nkast.Aether.Physics2D.Collision.Shapes;

namespace FarseerPhysics.Common
{
    public class Vertices
    {
        internal readonly AC.Vertices aether;

        internal Vertices(AC.Vertices aether) { this.aether = aether; }
    }

    public static class PolygonTools
    {
        /// <summary>hx and hy are half the width and half the height.</summary>
        public static Vertices CreateRectangle(float hx, float hy) { return new Vertices(AC.PolygonTools.CreateRectangle(hx, hy)); }

        public static Vertices CreateCircle(float radius, int edges) { return new Vertices(AC.PolygonTools.CreateCircle(radius, edges)); }
    }
}

namespace FarseerPhysics.Common.Decomposition
{
}

namespace FarseerPhysics.Collision.Shapes
{
    public class PolygonShape
    {
        internal readonly AS.PolygonShape aether;

        /// <summary>No density is given, so the shape has none.</summary>
        public PolygonShape(Vertices vertices) { aether = new AS.PolygonShape(vertices.aether, 0f); }
    }
}
