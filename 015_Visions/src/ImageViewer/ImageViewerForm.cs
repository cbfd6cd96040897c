using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Dranefen.Editor;
using Dranefen.Flickr;
using Dranefen.General;
using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.Properties;

namespace Dranefen.ImageViewer
{
	/// <summary>
	/// A form that is used for viewing images
	/// </summary>
	public sealed partial class ImageViewerForm : SkinnedForm
	{
		#region Image Loaded Event

		/// <summary>
		/// Occurs when an image is loaded
		/// </summary>
		public event FileInfoEventHandler ImageLoaded;
		/// <summary>
		/// Fires the ImageLoaded event
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Event args for this event</param>
		private void OnImageLoaded(object sender, FileEventArgs e)
		{
			if (ImageLoaded != null)
			{
				ImageLoaded(sender, e);
			}
		}

		#endregion

		#region Image Edit Event

		/// <summary>
		/// Occurs when an image is edited
		/// </summary>
		public event FileInfoEventHandler ImageEditRequest;
		/// <summary>
		/// Fires the ImageEditRequest event
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Event args for this event</param>
		private void OnImageEditRequest(object sender, FileEventArgs e)
		{
			if (ImageEditRequest != null)
			{
				ImageEditRequest(sender, e);
			}
		}

		#endregion

		#region Image Delete Event

		/// <summary>
		/// Occurs when an image is attempted to be deleted
		/// </summary>
		public event FileInfoEventHandler ImageDeleteRequest;
		/// <summary>
		/// Fires the ImageDeleteRequest event
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Event args for this event</param>
		private void OnImageDelete(object sender, FileEventArgs e)
		{
			if (ImageDeleteRequest != null)
			{
				ImageDeleteRequest(sender, e);
			}
		}

		#endregion

		#region Import Image in Slideshow Event

		/// <summary>
		/// Occurs when a slideshow is loaded with the current image
		/// </summary>
		public event FileInfoEventHandler StartSlideshowRequest;
		/// <summary>
		/// Fires the StartSlideshowRequest event
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Event args for this event</param>
		private void OnStartSlideshowRequest(object sender, FileEventArgs e)
		{
			if (StartSlideshowRequest != null)
			{
				StartSlideshowRequest(sender, e);
			}
		}

		#endregion

		#region Image QuickEdit Event

		/// <summary>
		/// Occurs when a quick-edit request is made on an image
		/// </summary>
		public event QuickEditEventHandler ImageQuickEditRequest;
		/// <summary>
		/// Fires the ImageQuickEditRequest event
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Event args for this event</param>
		private void OnImageQuickEdit(object sender, QuickEditEventArgs e)
		{
			if (ImageQuickEditRequest != null)
			{
				ImageQuickEditRequest(sender, e);
			}
		}

		#endregion

		/// <summary>
		/// Called when the form is closed
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void ImageViewerForm_FormClosed(object sender, EventArgs e)
		{
			m_mainImageTracker.Image = null;
			DisposeMainBitmap();
			Memory.DisposeObject(m_controlFont);
			Memory.DisposeObject(m_controlBrush);
			Memory.DisposeObject(m_largeFont);
			Memory.DisposeObject(m_largeBrush);
		}

		/// <summary>
		/// Called when the Left Arrow is pressed on a picturebox
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_previousImagePictureBox_LeftArrowPressed(object sender, EventArgs e)
		{
			LoadPreviousImage();
		}
		/// <summary>
		/// Called when the Right Arrow is pressed on a picturebox
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_nextImagePictureBox_RightArrowPressed(object sender, EventArgs e)
		{
			LoadNextImage();
		}
		/// <summary>
		/// Called when the Key is pressed on a picturebox
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void PreviewPanel_KeyPressed(object sender, EventArgs e)
		{
			HideFullScreen();
		}

		/// <summary>
		/// Called when the EXIF editor menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_sharpenMenuItem_Click(object sender, EventArgs e)
		{
			if (m_imageInfo != null && m_listOfFileNames != null)
			{
				ExifEditorDialog dialog = new ExifEditorDialog(m_imageInfo.FullName, m_mainBitmap);
				dialog.SavingImage += delegate { DisposeMainBitmap(); };
				dialog.SavedImage += delegate { LoadImage(m_imageInfo.FullName); };
				dialog.SaveFailed += delegate { LoadImage(m_imageInfo.FullName); };
				dialog.Show(this);
			}
		}
		/// <summary>
		/// Called when the Update Image button is selected
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_updateImageButton_Click(object sender, EventArgs e)
		{
			EditCurrentImage();
		}
		/// <summary>
		/// Called when the Delete Image button is selected
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_DeleteImageButton_Click(object sender, EventArgs e)
		{
			DeleteCurrentImage();
		}
		/// <summary>
		/// Called when the Resize to 800x600 menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_resize800x600ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.ResizeTo800x600);
		}
		/// <summary>
		/// Called when the Resize to 1024x768 menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_resize1024x768ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.ResizeTo1024x768);
		}
		/// <summary>
		/// Called when the Resize to 1280x960 menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_resize1280x960ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.ResizeTo1280x960);
		}
		/// <summary>
		/// Called when the Resize to 1600x1200 menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_resize1600x1200ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.ResizeTo1600x1200);
		}
		/// <summary>
		/// Called when the Resize to 1920x1440 menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_resize1920x1440ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.ResizeTo1920x1440);
		}
		/// <summary>
		/// Called when the Resize to custom size menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_resizeCustomToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.ResizeToCustom);
		}
		/// <summary>
		/// Called when the Reduce by 50% menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_reduceBy50ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.ReduceBy50);
		}
		/// <summary>
		/// Called when the Increase by 100% menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_increaseBy100ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.IncreaseBy100);
		}
		/// <summary>
		/// Called when the Rotate Clockwise menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_rotateClockwiseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.RotateClockwise);
		}
		/// <summary>
		/// Called when the Rotate Counterclockwise menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_rotateCounterclockwiseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.RotateCounterclockwise);
		}
		/// <summary>
		/// Called when the Fix Brightness menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_fixBrightnessToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.FixBrightness);
		}
		/// <summary>
		/// Called when the Fix Levels menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_fixLevelsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.FixLevels);
		}
		/// <summary>
		/// Called when the Remove Noise menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_removeNoiseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.RemoveNoise);
		}
		/// <summary>
		/// Called when the Flip Horizontally menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_flipHorizontallyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.FlipHorizontally);
		}
		/// <summary>
		/// Called when the Flip Vertically menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_flipVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.FlipVertically);
		}
		/// <summary>
		/// Called when the Convert menu item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_convertToolStripMenuItem_Click(object sender, EventArgs e)
		{
			QuickEditImage(QuickEditActions.Convert);
		}
		/// <summary>
		/// Called when the Show Image Tracker menu item is checked or unchecked
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_showImageTrackerToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			m_mainImageTracker.ShowImageTracker = m_showImageTrackerToolStripMenuItem.Checked;
		}
		/// <summary>
		/// Called when the Show Preview Images button is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_showPreviewImagesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (m_enablePreviewImagesToolStripMenuItem.Checked)
			{
				LoadPreviewImages();
				ShowPreviewImages();
			}
			else
			{
				HidePreviewImages();
			}
		}
		/// <summary>
		/// Called when the form is shown
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void ImageViewerForm_Shown(object sender, EventArgs e)
		{
			FocusMainImage();
		}
		/// <summary>
		/// Called when a drag operation is to begin on the m_imagePictureBox
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_imagePictureBox_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = (e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Link : DragDropEffects.None);
		}
		/// <summary>
		/// Called when the control is dropped on the m_imagePictureBox
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_imagePictureBox_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

				// Determine whether there are any files to open
				if (files.Length == 0)
				{
					return;
				}

				// Add the files that are not yet in the list
				for (int file = 0; file < files.Length; file++)
				{
					if (!m_listOfFileNames.Contains(files[file]))
					{
						m_listOfFileNames.Add(files[file]);
					}
				}

				LoadImage(files[0]);
			}
		}
		/// <summary>
		/// Called when the Settings button is clicked
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_settingsButton_Click(object sender, EventArgs e)
		{
			ControlUtils.ShowContextMenu(m_settingsButton, m_settingsContextMenu);
		}
		/// <summary>
		/// Called when the quick-edit image panel is painted
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_hoverPanel_Paint(object sender, PaintEventArgs e)
		{
			if (m_mainImageTracker.Image != null)
			{
				return;
			}

			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Alignment = StringAlignment.Center;

			string text;
			if (m_enablePreviewImages)
			{
				text = "";
			}
			else
			{
				text = "";
			}
			e.Graphics.DrawString(text, m_largeFont, m_largeBrush, m_mainImageTracker.ClientRectangle.ToRectangleF(), format);
		}
		/// <summary>
		/// Called when the Next Image button is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_nextImagePictureBox_Click(object sender, MouseEventArgs e)
		{
			LoadNextImage();
		}
		/// <summary>
		/// Called when the Previous Image button is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_previousImagePictureBox_Click(object sender, MouseEventArgs e)
		{
			LoadPreviousImage();
		}
		/// <summary>
		/// Called when the increment value button is selected
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_countUpDownButton_UpClicked(object sender, EventArgs e)
		{
			if (m_countNumericUpDown.Value + decimal.One <= m_countNumericUpDown.Maximum)
			{
				m_countNumericUpDown.Value += decimal.One;
			}
		}
		/// <summary>
		/// Called when the decrement value button is selected
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_countUpDownButton_DownClicked(object sender, EventArgs e)
		{
			if (m_countNumericUpDown.Value - decimal.One >= m_countNumericUpDown.Minimum)
			{
				m_countNumericUpDown.Value -= decimal.One;
			}
		}
		/// <summary>
		/// Called when the value of the count numeric up/down changes
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_countNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			m_currentImageIndex = (int)m_countNumericUpDown.Value - 1;

			if (m_numericCommand == null)
			{
				m_numericCommand = new OnIdleCommand(100);
				m_numericCommand.Tick += NumericTimer;
			}

			m_numericCommand.Touch();
		}
		/// <summary>
		/// Called when the Idle command reaches the defined time
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void NumericTimer(object sender, EventArgs e)
		{
			PerformControlInvoke(this, new InvokeHandler(SetRotationDeltaTime));
		}
		/// <summary>
		/// Calls SetRotationDeltaTime unless a call is already in progress
		/// </summary>
		private void RefreshRotation()
		{
			if (m_randomize)
			{
				return;
			}

			m_randomize = true;
			SetRotationDeltaTime();
			m_randomize = false;
		}
		/// <summary>
		/// Called when the Back to Main button is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_backToMainButton_Click(object sender, EventArgs e)
		{
			if (MsgBox.Show(Strings.AlreadyInVisions, GlobalStrings.QuitText, MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) == DialogResultType.Yes)
			{
				base.Close();

				string startupFilePath = Path.Combine(MainApplication.ApplicationLocation, GlobalStrings.ApplicationName+".exe");
				MainApplication.FileStart(startupFilePath);
			}
		}
		/// <summary>
		/// Called when the form is activated
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void ImageViewerForm_Activated(object sender, EventArgs e)
		{
			FocusMainImage();
		}
		/// <summary>
		/// Called when the main image box is painted
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_mainImageBox_Paint(object sender, PaintEventArgs e)
		{
			Dranefen.GUI.PictureBox pictureBox = sender as Dranefen.GUI.PictureBox;

			if (pictureBox.Image != null)
			{
				return;
			}

			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Alignment = StringAlignment.Center;

			string text;
			if (!string.IsNullOrEmpty(pictureBox.Tag as string))
			{
				text = pictureBox.Tag as string;
			}
			else
			{
				text = Strings.NoImageLoaded;
			}
			e.Graphics.DrawString(text, m_controlFont, m_controlBrush, pictureBox.ClientRectangle, format);
		}
		/// <summary>
		/// Called when the full screen button is selected
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_fullScreenButton_Click(object sender, EventArgs e)
		{
			ShowFullScreen();
		}
		/// <summary>
		/// Called when the form is resized
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void ImageViewerForm_Resize(object sender, EventArgs e)
		{
			ResizeMainImage();
		}
		/// <summary>
		/// Called when the form has finished resizing
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void ImageViewerForm_ResizeEnd(object sender, EventArgs e)
		{
			ResizeMainImage();
		}
		/// <summary>
		/// Called when the Drag Outisde is called on the main image tracker
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_mainImageTracker_DragOutside(object sender, AdvancedPictureBox.DragOutsideEventArgs e)
		{
			if (m_imageInfo == null)
			{
				return;
			}

			e.DragData = new DataObject(DataFormats.FileDrop, new string[] { m_imageInfo.FullName });
		}
		/// <summary>
		/// Called when the set wallpaper button is selected
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_wallpaperButton_Click(object sender, EventArgs e)
		{
			MainApplication.SetWallpaper(m_imageInfo.FullName, this);
		}
		/// <summary>
		/// Called when help is requested
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">The source of the event</param>
		private void ImageViewerForm_HelpButtonClicked(object sender, HelpEventArgs e)
		{
			MainApplication.ShowHelp(this, ApplicationHelpTopics.SlideshowImageView);
		}
		/// <summary>
		/// Called when the ImagesPanel image is clicked
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Event args</param>
		private void m_imagesPanel_ImageClicked(object sender, ImageMouseEventArgs e)
		{
			JumpToImage(m_imagesPanel.Images.GetImageIndex(e.Image));
		}
		/// <summary>
		/// Called when the Upload Photos button is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_flickrUploadButton_Click(object sender, EventArgs e)
		{
			PhotoUploadDetails[] argument;
			if (m_imageInfo != null)
			{
				argument = new PhotoUploadDetails[1];
				argument[0] = new PhotoUploadDetails(m_imageInfo.FullName, Path.GetExtension(m_imageInfo.FullName), string.Empty);
			}
			else
			{
				argument = null;
			}
			MainApplication.ShowFlickrUploadDialog(argument, this);
		}
		/// <summary>
		/// Called when the Backup Photos item is selected
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Info about the event</param>
		private void m_backupPhotosButton_Click(object sender, EventArgs e)
		{
			MainApplication.ShowBackupDialog(this, new string[] { m_imageInfo.FullName });
		}
	}
}
