// Stand-in for the graphics framework (XNA): plain value types, a device that renders nothing,
// and a sprite batch that keeps each draw for the host's part to read.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }

    public struct Color
    {
        public static readonly Color White = new Color();
    }

    public class GraphicsDeviceManager
    {
        public Graphics.GraphicsDevice GraphicsDevice = new Graphics.GraphicsDevice();
    }
}

namespace Microsoft.Xna.Framework.Graphics
{
    public class GraphicsDevice
    {
    }

    public class Texture2D
    {
        public readonly int Width;
        public readonly int Height;

        public Texture2D(GraphicsDevice device, int width, int height)
        {
            Width = width;
            Height = height;
        }

        // Nothing is uploaded here or in FromStream, as there is no real device.
        public void SetData(Color[] data)
        {
        }

        // Reads the image for its size.
        public static Texture2D FromStream(GraphicsDevice device, Stream stream)
        {
            using (var image = new System.Drawing.Bitmap(stream))
            {
                return new Texture2D(device, image.Width, image.Height);
            }
        }
    }

    public enum SpriteSortMode
    {
        Deferred
    }

    public class BlendState
    {
        public static readonly BlendState AlphaBlend = new BlendState();
    }

    public class SpriteBatch
    {
        public readonly List<(Texture2D Texture, Rectangle Destination)> Drawn = new List<(Texture2D, Rectangle)>();

        public void Begin(SpriteSortMode sortMode, BlendState blendState)
        {
        }

        public void Draw(Texture2D texture, Rectangle destination, Color color)
        {
            Drawn.Add((texture, destination));
        }

        public void End()
        {
        }
    }
}
