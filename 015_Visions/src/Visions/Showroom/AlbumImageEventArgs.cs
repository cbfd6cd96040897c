using System;

namespace Dranefen.Showroom.Albums
{
    /// <summary>
    /// Image event arguments
    /// </summary>
    public sealed class AlbumImageEventArgs : EventArgs
    {
        /// <summary>
        /// URL of the image
        /// </summary>
        private string url;

        /// <summary>
        /// Create a AlbumImageEventArgs object
        /// </summary>
        /// <param name="url">Image URL</param>
        public AlbumImageEventArgs(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// Image name
        /// </summary>
        public string GetImageName()
        {
            return this.url;
        }
    }
}
