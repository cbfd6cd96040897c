namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// A page of a template, on which items are drawn.
    /// </summary>
    public class Page
    {
        private bool m_FlipHorizontally;
        private bool m_FlipVertically;

        /// <summary>
        /// Gets or sets whether the page is drawn mirrored left to right.
        /// </summary>
        public bool FlipHorizontally
        {
            get { return m_FlipHorizontally; }
            set { m_FlipHorizontally = value; }
        }

        /// <summary>
        /// Gets or sets whether the page is drawn mirrored top to bottom.
        /// </summary>
        public bool FlipVertically
        {
            get { return m_FlipVertically; }
            set { m_FlipVertically = value; }
        }
    }
}
