/*
 * Event data for a photo download, carrying the photo details given to the constructor; the
 * parameterless constructor leaves them null. The failed and finished event types build on it.
 */
using System;
using System.Runtime.CompilerServices;
using Dranefen.FlickrServices;

namespace Dranefen.Flickr
{
	public class PhotoDownloadEventArgs : EventArgs
	{
		private FullPhotoDetails photoDetails;

		private string photoID = null;

		public PhotoDownloadEventArgs()
		{
		}

		public PhotoDownloadEventArgs(FullPhotoDetails photoDetails)
		{
			this.photoDetails = photoDetails;
		}

		public string PhotoID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.photoID;
			}
		}

        public FullPhotoDetails PhotoDetails
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return photoDetails;
			}
		}
	}
}
