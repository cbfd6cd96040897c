using System.Drawing;
using System.Globalization;

namespace Dranefen.General
{
    /// <summary>
    /// Reads points and rectangles written as comma-separated numbers.
    /// </summary>
    public static class Conversions
    {
        /// <summary>Reads "x, y".</summary>
        public static Point ParsePoint(string text)
        {
            int[] values = ParseNumbers(text);
            return new Point(values[0], values[1]);
        }

        /// <summary>Reads "x, y, width, height".</summary>
        public static Rectangle ParseRectangle(string text)
        {
            int[] values = ParseNumbers(text);
            return new Rectangle(values[0], values[1], values[2], values[3]);
        }

        private static int[] ParseNumbers(string text)
        {
            string[] parts = text.Split(',');
            int[] values = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                values[i] = int.Parse(parts[i].Trim(), CultureInfo.InvariantCulture);
            return values;
        }
    }
}
