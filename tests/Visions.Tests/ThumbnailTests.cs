using System.Drawing;
using Dranefen.Thumbnails;
using Xunit;

namespace Visions.Tests
{
    public class ThumbnailTests
    {
        // 200 x 100: left half red, right half blue
        static Bitmap Picture(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Red);
                g.FillRectangle(Brushes.Blue, width / 2, 0, width - width / 2, height);
            }
            return bitmap;
        }

        [Theory]
        [InlineData(ThumbnailFitTypes.Fit, true, 50, 50)]
        [InlineData(ThumbnailFitTypes.Fit, false, 50, 25)]
        [InlineData(ThumbnailFitTypes.FitInside, false, 50, 25)]
        [InlineData(ThumbnailFitTypes.Uniform, false, 50, 25)]
        [InlineData(ThumbnailFitTypes.Ratio, false, 50, 25)]
        [InlineData(ThumbnailFitTypes.PreserveAspectRation, true, 50, 50)]
        [InlineData(ThumbnailFitTypes.AspectBleed, false, 50, 25)]
        [InlineData(ThumbnailFitTypes.LetterboxToSize, true, 50, 50)]
        [InlineData(ThumbnailFitTypes.Shrink, false, 50, 25)]
        [InlineData(ThumbnailFitTypes.Crop, false, 50, 50)]
        [InlineData(ThumbnailFitTypes.FillShort, true, 50, 50)]
        [InlineData(ThumbnailFitTypes.Zoom, false, 50, 50)]
        [InlineData(ThumbnailFitTypes.Overflow, true, 100, 50)]
        [InlineData(ThumbnailFitTypes.Exact, false, 50, 50)]
        [InlineData(ThumbnailFitTypes.Stretch, false, 50, 50)]
        [InlineData(ThumbnailFitTypes.Size, false, 50, 50)]
        [InlineData(ThumbnailFitTypes.Fill, false, 50, 50)]
        [InlineData(ThumbnailFitTypes.Bleed, false, 50, 50)]
        public void ThumbnailSizeFollowsTheFitType(ThumbnailFitTypes fit, bool leaveEmptyRegions, int width, int height)
        {
            ThumbnailAttributes attributes = new ThumbnailAttributes(new Size(50, 50), fit);
            attributes.LeaveEmptyRegions = leaveEmptyRegions;
            Bitmap thumbnail = ThumbnailCreator.FromImage(Picture(200, 100), attributes);
            Assert.Equal(new Size(width, height), thumbnail.Size);
        }

        [Fact]
        public void ShrinkDoesNotEnlargeASmallPicture()
        {
            ThumbnailAttributes attributes = new ThumbnailAttributes(new Size(50, 50), ThumbnailFitTypes.Shrink);
            attributes.LeaveEmptyRegions = false;
            Assert.Equal(new Size(20, 10), ThumbnailCreator.FromImage(Picture(20, 10), attributes).Size);
        }

        [Fact]
        public void FitLetterboxesWithTheBackgroundAndCropFillsTheSize()
        {
            ThumbnailAttributes fit = new ThumbnailAttributes(new Size(50, 50), ThumbnailFitTypes.Fit);
            fit.BackgroundBrush = Brushes.White;
            Bitmap letterboxed = ThumbnailCreator.FromImage(Picture(200, 100), fit);
            Assert.Equal(Color.White.ToArgb(), letterboxed.GetPixel(25, 3).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), letterboxed.GetPixel(5, 25).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), letterboxed.GetPixel(45, 25).ToArgb());

            Bitmap cropped = ThumbnailCreator.FromImage(Picture(200, 100), new ThumbnailAttributes(new Size(50, 50), ThumbnailFitTypes.Crop));
            Assert.Equal(Color.Red.ToArgb(), cropped.GetPixel(10, 2).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), cropped.GetPixel(40, 47).ToArgb());
        }
    }
}
