using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// The 32 bit ARGB pixels of a region of a bitmap. Pixels are addressed in bitmap coordinates;
    /// <see cref="ReleaseSurface"/> writes them back to the bitmap.
    /// </summary>
    public sealed class Surface : IDisposable
    {
        private Bitmap m_Bitmap;
        private Rectangle m_Bounds;
        private int[] m_Pixels;

        /// <summary>
        /// Initializes a new instance of the <see cref="Surface"/> class with the pixels of a region of a bitmap.
        /// </summary>
        /// <param name="bitmap">The bitmap.</param>
        /// <param name="bounds">The region, in bitmap coordinates.</param>
        public Surface(Bitmap bitmap, Rectangle bounds)
        {
            m_Bitmap = bitmap;
            m_Bounds = Rectangle.Intersect(bounds, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            m_Pixels = new int[m_Bounds.Width * m_Bounds.Height];
            if (m_Pixels.Length == 0) return;

            BitmapData data = bitmap.LockBits(m_Bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < m_Bounds.Height; y++)
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), m_Pixels, y * m_Bounds.Width, m_Bounds.Width);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        private Surface(Rectangle bounds, int[] pixels)
        {
            m_Bounds = bounds;
            m_Pixels = pixels;
        }

        /// <summary>
        /// Gets whether the surface holds pixels.
        /// </summary>
        public bool Ready { get { return m_Pixels != null; } }

        /// <summary>
        /// Gets the region of the bitmap the surface holds, in bitmap coordinates.
        /// </summary>
        public Rectangle Bounds { get { return m_Bounds; } }

        /// <summary>
        /// Gets or sets the ARGB value of the pixel at the given bitmap coordinates.
        /// </summary>
        public int this[int x, int y]
        {
            get { return m_Pixels[(y - m_Bounds.Top) * m_Bounds.Width + x - m_Bounds.Left]; }
            set { m_Pixels[(y - m_Bounds.Top) * m_Bounds.Width + x - m_Bounds.Left] = value; }
        }

        /// <summary>
        /// Copies the pixels of another surface onto this one where the two overlap.
        /// </summary>
        /// <param name="source">The surface to copy.</param>
        public void DrawSurface(Surface source)
        {
            Rectangle common = Rectangle.Intersect(m_Bounds, source.m_Bounds);
            for (int y = common.Top; y < common.Bottom; y++)
                Array.Copy(source.m_Pixels, (y - source.m_Bounds.Top) * source.m_Bounds.Width + common.Left - source.m_Bounds.Left,
                    m_Pixels, (y - m_Bounds.Top) * m_Bounds.Width + common.Left - m_Bounds.Left, common.Width);
        }

        /// <summary>
        /// Returns a copy of the pixels that is not bound to the bitmap.
        /// </summary>
        public Surface CloneAsReadOnly()
        {
            return new Surface(m_Bounds, (int[])m_Pixels.Clone());
        }

        /// <summary>
        /// Writes the pixels back to the bitmap and releases them.
        /// </summary>
        public void ReleaseSurface()
        {
            if (m_Bitmap != null && m_Pixels != null && m_Pixels.Length > 0)
            {
                BitmapData data = m_Bitmap.LockBits(m_Bounds, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                try
                {
                    for (int y = 0; y < m_Bounds.Height; y++)
                        Marshal.Copy(m_Pixels, y * m_Bounds.Width, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), m_Bounds.Width);
                }
                finally
                {
                    m_Bitmap.UnlockBits(data);
                }
            }
            Dispose();
        }

        /// <summary>
        /// Releases the pixels without writing them to the bitmap.
        /// </summary>
        public void Dispose()
        {
            m_Pixels = null;
            m_Bitmap = null;
        }
    }
}
