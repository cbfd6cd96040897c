/*
 * Event data for a photo upload, holding the path of the source image handed to the constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dranefen.Flickr
{
	public class PhotoUploadEventArgs : EventArgs
	{
		private string sourceImage = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PhotoUploadEventArgs(string sourceImage)
		{
			this.sourceImage = sourceImage;
		}

		public string SourceImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return sourceImage;
			}
		}
	}
}
