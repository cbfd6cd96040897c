/*
 * Event data for a failed upload, adding the exception that ended it to the source image path; it
 * is read through FaileException.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dranefen.Flickr
{
	public class PhotoUploadFailedEventArgs : PhotoUploadEventArgs
	{
		private Exception failException;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PhotoUploadFailedEventArgs(string sourceImage, Exception failException) : base(sourceImage)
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
