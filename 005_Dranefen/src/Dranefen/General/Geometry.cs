using System.Drawing;

namespace Dranefen.General
{
    /// <summary>
    /// Hit tests of points against rectangles.
    /// </summary>
    public static class Geometry
    {
        /// <summary>Whether the point lies inside the rectangle.</summary>
        public static bool IsPointInRectangle(Point point, Rectangle rectangle)
        {
            return rectangle.Contains(point);
        }

        /// <summary>Whether the point lies inside the rectangle.</summary>
        public static bool IsPointInRectangle(Point point, RectangleF rectangle)
        {
            return rectangle.Contains(point);
        }

        /// <summary>The index of the first rectangle that holds the point, or -1.</summary>
        public static int IsPointInRectangles(Point point, RectangleF[] rectangles)
        {
            for (int i = 0; i < rectangles.Length; i++)
                if (rectangles[i].Contains(point))
                    return i;
            return -1;
        }
    }
}
