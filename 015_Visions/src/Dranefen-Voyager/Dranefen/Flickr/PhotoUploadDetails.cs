using System.Runtime.CompilerServices;

namespace Dranefen.Flickr
{
	public class PhotoUploadDetails
	{
		private string replacePhotoID;

		private string sourceImage;

		private string title;

		private string description;

		public string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return description;
			}
		}

		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return title;
			}
		}

		public string ReplacePhotoID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return replacePhotoID;
			}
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
