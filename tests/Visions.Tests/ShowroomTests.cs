using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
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
        readonly TestShowroom showroom = new TestShowroom { Dock = DockStyle.Fill };

        // The showroom as the program derives it (ShowroomControl over InputShowroom), with its mouse handlers
        // reachable and the drops it is handed recorded.
        class TestShowroom : InputShowroom
        {
            public readonly List<ThumbnailsDropEventArgs> Drops = new List<ThumbnailsDropEventArgs>();

            protected override void OnThumbnailsDropped(object sender, ThumbnailsDropEventArgs e)
            {
                Drops.Add(e);
                base.OnThumbnailsDropped(sender, e);
            }

            public void Mouse(string what, Item item, MouseButtons button, int x, int y)
            {
                ItemEventArgs e = new ItemEventArgs(item, new MouseEventArgs(button, 1, x, y, 0));
                if (what == "down") OnMouseDown(this, e);
                else if (what == "move") OnMouseMove(this, e);
                else OnMouseUp(this, e);
            }
        }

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

        [Fact]
        public void TheCircleLayoutGivesEachThumbnailOfAPageItsOwnPlace()
        {
            Board board = AddBoard(Pictures("circle", 20));
            Settle();
            board.PositioningType = Board.PositioningTypes.Circle;
            Settle();

            int perLevel = Math.Min(20, board.Rows * board.Columns);
            Assert.NotEqual(board.Rows, board.Columns);
            Assert.Equal(perLevel, Enumerable.Range(0, 20).Select(i => board.Thumbnails[i]).Where(t => t.Index < perLevel).Select(t => t.Position).Distinct().Count());
        }

        static void Near(Vector3 expected, Vector3 actual)
        {
            Vector3 d = expected - actual;
            Assert.True(Math.Abs(d.X) < 0.01f && Math.Abs(d.Y) < 0.01f && Math.Abs(d.Z) < 0.01f,
                string.Format("({0}, {1}, {2}) expected, ({3}, {4}, {5}) found", expected.X, expected.Y, expected.Z, actual.X, actual.Y, actual.Z));
        }

        [Fact]
        public void EachFormationPlacesTheBoardsItsWay()
        {
            Board[] boards = { AddBoard(Pictures("a", 1)), AddBoard(Pictures("b", 1)), AddBoard(Pictures("c", 1)) };
            Settle();

            // Cylinder (the default): six places round an axis behind the first board, the others to both sides of it.
            BoardCollection all = showroom.Boards;
            float radius = (all.BoardWidth + all.HorizontalSpacing) * 0.5f / (float)Math.Tan(Math.PI / 6);
            Near(new Vector3(0, 0, 0), boards[0].Position);
            Near(new Vector3(radius * (float)Math.Sin(Math.PI / 3), 0, radius * (float)Math.Cos(Math.PI / 3) - radius), boards[1].Position);
            Near(new Vector3((float)Math.PI / 3, 0, 0), boards[1].Rotation);
            Near(new Vector3(-radius * (float)Math.Sin(Math.PI / 3), 0, radius * (float)Math.Cos(Math.PI / 3) - radius), boards[2].Position);
            Assert.True(showroom.CurrentCamera.Position.Z > 0);

            // Discs: one behind the other, each higher and fainter.
            showroom.BoardsFormation = BoardCollection.FormationTypes.Discs;
            Settle();
            float step = all.BoardHeight / 2f + all.VerticalSpacing;
            Near(new Vector3(0, all.VerticalSpacing * 2, -step * 2), boards[2].Position);
            Assert.Equal(255, boards[0].Alpha);
            Assert.Equal(155, boards[2].Alpha);

            // Horizontal wheel: round a circle in the floor's plane, turned by a third of a turn each.
            showroom.BoardsFormation = BoardCollection.FormationTypes.HorizontalWheel;
            Settle();
            Near(new Vector3((float)(2 * Math.PI / 3), 0, 0), boards[1].Rotation);
            Assert.InRange(boards[1].Position.Y, all.BoardHeight / 2 - 0.01f, all.BoardHeight / 2 + 0.01f);
        }

        // The pixel the showroom shows a point of a board at.
        System.Drawing.Point ScreenPoint(Vector3 local, Matrix world)
        {
            Camera camera = showroom.CurrentCamera;
            Vector3 screen = Vector3.Project(local, showroom.Device.Viewport, camera.ProjectionMatrix, camera.ViewMatrix, world);
            return new System.Drawing.Point((int)Math.Round(screen.X), (int)Math.Round(screen.Y));
        }

        [Fact]
        public void TheMousePicksTheThumbnailOrTheBoardUnderIt()
        {
            Board board = AddBoard(Pictures("pick", 4));
            Settle();

            Thumbnail third = board.Thumbnails[2];
            Assert.Same(third, showroom.Pick(ScreenPoint(new Vector3(), third.WorldMatrix * board.WorldMatrix)).Item);

            // The board's top margin (its title) holds no thumbnail.
            float top = showroom.Boards.BoardHeight / 2 - 0.2f;
            Assert.Same(board, showroom.Pick(ScreenPoint(new Vector3(0, top, 0), board.WorldMatrix)).Item);
            Assert.Null(showroom.Pick(new System.Drawing.Point(2, 2)).Item);
        }

        [Fact]
        public void DraggingAThumbnailOntoAnotherBoardHandsTheDropOver()
        {
            Board from = AddBoard(Pictures("from", 2));
            Board to = AddBoard(Pictures("to", 1));
            Settle();

            Thumbnail dragged = from.Thumbnails[1];
            showroom.Mouse("down", dragged, MouseButtons.Left, 100, 100);
            showroom.Mouse("move", dragged, MouseButtons.Left, 130, 100);
            Assert.True(showroom.IsDragging);
            Assert.True(dragged.Dragged);
            showroom.Mouse("up", to, MouseButtons.Left, 300, 100);

            ThumbnailsDropEventArgs drop = Assert.Single(showroom.Drops);
            Assert.Same(to, drop.DestinationBoard);
            Assert.Same(dragged, drop.DraggedItems[0]);
            Assert.False(showroom.IsDragging);
            Assert.False(dragged.Dragged);
            Assert.Same(from, dragged.Board);
        }

        [Fact]
        public void ABoardRemovedLeavesTheShowroomWithItsImagesAndItsStateComesBackWithItsFolder()
        {
            string path = Pictures("kept", 20);
            Board board = AddBoard(path);
            Board other = AddBoard(Pictures("other", 2));
            Settle();
            board.SetThumbnailsLevel(1, true);
            board.SetThumbnailsSize(1.5f, 1.5f, 0.1f, true);
            List<Board> removed = new List<Board>();
            showroom.BoardRemoved += (sender, e) => removed.Add(e.Board);

            string[] saved = showroom.Boards.SaveBoardsState();
            showroom.Boards.Remove(board);

            Assert.Equal(new[] { board }, removed);
            Assert.Equal(1, showroom.Boards.Count);
            Assert.Equal(2, showroom.FileList.Count);
            Assert.Equal(0, other.Index);

            // Read back (as the program does at its start), kept while its board is away, and given to a new board
            // of the same folder.
            showroom.Boards.LoadBoardsState(saved);
            showroom.Boards.LoadBoardsState(showroom.Boards.SaveBoardsState());
            Board again = AddBoard(path);
            Assert.Equal(1, again.CustomThumbnailsLevel);
            Assert.Equal(1.5f, again.ThumbnailWidth);
            Assert.Equal(board.Rows, again.Rows);
        }
    }
}
