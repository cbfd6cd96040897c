/*
 * Plugin parameters holding a float scale and two byte bounds, so each bound is limited to 0
 * through 255 by its type.
 */
using Dranefen.PluginsInterface;

namespace Measurements
{
    /// <summary>
    /// Parameters of the searching plugin.
    /// </summary>
    internal sealed class Measurement : PluginParameters
    {
        private float scale;
        private byte lowerBound;
        private byte upperBound;

        /// <summary>
        /// The setter is private and nothing in the class calls it, so only this class could change
        /// the bound.
        /// </summary>
        public byte LowerBound
        {
            get { return this.lowerBound; }
            private set { this.lowerBound = value; }
        }
        public byte UpperBound
        {
            get { return this.upperBound; }
            private set { this.upperBound = value; }
        }
        public float Scale => this.scale;
    }
}
