using System.Drawing;

namespace Dranefen.Imaging
{
    /// <summary>
    /// Mirrors rectangles, points and bitmaps on a surface of a given size.
    /// </summary>
    public static class FlipFactory
    {
        /// <summary>Returns the rectangle mirrored on a surface of the given size.</summary>
        public static Rectangle FlipRectangle(bool horizontally, bool vertically, Size surface, Rectangle rectangle)
        {
            if (horizontally) rectangle.X = surface.Width - rectangle.Right;
            if (vertically) rectangle.Y = surface.Height - rectangle.Bottom;
            return rectangle;
        }

        /// <summary>Returns the points mirrored on a surface of the given size.</summary>
        public static PointF[] FlipPoints(bool horizontally, bool vertically, Size surface, PointF[] points)
        {
            PointF[] result = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++)
                result[i] = new PointF(horizontally ? surface.Width - points[i].X : points[i].X,
                    vertically ? surface.Height - points[i].Y : points[i].Y);
            return result;
        }

        /// <summary>Mirrors the bitmap in place.</summary>
        public static void FlipBitmap(bool horizontally, bool vertically, Size surface, Bitmap bitmap)
        {
            if (horizontally && vertically) bitmap.RotateFlip(RotateFlipType.RotateNoneFlipXY);
            else if (horizontally) bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            else if (vertically) bitmap.RotateFlip(RotateFlipType.RotateNoneFlipY);
        }
    }
}
