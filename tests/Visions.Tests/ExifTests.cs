using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Dranefen.Imaging;
using Xunit;

namespace Visions.Tests
{
    public class ExifTests
    {
        [Fact]
        public void ExifWrittenToAJpegFileIsReadBack()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            DateTime taken = new DateTime(2009, 7, 14, 10, 30, 15);
            try
            {
                using (Bitmap bitmap = new Bitmap(16, 16))
                {
                    ExifEditor editor = new ExifEditor(bitmap);
                    editor.SetProperty((int)EXIFIDCodes.Make, "Dranefen", 2);
                    editor.SetProperty((int)EXIFIDCodes.DateTimeOriginal, taken, 2);
                    byte[] resolution = new byte[8];
                    BitConverter.GetBytes(300).CopyTo(resolution, 0);
                    BitConverter.GetBytes(1).CopyTo(resolution, 4);
                    editor.SetProperty(5, (int)EXIFIDCodes.XResolution, resolution);
                    editor.SetProperty(3, (int)EXIFIDCodes.ISOSpeed, BitConverter.GetBytes((ushort)400));
                    editor.SaveImage(path, ImagingHelpers.GetCodecFromFormat(ImageFormat.Jpeg), false, null);
                }

                ExifEditor read = new ExifEditor(path, false);
                Assert.Equal(new Size(16, 16), read.Bitmap.Size);
                Assert.Equal("Dranefen", read.GetPropertyString(EXIFIDCodes.Make));
                Assert.Equal(taken, ExifEditor.ConvertToDateTime(read.GetRawPropertyString(EXIFIDCodes.DateTimeOriginal)));
                RationalNumber x = read.GetRationalValue(read.GetPropertyByID((int)EXIFIDCodes.XResolution));
                Assert.Equal(300, x.Numerator);
                Assert.Equal(1, x.Denominator);
                Assert.Equal("400", read.GetPropertyString(EXIFIDCodes.ISOSpeed));
                read.Bitmap.Dispose();
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void RemovedTagIsNotWritten()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            try
            {
                using (Bitmap bitmap = new Bitmap(8, 8))
                {
                    ExifEditor editor = new ExifEditor(bitmap);
                    editor.SetProperty((int)EXIFIDCodes.Artist, "Someone", 2);
                    editor.SetProperty((int)EXIFIDCodes.Copyright, "Dranefen", 2);
                    editor.RemoveProperty((int)EXIFIDCodes.Artist);
                    editor.SaveImage(path, ImagingHelpers.GetCodecFromFormat(ImageFormat.Jpeg), false, null);
                }
                ExifEditor read = new ExifEditor(path, false);
                Assert.Null(read.GetPropertyByID((int)EXIFIDCodes.Artist));
                Assert.Equal("Dranefen", read.GetPropertyString(EXIFIDCodes.Copyright));
                read.Bitmap.Dispose();
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
