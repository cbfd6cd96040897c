/*
 * Wraps one LoadState value given at construction and exposes it read-only under the name
 * Orientation.
 */
using Common;

namespace idkDMVZkdWI3xmntb9
{
    internal class OrientationHolder
    {
        private LoadState orientation;

        public OrientationHolder(LoadState orientation)
        {
            this.orientation = orientation;
        }

        public LoadState Orientation => this.orientation;
    }
}
