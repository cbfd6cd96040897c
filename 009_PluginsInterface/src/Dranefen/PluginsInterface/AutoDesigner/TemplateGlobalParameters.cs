using System.Drawing;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// Parameters shared by all pages of a template.
    /// </summary>
    public class TemplateGlobalParameters
    {
        private Size m_SurfaceSize;

        /// <summary>
        /// Gets or sets the size of a page, in pixels at natural scale.
        /// </summary>
        public Size SurfaceSize
        {
            get { return m_SurfaceSize; }
            set { m_SurfaceSize = value; }
        }
    }
}
