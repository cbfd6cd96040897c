using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dranefen.Global;
using Dranefen.Imaging;
using Dranefen.GUI;
using Dranefen.Plugins.AutoDesigner;
using Dranefen.PluginServices;
using Dranefen.PluginsInterface.AutoDesigner;
using Xunit;

namespace Visions.Tests
{
    /// <summary>
    /// The template designer as the main window holds it, shown in a window of its own through <see cref="VirtualHost"/>.
    /// </summary>
    public class DesignerPanelTests
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static AutoDesignerPluginBase PhotoWithCaption
        {
            get { return (PluginsManager.AutoDesignerPlugins[new Guid("0c1f5a52-6a4e-4c1e-9b57-3f2d8a6e4b11")] as AutoDesignerPluginController).Instance; }
        }

        static T Get<T>(AutoDesignerPanel panel, string field)
        {
            return (T)typeof(AutoDesignerPanel).GetField(field, Members).GetValue(panel);
        }

        static object Call(object target, string method, params object[] arguments)
        {
            return target.GetType().GetMethods(Members).First(m => m.Name == method && m.GetParameters().Length == arguments.Length).Invoke(target, arguments);
        }

        /// <summary>A designer in a window of its own with the photo-and-caption template picked and its page drawn.</summary>
        static AutoDesignerPanel NewProject()
        {
            AutoDesignerPanel.Options.UseScaledPreview = false;
            SkinnedForm form = new SkinnedForm();
            form.ClientSize = new Size(1100, 800);
            AutoDesignerPanel panel = new AutoDesignerPanel(new VirtualHost());
            panel.Dock = DockStyle.Fill;
            form.ContainerPanel.Controls.Add(panel);
            form.Show();
            Call(panel, "PluginInformationFilled", panel, new PluginEventArgs(PhotoWithCaption));
            WaitForPage(panel);
            return panel;
        }

        static void WaitForPage(AutoDesignerPanel panel)
        {
            LayerPreviewBox box = Get<LayerPreviewBox>(panel, "layersLayout");
            DateTime end = DateTime.Now.AddSeconds(20);
            while (box.Image == null && DateTime.Now < end)
                Application.DoEvents();
            Assert.NotNull(box.Image);
        }

        /// <summary>Stops the drawing of pages and puts the window away.</summary>
        static void Put(AutoDesignerPanel panel)
        {
            panel.AbortAllOperations();
            DateTime end = DateTime.Now.AddMilliseconds(500);
            while (DateTime.Now < end)
                Application.DoEvents();
            panel.FindForm().Hide();
        }

        static void Redraw(AutoDesignerPanel panel)
        {
            Get<LayerPreviewBox>(panel, "layersLayout").Image = null;
            Call(panel, "ProcessPage");
            WaitForPage(panel);
        }

        static string[] ListedPages(AutoDesignerPanel panel)
        {
            return Get<ListView>(panel, "lvwPages").Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text).ToArray();
        }

        static void Select(AutoDesignerPanel panel, int index)
        {
            ListView list = Get<ListView>(panel, "lvwPages");
            foreach (ListViewItem item in list.Items)
                item.Selected = item.Index == index;
        }

        /// <summary>Runs the action while the message boxes it shows are answered; returns their titles.</summary>
        static List<string> Answering(string answer, Action action)
        {
            List<string> asked = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Dranefen.GUI.MessageBox box in Application.OpenForms.OfType<Dranefen.GUI.MessageBox>().Where(f => f.Visible).ToList())
                {
                    asked.Add(box.Title);
                    box.Buttons.First(b => b.Text == answer).PerformClick();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return asked;
        }

        static string RedPhoto()
        {
            string file = Path.Combine(Path.GetTempPath(), "visions-panel-" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap photo = new Bitmap(300, 200))
            {
                using (Graphics g = Graphics.FromImage(photo))
                    g.Clear(Color.Red);
                photo.Save(file, ImageFormat.Png);
            }
            return file;
        }

        [Fact]
        public void APickedTemplateStartsAnUnsavedProjectOfItsFirstPages()
        {
            AutoDesignerPanel panel = NewProject();
            Assert.Equal(new[] { "1 Page" }, ListedPages(panel));
            Assert.True(panel.HasUnsavedChanges());
            Assert.Equal(new Size(800, 600), Get<LayerPreviewBox>(panel, "layersLayout").Image.Size);
            Assert.Equal(new[] { "photo", "caption" }, Get<LayerPreviewBox>(panel, "layersLayout").GetLayoutPage().Layers.Select(l => l.Key));
            Put(panel);
        }

        [Fact]
        public void DuplicatedMovedAndRemovedPagesAreListedInTheOrderOfTheProject()
        {
            AutoDesignerPanel panel = NewProject();
            PagesContainer pages = Get<PagesContainer>(panel, "currentPages");
            pages[0].Title = "First";
            Select(panel, 0);
            Call(panel, "tsmiDuplicatePages_Click", panel, EventArgs.Empty);
            pages[1].Title = "Second";
            Call(panel, "OrderThePagesCards");
            Assert.Equal(new[] { "1 First", "2 Second" }, ListedPages(panel));
            Assert.NotSame(pages[0].Layers["caption"], pages[1].Layers["caption"]);

            Select(panel, 0);
            Call(panel, "MoveDown_Click", panel, EventArgs.Empty);
            Assert.Equal(new[] { "1 Second", "2 First" }, ListedPages(panel));
            Assert.Equal(new[] { "Second", "First" }, pages.Select(p => p.Title));

            Select(panel, 0);
            Assert.Equal(new[] { "Remove pages" }, Answering("Yes", () => Call(panel, "RemovePages")));
            Assert.Equal(new[] { "1 First" }, ListedPages(panel));
            Assert.Equal(new[] { "First" }, pages.Select(p => p.Title));
            Assert.Equal("Page 1: First", Get<Label>(panel, "labPages").Text);
            Put(panel);
        }

        [Fact]
        public void TheAddPagesDialogGivesTheKindOrThePageToCopyTheCountAndThePlace()
        {
            PagesContainer pages = new PagesContainer();
            PhotoWithCaption.FillDefaultPages(pages, null);
            using (PageInsertDialog dialog = new PageInsertDialog(PhotoWithCaption.PageTypes, pages))
            {
                Assert.Equal(PageInsertDialog.PageSourceKind.Customizable, dialog.GetSourceKind());
                Assert.Equal("photo", dialog.GetSelectedPageType().Key);
                Assert.Equal(PageInsertDialog.InsertPosition.Below, dialog.GetInsertPosition());
                ((Dranefen.GUI.RadioButton)dialog.Controls.Find("copyPageRadio", true)[0]).Checked = true;
                ((Dranefen.GUI.RadioButton)dialog.Controls.Find("aboveRadio", true)[0]).Checked = true;
                ((NumericUpDown)dialog.Controls.Find("countUpDown", true)[0]).Value = 3;
                Assert.Equal(PageInsertDialog.PageSourceKind.Copy, dialog.GetSourceKind());
                Assert.Same(pages[0], dialog.GetSelectedPage());
                Assert.Equal(PageInsertDialog.InsertPosition.Above, dialog.GetInsertPosition());
                Assert.Equal(3, dialog.GetAddCount());
            }
            using (PageInsertDialog dialog = new PageInsertDialog(PhotoWithCaption.PageTypes, new PagesContainer()))
                Assert.False(dialog.Controls.Find("copyPageRadio", true)[0].Enabled);
        }

        [Fact]
        public void APhotoDroppedOnThePhotoLayerIsDrawnInItAndZoomKeysZoomThePage()
        {
            AutoDesignerPanel panel = NewProject();
            LayerPreviewBox box = Get<LayerPreviewBox>(panel, "layersLayout");
            Page page = box.GetLayoutPage();
            Rectangle bounds = box.GetLayerBounds(page.Layers["photo"]);
            Rectangle caption = box.GetLayerBounds(page.Layers["caption"]);
            Assert.True(bounds.Bottom < caption.Top && bounds.Width == caption.Width, bounds + " " + caption);
            Point drop = box.PointToScreen(new Point(bounds.Left + 5, bounds.Top + 5));
            string photo = RedPhoto();
            DragEventArgs args = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { photo }), 0, drop.X, drop.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            Call(box, "OnDragDrop", args);

            Assert.Equal(photo, Assert.IsType<PhotoItemConfig>(page.Layers["photo"].Configuration).SourceFile);
            Assert.Equal("caption", Assert.Single(Call(box, "GetLayersAt", new Point(caption.Left + 5, caption.Top + 5)) as List<Layer>).MetaData.Key);
            Redraw(panel);
            Assert.Equal(Color.Red.ToArgb(), box.Image.GetPixel(400, 250).ToArgb());

            float zoom = box.Zoom;
            panel.OnKeyDownPreview(new KeyEventArgs(Keys.Control | Keys.Add));
            Assert.Equal(zoom * 2f, box.Zoom);
            panel.OnKeyDownPreview(new KeyEventArgs(Keys.Control | Keys.Subtract));
            Assert.Equal(zoom, box.Zoom);
            Put(panel);
        }

        [Fact]
        public void AProjectSavedByTheDesignerOpensAgainWithItsTemplateAndPages()
        {
            AutoDesignerPanel panel = NewProject();
            PagesContainer pages = Get<PagesContainer>(panel, "currentPages");
            pages[0].Layers["caption"].Configuration = new TextItemConfig("Saved caption", new Font("Arial", 20), Color.Black, new StringFormat());
            Select(panel, 0);
            Call(panel, "tsmiDuplicatePages_Click", panel, EventArgs.Empty);
            string file = Path.Combine(Path.GetTempPath(), "visions-project-" + Guid.NewGuid().ToString("N") + ".tvap");
            Assert.True((bool)Call(panel, "PerformSaving", file));
            Assert.False(panel.HasUnsavedChanges());
            Put(panel);

            SkinnedForm form = new SkinnedForm();
            AutoDesignerPanel opened = new AutoDesignerPanel(new VirtualHost());
            form.ContainerPanel.Controls.Add(opened);
            form.Show();
            Assert.Empty(Answering("OK", () => opened.OpenTemplateFile(file)));
            Assert.Same(PhotoWithCaption, Get<AutoDesignerPluginBase>(opened, "currentPlugin"));
            Assert.Equal(new[] { "1 Page", "2 Page" }, ListedPages(opened));
            Assert.Equal("Saved caption", ((TextItemConfig)Get<PagesContainer>(opened, "currentPages")[0].Layers["caption"].Configuration).Text);
            Assert.False(opened.HasUnsavedChanges());
            Put(opened);
        }

        [Fact]
        public void PagesAskedForPrintingAreRenderedWithTheirPhotos()
        {
            AutoDesignerPanel panel = NewProject();
            Page page = Get<PagesContainer>(panel, "currentPages")[0];
            page.Layers["photo"].Configuration = new PhotoItemConfig(RedPhoto(), Rectangle.Empty, RotateType.None, FlipType.None);
            Dranefen.GUI.Dialogs.PrintPreviewDialog.ImageRequestEventArgs request = new Dranefen.GUI.Dialogs.PrintPreviewDialog.ImageRequestEventArgs(page, 0, 0, true);
            Call(panel, "BatchPrintPreviewDialog_ImageRequest", panel, request);
            Assert.Equal(new Size(800, 600), request.Image.Size);
            Assert.Equal(Color.Red.ToArgb(), request.Image.GetPixel(400, 250).ToArgb());
            Assert.True(request.DisposeOnFinish);
            Put(panel);
        }

        [Fact]
        public void ThePagesButtonsStartOnAllPagesWhenThereAreSeveralAndTheSizeOnTheTask()
        {
            TemplateGlobalParameters template = PhotoWithCaption.TemplateGlobalParameters;
            using (PrintScaleControl several = new PrintScaleControl(template, false, true, DisplayOptions.Send))
            {
                Assert.Equal(PageScope.AllPages, several.GetPushedButton());
                Assert.Equal(DisplayOptions.WebSurfaceSize, several.GetScaleChoice());
                Assert.Equal(template.WebSurfaceSizeRatio, several.GetScaleRatio());
            }
            using (PrintScaleControl one = new PrintScaleControl(template, false, false, DisplayOptions.Print))
            {
                Assert.Equal(PageScope.CurrentPage, one.GetPushedButton());
                Assert.Equal(DisplayOptions.PrinterSurfaceSize, one.GetScaleChoice());
            }
        }

        [Fact]
        public void ClosingAProjectWithChangesAsksAndCancelKeepsIt()
        {
            AutoDesignerPanel panel = NewProject();
            Assert.Equal(new[] { "Templates" }, Answering("Cancel", () => Assert.False(panel.TryCloseTemplate())));
            Assert.NotNull(Get<PagesContainer>(panel, "currentPages"));
            Assert.Equal(new[] { "Templates" }, Answering("No", () => Assert.True(panel.TryCloseTemplate())));
            Assert.Null(Get<PagesContainer>(panel, "currentPages"));
            Assert.False(panel.HasUnsavedChanges());
            Put(panel);
        }

        [Fact]
        public void AFileThatIsNotAProjectIsReportedAndNothingIsOpened()
        {
            SkinnedForm form = new SkinnedForm();
            AutoDesignerPanel panel = new AutoDesignerPanel(new VirtualHost());
            form.ContainerPanel.Controls.Add(panel);
            form.Show();
            string file = Path.Combine(Path.GetTempPath(), "visions-notes-" + Guid.NewGuid().ToString("N") + ".tvap");
            File.WriteAllText(file, "just some notes");
            Assert.Equal(new[] { "Error" }, Answering("OK", () => panel.OpenTemplateFile(file)));
            Assert.Null(Get<PagesContainer>(panel, "currentPages"));
            Assert.False(panel.HasUnsavedChanges());
            Put(panel);
        }
    }
}
