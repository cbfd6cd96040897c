using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// The channels of an image histogram.
    /// </summary>
    public static class ImageHistogram
    {
        [Flags]
        public enum Channels
        {
            None = 0,
            Red = 1,
            Green = 2,
            Blue = 4,
            Alpha = 8
        }
    }

    /// <summary>
    /// Draws the histogram of the chosen channels of an image, one translucent curve per channel.
    /// </summary>
    [ToolboxItem(true)]
    public class ImageHistogramControl : Control
    {
        private Image image;
        private ImageHistogram.Channels channel = ImageHistogram.Channels.Red | ImageHistogram.Channels.Green | ImageHistogram.Channels.Blue;
        private byte alpha = 255;
        private int[][] counts;

        public ImageHistogramControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        /// <summary>The image whose histogram is drawn.</summary>
        [DefaultValue(null)]
        public Image Image
        {
            get { return image; }
            set { image = value; UpdateHistogram(true); }
        }

        /// <summary>The channels drawn.</summary>
        public ImageHistogram.Channels Channel
        {
            get { return channel; }
            set { channel = value; Invalidate(); }
        }

        /// <summary>Opacity of the curves.</summary>
        [DefaultValue((byte)255)]
        public byte Alpha
        {
            get { return alpha; }
            set { alpha = value; Invalidate(); }
        }

        /// <summary>Counts the values of the image again when asked to and draws the histogram.</summary>
        public void UpdateHistogram(bool recount)
        {
            if (recount) counts = Count(image as Bitmap);
            Invalidate();
        }

        private static int[][] Count(Bitmap bitmap)
        {
            if (bitmap == null) return null;
            int[][] result = new int[4][];
            for (int c = 0; c < 4; c++) result[c] = new int[256];
            Rectangle bounds = new Rectangle(Point.Empty, bitmap.Size);
            BitmapData data = bitmap.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                int[] row = new int[bounds.Width];
                for (int y = 0; y < bounds.Height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, row.Length);
                    foreach (int argb in row)
                    {
                        result[0][(argb >> 16) & 0xFF]++;
                        result[1][(argb >> 8) & 0xFF]++;
                        result[2][argb & 0xFF]++;
                        result[3][(argb >> 24) & 0xFF]++;
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return result;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (counts == null || Width < 2 || Height < 2) return;
            ImageHistogram.Channels[] channels = { ImageHistogram.Channels.Red, ImageHistogram.Channels.Green, ImageHistogram.Channels.Blue, ImageHistogram.Channels.Alpha };
            Color[] colors = { Color.Red, Color.Green, Color.Blue, Color.Gray };
            int max = 1;
            for (int c = 0; c < 4; c++)
                if ((channel & channels[c]) != 0)
                    foreach (int n in counts[c]) max = Math.Max(max, n);
            for (int c = 0; c < 4; c++)
            {
                if ((channel & channels[c]) == 0) continue;
                PointF[] points = new PointF[258];
                points[0] = new PointF(0, Height);
                for (int i = 0; i < 256; i++)
                    points[i + 1] = new PointF(i * (Width - 1) / 255f, Height - (float)counts[c][i] * (Height - 1) / max);
                points[257] = new PointF(Width - 1, Height);
                using (Brush brush = new SolidBrush(Color.FromArgb(alpha, colors[c])))
                    e.Graphics.FillPolygon(brush, points);
            }
        }
    }
}
