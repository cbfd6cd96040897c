/*
 * Event data for a failed download, pairing the photo details passed to the base constructor with
 * the exception that ended it, read through FaileException.
 */
using System;
using System.Runtime.CompilerServices;
using Dranefen.FlickrServices;

namespace Dranefen.Flickr
{
	public class PhotoDownloadFailedEventArgs : PhotoDownloadEventArgs
	{
		private Exception failException;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PhotoDownloadFailedEventArgs(FullPhotoDetails photoDetails, Exception failException) : base(photoDetails)
		{
			this.failException = failException;
		}

		public Exception FaileException
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return failException;
			}
		}
	}
}
