using System.Drawing;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// Parameters shared by all pages of a template.
    /// </summary>
    public class TemplateGlobalParameters
    {
        private Size m_SurfaceSize;
        private PrintSetting m_PrintSetting = new PrintSetting();
        private double m_WebSurfaceSizeRatio = 1d;
        private double m_PrinterSurfaceSizeRatio = 1d;

        /// <summary>
        /// Gets or sets the size of a page, in pixels at natural scale.
        /// </summary>
        public Size SurfaceSize
        {
            get { return m_SurfaceSize; }
            set { m_SurfaceSize = value; }
        }

        /// <summary>
        /// Gets how the pages are printed.
        /// </summary>
        public PrintSetting PrintSetting
        {
            get { return m_PrintSetting; }
        }

        /// <summary>
        /// Gets or sets the scale of a page saved for the web.
        /// </summary>
        public double WebSurfaceSizeRatio
        {
            get { return m_WebSurfaceSizeRatio; }
            set { m_WebSurfaceSizeRatio = value; }
        }

        /// <summary>
        /// Gets or sets the scale of a page sent to the printer.
        /// </summary>
        public double PrinterSurfaceSizeRatio
        {
            get { return m_PrinterSurfaceSizeRatio; }
            set { m_PrinterSurfaceSizeRatio = value; }
        }
    }
}
