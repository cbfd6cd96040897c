using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LocalizationReceivers;
using Dranefen.BoxNet;
using Dranefen.BoxNet.BoxCommands;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.LocalizationServices;
using Dranefen.Modules;
using Dranefen.Plugins;
using Dranefen.Thumbnails;

namespace Dranefen.Flickr
{
	/// <summary>
	/// Panel that allows viewing Flickr data,
	/// transfer from Flickr to computer and
	/// publishing on Flickr pictures from the computer.
	/// </summary>
	public sealed partial class FlickrPanel : BaseApplicationPanel
	{
		/// <summary>
		/// Holds the panel and image
		/// shown for a single photo.
		/// </summary>
		private class PhotoPanelInfo
		{
			/// <summary>
			/// Panel and image start as null and stay so until assigned, so callers must check both
			/// before use.
			/// </summary>
			private HostedPanel panel;
			/// <summary>
			/// The photo ID is set only by the constructor and has no setter, so it never changes
			/// for this entry.
			/// </summary>
			private string photoID;
			private GraphicImage image;

			public PhotoPanelInfo(string photoID)
			{
				this.photoID = photoID;
			}

			/// <summary>
			/// Gets or sets the panel
			/// showing the photo.
			/// </summary>
			public HostedPanel Panel
			{
				get
				{
					return panel;
				}
				set
				{
					panel = value;
				}
			}

			/// <summary>
			/// Gets or sets the image
			/// of the photo.
			/// </summary>
			public GraphicImage Image
			{
				get
				{
					return image;
				}
				set
				{
					image = value;
				}
			}

			/// <summary>
			/// Gets the ID of the photo.
			/// </summary>
			public string PhotoID
			{
				get
				{
					return photoID;
				}
			}
		}
	}
}
