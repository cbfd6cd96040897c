using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Visions.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void SlideshowOfAnEmptyListSaysSoAndEndsTheStartup()
        {
            string list = Path.GetTempFileName();
            string caption = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Dranefen.GUI.MessageBox box = Application.OpenForms.OfType<Dranefen.GUI.MessageBox>().FirstOrDefault();
                if (box == null || !box.Visible)
                    return;
                timer.Stop();
                caption = box.Text;
                box.Buttons.First(b => b.Text == "OK").PerformClick();
            };
            timer.Start();

            string[] args = { "-slideshow", "-list", list };
            int i = 0;
            bool continueStartup = true;
            bool handled = CommandLineHandler.ParseArgument(args, ref i, ref continueStartup);
            timer.Dispose();
            File.Delete(list);

            Assert.True(handled);
            Assert.False(continueStartup);
            Assert.Equal("Error - Empty List", caption);
        }

        [Fact]
        public void ConvertSwitchRunsTheNamedOperationOnTheListedFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string picture = Path.Combine(folder, "a.png");
            using (Bitmap bitmap = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.Red);
                bitmap.Save(picture, ImageFormat.Png);
            }
            string list = Dranefen.General.Files.SaveListToTemp(new[] { picture });

            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Dranefen.GUI.MessageBox box in Application.OpenForms.OfType<Dranefen.GUI.MessageBox>().Where(b => b.Visible).ToList())
                    box.Buttons.First(b => b.Text == "Yes").PerformClick();
            };
            timer.Start();
            string[] args = { "-convert", "-operation", "rotate-cw", "-list", list };
            int i = 0;
            bool continueStartup = true;
            bool handled = StartupLauncher.TryParseArguments(args, ref i, ref continueStartup);
            timer.Dispose();

            Assert.True(handled);
            Assert.False(continueStartup);
            using (Bitmap result = new Bitmap(picture))
                Assert.Equal(new Size(20, 40), result.Size);
            Directory.Delete(folder, true);
            File.Delete(list);
        }

        [Fact]
        public void UnknownOperationLeavesTheFilesAlone()
        {
            string picture = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (Bitmap bitmap = new Bitmap(40, 20))
                bitmap.Save(picture, ImageFormat.Png);
            DateTime written = File.GetLastWriteTimeUtc(picture);

            string[] args = { "-convert", "-operation", "no-such-operation", "-single", picture };
            int i = 0;
            bool continueStartup = true;
            Assert.True(StartupLauncher.TryParseArguments(args, ref i, ref continueStartup));

            Assert.False(continueStartup);
            Assert.Equal(written, File.GetLastWriteTimeUtc(picture));
            File.Delete(picture);
        }

        [Fact]
        public void ViewSwitchListsThePicturesOfTheFilesFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "a.png", "b.png", "notes.txt" })
                using (Bitmap bitmap = new Bitmap(8, 8))
                    bitmap.Save(Path.Combine(folder, name), ImageFormat.Png);

            string[] listed = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                FileListForm form = Application.OpenForms.OfType<FileListForm>().FirstOrDefault();
                if (form == null || !form.Visible)
                    return;
                timer.Stop();
                ListView list = FindList(form);
                listed = list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                form.Close();
            };
            timer.Start();
            string[] args = { "-view", "-single", Path.Combine(folder, "a.png") };
            int i = 0;
            bool continueStartup = true;
            bool handled = CommandLineHandler.ParseArgument(args, ref i, ref continueStartup);
            timer.Dispose();
            Directory.Delete(folder, true);

            Assert.True(handled);
            Assert.False(continueStartup);
            Assert.Equal(new[] { "a.png", "b.png" }, listed);
        }

        static ListView FindList(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                ListView found = child as ListView ?? FindList(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
