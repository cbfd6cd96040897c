using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Dranefen.GUI;
using Xunit;

namespace Visions.Tests
{
    public class PictureBoxTests
    {
        /// <summary>A picture box whose mouse and coordinate methods the tests can reach.</summary>
        class TestPictureBox : AdvancedPictureBox
        {
            public TestPictureBox(int imageWidth, int imageHeight, float zoom)
            {
                ShowImageTracker = false;
                Size = new Size(400, 300);
                CreateControl();
                Image = new Bitmap(imageWidth, imageHeight);
                Zoom = zoom;
            }

            public Point ToScreen(Point p) { return ImageToScreen(p); }
            public Rectangle ToScreen(Rectangle r) { return ImageToScreen(r); }
            public Point ToImage(Point p) { return ScreenToImage(p); }

            public void Drag(Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        [Fact]
        public void ImageAndScreenPointsMapAtAZoom()
        {
            // 100x50 at zoom 2 is 200x100, centred in 400x300.
            TestPictureBox box = new TestPictureBox(100, 50, 2f);
            Assert.Equal(new Point(100, 100), box.ScrollOffset);
            Assert.Equal(new Rectangle(100, 100, 200, 100), box.CurrentImageBounds);
            Assert.Equal(new Rectangle(119, 119, 40, 40), box.ToScreen(new Rectangle(10, 10, 20, 20)));
            Assert.Equal(new Point(10, 20), box.ToImage(new Point(120, 140)));
            Assert.Equal(new Point(37, 11), box.ToImage(box.ToScreen(new Point(37, 11)) + new Size(1, 1)));
        }

        [Fact]
        public void ZoomFollowsItsStepsAndLimits()
        {
            TestPictureBox box = new TestPictureBox(100, 50, 1f);
            int changes = 0;
            box.ZoomChanged += delegate { changes++; };
            box.Zoom = 1.335f;
            Assert.Equal(1.34f, box.Zoom, 3);
            box.Zoom = 100f;
            Assert.Equal(box.MaximumZoom, box.Zoom);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void FitZoomsTheImageIntoTheBox()
        {
            TestPictureBox box = new TestPictureBox(800, 400, 1f);
            box.Fit(AdvancedPictureBox.FitTypes.Full);
            Assert.Equal(0.5f, box.Zoom, 3);
            Assert.Equal(new Point(0, 50), box.ScrollOffset);
            box.Fit(AdvancedPictureBox.FitTypes.FitToOriginalSize);
            Assert.Equal(1f, box.Zoom);

            TestPictureBox small = new TestPictureBox(100, 50, 1f);
            small.Fit(AdvancedPictureBox.FitTypes.BestFit);
            Assert.Equal(1f, small.Zoom);
            small.Fit(AdvancedPictureBox.FitTypes.Magnify);
            Assert.Equal(4f, small.Zoom, 3);
        }

        [Fact]
        public void DraggingSelectsMovesAndResizesTheSelection()
        {
            TestPictureBox box = new TestPictureBox(100, 50, 2f);
            box.AllowSelectionTransform = true;
            int changes = 0;
            box.SelectionChanged += delegate { changes++; };

            // Image points (10, 15) to (40, 35).
            box.Drag(new Point(120, 130), new Point(180, 170));
            Assert.False(box.IsSelectionEmpty);
            Assert.Equal(new Rectangle(10, 15, 30, 20), box.SelectionBounds);
            Assert.Equal(1, changes);

            // Grab inside, move 20,10 screen pixels: 10,5 image pixels.
            box.Drag(new Point(140, 140), new Point(160, 150));
            Assert.Equal(new Rectangle(20, 20, 30, 20), box.SelectionBounds);

            // The bottom right grip, 30,20 screen pixels further: the left top corner stays.
            Point corner = box.ToScreen(new Point(50, 40)) + new Size(1, 1);
            box.Drag(corner, corner + new Size(30, 20));
            Assert.Equal(new Rectangle(20, 20, 45, 30), box.SelectionBounds);
            Assert.Equal(3, changes);

            // The selection scaled onto a picture twice as large: the part to crop there.
            Assert.Equal(new RectangleF(40, 40, 90, 60), box.GetScaledSelection(2f, 2f).GetBounds(box.CreateGraphics()));
        }

        [Fact]
        public void EllipseAndCombinedSelections()
        {
            TestPictureBox box = new TestPictureBox(100, 50, 1f);
            box.SelectionShape = AdvancedPictureBox.SelectionShapes.Ellipse;
            Point origin = box.ScrollOffset;
            box.Drag(origin + new Size(10, 10), origin + new Size(50, 30));
            Rectangle bounds = box.SelectionBounds;
            Assert.InRange(bounds.X, 9, 11);
            Assert.InRange(bounds.Right, 49, 51);
            Assert.False(box.Selection.IsVisible(new Point(11, 11)));
            Assert.True(box.Selection.IsVisible(new Point(30, 20)));

            box.SelectAll();
            Assert.Equal(new Rectangle(0, 0, 100, 50), box.SelectionBounds);
            box.InvertSelection();
            Assert.True(box.IsSelectionEmpty);
            box.SelectAll();
            box.Deselect();
            Assert.True(box.IsSelectionEmpty);
            Assert.Equal(Rectangle.Empty, box.SelectionBounds);
        }

        [Fact]
        public void AClickWithoutDraggingClearsTheSelection()
        {
            TestPictureBox box = new TestPictureBox(100, 50, 2f);
            box.Drag(new Point(120, 130), new Point(180, 170));
            box.Drag(new Point(250, 180), new Point(250, 180));
            Assert.True(box.IsSelectionEmpty);
        }
            [Fact]
        public void ProgressBarReadsItsImagesAndEasesToTheValue()
        {
            Form form = new Form();
            Dranefen.GUI.ProgressBar bar = new Dranefen.GUI.ProgressBar();
            bar.EffectsEnabled = ExpandedBoolean.True;
            bar.EffectTime = 200;
            form.Controls.Add(bar);
            form.Show();
            bar.Value = 60;
            FieldInfo shown = typeof(Dranefen.GUI.ProgressBar).GetField("previousValue", BindingFlags.NonPublic | BindingFlags.Instance);
            Stopwatch watch = Stopwatch.StartNew();
            while ((float)shown.GetValue(bar) != 60f && watch.ElapsedMilliseconds < 3000)
                Application.DoEvents();
            Assert.Equal(60f, (float)shown.GetValue(bar));
            Assert.Equal("60%", bar.Text);
            using (Bitmap bitmap = new Bitmap(bar.Width, bar.Height))
                bar.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bar.Size));
            form.Close();
        }
            [Fact]
        public void ZoomControlBoxZoomsItsControl()
        {
            TestPictureBox box = new TestPictureBox(100, 50, 1f);
            ZoomControlBox zoomBox = new ZoomControlBox();
            zoomBox.ZoomableControl = box;
            Assert.Equal("100%", zoomBox.Controls[1].Text);
            ((System.Windows.Forms.Button)zoomBox.Controls[2]).PerformClick();
            Assert.Equal(2f, box.Zoom);
            Assert.Equal("200%", zoomBox.Controls[1].Text);
            ((System.Windows.Forms.Button)zoomBox.Controls[3]).PerformClick();
            Assert.Equal(4f, box.Zoom, 3);
        }

        [Fact]
        public void AngleSelectorSnapsToItsSteps()
        {
            AngleSelector selector = new AngleSelector();
            selector.AngleSteps = 90;
            Assert.Equal(90, selector.GetAngleAt(new Point(31, 2)));
            Assert.Equal(180, selector.GetAngleAt(new Point(3, 25)));
            selector.Angle = -90;
            Assert.Equal(270, selector.Angle);
        }

        [Fact]
        public void UnitsUpDownConvertsItsValue()
        {
            Assert.Equal(2.54, UnitsUpDown.GetConvertionRate(Units.Pixels, Units.cm), 6);
            Assert.Equal(72.0, UnitsUpDown.GetConvertionRate(Units.inches, Units.points), 6);
            UnitsUpDown upDown = new UnitsUpDown();
            upDown.DecimalPlaces = 2;
            upDown.Value = 2;
            upDown.Units = Units.cm;
            Assert.Equal(5.08m, upDown.Value);
        }

        static Bitmap PrintPage(Dranefen.GUI.Dialogs.PrintPreviewDialog dialog, out bool morePages)
        {
            Bitmap page = new Bitmap(850, 1100);
            using (Graphics graphics = Graphics.FromImage(page))
            {
                graphics.Clear(Color.White);
                System.Drawing.Printing.PrintPageEventArgs e = new System.Drawing.Printing.PrintPageEventArgs(graphics,
                    new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), new System.Drawing.Printing.PageSettings());
                typeof(Dranefen.GUI.Dialogs.PrintPreviewDialog).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { dialog, e });
                morePages = e.HasMorePages;
            }
            return page;
        }

        [Fact]
        public void PrintPreviewAsksForEachPageAndFitsItIntoTheMargins()
        {
            Bitmap red = new Bitmap(400, 300);
            red.SetResolution(96, 96);
            using (Graphics graphics = Graphics.FromImage(red))
                graphics.Clear(Color.Red);
            var asked = new System.Collections.Generic.List<string>();
            Dranefen.GUI.Dialogs.PrintPreviewDialog dialog = new Dranefen.GUI.Dialogs.PrintPreviewDialog();
            dialog.SetImage(new System.Collections.Generic.List<object> { "first", "second" }, (sender, e) => { asked.Add(e.ImageKey + " " + e.ImageIndex); e.Image = red; });
            dialog.ApplySettings(true);
            bool morePages;

            // 4.17 x 3.13 inches fitted into 6.5 x 9: 650 x 488 hundredths, centred.
            Bitmap page = PrintPage(dialog, out morePages);
            Assert.True(morePages);
            Assert.Equal(new[] { "first 0" }, asked.ToArray());
            Assert.Equal(Color.Red.ToArgb(), page.GetPixel(105, 550).ToArgb());
            Assert.Equal(Color.White.ToArgb(), page.GetPixel(425, 300).ToArgb());

            // At its own size: 417 x 312 hundredths, centred in the margins.
            dialog.ApplySettings(false);
            page = PrintPage(dialog, out morePages);
            Assert.False(morePages);
            Assert.Equal("second 1", asked[1]);
            Assert.Equal(Color.Red.ToArgb(), page.GetPixel(425, 550).ToArgb());
            Assert.Equal(Color.White.ToArgb(), page.GetPixel(200, 550).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), page.GetPixel(220, 550).ToArgb());
        }

        [Fact]
        public void PictureReadWithoutAResolutionIsPrintedAt96Dpi()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".jpg");
            using (Bitmap red = new Bitmap(400, 300))
            {
                using (Graphics graphics = Graphics.FromImage(red))
                    graphics.Clear(Color.Red);
                red.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            using (Bitmap loaded = new Bitmap(file))
            {
                Dranefen.GUI.Dialogs.PrintPreviewDialog dialog = new Dranefen.GUI.Dialogs.PrintPreviewDialog();
                dialog.SetImage(new System.Collections.Generic.List<Image> { loaded });
                dialog.ApplySettings(false);
                bool morePages;

                Bitmap page = PrintPage(dialog, out morePages);

                Color middle = page.GetPixel(425, 550);
                Assert.True(middle.R > 200 && middle.G < 60 && middle.B < 60);
            }
            System.IO.File.Delete(file);
        }
    }
}
