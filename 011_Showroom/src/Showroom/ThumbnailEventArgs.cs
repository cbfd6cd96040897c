using System;

namespace Dranefen.Showroom {
    /// <summary>
    /// Defines event arguments that hold a thumbnail.
    /// </summary>
    public sealed class ThumbnailEventArgs : EventArgs {
        private Thumbnail thumbnail;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThumbnailEventArgs"/> class.
        /// </summary>
        /// <param name="thumbnail">The thumbnail.</param>
        public ThumbnailEventArgs(Thumbnail thumbnail) {
            this.thumbnail = thumbnail;
        }

        /// <summary>
        /// Gets the thumbnail.
        /// </summary>
        /// <value>The thumbnail.</value>
        public Thumbnail Thumbnail {
            get { return thumbnail; }
        }
    }
}
