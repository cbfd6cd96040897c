using System.Drawing;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// Parameters of one drawing of a page: the scale it is drawn at.
    /// </summary>
    public class ProcessParameters
    {
        private double m_ScalingFactor = 1d;
        private Size m_ScaledSurfaceSize;

        /// <summary>
        /// Gets or sets the factor the page is scaled by.
        /// </summary>
        public double ScalingFactor
        {
            get { return m_ScalingFactor; }
            set { m_ScalingFactor = value; }
        }

        /// <summary>
        /// Gets or sets the size of the page once scaled.
        /// </summary>
        public Size ScaledSurfaceSize
        {
            get { return m_ScaledSurfaceSize; }
            set { m_ScaledSurfaceSize = value; }
        }
    }
}
