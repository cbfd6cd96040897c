using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.Visions;
using Xunit;

namespace Visions.Tests
{
    /// <summary>
    /// The batch conversion and the file list as the command line runs them: each question of the
    /// conversion is answered as a user would, and the pictures are read back from their files.
    /// </summary>
    public class ConversionTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ConversionTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // white, with a red block in the top left corner
        string Picture(string name, int width, int height, ImageFormat format)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.FillRectangle(Brushes.Red, 0, 0, width / 4, height / 4);
                }
                bitmap.Save(path, format);
            }
            return path;
        }

        static Color Pixel(string path, int x, int y)
        {
            using (Bitmap bitmap = new Bitmap(path))
                return bitmap.GetPixel(x, y);
        }

        static Size SizeOf(string path)
        {
            using (Image image = Image.FromFile(path))
                return image.Size;
        }

        static bool IsRed(Color c)
        {
            return c.R > 200 && c.G < 60 && c.B < 60;
        }

        /// <summary>
        /// Shows the form modally and answers its questions: message boxes by their title, the JPEG quality
        /// with OK, the export form with the format given; asking is told each title before the answer.
        /// </summary>
        static DialogResult Run(Form form, Dictionary<string, string> answers, string exportFormat = null, Action<string> asking = null)
        {
            List<string> asked = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!open.Visible || open == form)
                        continue;
                    Dranefen.GUI.MessageBox box = open as Dranefen.GUI.MessageBox;
                    if (box != null)
                    {
                        asked.Add(box.Title);
                        if (asking != null)
                            asking(box.Title);
                        box.Buttons.First(b => b.Text == answers[box.Title]).PerformClick();
                    }
                    else if (open.Text == "Save")
                        ((Dranefen.GUI.Button)open.Controls.Find("okButton", true)[0]).PerformClick();
                    else if (open is ImageExportForm)
                    {
                        ComboBox formats = (ComboBox)open.Controls.Find("cboFormat", true)[0];
                        formats.SelectedItem = formats.Items.Cast<ImageFormatObject>().First(f => f.Title == exportFormat);
                        ((Dranefen.GUI.Button)open.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                }
            };
            timer.Start();
            DialogResult result = form.ShowDialog();
            timer.Dispose();
            foreach (string title in answers.Keys)
                Assert.Contains(title, asked);
            return result;
        }

        static readonly Dictionary<string, string> ConfirmChange = new Dictionary<string, string> { { "Change images", "Yes" } };

        [Fact]
        public void RotatingTurnsEveryPictureOfTheList()
        {
            string jpeg = Picture("a.jpg", 400, 300, ImageFormat.Jpeg), png = Picture("b.png", 300, 200, ImageFormat.Png);

            ConversionProgressForm form = new ConversionProgressForm(new[] { jpeg, png }, new IPhotoSource[] { new RotateFlipOperation(RotateFlipType.Rotate90FlipNone) });

            Assert.Equal(DialogResult.OK, Run(form, ConfirmChange));
            Assert.Equal(new Size(300, 400), SizeOf(jpeg));
            using (Image image = Image.FromFile(jpeg))
                Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
            Assert.True(IsRed(Pixel(jpeg, 290, 10)));
            Assert.Equal(new Size(200, 300), SizeOf(png));
            Assert.True(IsRed(Pixel(png, 190, 10)));
            Assert.False(IsRed(Pixel(png, 10, 10)));
        }

        [Fact]
        public void FlippingMirrorsThePicture()
        {
            string png = Picture("b.png", 300, 200, ImageFormat.Png);

            Run(new ConversionProgressForm(new[] { png }, new IPhotoSource[] { new RotateFlipOperation(RotateFlipType.RotateNoneFlipX) }), ConfirmChange);

            Assert.Equal(new Size(300, 200), SizeOf(png));
            Assert.True(IsRed(Pixel(png, 290, 10)));
            Assert.False(IsRed(Pixel(png, 10, 10)));
        }

        [Fact]
        public void ResizingFitsThePicturesInTheSizeOrScalesThem()
        {
            string wide = Picture("a.png", 400, 300, ImageFormat.Png), other = Picture("b.png", 300, 200, ImageFormat.Png);

            Run(new ConversionProgressForm(new[] { wide, other }, new IPhotoSource[] { new ThumbnailOptions(800, 600) }), ConfirmChange);
            Assert.Equal(new Size(800, 600), SizeOf(wide));
            Assert.Equal(new Size(800, 533), SizeOf(other));

            Run(new ConversionProgressForm(new[] { wide }, new IPhotoSource[] { new ThumbnailOptions(0.5f) }), ConfirmChange);
            Assert.Equal(new Size(400, 300), SizeOf(wide));
        }

        [Fact]
        public void TheCustomSizeDialogGivesTheSizeItShows()
        {
            using (Dranefen.GUI.Dialogs.ResizeDialog dialog = new Dranefen.GUI.Dialogs.ResizeDialog(new Size(1024, 768), true))
            {
                Func<string, object> field = name => typeof(Dranefen.GUI.Dialogs.ResizeDialog).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
                NumericUpDown width = (NumericUpDown)field("widthSelect"), height = (NumericUpDown)field("heightSelect");
                Dranefen.GUI.CheckBox keepRatio = (Dranefen.GUI.CheckBox)field("lockAspectRatio");

                // with the ratio kept, a height too small or too large for a width is held to the box's range
                width.Value = 1;
                Assert.Equal(new Size(1, 1), dialog.NewSize);
                // in percent, a size under 1% of the original shows the box's least value
                ComboBox unit = (ComboBox)field("widthUnitSelect");
                unit.SelectedIndex = 0;
                Assert.Equal(1, width.Value);
                unit.SelectedIndex = 1;
                Assert.Equal(new Size(1, 1), dialog.NewSize);
                height.Value = 9000;
                Assert.Equal(new Size(10000, 9000), dialog.NewSize);

                keepRatio.Checked = false;
                width.Value = 500;
                keepRatio.Checked = true;
                Assert.Equal(new Size(1024, 768), dialog.NewSize);
                Assert.Equal(1024, width.Value);
                Assert.False(dialog.OriginalSizeChanged);
            }
        }

        [Fact]
        public void ExportingWritesTheChosenFormatBesideTheOriginals()
        {
            string png = Picture("b.png", 300, 200, ImageFormat.Png);

            Run(new ConversionProgressForm(new[] { png }, new IPhotoSource[] { new ImageExportDialog() }), ConfirmChange, "Bitmap");

            string bmp = Path.Combine(folder, "b.bmp");
            using (Image image = Image.FromFile(bmp))
                Assert.Equal(ImageFormat.Bmp.Guid, image.RawFormat.Guid);
            Assert.True(IsRed(Pixel(bmp, 10, 10)));
            Assert.True(File.Exists(png));
        }

        [Fact]
        public void AFileThatIsNoPictureCanBeSkipped()
        {
            string broken = Path.Combine(folder, "broken.png");
            File.WriteAllText(broken, "not a picture");
            string png = Picture("b.png", 300, 200, ImageFormat.Png);

            Run(new ConversionProgressForm(new[] { broken, png }, new IPhotoSource[] { new RotateFlipOperation(RotateFlipType.Rotate90FlipNone) }),
                new Dictionary<string, string> { { "Change images", "Yes" }, { "Conversion error", "Ignore" } });

            Assert.Equal(new Size(200, 300), SizeOf(png));
        }

        [Fact]
        public void RetryRunsTheFailedTaskAgainOnTheSameFile()
        {
            string png = Picture("a.png", 400, 300, ImageFormat.Png);
            string broken = Path.Combine(folder, "broken.png");
            File.WriteAllText(broken, "not a picture yet");

            Run(new ConversionProgressForm(new[] { png, broken }, new IPhotoSource[] { new RotateFlipOperation(RotateFlipType.Rotate90FlipNone), new RotateFlipOperation(RotateFlipType.RotateNoneFlipX) }),
                new Dictionary<string, string> { { "Change images", "Yes" }, { "Conversion error", "Retry" } }, null,
                title => { if (title == "Conversion error") Picture("broken.png", 300, 200, ImageFormat.Png); });

            // turned and mirrored once each: the red corner is back on the left
            Assert.Equal(new Size(300, 400), SizeOf(png));
            Assert.True(IsRed(Pixel(png, 10, 10)));
            Assert.Equal(new Size(200, 300), SizeOf(broken));
            Assert.True(IsRed(Pixel(broken, 10, 10)));
        }

        [Fact]
        public void FileListDeletesToTheRecycleBinAndTransformsThroughTheConversion()
        {
            string first = Picture("a.png", 400, 300, ImageFormat.Png), second = Picture("b.png", 300, 200, ImageFormat.Png);
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(folder, "share"));
            try
            {
                FileListForm form = new FileListForm(Files.GetFilesFromFolder(folder, SearchOption.TopDirectoryOnly), second, true);
                form.SetDeleteHandler(delegate(object sender, FileListForm.ItemContext context)
                {
                    Files.RecycleBin.Send(context.GetFile().FullName);
                    context.Succeeded = true;
                });
                form.SetTransformHandler(delegate(object sender, FileListForm.ItemTransformContext context)
                {
                    Assert.Equal(CommandId.RotateLeft, context.GetCommand());
                    ConversionProgressForm progress = new ConversionProgressForm(new[] { context.GetFile().FullName },
                        new IPhotoSource[] { new RotateFlipOperation(RotateFlipType.Rotate270FlipNone) }, false);
                    context.Succeeded = progress.ShowDialog(sender as Control) == DialogResult.OK;
                });
                ListView list = (ListView)form.Controls.Find("listView", true)[0];
                form.Shown += delegate
                {
                    ContextMenuStrip commands = (ContextMenuStrip)typeof(FileListForm).GetField("transformMenu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    commands.Items[CommandId.RotateLeft.ToString()].PerformClick();
                    list.Items[0].Selected = true;
                    list.Items[1].Selected = false;
                    ((Dranefen.GUI.Button)form.Controls.Find("deleteButton", true)[0]).PerformClick();
                    form.Close();
                };
                form.ShowDialog();

                Assert.Equal(new Size(200, 300), SizeOf(second));
                Assert.True(IsRed(Pixel(second, 10, 290)));
                Assert.False(File.Exists(first));
                Assert.True(File.Exists(Path.Combine(folder, "share", "Trash", "files", "a.png")));
                Assert.Equal(new[] { "b.png" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            }
        }
    }
}
