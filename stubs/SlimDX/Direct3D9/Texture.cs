// Stand-in for SlimDX's Direct3D 9 texture (Direct3D 9 is a renderer not available here). A texture keeps its image as
// a 32-bpp ARGB bitmap, and the size, level count, usage, format and pool it was made with; locking it hands out the
// bitmap's own pixels.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SlimDX.Direct3D9
{
    public class Texture : ComObject
    {
        private readonly Bitmap image;
        private readonly Usage usage;
        private readonly Format format;
        private readonly Pool pool;
        private BitmapData locked;

        public Texture(Device device, int width, int height, int numLevels, Usage usage, Format format, Pool pool)
            : this(new Bitmap(width, height, PixelFormat.Format32bppArgb), numLevels, usage, format, pool)
        {
        }

        private Texture(Bitmap image, int numLevels, Usage usage, Format format, Pool pool)
        {
            this.image = image;
            this.usage = usage;
            this.format = format;
            this.pool = pool;
            LevelCount = numLevels > 0 ? numLevels : 1 + (int)Math.Floor(Math.Log(Math.Max(image.Width, image.Height), 2));
        }

        /// <summary>Reads an image; a width or height of 0 takes the image's own.</summary>
        public static Texture FromStream(Device device, Stream stream, int width, int height, int numLevels, Usage usage, Format format, Pool pool, Filter filter, Filter mipFilter, int colorKey)
        {
            using (Image source = Image.FromStream(stream))
            {
                Bitmap image = new Bitmap(width > 0 ? width : source.Width, height > 0 ? height : source.Height, PixelFormat.Format32bppArgb);
                using (Graphics graphics = Graphics.FromImage(image))
                    graphics.DrawImage(source, 0, 0, image.Width, image.Height);
                return new Texture(image, numLevels, usage, format, pool);
            }
        }

        public static Texture FromFile(Device device, string fileName)
        {
            using (Stream stream = File.OpenRead(fileName))
                return FromStream(device, stream, 0, 0, 0, Usage.None, Format.A8R8G8B8, Pool.Managed, Filter.Box, Filter.Box, 0);
        }

        public int LevelCount { get; private set; }

        public SurfaceDescription GetLevelDescription(int level)
        {
            return new SurfaceDescription
            {
                Width = Math.Max(1, image.Width >> level),
                Height = Math.Max(1, image.Height >> level),
                Format = format,
                Usage = usage,
                Pool = pool,
            };
        }

        /// <summary>The pixels of the image (the top level), 32-bpp ARGB, width * 4 bytes a row, until UnlockRectangle.</summary>
        public DataRectangle LockRectangle(int level, LockFlags flags)
        {
            locked = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            return new DataRectangle(new DataStream(locked.Scan0));
        }

        public Result UnlockRectangle(int level)
        {
            if (locked != null)
                image.UnlockBits(locked);
            locked = null;
            return new Result(0);
        }

        protected override void DisposeResources()
        {
            image.Dispose();
        }
    }

    public struct SurfaceDescription
    {
        public int Width;
        public int Height;
        public Format Format;
        public Usage Usage;
        public Pool Pool;
    }
}
