using System;

namespace Dranefen.Showroom {
    /// <summary>
    /// Defines event arguments that hold the source items of a drag-drop operation for the thumbnail.
    /// </summary>
    public sealed partial class ThumbnailsDropEventArgs : EventArgs {
        private Board board;
        private Thumbnail thumbnail;
        private ReferencedThumbnailCollection draggedItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThumbnailsDropEventArgs"/> class.
        /// </summary>
        /// <param name="destinationBoard">The destination board.</param>
        /// <param name="destinationThumbnail">The destination thumbnail.</param>
        /// <param name="draggedItems">The dragged items.</param>
        public ThumbnailsDropEventArgs(Board destinationBoard, Thumbnail destinationThumbnail, ReferencedThumbnailCollection draggedItems) :
            this(destinationBoard, draggedItems) {
            thumbnail = destinationThumbnail;
        }

        /// <summary>
        /// Gets the destination board.
        /// </summary>
        /// <value>The destination board.</value>
        public Board DestinationBoard {
            get { return board; }
        }

        /// <summary>
        /// Gets the destination thumbnail.
        /// </summary>
        /// <value>The destination thumbnail.</value>
        public Thumbnail DestinationThumbnail {
            get { return thumbnail; }
        }

        /// <summary>
        /// Gets the dragged items.
        /// </summary>
        /// <value>The dragged items.</value>
        public ReferencedThumbnailCollection DraggedItems {
            get { return draggedItems; }
        }
    }
}
