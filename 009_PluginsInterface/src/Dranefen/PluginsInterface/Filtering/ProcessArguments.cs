using System.Drawing;

namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// Describes a filtering run: the filtered regions and the number of threads.
    /// </summary>
    public sealed class ProcessArguments
    {
        private Rectangle[] m_Bounds;
        private int m_TotalThreads;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessArguments"/> class.
        /// </summary>
        /// <param name="bounds">The filtered regions, in bitmap coordinates.</param>
        /// <param name="threads">The number of threads the regions are split between.</param>
        public ProcessArguments(Rectangle[] bounds, int threads)
        {
            m_Bounds = bounds;
            m_TotalThreads = threads;
        }

        /// <summary>
        /// Gets the filtered regions, in bitmap coordinates.
        /// </summary>
        public Rectangle[] Bounds { get { return m_Bounds; } }

        /// <summary>
        /// Gets the number of threads the regions are split between.
        /// </summary>
        public int TotalThreads { get { return m_TotalThreads; } }
    }
}
