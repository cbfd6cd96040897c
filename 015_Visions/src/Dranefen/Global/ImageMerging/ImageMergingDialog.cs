using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.Global.ImageMerging
{
    /// <summary>
    /// Merges pictures into one file chosen by the user: a TIFF gets one page per picture, the other formats get the
    /// pictures one under the other.
    /// </summary>
    public sealed class ImageMergingDialog
    {
        private readonly ImageFormat format;
        private readonly List<string> files;

        public ImageMergingDialog(ImageFormat format, List<string> files)
        {
            this.format = format;
            this.files = files;
        }

        /// <summary>
        /// Asks where to save the merged picture and writes it.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            if (files == null || files.Count == 0)
                return DialogResult.Cancel;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.DefaultExt = format.Equals(ImageFormat.Tiff) ? "tif" : format.ToString().ToLowerInvariant();
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return DialogResult.Cancel;

                try
                {
                    if (format.Equals(ImageFormat.Tiff))
                        SavePages(dialog.FileName);
                    else
                        SaveStacked(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MsgBox.Show(ex.Message, dialog.FileName, MessageBoxButtons.OK, MessageBoxIcon.Hand, owner as Control);
                    return DialogResult.Abort;
                }
            }
            return DialogResult.OK;
        }

        private void SavePages(string path)
        {
            ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Tiff.Guid);
            EncoderParameters parameters = new EncoderParameters(1);
            using (Bitmap first = new Bitmap(files[0]))
            {
                parameters.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                first.Save(path, codec, parameters);
                for (int i = 1; i < files.Count; i++)
                {
                    using (Bitmap page = new Bitmap(files[i]))
                    {
                        parameters.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                        first.SaveAdd(page, parameters);
                    }
                }
                parameters.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.Flush);
                first.SaveAdd(parameters);
            }
        }

        private void SaveStacked(string path)
        {
            List<Image> images = new List<Image>();
            try
            {
                int width = 0, height = 0;
                foreach (string file in files)
                {
                    Image image = Image.FromFile(file);
                    images.Add(image);
                    width = Math.Max(width, image.Width);
                    height += image.Height;
                }
                using (Bitmap merged = new Bitmap(width, height))
                {
                    using (Graphics graphics = Graphics.FromImage(merged))
                    {
                        int top = 0;
                        foreach (Image image in images)
                        {
                            graphics.DrawImage(image, 0, top, image.Width, image.Height);
                            top += image.Height;
                        }
                    }
                    merged.Save(path, format);
                }
            }
            finally
            {
                foreach (Image image in images)
                    image.Dispose();
            }
        }
    }
}
