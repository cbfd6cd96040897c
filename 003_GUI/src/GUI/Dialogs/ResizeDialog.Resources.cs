using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dranefen.GUI.Properties
{
    /// <summary>
    /// The pictures of the resize dialog: its OK and Cancel icons and the bracket that joins width and height
    /// while the aspect ratio is kept.
    /// </summary>
    internal static partial class Resources
    {
        /// <summary>The OK icon, a check mark.</summary>
        internal static Bitmap OkIcon()
        {
            return DrawIcon(Color.FromArgb(40, 140, 40), new Point(3, 8), new Point(6, 12), new Point(13, 4));
        }

        /// <summary>The Cancel icon, a cross.</summary>
        internal static Bitmap CancelIcon()
        {
            Bitmap bitmap = DrawIcon(Color.FromArgb(190, 40, 40), new Point(4, 4), new Point(12, 12));
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Pen pen = new Pen(Color.FromArgb(190, 40, 40), 2))
                g.DrawLine(pen, 12, 4, 4, 12);
            return bitmap;
        }

        /// <summary>The bracket beside the width and height boxes.</summary>
        internal static Bitmap AspectRatioBracket()
        {
            Bitmap bitmap = new Bitmap(19, 43);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Pen pen = new Pen(Color.Gray))
            {
                g.DrawLines(pen, new Point[] { new Point(0, 4), new Point(8, 4), new Point(8, 38), new Point(0, 38) });
                g.DrawEllipse(pen, 5, 14, 7, 7);
                g.DrawEllipse(pen, 5, 20, 7, 7);
            }
            return bitmap;
        }

        private static Bitmap DrawIcon(Color color, params Point[] line)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Pen pen = new Pen(color, 2))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawLines(pen, line);
            }
            return bitmap;
        }
    }
}
