using System.Drawing;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// The result of drawing an <see cref="Item"/>: a bitmap and where it is placed on the page.
    /// </summary>
    public class TargetSurface
    {
        private Bitmap m_Surface;
        private Point m_Location;

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetSurface"/> class.
        /// </summary>
        /// <param name="surface">The drawn bitmap.</param>
        /// <param name="location">Where the bitmap is placed on the page.</param>
        public TargetSurface(Bitmap surface, Point location)
        {
            m_Surface = surface;
            m_Location = location;
        }

        /// <summary>
        /// Gets the drawn bitmap.
        /// </summary>
        public Bitmap Surface { get { return m_Surface; } }

        /// <summary>
        /// Gets where the bitmap is placed on the page.
        /// </summary>
        public Point Location { get { return m_Location; } }
    }
}
