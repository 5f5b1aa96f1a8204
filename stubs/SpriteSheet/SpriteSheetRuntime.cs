// Stand-in for the runtime side of the outside SpriteSheet library (SpriteSheetRuntime.dll):
// a texture plus named source rectangles, read from the .xnb written by stubs/SpriteSheet/Pipeline.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteSheetRuntime
{
    public class SpriteSheet
    {
        private readonly Dictionary<string, Rectangle> regions;

        internal SpriteSheet(Texture2D texture, Dictionary<string, Rectangle> regions)
        {
            Texture = texture;
            this.regions = regions;
        }

        public Texture2D Texture { get; }

        public Rectangle SourceRectangle(string name)
        {
            if (regions.TryGetValue(name, out Rectangle r)) return r;
            throw new KeyNotFoundException("Sprite sheet has no region named '" + name + "'");
        }
    }

    public class SpriteSheetReader : ContentTypeReader<SpriteSheet>
    {
        protected override SpriteSheet Read(ContentReader input, SpriteSheet existingInstance)
        {
            Texture2D texture = input.ReadObject<Texture2D>();
            int count = input.ReadInt32();
            var regions = new Dictionary<string, Rectangle>(count);
            for (int i = 0; i < count; i++)
                regions[input.ReadString()] = new Rectangle(input.ReadInt32(), input.ReadInt32(), input.ReadInt32(), input.ReadInt32());
            return new SpriteSheet(texture, regions);
        }
    }
}
