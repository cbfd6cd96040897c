using System.Drawing;

namespace Dranefen.Flickr
{
    /// <summary>
    /// Contains information about a downloaded Flickr photo 
    /// </summary>
    public class DownloadedPhoto
    {
        /// <summary>
        /// Flickr photo
        /// </summary>
        private Bitmap photo;

        /// <summary>
        /// Flickr photo ID
        /// </summary>
        private string photoID;

        /// <summary>
        /// Local path
        /// </summary>
        private string photoLocation;

        /// <summary>
        /// Flickr photo ID
        /// </summary>
        public string PhotoID
        {
            get
            {
                return this.photoID;
            }
        }

        /// <summary>
        /// Local path location
        /// </summary>
        public string PhotoLocation
        {
            get
            {
                return this.photoLocation;
            }
        }

        /// <summary>
        /// Flickr photo
        /// </summary>
        public Bitmap Photo
        {
            get
            {
                return this.photo;
            }
        }
    }
}
