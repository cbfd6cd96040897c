/*
 * Event argument types that carry a photo ID, plus a failure variant that also holds the exception
 * raised while transferring that photo.
 */
using Dranefen.Utility;
using System;
using System.Web;
using System.Drawing.Imaging;

namespace Dranefen.FlickrServices
{
    #region Photo Related Event Arguments
   
    public class FlickrPhotoEventArgs : EventArgs 
    {
         readonly string
            photoID;
        /// <summary>
        /// Hides EventArgs.Empty with an instance whose PhotoID is null, so code using this type
        /// gets a typed empty value.
        /// </summary>
        public static readonly new FlickrPhotoEventArgs Empty = new FlickrPhotoEventArgs( null );
        public FlickrPhotoEventArgs(string photoID)
        {
            this.photoID = photoID;
        }
        public string PhotoID  {get{return photoID;}}
    }

    public class FlickrPhotoTransferFailed : FlickrPhotoEventArgs
    {
        readonly Exception error;

        public FlickrPhotoTransferFailed( string photoID , Exception error ) : base( photoID )
        {
            this.error = error;
        }
        public Exception Error {get{return error;}}
    }
    #endregion

}
