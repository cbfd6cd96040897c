namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// A kind of page a template can make.
    /// </summary>
    public class PageType
    {
        private string m_Key;
        private string m_Title;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageType"/> class.
        /// </summary>
        /// <param name="key">The key of the type within its template.</param>
        /// <param name="title">The title shown to the user.</param>
        public PageType(string key, string title)
        {
            m_Key = key;
            m_Title = title;
        }

        /// <summary>
        /// Gets the key of the type within its template.
        /// </summary>
        public string Key
        {
            get { return m_Key; }
        }

        /// <summary>
        /// Gets the title shown to the user.
        /// </summary>
        public string Title
        {
            get { return m_Title; }
        }

        /// <summary>
        /// Returns the title.
        /// </summary>
        public override string ToString()
        {
            return m_Title;
        }
    }
}
