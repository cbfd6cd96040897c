using System;
using System.Drawing;
using System.IO;
using System.Linq;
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
