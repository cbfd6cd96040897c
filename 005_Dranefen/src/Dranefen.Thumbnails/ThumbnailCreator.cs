using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Dranefen.Thumbnails
{
    /// <summary>
    /// Makes thumbnails of pictures.
    /// </summary>
    public static class ThumbnailCreator
    {
        /// <summary>
        /// Returns a thumbnail of the picture.
        /// </summary>
        /// <param name="image">The picture.</param>
        /// <param name="attributes">Size, fitting and background of the thumbnail.</param>
        public static Bitmap FromImage(Image image, ThumbnailAttributes attributes)
        {
            Size size = attributes.Size;
            double scaleX = (double)size.Width / image.Width, scaleY = (double)size.Height / image.Height;
            Size canvas = size;
            Size picture;
            switch (attributes.FitType)
            {
                case ThumbnailFitTypes.Exact:
                case ThumbnailFitTypes.Stretch:
                case ThumbnailFitTypes.Size:
                case ThumbnailFitTypes.Fill:
                case ThumbnailFitTypes.Bleed:
                    picture = size;
                    break;
                case ThumbnailFitTypes.Crop:
                case ThumbnailFitTypes.FillShort:
                case ThumbnailFitTypes.Zoom:
                    picture = Scale(image.Size, Math.Max(scaleX, scaleY));
                    break;
                case ThumbnailFitTypes.Overflow:
                    picture = canvas = Scale(image.Size, Math.Max(scaleX, scaleY));
                    break;
                default:
                    double scale = Math.Min(scaleX, scaleY);
                    if (attributes.FitType == ThumbnailFitTypes.Shrink) scale = Math.Min(1d, scale);
                    picture = Scale(image.Size, scale);
                    if (!attributes.LeaveEmptyRegions) canvas = picture;
                    break;
            }

            Bitmap thumbnail = new Bitmap(Math.Max(1, canvas.Width), Math.Max(1, canvas.Height), PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(thumbnail))
            {
                if (attributes.BackgroundBrush != null)
                    graphics.FillRectangle(attributes.BackgroundBrush, 0, 0, canvas.Width, canvas.Height);
                graphics.InterpolationMode = attributes.InterpolationMode != InterpolationMode.Invalid ? attributes.InterpolationMode : ThumbnailsManager.ThumbnailsQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                using (ImageAttributes wrap = new ImageAttributes())
                {
                    // keeps the edges from blending with the transparent outside
                    wrap.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(image, new Rectangle((canvas.Width - picture.Width) / 2, (canvas.Height - picture.Height) / 2, picture.Width, picture.Height),
                        0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrap);
                }
            }
            return thumbnail;
        }

        /// <summary>
        /// Returns a thumbnail of the picture in the given file; the file is not kept open.
        /// </summary>
        /// <param name="path">The picture's file.</param>
        /// <param name="attributes">Size, fitting and background of the thumbnail.</param>
        public static Bitmap FromFile(string path, ThumbnailAttributes attributes)
        {
            return FromFile(path, attributes, false);
        }

        /// <summary>
        /// Returns a thumbnail of the picture in the given file; the file is not kept open.
        /// </summary>
        /// <param name="path">The picture's file.</param>
        /// <param name="attributes">Size, fitting and background of the thumbnail.</param>
        /// <param name="verifyData">Whether the picture's data is checked while it is read.</param>
        public static Bitmap FromFile(string path, ThumbnailAttributes attributes, bool verifyData)
        {
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
            using (Image image = Image.FromStream(stream, false, verifyData))
                return FromImage(image, attributes);
        }

        private static Size Scale(Size size, double scale)
        {
            return new Size(Math.Max(1, (int)Math.Round(size.Width * scale)), Math.Max(1, (int)Math.Round(size.Height * scale)));
        }
    }
}
