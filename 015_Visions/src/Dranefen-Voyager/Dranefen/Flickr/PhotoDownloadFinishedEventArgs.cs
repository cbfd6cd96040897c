/*
 * Event data for a finished download, exposing a bitmap and a photo location as read-only
 * properties, built through the base parameterless constructor.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using Dranefen.FlickrServices;

namespace Dranefen.Flickr
{
	public class PhotoDownloadFinishedEventArgs : PhotoDownloadEventArgs
	{
		private Bitmap downloadedBitmap;

		private string photoLocation = null;
		public string PhotoLocation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.photoLocation;
			}
		}

		public Bitmap DownloadedBitmap
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return downloadedBitmap;
			}
		}
	}
}
