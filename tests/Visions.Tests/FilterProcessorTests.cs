using System.Drawing;
using System.Threading;
using Dranefen.Plugins.Filtering;
using Dranefen.PluginServices;
using Dranefen.PluginServices.Filtering;
using Dranefen.PluginsInterface;
using Xunit;

namespace Visions.Tests
{
    public class FilterProcessorTests
    {
        static Bitmap Filled(int size, Color color)
        {
            Bitmap bitmap = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        static Bitmap Apply(string key, Bitmap bitmap, PluginParameters parameters = null)
        {
            FilteringPluginController controller = PluginsManager.FilteringPlugins[key] as FilteringPluginController;
            Assert.NotNull(controller);
            FilterProcessor processor = new FilterProcessor(bitmap);
            processor.TotalThreads = 2;
            processor.EnableMultiThreadingOnWait = true;
            processor.Apply(controller.Instance, parameters, true);
            Assert.Equal(ProcessStates.Idle, processor.FilterState);
            return processor.Bitmap;
        }

        [Fact]
        public void NegativeInvertsEachChannel()
        {
            Color c = Apply("negative", Filled(40, Color.FromArgb(10, 20, 30))).GetPixel(33, 7);
            Assert.Equal(Color.FromArgb(245, 235, 225).ToArgb(), c.ToArgb());
        }

        [Fact]
        public void GrayscaleGivesTheLuminance()
        {
            Color c = Apply("grayscale", Filled(40, Color.FromArgb(200, 100, 50))).GetPixel(5, 39);
            Assert.Equal(Color.FromArgb(124, 124, 124).ToArgb(), c.ToArgb());
        }

        [Fact]
        public void SepiaTonesGreyBrown()
        {
            Color c = Apply("sepia", Filled(40, Color.FromArgb(100, 100, 100))).GetPixel(20, 20);
            Assert.Equal(Color.FromArgb(135, 120, 93).ToArgb(), c.ToArgb());
        }

        [Fact]
        public void BlurSpreadsAWhiteDotOverItsNeighbours()
        {
            Bitmap bitmap = Filled(40, Color.Black);
            bitmap.SetPixel(20, 20, Color.White);
            Apply("blur", bitmap, new BlurParameters(1));
            Assert.Equal(255 / 9, bitmap.GetPixel(20, 20).R);
            Assert.Equal(255 / 9, bitmap.GetPixel(21, 19).G);
            Assert.Equal(0, bitmap.GetPixel(22, 20).B);
        }

        [Fact]
        public void EmbossLeavesFlatAreasGreyAndRaisesEdges()
        {
            Bitmap bitmap = Filled(40, Color.Black);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.FillRectangle(Brushes.White, 20, 0, 20, 40);
            Apply("emboss", bitmap, new EmbossParameters(0, 0.5f));
            Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), bitmap.GetPixel(30, 5).ToArgb());
            Assert.Equal(128 + 127, bitmap.GetPixel(19, 5).R);
            Assert.Equal(128 + 127, bitmap.GetPixel(20, 5).R);
        }

        [Fact]
        public void AbortingARunRestoresTheBackupAndSignalsIt()
        {
            Bitmap bitmap = Filled(800, Color.Black);
            bitmap.SetPixel(400, 400, Color.White);
            FilterProcessor processor = new FilterProcessor(bitmap);
            processor.TotalThreads = 2;
            processor.AutoBackup = true;
            bool aborted = false, completed = false;
            processor.FilterAborted += delegate { aborted = true; };
            processor.FilterCompleted += delegate { completed = true; };

            processor.Apply(new BlurFilter(), new BlurParameters(40), false);
            Thread.Sleep(50);
            processor.Abort();

            Assert.True(aborted);
            Assert.False(completed);
            Assert.Equal(ProcessStates.Idle, processor.FilterState);
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(400, 400).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(401, 400).ToArgb());
        }

        [Fact]
        public void AWaitingRunCanBeAbortedFromAnotherThread()
        {
            Bitmap bitmap = Filled(800, Color.Black);
            FilterProcessor processor = new FilterProcessor(bitmap);
            processor.TotalThreads = 2;
            processor.EnableMultiThreadingOnWait = true;
            bool aborted = false;
            processor.FilterAborted += delegate { aborted = true; };
            Thread run = new Thread(() => processor.Apply(new BlurFilter(), new BlurParameters(40), true)) { IsBackground = true };
            run.Start();
            Thread.Sleep(100);
            Thread abort = new Thread(processor.Abort) { IsBackground = true };
            abort.Start();

            Assert.True(abort.Join(10000));
            Assert.True(run.Join(10000));
            Assert.True(aborted);
            Assert.Equal(ProcessStates.Idle, processor.FilterState);
        }

        [Fact]
        public void TwoPartsFinishingTogetherFinishTheRunOnce()
        {
            FilterProcessor processor = new FilterProcessor(Filled(64, Color.Black));
            processor.TotalThreads = 2;
            int finalized = 0;
            ManualResetEvent completed = new ManualResetEvent(false);
            processor.FilterFinalizing += delegate { Interlocked.Increment(ref finalized); };
            processor.FilterCompleted += delegate { completed.Set(); };

            // both parts are filtered while the completion is held, so both reach it together
            object completion = typeof(FilterProcessor).GetField("syncProcess", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(processor);
            lock (completion)
            {
                processor.Apply(new BlurFilter(), new BlurParameters(1), false);
                Thread.Sleep(500);
            }

            Assert.True(completed.WaitOne(10000));
            Thread.Sleep(300);
            Assert.Equal(1, finalized);
        }

        [Fact]
        public void AnEditAfterAnUndoPastTheSavedPictureIsNotSaved()
        {
            Bitmap bitmap = Filled(4, Color.Black);
            EditHistory history = new EditHistory(10);
            history.PushBitmap(bitmap, null, "first");
            history.MarkSaved();
            history.Undo(ref bitmap);
            Assert.False(history.IsSaved());

            history.PushBitmap(bitmap, null, "other");
            Assert.False(history.IsSaved());
        }
    }
}
