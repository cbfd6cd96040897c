using System;

namespace Dranefen.Showroom {
    public sealed partial class ThumbnailsDropEventArgs : EventArgs {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThumbnailsDropEventArgs"/> class.
        /// </summary>
        /// <param name="destinationBoard">The destination board.</param>
        /// <param name="draggedItems">The dragged items.</param>
        public ThumbnailsDropEventArgs(Board destinationBoard, ReferencedThumbnailCollection draggedItems) {
            board = destinationBoard;
            this.draggedItems = draggedItems;
        }
    }
}
