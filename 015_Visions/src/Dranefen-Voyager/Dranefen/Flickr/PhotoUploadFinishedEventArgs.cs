/*
 * Event data for a finished upload, adding the resulting photo ID to the source image path.
 */
using System.Runtime.CompilerServices;

namespace Dranefen.Flickr
{
	public class PhotoUploadFinishedEventArgs : PhotoUploadEventArgs
	{
		private string photoID;

		/// <summary>
		/// The photo ID comes first, ahead of the source image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PhotoUploadFinishedEventArgs(string photoID, string sourceImage) : base(sourceImage)
		{
			this.photoID = photoID;
		}

		public string PhotoID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return photoID;
			}
		}
	}
}
