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
    }
}
