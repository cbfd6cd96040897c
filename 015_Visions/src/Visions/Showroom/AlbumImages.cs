using System.Collections.Generic;
using System.IO;

namespace Dranefen.Showroom.Albums
{
    /// <summary>
    /// Image files of an album; every change is told to the album's handlers
    /// </summary>
    public sealed class AlbumImages : IEnumerable<string>
    {
        /// <summary>
        /// Album the images belong to
        /// </summary>
        private Album album;

        /// <summary>
        /// Full paths of the images
        /// </summary>
        private List<string> images = new List<string>();

        /// <summary>
        /// Create the images list of an album
        /// </summary>
        /// <param name="album">Album</param>
        public AlbumImages(Album album)
        {
            this.album = album;
        }

        /// <summary>
        /// Drop the images whose files no longer exist
        /// </summary>
        public void RemoveMissing()
        {
            for (int i = 0; i < this.images.Count; i++)
            {
                if (!File.Exists(this.images[i]))
                {
                    this.Remove(this.images[i]);
                    i--;
                }
            }
        }

        /// <summary>
        /// Add an image at the end
        /// </summary>
        /// <param name="image">Full path of the image</param>
        public void Add(string image)
        {
            this.images.Add(image);
            this.album.OnImageAdded(image);
        }

        /// <summary>
        /// Insert an image
        /// </summary>
        /// <param name="index">Position</param>
        /// <param name="image">Full path of the image</param>
        public void Insert(int index, string image)
        {
            if (index < 0 || index > this.images.Count)
                index = this.images.Count;
            this.images.Insert(index, image);
            this.album.OnImageAdded(image);
        }

        /// <summary>
        /// Remove an image
        /// </summary>
        /// <param name="image">Full path of the image</param>
        public void Remove(string image)
        {
            if (this.images.Remove(image))
                this.album.OnImageRemoved(image);
        }

        /// <summary>
        /// Tell whether the album holds an image
        /// </summary>
        /// <param name="image">Full path of the image</param>
        public bool Contains(string image)
        {
            return this.images.Contains(image);
        }

        /// <summary>
        /// Position of an image, -1 when the album does not hold it
        /// </summary>
        /// <param name="image">Full path of the image</param>
        public int IndexOf(string image)
        {
            return this.images.IndexOf(image);
        }

        /// <summary>
        /// Remove all images
        /// </summary>
        public void Clear()
        {
            this.images.Clear();
            this.album.OnImagesCleared();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return this.images.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.images.GetEnumerator();
        }
    }
}
