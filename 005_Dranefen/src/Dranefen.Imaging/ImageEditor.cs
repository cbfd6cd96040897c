using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Dranefen.Imaging
{
    /// <summary>
    /// Holds a bitmap and saves it, with its EXIF tags, in any format.
    /// </summary>
    public class ImageEditor : IDisposable
    {
        private Bitmap m_Bitmap;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageEditor"/> class.
        /// </summary>
        /// <param name="bitmap">The bitmap to save.</param>
        public ImageEditor(Bitmap bitmap)
        {
            m_Bitmap = bitmap;
        }

        /// <summary>
        /// Gets the bitmap.
        /// </summary>
        public Bitmap Bitmap
        {
            get { return m_Bitmap; }
            protected set { m_Bitmap = value; }
        }

        /// <summary>
        /// Returns the EXIF tags written with the bitmap.
        /// </summary>
        protected virtual PropertyItem[] GetSavedProperties()
        {
            try
            {
                return m_Bitmap.PropertyItems;
            }
            catch (Exception)
            {
                return new PropertyItem[0];
            }
        }

        /// <summary>
        /// Saves the bitmap in the given format, with its EXIF tags.
        /// </summary>
        public void SaveImage(string path, ImageFormat format, EncoderParameters parameters)
        {
            SaveImage(path, ImagingHelpers.GetCodecFromFormat(format), false, parameters);
        }

        /// <summary>
        /// Saves the bitmap with the given encoder.
        /// </summary>
        /// <param name="path">The file to write.</param>
        /// <param name="codec">The encoder.</param>
        /// <param name="discardMetadata">Whether the EXIF tags are left out.</param>
        /// <param name="parameters">Parameters of the encoder, or <see langword="null"/>.</param>
        public void SaveImage(string path, ImageCodecInfo codec, bool discardMetadata, EncoderParameters parameters)
        {
            SaveImage(path, null, codec, discardMetadata, parameters);
        }

        /// <summary>
        /// Saves the bitmap and the frames after it as one picture (several pages where the format allows, as TIFF does), with the EXIF tags of the bitmap.
        /// </summary>
        /// <param name="path">The file to write.</param>
        /// <param name="frames">The frames after the bitmap, or <see langword="null"/>.</param>
        /// <param name="codec">The encoder.</param>
        /// <param name="discardMetadata">Whether the EXIF tags are left out.</param>
        /// <param name="parameters">Parameters of the encoder, or <see langword="null"/>.</param>
        public void SaveImage(string path, Bitmap[] frames, ImageCodecInfo codec, bool discardMetadata, EncoderParameters parameters)
        {
            MemoryStream stream = new MemoryStream();
            if (frames != null && frames.Length > 0 && codec.FormatID == ImageFormat.Tiff.Guid)
            {
                EncoderParameters multiFrame = new EncoderParameters(1);
                multiFrame.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                m_Bitmap.Save(stream, codec, multiFrame);
                multiFrame.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                for (int i = 0; i < frames.Length; i++) m_Bitmap.SaveAdd(frames[i], multiFrame);
                multiFrame.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.Flush);
                m_Bitmap.SaveAdd(multiFrame);
            }
            else
            {
                m_Bitmap.Save(stream, codec, parameters);
            }

            byte[] data = stream.ToArray();
            PropertyItem[] properties = discardMetadata ? new PropertyItem[0] : GetSavedProperties();
            if (codec.FormatID == ImageFormat.Jpeg.Guid && properties.Length > 0)
                data = ExifEditor.WriteJpegExif(data, properties);
            File.WriteAllBytes(path, data);
        }

        /// <summary>
        /// Cuts the bitmap down to the given area; the old bitmap is disposed of.
        /// </summary>
        public static void CropImage(ref Bitmap bitmap, Rectangle area)
        {
            area = Rectangle.Intersect(area, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            Bitmap cropped = bitmap.Clone(area, PixelFormat.Format32bppArgb);
            bitmap.Dispose();
            bitmap = cropped;
        }

        /// <summary>
        /// Returns a 32 bit ARGB copy of an indexed (palette) bitmap, or the bitmap itself when it is not indexed.
        /// </summary>
        /// <param name="bitmap">The bitmap.</param>
        /// <param name="disposeSource">Whether an indexed bitmap is disposed of once copied.</param>
        public static Bitmap ConvertIndexedToARGB(Bitmap bitmap, bool disposeSource)
        {
            if ((bitmap.PixelFormat & PixelFormat.Indexed) == 0) return bitmap;
            Bitmap copy = ImagingHelpers.FastImageCopy(bitmap);
            if (disposeSource) bitmap.Dispose();
            return copy;
        }

        /// <summary>
        /// Releases the editor; the bitmap stays with the caller.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
