/*
 * Wraps one StatsOptions value given at construction and exposes it through a read-only property.
 */
using Flags;

namespace ImageTypes
{
    internal class ImageTypeHolder
    {
        private StatsOptions imageTypes;

        public ImageTypeHolder(StatsOptions imageTypes)
        {
            this.imageTypes = imageTypes;
        }

        public StatsOptions ImageTypes => this.imageTypes;
    }
}
