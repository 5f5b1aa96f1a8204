// Stand-in for the content pipeline side of the outside SpriteSheet library: builds a ".spritesheet"
// text file into a SpriteSheetRuntime.SpriteSheet (read by SpriteSheetReader in assembly ThunderCars).
// Source format: first line = image path relative to the .spritesheet file; each further non-empty line
// = "name x y width height". Lines starting with '#' are comments.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

namespace SpriteSheetPipeline
{
    public class SpriteSheetContent
    {
        public string ImagePath;
        public TextureContent Texture;
        public readonly List<(string Name, int X, int Y, int W, int H)> Regions = new();
    }

    [ContentImporter(".spritesheet", DisplayName = "SpriteSheet Importer", DefaultProcessor = nameof(SpriteSheetProcessor))]
    public class SpriteSheetImporter : ContentImporter<SpriteSheetContent>
    {
        public override SpriteSheetContent Import(string filename, ContentImporterContext context)
        {
            var sheet = new SpriteSheetContent();
            foreach (string raw in File.ReadAllLines(filename))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith('#')) continue;
                if (sheet.ImagePath == null) { sheet.ImagePath = Path.Combine(Path.GetDirectoryName(filename), line); continue; }
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length != 5 || !int.TryParse(f[1], out int x) || !int.TryParse(f[2], out int y)
                    || !int.TryParse(f[3], out int w) || !int.TryParse(f[4], out int h))
                    throw new InvalidContentException("Expected 'name x y width height', got: " + line, new ContentIdentity(filename));
                sheet.Regions.Add((f[0], x, y, w, h));
            }
            if (sheet.ImagePath == null) throw new InvalidContentException("No image line", new ContentIdentity(filename));
            return sheet;
        }
    }

    [ContentProcessor(DisplayName = "SpriteSheet Processor")]
    public class SpriteSheetProcessor : ContentProcessor<SpriteSheetContent, SpriteSheetContent>
    {
        public override SpriteSheetContent Process(SpriteSheetContent input, ContentProcessorContext context)
        {
            input.Texture = context.BuildAndLoadAsset<TextureContent, TextureContent>(
                new ExternalReference<TextureContent>(input.ImagePath), new TextureImporter(), new TextureProcessor());
            var face = input.Texture.Faces[0][0];
            foreach (var r in input.Regions)
                if (r.X < 0 || r.Y < 0 || r.W <= 0 || r.H <= 0 || r.X + r.W > face.Width || r.Y + r.H > face.Height)
                    throw new InvalidContentException($"Region '{r.Name}' lies outside the {face.Width}x{face.Height} image");
            return input;
        }
    }

    [ContentTypeWriter]
    public class SpriteSheetWriter : ContentTypeWriter<SpriteSheetContent>
    {
        protected override void Write(ContentWriter output, SpriteSheetContent value)
        {
            output.WriteObject(value.Texture);
            output.Write(value.Regions.Count);
            foreach (var r in value.Regions)
            {
                output.Write(r.Name);
                output.Write(r.X); output.Write(r.Y); output.Write(r.W); output.Write(r.H);
            }
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform) => "SpriteSheetRuntime.SpriteSheetReader, ThunderCars";
        public override string GetRuntimeType(TargetPlatform targetPlatform) => "SpriteSheetRuntime.SpriteSheet, ThunderCars";
    }
}
