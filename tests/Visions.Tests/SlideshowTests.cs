using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Dranefen.Slideshow;
using Dranefen.Slideshow.Engines;
using Dranefen.Thumbnails;
using Xunit;

namespace Visions.Tests
{
    // The slideshow's stage with the GDI+ engine, in a form: slides in order, playing, fit types and full screen.
    public class SlideshowTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "slideshow-tests-" + Guid.NewGuid().ToString("N"));
        readonly Form form = new Form { Width = 400, Height = 300 };
        readonly Panel stagePanel = new Panel { Dock = DockStyle.Fill };
        readonly SlideshowStage stage = new SlideshowStage { Dock = DockStyle.Fill };

        public SlideshowTests()
        {
            Directory.CreateDirectory(folder);
            stagePanel.Controls.Add(stage);
            form.Controls.Add(stagePanel);
            form.Show();
            stage.StageSize = stage.Size;
            stage.InitializeEngine();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(folder, true);
        }

        string Picture(string name, Color color, int width, int height)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        void Add(string path, int time)
        {
            Slide slide = new Slide { ImagePath = path, Time = time, TransitionTime = 0 };
            slide.SetImageTransitionType(TransitionType.Appear);
            stage.Slides.Add(slide);
        }

        Color Shown(int x, int y)
        {
            using (Bitmap shot = new Bitmap(stage.Width, stage.Height))
            {
                stage.DrawToBitmap(shot, new Rectangle(0, 0, stage.Width, stage.Height));
                return shot.GetPixel(x, y);
            }
        }

        [Fact]
        public void PlaysTheSlidesInTurnAndStepsBackAndForth()
        {
            Assert.IsType<GdiPlusEngine>(stage.Engine);
            Add(Picture("red.png", Color.Red, 40, 30), 200);
            Assert.False(stage.AllowPlaying);
            Add(Picture("green.png", Color.Lime, 40, 30), 200);
            Add(Picture("blue.png", Color.Blue, 40, 30), 200);
            Assert.True(stage.AllowPlaying);

            stage.SkipTo(Path.Combine(folder, "green.png"));
            Assert.Equal(1, stage.CurrentSlideIndex);
            Assert.Equal(Color.Lime.ToArgb(), Shown(stage.Width / 2, stage.Height / 2).ToArgb());
            stage.NextSlide();
            Assert.Equal(2, stage.CurrentSlideIndex);
            stage.NextSlide();
            Assert.Equal(0, stage.CurrentSlideIndex);
            stage.PreviousSlide();
            Assert.Equal(2, stage.CurrentSlideIndex);

            stage.Play();
            Assert.True(stage.IsPlaying);
            DateTime end = DateTime.Now.AddSeconds(5);
            while (stage.CurrentSlideIndex == 2 && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.NotEqual(2, stage.CurrentSlideIndex);
            stage.Stop();
            Assert.False(stage.IsPlaying);
        }

        [Fact]
        public void TheFitTypeDecidesWhetherAWideImageFillsTheStage()
        {
            Add(Picture("wide.png", Color.Red, 200, 50), 1000);
            stage.FirstSlide();

            // Uniform keeps the image whole: bands of the background above and below.
            stage.SetEngineImageFitType(ThumbnailFitTypes.Uniform);
            Assert.Equal(Color.Black.ToArgb(), Shown(stage.Width / 2, 2).ToArgb());
            stage.SetEngineImageFitType(ThumbnailFitTypes.Stretch);
            Color stretched = Shown(stage.Width / 2, 2);
            Assert.True(stretched.R > 200 && stretched.G < 40 && stretched.B < 40);
        }

        [Fact]
        public void FullScreenTakesTheStageToAFormOfItsOwnAndBack()
        {
            int changes = 0;
            stage.FullScreenModeChanged += (sender, e) => changes++;

            stage.EnterFullScreen(stagePanel);
            Assert.True(stage.FullScreen);
            Assert.NotSame(form, stage.FindForm());
            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, stage.FindForm().Size);

            stage.ExitFullScreen();
            Assert.False(stage.FullScreen);
            Assert.Same(form, stage.FindForm());
            Assert.Equal(2, changes);
        }
    }
}
