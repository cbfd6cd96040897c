using System.Collections.Generic;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// The pages of a template project, in order.
    /// </summary>
    public class PagesContainer : IEnumerable<Page>
    {
        private List<Page> m_Pages = new List<Page>();

        /// <summary>
        /// Gets the number of pages.
        /// </summary>
        public int Count
        {
            get { return m_Pages.Count; }
        }

        /// <summary>
        /// Gets the page at the given position.
        /// </summary>
        public Page this[int index]
        {
            get { return m_Pages[index]; }
        }

        /// <summary>
        /// Returns the position of the page, or -1.
        /// </summary>
        public int IndexOf(Page page)
        {
            return m_Pages.IndexOf(page);
        }

        /// <summary>
        /// Adds the page at the end.
        /// </summary>
        public void AddPage(Page page)
        {
            m_Pages.Add(page);
        }

        /// <summary>
        /// Removes the page.
        /// </summary>
        public void RemovePage(Page page)
        {
            m_Pages.Remove(page);
        }

        /// <summary>
        /// Inserts the page before the page at <paramref name="index"/> (at the end when there is none).
        /// </summary>
        public void InsertPageBefore(Page page, int index)
        {
            m_Pages.Insert(System.Math.Max(0, System.Math.Min(index, m_Pages.Count)), page);
        }

        /// <summary>
        /// Inserts the page after the page at <paramref name="index"/> (at the end when there is none).
        /// </summary>
        public void InsertPageAfter(Page page, int index)
        {
            InsertPageBefore(page, index + 1);
        }

        /// <summary>
        /// Exchanges the positions of two pages.
        /// </summary>
        public void Swap(Page first, Page second)
        {
            int firstIndex = m_Pages.IndexOf(first);
            int secondIndex = m_Pages.IndexOf(second);
            m_Pages[firstIndex] = second;
            m_Pages[secondIndex] = first;
        }

        /// <summary>
        /// Returns an enumerator over the pages, in order.
        /// </summary>
        public IEnumerator<Page> GetEnumerator()
        {
            return m_Pages.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_Pages.GetEnumerator();
        }
    }
}
