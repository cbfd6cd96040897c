using System.Drawing;

namespace Dranefen.Imaging
{
    /// <summary>
    /// Scales sizes, rectangles and points by a factor.
    /// </summary>
    public static class ScaleFactory
    {
        /// <summary>Returns the size scaled by the factor.</summary>
        public static Size ScaleSize(Size size, double factor)
        {
            return new Size((int)(size.Width * factor), (int)(size.Height * factor));
        }

        /// <summary>Returns the rectangle scaled by the factor.</summary>
        public static Rectangle ScaleRectangle(Rectangle rectangle, double factor)
        {
            return new Rectangle((int)(rectangle.X * factor), (int)(rectangle.Y * factor),
                (int)(rectangle.Width * factor), (int)(rectangle.Height * factor));
        }

        /// <summary>Returns the rectangle scaled by the factor.</summary>
        public static RectangleF ScaleRectangle(RectangleF rectangle, double factor)
        {
            return new RectangleF((float)(rectangle.X * factor), (float)(rectangle.Y * factor),
                (float)(rectangle.Width * factor), (float)(rectangle.Height * factor));
        }

        /// <summary>Returns the points scaled by the factor, or <see langword="null"/> for none.</summary>
        public static PointF[] ScalePoints(PointF[] points, double factor)
        {
            if (points == null) return null;
            PointF[] result = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++)
                result[i] = new PointF((float)(points[i].X * factor), (float)(points[i].Y * factor));
            return result;
        }
    }
}
