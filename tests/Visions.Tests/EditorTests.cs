using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Visions.Tests
{
    /// <summary>
    /// The image editor as the stand-alone editor window holds it: jobs run through the panel's keys, and the
    /// dialogs they open are answered by a timer, as a user would.
    /// </summary>
    public class EditorTests
    {
        private static string MakePicture(ImageFormat format, string extension)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
            using (Bitmap bitmap = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.Red);
                bitmap.SetPixel(0, 0, Color.Blue);
                bitmap.Save(file, format);
            }
            return file;
        }

        private static BasePreviewPanel PanelOf(MainForm2 form)
        {
            return (BasePreviewPanel)typeof(MainForm2).GetField("previewPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Runs the job while a timer answers the dialogs it opens.</summary>
        private static void Run(Action job, Action<Form> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if (open.Modal && !(open is MainForm2) && open.Visible)
                    {
                        answer(open);
                        return;
                    }
            };
            timer.Start();
            try
            {
                job();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        private static void PressOk(Form dialog)
        {
            if (dialog.GetType().Name == "WaitForm") return;
            dialog.DialogResult = DialogResult.OK;
            dialog.Close();
        }

        private static MainForm2 Open(string file)
        {
            MainForm2 form = new MainForm2(file);
            Run(delegate { form.Show(); Application.DoEvents(); }, PressOk);
            return form;
        }

        private static void Close(MainForm2 form)
        {
            PanelOf(form).CloseImage(true);
            form.Dispose();
        }

        private static void Press(BasePreviewPanel panel, Keys keys, Action<Form> answer)
        {
            Run(delegate { panel.OnKeyDownPreview(new KeyEventArgs(keys)); }, answer);
        }

        [Fact]
        public void OpeningAFileShowsItsImage()
        {
            string file = MakePicture(ImageFormat.Png, ".png");
            MainForm2 form = Open(file);
            try
            {
                BasePreviewPanel panel = PanelOf(form);
                Assert.Equal(file, panel.GetImagePath());
                Assert.Equal(new Size(40, 20), panel.GetWorkingImage().Size);
                Assert.Contains(file, form.Text);
            }
            finally
            {
                Close(form);
                File.Delete(file);
            }
        }

        [Fact]
        public void RotatedImageIsSavedInPlaceAndUndoneAfter()
        {
            string file = MakePicture(ImageFormat.Png, ".png");
            MainForm2 form = Open(file);
            try
            {
                BasePreviewPanel panel = PanelOf(form);
                Press(panel, Keys.Control | Keys.Shift | Keys.R, delegate(Form dialog)
                {
                    if (dialog is RotateFlipForm)
                        typeof(RotateFlipForm).GetField("angle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, 90);
                    typeof(RotateFlipForm).GetMethod("okButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    PressOk(dialog);
                });
                Assert.Equal(new Size(20, 40), panel.GetWorkingImage().Size);
                Assert.True(panel.IsModified());

                Press(panel, Keys.Control | Keys.S, PressOk);
                using (Image saved = Image.FromFile(file))
                    Assert.Equal(new Size(20, 40), saved.Size);

                Press(panel, Keys.Control | Keys.Z, PressOk);
                Assert.Equal(new Size(40, 20), panel.GetWorkingImage().Size);
            }
            finally
            {
                Close(form);
                File.Delete(file);
            }
        }
            private static void Invoke(BasePreviewPanel panel, string handler, Action<Form> answer)
        {
            Run(delegate { typeof(BasePreviewPanel).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[0]); }, answer);
        }

        private static void AnswerResize(Form dialog, string width, string height)
        {
            if (dialog is Dranefen.GUI.Dialogs.ResizeDialog)
            {
                NumericUpDown widthSelect = (NumericUpDown)typeof(Dranefen.GUI.Dialogs.ResizeDialog).GetField("widthSelect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                NumericUpDown heightSelect = (NumericUpDown)typeof(Dranefen.GUI.Dialogs.ResizeDialog).GetField("heightSelect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                widthSelect.Text = width;
                widthSelect.Validate();
                heightSelect.Text = height;
                heightSelect.Validate();
            }
            PressOk(dialog);
        }

        [Fact]
        public void ResizedImageIsSavedAtTheNewSize()
        {
            string file = MakePicture(ImageFormat.Png, ".png");
            MainForm2 form = Open(file);
            try
            {
                BasePreviewPanel panel = PanelOf(form);
                Press(panel, Keys.Control | Keys.R, delegate(Form dialog) { AnswerResize(dialog, "50", "50"); });
                Assert.Equal(new Size(20, 10), panel.GetWorkingImage().Size);

                Press(panel, Keys.Control | Keys.S, PressOk);
                using (Image saved = Image.FromFile(file))
                    Assert.Equal(new Size(20, 10), saved.Size);
            }
            finally
            {
                Close(form);
                File.Delete(file);
            }
        }

        [Fact]
        public void ABadSizeInTheResizeDialogLeavesTheImageWhole()
        {
            string file = MakePicture(ImageFormat.Png, ".png");
            MainForm2 form = Open(file);
            try
            {
                BasePreviewPanel panel = PanelOf(form);
                Press(panel, Keys.Control | Keys.R, delegate(Form dialog) { AnswerResize(dialog, "abc", "100"); });
                Assert.Equal(new Size(40, 20), panel.GetWorkingImage().Size);
            }
            finally
            {
                Close(form);
                File.Delete(file);
            }
        }

        [Fact]
        public void CroppedImageIsSavedAsTheSelection()
        {
            string file = MakePicture(ImageFormat.Png, ".png");
            MainForm2 form = Open(file);
            try
            {
                BasePreviewPanel panel = PanelOf(form);
                Dranefen.GUI.AdvancedPictureBox imageBox = (Dranefen.GUI.AdvancedPictureBox)typeof(BasePreviewPanel).GetField("imageBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                imageBox.Selection = new Region(new Rectangle(0, 0, 10, 5));
                Invoke(panel, "CropSelection", PressOk);
                Assert.Equal(new Size(10, 5), panel.GetWorkingImage().Size);

                Press(panel, Keys.Control | Keys.S, PressOk);
                using (Bitmap saved = new Bitmap(file))
                {
                    Assert.Equal(new Size(10, 5), saved.Size);
                    Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(0, 0).ToArgb());
                }
            }
            finally
            {
                Close(form);
                File.Delete(file);
            }
        }

        [Fact]
        public void SavedAsPngGivesAPngFileBesideTheJpeg()
        {
            string file = MakePicture(ImageFormat.Jpeg, ".jpg");
            string png = Path.ChangeExtension(file, ".png");
            MainForm2 form = Open(file);
            try
            {
                BasePreviewPanel panel = PanelOf(form);
                Press(panel, Keys.Control | Keys.Shift | Keys.S, delegate(Form dialog)
                {
                    if (dialog is Dranefen.Global.SaveImageDialog)
                    {
                        ComboBox formats = (ComboBox)typeof(Dranefen.Global.SaveImageDialog).GetField("formatComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                        formats.SelectedItem = "PNG";
                    }
                    PressOk(dialog);
                });
                Assert.Equal(png, panel.GetImagePath());
                using (Image saved = Image.FromFile(png))
                {
                    Assert.Equal(ImageFormat.Png.Guid, saved.RawFormat.Guid);
                    Assert.Equal(new Size(40, 20), saved.Size);
                }
            }
            finally
            {
                Close(form);
                File.Delete(file);
                File.Delete(png);
            }
        }

        [Fact]
        public void NegativeFilterFromTheStripIsSaved()
        {
            string file = MakePicture(ImageFormat.Png, ".png");
            MainForm2 form = Open(file);
            try
            {
                BasePreviewPanel panel = PanelOf(form);
                object plugin = (Dranefen.PluginServices.PluginsManager.FilteringPlugins["negative"] as Dranefen.PluginServices.FilteringPluginController).Instance;
                object args = Activator.CreateInstance(typeof(BasePreviewPanel).Assembly.GetType("PluginEventArgs2"), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { plugin }, null);
                typeof(BasePreviewPanel).GetMethod("LoadPluginPanel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, args });
                Control applyButton = (Control)typeof(BasePreviewPanel).GetField("cancelDialogButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                for (int i = 0; i < 100 && !applyButton.Enabled; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();
                }
                Run(delegate { typeof(BasePreviewPanel).GetMethod("OnPluginApplyClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, EventArgs.Empty }); },
                    delegate(Form dialog) { if (!(dialog is FilterProgressForm)) PressOk(dialog); });
                Assert.Equal(Color.Cyan.ToArgb(), panel.GetWorkingImage().GetPixel(5, 5).ToArgb());

                Press(panel, Keys.Control | Keys.S, PressOk);
                using (Bitmap saved = new Bitmap(file))
                {
                    Assert.Equal(Color.Cyan.ToArgb(), saved.GetPixel(5, 5).ToArgb());
                    Assert.Equal(Color.Yellow.ToArgb(), saved.GetPixel(0, 0).ToArgb());
                }
            }
            finally
            {
                Close(form);
                File.Delete(file);
            }
        }

        [Fact]
        public void ArtistEditedInTheExifPanelIsSavedInTheJpeg()
        {
            string file = MakePicture(ImageFormat.Jpeg, ".jpg");
            MainForm2 form = Open(file);
            try
            {
                BasePreviewPanel panel = PanelOf(form);
                object exifPanel = typeof(BasePreviewPanel).GetMethod("GetExifWriter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[0]);
                Type panelType = exifPanel.GetType();
                BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
                Dranefen.Imaging.ExifEditor tags = (Dranefen.Imaging.ExifEditor)panelType.GetField("exifEditor", field).GetValue(exifPanel);
                panelType.GetField("currentExifTag", field).SetValue(exifPanel, tags.GetTagDetailsByID(Dranefen.Imaging.EXIFIDCodes.Artist));
                ((TextBox)panelType.GetField("asciiTextBox", field).GetValue(exifPanel)).Text = "Visions";
                Run(delegate { panelType.GetMethod("okEditButton_Click", field).Invoke(exifPanel, new object[] { null, EventArgs.Empty }); }, PressOk);

                Press(panel, Keys.Control | Keys.S, PressOk);
                using (Dranefen.Imaging.ExifEditor saved = new Dranefen.Imaging.ExifEditor(file, false))
                    Assert.Equal("Visions", saved.GetPropertyString(Dranefen.Imaging.EXIFIDCodes.Artist).TrimEnd('\0'));
            }
            finally
            {
                Close(form);
                File.Delete(file);
            }
        }
    }
}
