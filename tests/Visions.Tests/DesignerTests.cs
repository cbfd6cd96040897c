using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Dranefen.Plugins.AutoDesigner;
using Dranefen.PluginServices;
using Dranefen.PluginServices.AutoDesigner;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;
using Xunit;

namespace Visions.Tests
{
    public class DesignerTests
    {
        const string TextTemplate = @"<template>
  <title>Two captions</title><type>Tests</type><category>Texts</category>
  <size>200, 100</size>
  <pagetype key='text' title='Text page'>
    <layer key='top' item='text' config='textconfig' title='Top' category='Text'>
      <location>0, 0; 200, 0; 200, 50; 0, 50</location><area>0, 0, 200, 50</area>
      <config><Text>Top</Text><font name='Arial' size='20' style='Bold' /><Color>#000000</Color>
        <TextFormat alignment='Center' lineAlignment='Center' /></config>
    </layer>
    <layer key='bottom' item='text' config='textconfig' title='Bottom' category='Text'>
      <location>0, 50; 200, 50; 200, 100; 0, 100</location><area>0, 0, 200, 50</area>
      <config><Text>Bottom</Text><font name='Arial' size='20' /><Color>#000000</Color></config>
    </layer>
  </pagetype>
  <page type='text' title='First' />
</template>";

        static readonly Guid TextTemplateGuid = new Guid("3d0c6f1e-5b7a-4e2f-8c91-0a4b6d2e7f13");

        static AutoDesignerPluginBase TextTemplatePlugin()
        {
            AutoDesignerPluginController controller = PluginsManager.AutoDesignerPlugins[TextTemplateGuid] as AutoDesignerPluginController;
            if (controller != null) return controller.Instance;
            string folder = Path.Combine(Path.GetTempPath(), "visions-template-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "text.xml"), TextTemplate);
            string controllerFile = Path.Combine(folder, "text.controller.xml");
            File.WriteAllText(controllerFile, "<XmlBaseController templateFile='text.xml' PluginGuid='" + TextTemplateGuid + "' />");
            controller = new XmlBasedController(controllerFile);
            PluginsManager.AutoDesignerPlugins.Add(controller);
            return controller.Instance;
        }

        static Bitmap Render(AutoDesignerPluginBase plugin, Page page, double scale, LayerSurfaceCache cache = null)
        {
            AutoDesignerProcessor processor = new AutoDesignerProcessor();
            if (cache != null)
            {
                processor.RequestLayerFromCache += (s, e) => { if (cache.Contains(e.Layer, scale)) e.CachedResult = cache.Get(e.Layer, scale); };
                processor.TrySavingLayerToCache += (s, e) => { cache.Add(e.Layer, scale, e.ResultSurface); e.Saved = true; };
            }
            ManualResetEvent done = new ManualResetEvent(false);
            Bitmap result = null;
            Exception failure = null;
            processor.ProcessFinished += (s, e) => { result = e.Result[page]; done.Set(); };
            processor.ProcessFailed += (s, e) => { failure = e.Exception; done.Set(); };
            processor.ProcessPage(plugin, page, null, scale);
            Assert.True(done.WaitOne(20000));
            if (failure != null) throw new Exception("The page was not drawn", failure);
            return result;
        }

        static int DarkPixels(Bitmap bitmap, Rectangle area)
        {
            int count = 0;
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f) count++;
            return count;
        }

        [Fact]
        public void TheShippedTemplatesAreListedByTypeAndCategory()
        {
            CategorizedPluginControllers plugins = PluginsManager.AutoDesignerPlugins;
            Assert.Contains("Photo pages", plugins.GetTypes());
            Assert.Contains("Calendars", plugins.GetTypes());
            Assert.Equal(new[] { "Simple" }, plugins.GetCategories("Photo pages"));
            AutoDesignerPluginBase calendar = (plugins[new Guid("7e4b2d90-3c8a-4f61-a2d5-9b0e6c1f8a37")] as AutoDesignerPluginController).Instance;
            Assert.Equal("Photo calendar", calendar.Title);
            Assert.Equal(new Size(600, 800), calendar.TemplateGlobalParameters.SurfaceSize);
            Assert.Equal(new[] { "cover", "month" }, calendar.PageTypes.Select(t => t.Key));
            Assert.NotNull(calendar.PreviewImage);
        }

        [Fact]
        public void PagesKeepTheOrderTheyAreAddedDuplicatedRemovedAndMovedIn()
        {
            AutoDesignerPluginBase plugin = TextTemplatePlugin();
            PagesContainer pages = new PagesContainer();
            plugin.FillDefaultPages(pages, null);
            Page first = pages[0];
            Page second = plugin.GenerateCustomPage(plugin.PageTypes[0]);
            second.Title = "Second";
            pages.InsertPageAfter(second, 0);
            Page third = second.Clone();
            third.Title = "Third";
            pages.InsertPageAfter(third, 1);
            Page copy = new CopyPage(first);
            pages.InsertPageBefore(copy, 0);
            Assert.Equal(new[] { first, first, second, third }, pages.Select(p => p is CopyPage ? ((CopyPage)p).CopyOf : p));
            Assert.Equal(0, pages.IndexOf(copy));

            Assert.NotSame(second.Layers["top"], third.Layers["top"]);
            third.Layers["top"].Configuration = new TextItemConfig("Changed", new Font("Arial", 10), Color.Red, new StringFormat());
            Assert.Equal("Top", ((TextItemConfig)second.Layers["top"].Configuration).Text);

            pages.Swap(third, second);
            pages.Swap(first, copy);
            Assert.Equal(new[] { first, copy, third, second }, pages);
            pages.RemovePage(copy);
            pages.RemovePage(second);
            Assert.Equal(new[] { first, third }, pages);
            Assert.Equal(2, pages.Count);
        }

        [Fact]
        public void ATextLayerIsDrawnWhereItSits()
        {
            AutoDesignerPluginBase plugin = TextTemplatePlugin();
            Page page = plugin.GenerateCustomPage(plugin.PageTypes[0]);
            page.Layers["bottom"].Configuration = new TextItemConfig("", new Font("Arial", 20), Color.Black, new StringFormat());
            Bitmap result = Render(plugin, page, 1d);
            Assert.Equal(new Size(200, 100), result.Size);
            Assert.True(DarkPixels(result, new Rectangle(60, 5, 80, 40)) > 40);
            Assert.Equal(0, DarkPixels(result, new Rectangle(0, 50, 200, 50)));

            Bitmap half = Render(plugin, page, 0.5d);
            Assert.Equal(new Size(100, 50), half.Size);
            Assert.Equal(0, DarkPixels(half, new Rectangle(0, 25, 100, 25)));
        }

        [Fact]
        public void ALayerKeptInTheCacheIsDrawnFromItUntilItIsRemoved()
        {
            AutoDesignerPluginBase plugin = TextTemplatePlugin();
            Page page = plugin.GenerateCustomPage(plugin.PageTypes[0]);
            LayerSurfaceCache cache = new LayerSurfaceCache(64L * 1024 * 1024);
            Render(plugin, page, 1d, cache).Dispose();
            Assert.True(cache.Contains(page.Layers["top"], 1d));
            Assert.False(cache.Contains(page.Layers["top"], 0.5d));

            page.Layers["top"].Configuration = new TextItemConfig("", new Font("Arial", 20), Color.Black, new StringFormat());
            Assert.True(DarkPixels(Render(plugin, page, 1d, cache), new Rectangle(60, 5, 80, 40)) > 40);
            cache.Remove(page.Layers["top"], 1d);
            Assert.Equal(0, DarkPixels(Render(plugin, page, 1d, cache), new Rectangle(0, 0, 200, 50)));
        }

        [Fact]
        public void AProjectIsSavedAndLoadedAsItWas()
        {
            AutoDesignerPluginBase plugin = TextTemplatePlugin();
            PagesContainer pages = new PagesContainer();
            plugin.FillDefaultPages(pages, null);
            Page second = plugin.GenerateCustomPage(plugin.PageTypes[0]);
            second.Title = "Second page";
            second.FlipHorizontally = true;
            second.Layers["bottom"].Visible = false;
            StringFormat rightToLeft = new StringFormat(StringFormatFlags.DirectionRightToLeft);
            rightToLeft.Alignment = StringAlignment.Far;
            second.Layers["top"].Configuration = new TextItemConfig("Hello", new Font("Arial", 14, FontStyle.Italic), Color.Blue, rightToLeft,
                true, new Point(3, 4), Color.Gray);
            pages.AddPage(second);
            pages.AddPage(new CopyPage(second));
            CalendarsPopularPhotoSetTemplateParameters parameters = new CalendarsPopularPhotoSetTemplateParameters();
            parameters.StartYear = 2030;
            parameters.EndMonth = 6;

            string file = Path.GetTempFileName();
            new TemplateUserState(TextTemplateGuid, parameters, pages).Save(file);
            TemplateUserState loaded = TemplateUserState.Load(file);

            Assert.Equal(TextTemplateGuid, loaded.PluginGuid);
            CalendarsPopularPhotoSetTemplateParameters loadedParameters = Assert.IsType<CalendarsPopularPhotoSetTemplateParameters>(loaded.PluginParams);
            Assert.Equal(2030, loadedParameters.StartYear);
            Assert.Equal(6, loadedParameters.EndMonth);
            Assert.Equal(3, loaded.Pages.Count);
            Assert.Equal(new[] { "First", "Second page", "Second page" }, loaded.Pages.Select(p => p.Title));
            Assert.Same(loaded.Pages[1], Assert.IsType<CopyPage>(loaded.Pages[2]).CopyOf);
            Page page = loaded.Pages[1];
            Assert.True(page.FlipHorizontally);
            Assert.False(page.FlipVertically);
            Assert.False(page.Layers["bottom"].Visible);
            TextItemConfig text = Assert.IsType<TextItemConfig>(page.Layers["top"].Configuration);
            Assert.Equal("Hello", text.Text);
            Assert.Equal(14f, text.Font.Size);
            Assert.Equal(FontStyle.Italic, text.Font.Style);
            Assert.Equal(Color.Blue.ToArgb(), text.Color.ToArgb());
            Assert.Equal(StringAlignment.Far, text.TextFormat.Alignment);
            Assert.True((text.TextFormat.FormatFlags & StringFormatFlags.DirectionRightToLeft) != 0);
            Assert.True(text.Shadowed);
            Assert.Equal(new Point(3, 4), text.ShadowOffset);
            Assert.Equal("Top", ((TextItemConfig)loaded.Pages[0].Layers["top"].Configuration).Text);
        }

        [Fact]
        public void TheCalendarsSettingsEditorGivesTheMonthsOfThisYear()
        {
            AutoDesignerPluginBase calendar = (PluginsManager.AutoDesignerPlugins[new Guid("7e4b2d90-3c8a-4f61-a2d5-9b0e6c1f8a37")] as AutoDesignerPluginController).Instance;
            using (PluginSettingsEditor editor = calendar.CreateSettingsDialog())
            {
                CalendarsPopularPhotoSetTemplateParameters parameters = Assert.IsType<CalendarsPopularPhotoSetTemplateParameters>(editor.Parameters);
                Assert.Equal(DateTime.Today.Year, parameters.StartYear);
                Assert.Equal(DateTime.Today.Year, parameters.EndYear);
                Assert.Equal(1, parameters.StartMonth);
                Assert.Equal(12, parameters.EndMonth);
            }
            Assert.Null(TextTemplatePlugin().CreateSettingsDialog());
        }

        [Fact]
        public void AFileThatIsNotAProjectIsRefused()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<notes>not a project</notes>");
            Assert.Throws<InvalidDataException>(() => TemplateUserState.Load(file));
            File.WriteAllText(file, "plain text");
            Assert.Throws<InvalidDataException>(() => TemplateUserState.Load(file));
        }
    }
}
