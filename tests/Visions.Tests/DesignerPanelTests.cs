using System;
using Dranefen.Plugins.AutoDesigner;
using Dranefen.PluginServices;
using Dranefen.PluginsInterface.AutoDesigner;
using Xunit;

namespace Visions.Tests
{
    /// <summary>
    /// The designer's choice of pages and size for printing and sending.
    /// </summary>
    public class DesignerPanelTests
    {
        static AutoDesignerPluginBase PhotoWithCaption
        {
            get { return (PluginsManager.AutoDesignerPlugins[new Guid("0c1f5a52-6a4e-4c1e-9b57-3f2d8a6e4b11")] as AutoDesignerPluginController).Instance; }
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
    }
}
