using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.Plugins.AutoDesigner;
using Dranefen.PluginServices;
using Dranefen.PluginServices.AutoDesigner;
using Dranefen.PluginsInterface.AutoDesigner;
using Xunit;

namespace Visions.Tests
{
    public class ImagesAndFoldersTests
    {
        sealed class ClickablePanel : ImagesFlowPanel
        {
            public void Press(Point at) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0)); }
            public void Move(Point at) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, at.X, at.Y, 0)); }
            public void Release(Point at)
            {
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
            }
            public void Click(Point at) { Press(at); Release(at); }
        }

        static ClickablePanel PanelWithImages(int count)
        {
            ClickablePanel panel = new ClickablePanel();
            panel.Size = new Size(300, 200);
            panel.ImageSize = new Size(50, 40);
            for (int i = 0; i < count; i++)
            {
                using (Bitmap photo = new Bitmap(80, 60))
                {
                    using (Graphics g = Graphics.FromImage(photo))
                        g.Clear(Color.FromArgb(40 * i, 100, 200));
                    GraphicImage image = new GraphicImage(panel, photo);
                    image.Caption = "Photo " + i;
                    panel.Images.Add(image, false);
                }
            }
            panel.RepositionImages();
            return panel;
        }

        static Point Middle(Rectangle r)
        {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 20000)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        static string MakeFolder(string parent, string name, int photos)
        {
            string folder = Path.Combine(parent, name);
            Directory.CreateDirectory(folder);
            for (int i = 0; i < photos; i++)
            {
                using (Bitmap photo = new Bitmap(40, 30))
                    photo.Save(Path.Combine(folder, "photo" + i + ".png"), ImageFormat.Png);
            }
            return folder;
        }

        static string NewTempFolder()
        {
            return MakeFolder(Path.GetTempPath(), "visions-folders-" + Guid.NewGuid().ToString("N"), 0);
        }

        static List<string> Names(GraphicTreeNodeCollection nodes)
        {
            return nodes.Select(n => n.Text).OrderBy(n => n).ToList();
        }

        [Fact]
        public void ImagesFlowInRowsAndAreFoundAtTheirPoint()
        {
            ClickablePanel panel = PanelWithImages(7);
            int columns = (panel.ClientSize.Width - 10) / 60;
            Assert.Equal(new Point(10, 10), panel.Images[0].Location);
            Assert.Equal(new Point(70, 10), panel.Images[1].Location);
            Assert.Equal(new Point(10, 10 + 58 + 10), panel.Images[columns].Location);
            Assert.Equal(new Rectangle(10, 78, 50, 58), panel.GetImageBounds(panel.Images[columns]));

            Assert.Same(panel.Images[columns + 1], panel.GetImageAt(new Point(75, 80)));
            Assert.Same(panel.Images[1], panel.GetImageAt(new Point(119, 67)));
            Assert.Null(panel.GetImageAt(new Point(65, 20)));
            Assert.Null(panel.GetImageAt(new Point(5, 5)));

            panel.Images[1].Visible = false;
            Assert.Same(panel.Images[2], panel.GetImageAt(new Point(75, 20)));
        }

        [Fact]
        public void AClickSelectsOneImageAndALassoTheImagesItCrosses()
        {
            ClickablePanel panel = PanelWithImages(6);
            List<GraphicImage> clicked = new List<GraphicImage>();
            int changes = 0;
            panel.ImageMouseClick += (sender, e) => clicked.Add(e.Image);
            panel.SelectedItemsChanged += (sender, e) => changes++;

            panel.Click(Middle(panel.GetImageBounds(panel.Images[2])));
            Assert.Equal(new[] { panel.Images[2] }, panel.Selection);
            Assert.Equal(new[] { panel.Images[2] }, clicked);
            Assert.True(panel.Images[2].Selected);

            panel.Images[0].Select();
            panel.Click(Middle(panel.GetImageBounds(panel.Images[0])));
            Assert.Equal(new[] { panel.Images[0] }, panel.Selection);

            panel.Press(new Point(5, 5));
            Assert.True(panel.IsLassoing);
            panel.Move(new Point(80, 20));
            Assert.Equal(new[] { panel.Images[0] }, panel.Selection);
            panel.Release(new Point(80, 20));
            Assert.False(panel.IsLassoing);
            Assert.Equal(new[] { panel.Images[0], panel.Images[1] }, panel.Selection.OrderBy(i => panel.Images.IndexOf(i)));

            panel.Click(new Point(5, 5));
            Assert.Empty(panel.Selection);
            Assert.True(changes >= 4);

            panel.Images[3].Select();
            panel.Images.Remove(panel.Images[3]);
            Assert.Empty(panel.Selection);
            panel.Images[0].Select();
            panel.Images.Clear(true);
            Assert.Empty(panel.Selection);

            ClickablePanel locked = PanelWithImages(2);
            locked.SelectionEnabled = false;
            locked.Click(Middle(locked.GetImageBounds(locked.Images[1])));
            Assert.Empty(locked.Selection);
        }

        [Fact]
        public void TheSelectedImageIsFramedWithTheSkinsSelectionImages()
        {
            using (Form form = new Form())
            {
                ClickablePanel panel = PanelWithImages(2);
                form.ClientSize = new Size(320, 220);
                form.Controls.Add(panel);
                form.Show();
                panel.Images[1].Select();
                using (Bitmap shot = new Bitmap(panel.Width, panel.Height))
                {
                    panel.DrawToBitmap(shot, new Rectangle(Point.Empty, panel.Size));
                    Rectangle selected = panel.GetImageBounds(panel.Images[1]);
                    Rectangle other = panel.GetImageBounds(panel.Images[0]);
                    Assert.Equal(Color.FromArgb(0x33, 0x99, 0xff).ToArgb(), shot.GetPixel(selected.X + 1, selected.Y + 20).ToArgb());
                    Assert.NotEqual(Color.FromArgb(0x33, 0x99, 0xff).ToArgb(), shot.GetPixel(other.X + 1, other.Y + 20).ToArgb());
                }
            }
        }

        [Fact]
        public void AFolderTreeListsTheFoldersAndShowsAFolderAddedLater()
        {
            string root = NewTempFolder();
            string a = MakeFolder(root, "a", 1);
            MakeFolder(a, "c", 2);
            MakeFolder(root, "b", 0);
            using (Form form = new Form())
            {
                FolderTreeView tree = new FolderTreeView();
                tree.Dock = DockStyle.Fill;
                tree.CacheFolder = Path.Combine(root, "cache");
                form.Controls.Add(tree);
                form.Show();

                tree.AddRoot(root, new[] { "*.png" }, 2, true);
                FolderTreeNode rootNode = (FolderTreeNode)tree.Nodes[0];
                Assert.Equal(root, rootNode.Path);
                Assert.True(WaitFor(() => rootNode.LogicalNode.LoadingState == NodeLoadingState.Full && rootNode.Nodes.Count == 3));
                Assert.Equal(new[] { "a", "b", "cache" }, Names(rootNode.Nodes));
                FolderTreeNode nodeA = rootNode.Nodes.Cast<FolderTreeNode>().First(n => n.Text == "a");
                Assert.Equal(new[] { "c" }, Names(nodeA.Nodes));
                Assert.Equal(3, nodeA.GetFilesList(true).Count);
                Assert.Equal(new[] { root }, tree.GetRoots());

                MakeFolder(root, "d", 1);
                Directory.SetLastWriteTime(root, DateTime.Now.AddMinutes(1));
                rootNode.RefreshNode();
                Assert.True(WaitFor(() => rootNode.Nodes.Count == 4));
                Assert.Equal(new[] { "a", "b", "cache", "d" }, Names(rootNode.Nodes));

                tree.RemoveRoot(root);
                Assert.Empty(tree.Nodes);
                tree.Abort();
            }
            Directory.Delete(root, true);
        }

        [Fact]
        public void AFolderNodeSkipsFoldersWithoutPhotosButKeepsTheirSubfoldersAndFollowsChanges()
        {
            string root = NewTempFolder();
            MakeFolder(root, "a", 1);
            MakeFolder(MakeFolder(root, "empty", 0), "e", 1);
            RootFolderTreeNode node = new RootFolderTreeNode(root, new[] { "*.png" });
            int changes = 0;
            node.ContentChanged += (sender, e) => changes++;
            node.MaxLoadingDepth = 2;
            FileSystemWatchers.AddWatcher(root);
            try
            {
                node.BeginLoading();
                Assert.True(WaitFor(() => node.LoadingState == NodeLoadingState.Full));
                Assert.Equal(new[] { "a", "e" }, node.ChildNodes.Select(c => Path.GetFileName(c.Path)).OrderBy(n => n));
                Assert.All(node.ChildNodes, c => Assert.Same(node, c.ParentRoot));

                Thread.Sleep(1100);
                MakeFolder(root, "f", 2);
                Directory.SetLastWriteTime(root, DateTime.Now.AddMinutes(1));
                Assert.True(WaitFor(() => changes > 0 && node.ChildNodes.Count == 3));
                Assert.Equal(new[] { "a", "e", "f" }, node.ChildNodes.Select(c => Path.GetFileName(c.Path)).OrderBy(n => n));
            }
            finally
            {
                node.AbortLoading();
                FileSystemWatchers.RemoveAllWatchers();
            }
            Directory.Delete(root, true);
        }

        [Fact]
        public void DroppedFolderNodesAndPathsGiveTheirPhotos()
        {
            string root = NewTempFolder();
            string a = MakeFolder(root, "a", 2);
            GraphicTreeView tree = new GraphicTreeView();
            FolderTreeNode node = new FolderTreeNode(new RootFolderTreeNode(a, new[] { "*.png" }));
            tree.Nodes.Add(node);
            tree.SelectNode(node, false);
            DataObject data = new DataObject();
            data.SetData(typeof(GraphicTreeDragNodeEventArgs), new GraphicTreeDragNodeEventArgs(null, tree.Selection, node));
            DragEventArgs drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);

            Dranefen.GUI.General.SetImageDropEffect(drag, DragDropEffects.Link, Dranefen.GUI.General.ImageDropDataTypes.DirectoryNode);
            Assert.Equal(DragDropEffects.Link, drag.Effect);
            Assert.Equal(2, Dranefen.GUI.General.GetImageDropPaths(drag, Dranefen.GUI.General.ImageDropDataTypes.All).Count);
            Dranefen.GUI.General.SetImageDropEffect(drag, DragDropEffects.Link, Dranefen.GUI.General.ImageDropDataTypes.PathsList);
            Assert.Equal(DragDropEffects.None, drag.Effect);

            DataObject paths = new DataObject();
            paths.SetData(typeof(List<string>), new List<string> { "x.jpg", "y.jpg" });
            DragEventArgs dropPaths = new DragEventArgs(paths, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Assert.Equal(new[] { "x.jpg", "y.jpg" }, Dranefen.GUI.General.GetImageDropPaths(dropPaths, Dranefen.GUI.General.ImageDropDataTypes.All));
            Directory.Delete(root, true);
        }

        [Fact]
        public void TheFolderScanFindsEveryFolderWithPicturesAlsoWhenTheyWeighTheSame()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string[] folders = { Path.Combine(root, "a"), Path.Combine(root, "b") };
            try
            {
                foreach (string folder in folders)
                {
                    Directory.CreateDirectory(folder);
                    for (int i = 0; i < 2; i++)
                        using (Bitmap photo = new Bitmap(4, 4))
                            photo.Save(Path.Combine(folder, i + ".png"), ImageFormat.Png);
                }
                // the scan that the dialog runs on its thread once shown, run here on the test's thread
                using (FolderScanDialog scan = new FolderScanDialog(1, new[] { root }, 10))
                {
                    typeof(FolderScanDialog).GetMethod("ScanTree", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(scan, new object[] { root, 1 });
                    Assert.Equal(folders, scan.GetResultPaths().OrderBy(p => p));
                }
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void TheFolderSuggestBoxFindsTheFoldersWhoseNameHoldsTheText()
        {
            string root = NewTempFolder();
            MakeFolder(MakeFolder(root, "Summer 2010", 1), "summer beach", 1);
            MakeFolder(root, "Winter", 1);
            using (Form form = new Form())
            {
                Dranefen.GUI.Controls.FolderSuggestControl box = new Dranefen.GUI.Controls.FolderSuggestControl();
                box.SearchFolders = new[] { root };
                form.Controls.Add(box);
                form.Show();
                List<string> found = new List<string>();
                int total = -1;
                box.FolderFound += (sender, e) => { lock (found) found.Add(Path.GetFileName(e.Folder)); };
                box.SearchFinished += (sender, e) => total = e.TotalFound;

                box.Text = "SUMMER";
                Assert.True(WaitFor(() => total >= 0));
                Assert.Equal(2, total);
                Assert.Equal(new[] { "Summer 2010", "summer beach" }, found.OrderBy(f => f));
                Assert.NotNull(box.ResultsList);
                Assert.True(WaitFor(() => box.ResultsList.Visible));
                Control results = (Control)box.ResultsList.GetType().GetField("controlsList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box.ResultsList);
                Assert.True(WaitFor(() => results.Controls.Count == 2));
                Control first = results.Controls[0];

                box.Text = "";
                Assert.False(box.ResultsList.Visible);
                Assert.True(first.IsDisposed);
            }
            Directory.Delete(root, true);
        }
    }
}
