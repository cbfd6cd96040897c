/*
 * Describes one photo upload: either a new photo with title, description and optional privacy
 * setting, or a replacement of an existing photo ID. Each field can be read through a Get method
 * or a property, and both return the same value.
 */
using System.Runtime.CompilerServices;

namespace Dranefen.Flickr
{
	public class PhotoUploadDetails
	{
		private string replacePhotoID;

		private string sourceImage;

		private string title;

		private string description;

		private string privacySetting;

		/// <summary>
		/// New-upload form; replacePhotoID stays null, which marks the upload as a new photo rather
		/// than a replacement.
		/// </summary>
		public PhotoUploadDetails(string sourceImage, string title, string description, string privacySetting = null)
		{
			this.sourceImage = sourceImage;
			this.title = title;
			this.description = description;
			this.privacySetting = privacySetting;
		}

		/// <summary>
		/// Replacement form; title, description and privacy setting stay null, so only the source
		/// file and the photo being replaced are known.
		/// </summary>
		public PhotoUploadDetails(string sourceImage, string replacePhotoID)
		{
			this.sourceImage = sourceImage;
			this.replacePhotoID = replacePhotoID;
		}

		public string GetFilePath() { return sourceImage; }

		public string GetPhotoId() { return replacePhotoID; }

		public string GetTitle() { return title; }

		public string GetDescription() { return description; }

		/// <summary>Who may see the photo when it is not public; null for a public photo</summary>
		public string GetPrivacySetting() { return privacySetting; }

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
