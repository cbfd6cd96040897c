/*
 * Declares event-argument types nested in the image viewer form: FileEventArgs carries a file and
 * a Handled flag, QuickEditEventArgs adds a QuickEditActions value to it, and the private
 * FileState pairs a file name with a flag.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Dranefen.Editor;
using Dranefen.Flickr;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.Thumbnails;
using Dranefen.Global;
using Dranefen.UpdateManager;

namespace Dranefen.ImageViewer
{
	/// <summary>
	/// The image viewer.
	/// </summary>
	public sealed partial class ImageViewerForm : SkinnedForm
	{
		public class FileEventArgs : EventArgs
		{
			private FileInfo fileInfo;
			/// <summary>
			/// A public writable field, unlike the read-only FileInfo, so a receiver can set it;
			/// nothing here reads it.
			/// </summary>
			public bool Handled;

			public FileEventArgs(FileInfo fileInfo)
			{
				this.fileInfo = fileInfo;
			}

			public FileInfo FileInfo
			{
				get
				{
					return fileInfo;
				}
			}
		}

		public class QuickEditEventArgs : FileEventArgs
		{
			private QuickEditActions action;

			/// <summary>
			/// The file passes through to the base constructor, and the action can only be read
			/// after construction.
			/// </summary>
			public QuickEditEventArgs(FileInfo fileInfo, QuickEditActions action) : base(fileInfo)
			{
				this.action = action;
			}

			public QuickEditActions Action
			{
				get
				{
					return action;
				}
			}
		}

		private class FileState
		{
			public string FileName;
			public bool Flag;
		}
	}
}
