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
    }
}
