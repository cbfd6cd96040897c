using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Dranefen.Imaging;
using Dranefen.Plugins.AutoDesigner;
using Dranefen.PluginServices;
using Dranefen.PluginServices.AutoDesigner;
using Dranefen.PluginsInterface.AutoDesigner;
using Xunit;

namespace Visions.Tests
{
    public class DesignerPhotoTests
    {
        static AutoDesignerPluginBase Template(string guid)
        {
            return (PluginsManager.AutoDesignerPlugins[new Guid(guid)] as AutoDesignerPluginController).Instance;
        }

        static AutoDesignerPluginBase PhotoWithCaption { get { return Template("0c1f5a52-6a4e-4c1e-9b57-3f2d8a6e4b11"); } }

        static string RedPhoto()
        {
            string file = Path.Combine(Path.GetTempPath(), "visions-red-" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap photo = new Bitmap(300, 200))
            {
                using (Graphics g = Graphics.FromImage(photo))
                    g.Clear(Color.Red);
                photo.Save(file, ImageFormat.Png);
            }
            return file;
        }

        static Bitmap Render(AutoDesignerPluginBase plugin, Page page)
        {
            AutoDesignerProcessor processor = new AutoDesignerProcessor();
            ManualResetEvent done = new ManualResetEvent(false);
            Bitmap result = null;
            Exception failure = null;
            processor.ProcessFinished += (s, e) => { result = e.Result[page]; done.Set(); };
            processor.ProcessFailed += (s, e) => { failure = e.Exception; done.Set(); };
            processor.ProcessPage(plugin, page, null, 1d);
            Assert.True(done.WaitOne(20000));
            if (failure != null) throw new Exception("The page was not drawn", failure);
            return result;
        }

        [Fact]
        public void TheTemplateGivesItsPagesAndLayers()
        {
            PagesContainer pages = new PagesContainer();
            PhotoWithCaption.FillDefaultPages(pages, null);
            Page page = Assert.Single(pages);
            Assert.Equal("Page", page.Title);
            Assert.Equal(new[] { "photo", "caption" }, page.Layers.Select(l => l.Key));
            PhotoItem photo = Assert.IsType<PhotoItem>(page.Layers["photo"].Item);
            Assert.Equal(new Size(720, 420), photo.NaturalSize);
            Assert.Equal(new PointF(760, 460), photo.TargetPoints[2]);
            Assert.Null(page.Layers["photo"].Configuration);
            Assert.Equal(new RectangleF(0, 0, 720, 80), Assert.IsType<TextItem>(page.Layers["caption"].Item).TextArea);
            Assert.Equal("Caption", Assert.IsType<TextItemConfig>(page.Layers["caption"].Configuration).Text);

            CalendarsPopularPhotoSetTemplateParameters months = new CalendarsPopularPhotoSetTemplateParameters();
            months.CultureLCID = CultureInfo.GetCultureInfo("en-US").LCID;
            months.StartYear = months.EndYear = 2030;
            months.StartMonth = 3;
            months.EndMonth = 5;
            PagesContainer calendar = new PagesContainer();
            Template("7e4b2d90-3c8a-4f61-a2d5-9b0e6c1f8a37").FillDefaultPages(calendar, months);
            Assert.Equal(new[] { "Cover", "March 2030", "April 2030", "May 2030" }, calendar.Select(p => p.Title));
            Assert.Equal("April 2030", ((TextItemConfig)calendar[2].Layers["month"].Configuration).Text);
            Assert.NotSame(calendar[1].Layers["photo"], calendar[2].Layers["photo"]);
        }

        [Fact]
        public void ARenderedPageHasThePhotoWhereThePhotoLayerSitsAndTheTextUnderIt()
        {
            PagesContainer pages = new PagesContainer();
            PhotoWithCaption.FillDefaultPages(pages, null);
            Page page = pages[0];
            page.Layers["photo"].Configuration = new PhotoItemConfig(RedPhoto(), Rectangle.Empty, RotateType.None, FlipType.None);
            Bitmap result = Render(PhotoWithCaption, page);

            Assert.Equal(new Size(800, 600), result.Size);
            // the 3:2 photo fits the 720x420 area at 630x420, centred in it
            Assert.Equal(Color.Red.ToArgb(), result.GetPixel(400, 250).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), result.GetPixel(100, 60).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), result.GetPixel(700, 440).ToArgb());
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(60, 250).ToArgb());
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(20, 20).ToArgb());
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(400, 590).ToArgb());
            int dark = 0;
            for (int y = 480; y < 560; y++)
                for (int x = 300; x < 500; x++)
                    if (result.GetPixel(x, y).GetBrightness() < 0.3f) dark++;
            Assert.True(dark > 300, dark + " dark pixels in the caption");
        }
        [Fact]
        public void APhotoLayerIsSavedAndLoadedWithItsPhoto()
        {
            PagesContainer pages = new PagesContainer();
            PhotoWithCaption.FillDefaultPages(pages, null);
            string photo = RedPhoto();
            pages[0].Layers["photo"].Configuration = new PhotoItemConfig(photo, new Rectangle(10, 20, 90, 60), RotateType.RotateBy90Degrees, FlipType.Vertical);
            string file = Path.GetTempFileName();
            new TemplateUserState(new Guid("0c1f5a52-6a4e-4c1e-9b57-3f2d8a6e4b11"), null, pages).Save(file);

            TemplateUserState loaded = TemplateUserState.Load(file);
            Assert.Null(loaded.PluginParams);
            PhotoItemConfig config = Assert.IsType<PhotoItemConfig>(Assert.Single(loaded.Pages).Layers["photo"].Configuration);
            Assert.Equal(photo, config.SourceFile);
            Assert.Equal(new Rectangle(10, 20, 90, 60), config.SourceRectangle);
            Assert.Equal(RotateType.RotateBy90Degrees, config.Rotation);
            Assert.Equal(FlipType.Vertical, config.Flip);
            Assert.IsType<PhotoItem>(loaded.Pages[0].Layers["photo"].Item);
        }
    }
}
