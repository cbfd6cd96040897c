using System;

namespace Dranefen.Showroom.Albums
{
    /// <summary>
    /// Album: a titled list of image files shown as a board
    /// </summary>
    public sealed class Album
    {
        /// <summary>
        /// Title of the album
        /// </summary>
        private string title;

        /// <summary>
        /// Description of the album
        /// </summary>
        private string description;

        /// <summary>
        /// Position of the album in the albums list
        /// </summary>
        private int index;

        /// <summary>
        /// Images of the album
        /// </summary>
        private AlbumImages images;

        private EventHandler infoChanged;
        private EventHandler imagesCleared;
        private EventHandler<AlbumImageEventArgs> imageAdded;
        private EventHandler<AlbumImageEventArgs> imageRemoved;

        /// <summary>
        /// Create an album
        /// </summary>
        /// <param name="title">Title</param>
        /// <param name="description">Description</param>
        /// <param name="index">Position in the albums list</param>
        public Album(string title, string description, int index)
        {
            this.title = title;
            this.description = description;
            this.index = index;
            this.images = new AlbumImages(this);
        }

        /// <summary>
        /// Title of the album
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set
            {
                this.title = value;
                this.OnInfoChanged();
            }
        }

        /// <summary>
        /// Description of the album
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set
            {
                this.description = value;
                this.OnInfoChanged();
            }
        }

        /// <summary>
        /// Position of the album in the albums list
        /// </summary>
        public int Index
        {
            get { return this.index; }
        }

        /// <summary>
        /// Images of the album
        /// </summary>
        public AlbumImages Images
        {
            get { return this.images; }
        }

        /// <summary>
        /// Add a handler of title and description changes
        /// </summary>
        public void AddInfoChangedHandler(EventHandler handler)
        {
            this.infoChanged += handler;
        }

        /// <summary>
        /// Remove a handler of title and description changes
        /// </summary>
        public void RemoveInfoChangedHandler(EventHandler handler)
        {
            this.infoChanged -= handler;
        }

        /// <summary>
        /// Add a handler of the images list being cleared
        /// </summary>
        public void AddImagesClearedHandler(EventHandler handler)
        {
            this.imagesCleared += handler;
        }

        /// <summary>
        /// Remove a handler of the images list being cleared
        /// </summary>
        public void RemoveImagesClearedHandler(EventHandler handler)
        {
            this.imagesCleared -= handler;
        }

        /// <summary>
        /// Add a handler of an image added
        /// </summary>
        public void AddImageAddedHandler(EventHandler<AlbumImageEventArgs> handler)
        {
            this.imageAdded += handler;
        }

        /// <summary>
        /// Remove a handler of an image added
        /// </summary>
        public void RemoveImageAddedHandler(EventHandler<AlbumImageEventArgs> handler)
        {
            this.imageAdded -= handler;
        }

        /// <summary>
        /// Add a handler of an image removed
        /// </summary>
        public void AddImageRemovedHandler(EventHandler<AlbumImageEventArgs> handler)
        {
            this.imageRemoved += handler;
        }

        /// <summary>
        /// Remove a handler of an image removed
        /// </summary>
        public void RemoveImageRemovedHandler(EventHandler<AlbumImageEventArgs> handler)
        {
            this.imageRemoved -= handler;
        }

        private void OnInfoChanged()
        {
            if (this.infoChanged != null)
                this.infoChanged(this, EventArgs.Empty);
        }

        internal void OnImagesCleared()
        {
            if (this.imagesCleared != null)
                this.imagesCleared(this, EventArgs.Empty);
        }

        internal void OnImageAdded(string image)
        {
            if (this.imageAdded != null)
                this.imageAdded(this, new AlbumImageEventArgs(image));
        }

        internal void OnImageRemoved(string image)
        {
            if (this.imageRemoved != null)
                this.imageRemoved(this, new AlbumImageEventArgs(image));
        }
    }
}
