using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Dranefen.Showroom;
using SlimDX;
using Xunit;

namespace Visions.Tests
{
    // The showroom's boards, formations, picking and saved board state, on a ShowroomBase shown in a form (the
    // device is the SlimDX stand-in: the scene is laid out and animated for real, nothing is drawn).
    public class ShowroomTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "showroom-tests-" + Guid.NewGuid().ToString("N"));
        readonly Form form = new Form { Width = 800, Height = 600 };
        readonly ShowroomBase showroom = new ShowroomBase { Dock = DockStyle.Fill };

        public ShowroomTests()
        {
            form.Controls.Add(showroom);
            form.Show();
            Application.DoEvents();
            showroom.Initialize();
            showroom.Start();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(folder, true);
        }

        string Pictures(string name, int count)
        {
            string path = Path.Combine(folder, name);
            Directory.CreateDirectory(path);
            for (int i = 0; i < count; i++)
            {
                using (Bitmap bitmap = new Bitmap(64, 48))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                        g.Clear(Color.FromArgb(40 * (i % 6), 100, 200));
                    bitmap.Save(Path.Combine(path, "photo" + i.ToString("00") + ".png"), ImageFormat.Png);
                }
            }
            return path;
        }

        Board AddBoard(string path)
        {
            Board board = new Board(showroom);
            board.Identifier = path;
            showroom.Boards.Add(board);
            board.Thumbnails.LoadFromFileList(path, "*.png");
            board.Thumbnails.Reposition();
            return board;
        }

        // Lets the render thread play the animations out.
        void Settle()
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            while ((showroom.IsAnimating || showroom.Scene.LastItem().selectedIndex >= 0) && DateTime.Now < end);
            Application.DoEvents();
        }

        static string[] Sorted(List<string> paths)
        {
            List<string> names = paths.ConvertAll(Path.GetFileName);
            names.Sort(StringComparer.Ordinal);
            return names.ToArray();
        }

        [Fact]
        public void BoardsFromTwoFoldersHoldTheirImagesInPagesOfRowsAndColumns()
        {
            Board few = AddBoard(Pictures("few", 3));
            Board many = AddBoard(Pictures("many", 20));
            Settle();

            Assert.Equal(2, showroom.Boards.Count);
            Assert.Equal(new[] { "photo00.png", "photo01.png", "photo02.png" }, Sorted(few.Thumbnails.GetPaths()));
            Assert.Equal(20, many.Thumbnails.Count);
            Assert.Equal(23, showroom.FileList.Count);

            int perLevel = many.Rows * many.Columns;
            Assert.True(perLevel < 20);
            Assert.Equal((20 - 1) / perLevel, many.MaxThumbnailsLevel);
            // Only the first level is in the scene; the next level shows the following ones.
            Assert.True(many.Thumbnails[0].InScene);
            Assert.False(many.Thumbnails[perLevel].InScene);
            many.NextThumbnailLevel();
            Settle();
            Assert.Equal(1, many.ThumbnailsLevel);
            Assert.False(many.Thumbnails[0].InScene);
            Assert.True(many.Thumbnails[perLevel].InScene);
            Assert.Equal(255, many.Thumbnails[perLevel].Alpha);
        }
    }
}
