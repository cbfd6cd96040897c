using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Dranefen.Imaging
{
    /// <summary>
    /// Helpers for bitmaps: codecs, copies, geometry, colours, masks and distortion.
    /// </summary>
    public static class ImagingHelpers
    {
        #region Codecs and formats

        /// <summary>
        /// Returns the encoder of the given format, or <see langword="null"/> when there is none.
        /// </summary>
        public static ImageCodecInfo GetCodecFromFormat(ImageFormat format)
        {
            if (format == null) return null;
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                if (codec.FormatID == format.Guid) return codec;
            return null;
        }

        /// <summary>
        /// Returns the encoder that writes files with the extension of the given file name, or <see langword="null"/>.
        /// </summary>
        public static ImageCodecInfo GetCodecFromFilename(string filename)
        {
            string extension = Path.GetExtension(filename);
            if (string.IsNullOrEmpty(extension)) return null;
            extension = "*" + extension.ToUpperInvariant();
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                foreach (string pattern in codec.FilenameExtension.ToUpperInvariant().Split(';'))
                    if (pattern.Trim() == extension) return codec;
            return null;
        }

        /// <summary>
        /// Returns the usual file extension of the given format, without the dot.
        /// </summary>
        public static string GetImageFormatExtension(ImageFormat format)
        {
            ImageCodecInfo codec = GetCodecFromFormat(format);
            if (codec == null) return "png";
            return codec.FilenameExtension.Split(';')[0].TrimStart('*', '.').ToLowerInvariant();
        }

        #endregion

        #region Copies and geometry

        /// <summary>
        /// Returns a 32 bit ARGB copy of the bitmap that does not depend on the original's stream.
        /// </summary>
        public static Bitmap FastImageCopy(Bitmap source)
        {
            Bitmap copy = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
            if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
                copy.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            using (Graphics graphics = Graphics.FromImage(copy))
                graphics.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
            return copy;
        }

        /// <summary>
        /// Clips each rectangle to the bounds of the bitmap.
        /// </summary>
        public static void FixImageBoundries(Bitmap bitmap, Rectangle[] bounds)
        {
            Rectangle image = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            for (int i = 0; i < bounds.Length; i++)
                bounds[i] = Rectangle.Intersect(bounds[i], image);
        }

        /// <summary>
        /// Returns the smallest rectangle that holds all the rectangles.
        /// </summary>
        public static Rectangle GetBoundingBox(Rectangle[] bounds)
        {
            Rectangle result = bounds[0];
            for (int i = 1; i < bounds.Length; i++)
                result = Rectangle.Union(result, bounds[i]);
            return result;
        }

        /// <summary>
        /// Returns the smallest rectangle that holds all the points.
        /// </summary>
        public static RectangleF GetBoundingBox(PointF[] points)
        {
            float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
            foreach (PointF point in points)
            {
                left = Math.Min(left, point.X);
                top = Math.Min(top, point.Y);
                right = Math.Max(right, point.X);
                bottom = Math.Max(bottom, point.Y);
            }
            return RectangleF.FromLTRB(left, top, right, bottom);
        }

        /// <summary>
        /// Moves the points so that their bounding box starts at (0, 0).
        /// </summary>
        public static PointF[] NormalizePoints(PointF[] points)
        {
            RectangleF bounds = GetBoundingBox(points);
            PointF[] result = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++)
                result[i] = new PointF(points[i].X - bounds.Left, points[i].Y - bounds.Top);
            return result;
        }

        /// <summary>
        /// Returns the factor that scales <paramref name="size"/> to fit inside <paramref name="bounds"/>;
        /// never more than 1 unless <paramref name="enlarge"/>.
        /// </summary>
        public static double CalculateScalingFactor(Size bounds, Size size, bool enlarge)
        {
            if (size.Width <= 0 || size.Height <= 0) return 1d;
            double factor = Math.Min((double)bounds.Width / size.Width, (double)bounds.Height / size.Height);
            return enlarge ? factor : Math.Min(1d, factor);
        }

        /// <summary>
        /// Returns the <see cref="RotateFlipType"/> that rotates and then flips as given.
        /// </summary>
        public static RotateFlipType ConvertToRotateFlipType(RotateType rotation, FlipType flip)
        {
            int turns = (int)rotation;
            switch (flip)
            {
                case FlipType.Horizontal:
                    return (RotateFlipType)(4 + turns);
                case FlipType.Vertical:
                    return (RotateFlipType)(4 + (turns + 2) % 4);
                case FlipType.HorizontalAndVertical:
                    return (RotateFlipType)((turns + 2) % 4);
                default:
                    return (RotateFlipType)turns;
            }
        }

        #endregion

        #region Pixels

        private static int[] ReadPixels(Bitmap bitmap)
        {
            int[] pixels = new int[bitmap.Width * bitmap.Height];
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * bitmap.Width, bitmap.Width);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return pixels;
        }

        private static void WritePixels(Bitmap bitmap, int[] pixels)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                    Marshal.Copy(pixels, y * bitmap.Width, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), bitmap.Width);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>
        /// Returns the average colour, brightness and saturation of the bitmap.
        /// </summary>
        public static ImageStats GetImageStats(Bitmap bitmap)
        {
            int[] pixels = ReadPixels(bitmap);
            long r = 0, g = 0, b = 0;
            double brightness = 0, saturation = 0;
            foreach (int pixel in pixels)
            {
                Color color = Color.FromArgb(pixel);
                r += color.R; g += color.G; b += color.B;
                brightness += color.GetBrightness();
                saturation += color.GetSaturation();
            }
            int n = Math.Max(1, pixels.Length);
            ImageStats stats = new ImageStats();
            stats.AverageColorArgb = Color.FromArgb((int)(r / n), (int)(g / n), (int)(b / n)).ToArgb();
            stats.BrightnessLevel = brightness / n;
            stats.SaturationLevel = saturation / n;
            return stats;
        }

        /// <summary>
        /// Paints every pixel in the given colour, keeping its alpha; with <paramref name="keepShading"/> the colour is
        /// darkened as the pixel was.
        /// </summary>
        public static void FillColor(Bitmap bitmap, Color color, bool keepShading)
        {
            int[] pixels = ReadPixels(bitmap);
            for (int i = 0; i < pixels.Length; i++)
            {
                Color pixel = Color.FromArgb(pixels[i]);
                float shade = keepShading ? pixel.GetBrightness() : 1f;
                pixels[i] = Color.FromArgb(pixel.A, (int)(color.R * shade), (int)(color.G * shade), (int)(color.B * shade)).ToArgb();
            }
            WritePixels(bitmap, pixels);
        }

        /// <summary>
        /// Multiplies the alpha of the target's pixels by the alpha of the mask placed at the top-left corner.
        /// </summary>
        public static void ApplyMask(Bitmap target, Bitmap mask)
        {
            ApplyMask(target, mask, Point.Empty);
        }

        /// <summary>
        /// Multiplies the alpha of the target's pixels by the alpha of the mask; the target lies at
        /// <paramref name="offset"/> on the mask. Pixels outside the mask become transparent.
        /// </summary>
        public static void ApplyMask(Bitmap target, Bitmap mask, Point offset)
        {
            int[] pixels = ReadPixels(target);
            int[] maskPixels = ReadPixels(mask);
            for (int y = 0; y < target.Height; y++)
                for (int x = 0; x < target.Width; x++)
                {
                    int mx = x + offset.X, my = y + offset.Y;
                    int maskAlpha = mx >= 0 && my >= 0 && mx < mask.Width && my < mask.Height ? (maskPixels[my * mask.Width + mx] >> 24) & 0xFF : 0;
                    int pixel = pixels[y * target.Width + x];
                    int alpha = ((pixel >> 24) & 0xFF) * maskAlpha / 255;
                    pixels[y * target.Width + x] = (alpha << 24) | (pixel & 0xFFFFFF);
                }
            WritePixels(target, pixels);
        }

        /// <summary>
        /// Shades the area as if lit from the top-left: pixels brighter than their neighbour at
        /// <paramref name="distance"/> are lightened by <paramref name="light"/>, darker ones darkened by <paramref name="shadow"/>.
        /// With <paramref name="grayscale"/> the result is grey.
        /// </summary>
        public static void ApplyEmboss(Bitmap bitmap, int distance, float light, float shadow, bool grayscale, Rectangle area)
        {
            int[] pixels = ReadPixels(bitmap);
            int[] result = (int[])pixels.Clone();
            area = Rectangle.Intersect(area, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                {
                    Color pixel = Color.FromArgb(pixels[y * bitmap.Width + x]);
                    int nx = Math.Max(area.Left, x - distance), ny = Math.Max(area.Top, y - distance);
                    float difference = pixel.GetBrightness() - Color.FromArgb(pixels[ny * bitmap.Width + nx]).GetBrightness();
                    float factor = difference >= 0 ? 1f + difference * light : 1f + difference * shadow;
                    int r = pixel.R, g = pixel.G, b = pixel.B;
                    if (grayscale) r = g = b = (int)(pixel.GetBrightness() * 255);
                    result[y * bitmap.Width + x] = Color.FromArgb(pixel.A, Math.Min(255, Math.Max(0, (int)(r * factor))),
                        Math.Min(255, Math.Max(0, (int)(g * factor))), Math.Min(255, Math.Max(0, (int)(b * factor)))).ToArgb();
                }
            WritePixels(bitmap, result);
        }

        /// <summary>
        /// Converts hue, saturation and value (each 0 to 1) to red, green and blue.
        /// </summary>
        public static void HSVtoRGB(double h, double s, double v, ref byte r, ref byte g, ref byte b)
        {
            h = (h - Math.Floor(h)) * 6d;
            int sector = (int)Math.Floor(h) % 6;
            double f = h - Math.Floor(h);
            double p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            double[] rgb;
            switch (sector)
            {
                case 0: rgb = new double[] { v, t, p }; break;
                case 1: rgb = new double[] { q, v, p }; break;
                case 2: rgb = new double[] { p, v, t }; break;
                case 3: rgb = new double[] { p, q, v }; break;
                case 4: rgb = new double[] { t, p, v }; break;
                default: rgb = new double[] { v, p, q }; break;
            }
            r = (byte)Math.Round(rgb[0] * 255);
            g = (byte)Math.Round(rgb[1] * 255);
            b = (byte)Math.Round(rgb[2] * 255);
        }

        /// <summary>
        /// Converts red, green and blue to hue, saturation and value (each 0 to 1).
        /// </summary>
        public static void RGBtoHSV(byte r, byte g, byte b, ref double h, ref double s, ref double v)
        {
            double red = r / 255d, green = g / 255d, blue = b / 255d;
            double max = Math.Max(red, Math.Max(green, blue)), min = Math.Min(red, Math.Min(green, blue));
            double delta = max - min;
            v = max;
            s = max == 0 ? 0 : delta / max;
            if (delta == 0) h = 0;
            else if (max == red) h = ((green - blue) / delta + 6) % 6 / 6d;
            else if (max == green) h = ((blue - red) / delta + 2) / 6d;
            else h = ((red - green) / delta + 4) / 6d;
        }

        #endregion

        #region Distortion

        /// <summary>
        /// Draws the image into the quadrilateral <paramref name="points"/> (top-left, top-right, bottom-right, bottom-left)
        /// of a new transparent bitmap of the given size, with a perspective transform.
        /// </summary>
        /// <param name="source">The image to distort.</param>
        /// <param name="points">Corners of the target quadrilateral.</param>
        /// <param name="size">Size of the result.</param>
        /// <param name="interpolate">Whether to blend the four nearest source pixels instead of taking the nearest one.</param>
        public static Image DistortImage(Bitmap source, PointF[] points, Size size, bool interpolate)
        {
            Bitmap result = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
            int[] sourcePixels = ReadPixels(source);
            int[] pixels = new int[result.Width * result.Height];
            // homography from the unit square to the quadrilateral
            double[] m = SquareToQuad(points);
            for (int y = 0; y < result.Height; y++)
                for (int x = 0; x < result.Width; x++)
                {
                    double u, v;
                    if (!QuadToSquare(m, x + 0.5, y + 0.5, out u, out v) || u < 0 || v < 0 || u > 1 || v > 1) continue;
                    double sx = u * source.Width - 0.5, sy = v * source.Height - 0.5;
                    pixels[y * result.Width + x] = interpolate ? Sample(sourcePixels, source.Width, source.Height, sx, sy)
                        : sourcePixels[Clamp((int)Math.Round(sy), source.Height) * source.Width + Clamp((int)Math.Round(sx), source.Width)];
                }
            WritePixels(result, pixels);
            return result;
        }

        private static int Clamp(int value, int length)
        {
            return value < 0 ? 0 : (value >= length ? length - 1 : value);
        }

        private static int Sample(int[] pixels, int width, int height, double x, double y)
        {
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            double fx = x - x0, fy = y - y0;
            double[] sum = new double[4];
            for (int j = 0; j < 2; j++)
                for (int i = 0; i < 2; i++)
                {
                    int c = pixels[Clamp(y0 + j, height) * width + Clamp(x0 + i, width)];
                    double weight = (i == 0 ? 1 - fx : fx) * (j == 0 ? 1 - fy : fy);
                    for (int k = 0; k < 4; k++) sum[k] += ((c >> (24 - 8 * k)) & 0xFF) * weight;
                }
            int result = 0;
            for (int k = 0; k < 4; k++) result |= Math.Min(255, (int)Math.Round(sum[k])) << (24 - 8 * k);
            return result;
        }

        private static double[] SquareToQuad(PointF[] p)
        {
            double dx1 = p[1].X - p[2].X, dx2 = p[3].X - p[2].X, dx3 = p[0].X - p[1].X + p[2].X - p[3].X;
            double dy1 = p[1].Y - p[2].Y, dy2 = p[3].Y - p[2].Y, dy3 = p[0].Y - p[1].Y + p[2].Y - p[3].Y;
            double g = 0, h = 0;
            double det = dx1 * dy2 - dx2 * dy1;
            if (det != 0)
            {
                g = (dx3 * dy2 - dx2 * dy3) / det;
                h = (dx1 * dy3 - dx3 * dy1) / det;
            }
            return new double[]
            {
                p[1].X - p[0].X + g * p[1].X, p[3].X - p[0].X + h * p[3].X, p[0].X,
                p[1].Y - p[0].Y + g * p[1].Y, p[3].Y - p[0].Y + h * p[3].Y, p[0].Y,
                g, h, 1
            };
        }

        private static bool QuadToSquare(double[] m, double x, double y, out double u, out double v)
        {
            // solve [x y 1] = M [u v 1] for u and v
            double a = m[0] - m[6] * x, b = m[1] - m[7] * x, c = x - m[2];
            double d = m[3] - m[6] * y, e = m[4] - m[7] * y, f = y - m[5];
            double det = a * e - b * d;
            if (det == 0)
            {
                u = v = 0;
                return false;
            }
            u = (c * e - b * f) / det;
            v = (a * f - c * d) / det;
            return true;
        }

        #endregion
    }
}
