using System.Drawing.Printing;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// How the pages of a template are printed: orientation, paper and resolution.
    /// </summary>
    public class PrintSetting
    {
        private bool m_Landscape;
        private PaperSize m_PaperSize = new PaperSize("A4", 827, 1169);
        private PrintResolution m_Dpi = new PrintResolution();

        /// <summary>
        /// Gets or sets whether the pages are printed across the paper.
        /// </summary>
        public bool Landscape
        {
            get { return m_Landscape; }
            set { m_Landscape = value; }
        }

        /// <summary>
        /// Gets or sets the paper the pages are printed on.
        /// </summary>
        public PaperSize PaperSize
        {
            get { return m_PaperSize; }
            set { m_PaperSize = value; }
        }

        /// <summary>
        /// Gets the resolution a page is printed at.
        /// </summary>
        public PrintResolution Dpi
        {
            get { return m_Dpi; }
        }
    }

    /// <summary>
    /// Dots per inch across and down.
    /// </summary>
    public class PrintResolution
    {
        private float m_HorizontalResolution = 300f;
        private float m_VerticalResolution = 300f;

        /// <summary>
        /// Gets or sets the dots per inch across.
        /// </summary>
        public float HorizontalResolution
        {
            get { return m_HorizontalResolution; }
            set { m_HorizontalResolution = value; }
        }

        /// <summary>
        /// Gets or sets the dots per inch down.
        /// </summary>
        public float VerticalResolution
        {
            get { return m_VerticalResolution; }
            set { m_VerticalResolution = value; }
        }
    }
}
