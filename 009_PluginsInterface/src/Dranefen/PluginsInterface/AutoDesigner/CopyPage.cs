namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// A page that shows another page as it is: it has no layers of its own.
    /// </summary>
    public class CopyPage : Page
    {
        private Page m_CopyOf;

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyPage"/> class.
        /// </summary>
        /// <param name="copyOf">The page shown.</param>
        public CopyPage(Page copyOf)
            : base(copyOf.Type, copyOf.Title, copyOf.Layers)
        {
            m_CopyOf = copyOf;
        }

        /// <summary>
        /// Gets the page shown.
        /// </summary>
        public Page CopyOf
        {
            get { return m_CopyOf; }
        }
    }
}
