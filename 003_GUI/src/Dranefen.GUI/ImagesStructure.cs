using System;
using System.Drawing;

namespace Dranefen.GUI
{
    /// <summary>
    /// The nine parts of a skin image: four corners, four edges and the center.
    /// </summary>
    public sealed class ImagesStructure : IDisposable
    {
        public Bitmap TopLeft;
        public Bitmap Top;
        public Bitmap TopRight;
        public Bitmap Left;
        public Bitmap Center;
        public Bitmap Right;
        public Bitmap BottomLeft;
        public Bitmap Bottom;
        public Bitmap BottomRight;

        public void Dispose()
        {
            foreach (Bitmap bitmap in new Bitmap[] { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight })
            {
                if (bitmap != null)
                    bitmap.Dispose();
            }
        }
    }

    /// <summary>
    /// A single skin image with its base (tinted with the base color) and disabled versions.
    /// </summary>
    public sealed class SolidImageStructure : IDisposable
    {
        public Bitmap Normal;
        public Bitmap Base;
        public Bitmap Disabled;

        public void Dispose()
        {
            if (Normal != null)
                Normal.Dispose();
            if (Base != null)
                Base.Dispose();
            if (Disabled != null)
                Disabled.Dispose();
        }
    }
}
