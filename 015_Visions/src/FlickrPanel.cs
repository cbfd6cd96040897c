/*
 * Hosts the panel's account, photo browsing and upload behaviour on top of BaseApplicationPanel.
 * Loading the panel state refreshes the photo views and the users list, and choosing a user stores
 * that user's token in Configuration and then starts a photo fetch through LtKkllRwm3.
 * Disconnecting resets every view and clears the stored token. Dropped files, folders or image
 * lists are gathered into a list of paths and, after the user confirms, handed to
 * UploadPhotosDialog. The photo list is reloaded once that dialog closes.
 */
namespace Dranefen.Flickr
{
	using Dranefen.FlickrServices;
	using Dranefen.General;
	using Dranefen.GUI;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Represents the plugin's interface.
	/// </summary>
	public sealed partial class FlickrPanel : BaseApplicationPanel
	{
		/// <summary>
		/// Loads the user interface state and settings.
		/// </summary>
		/// <exclude />
		public override void LoadPanelState()
		{
			// The base state loads first, so Configuration.PhotosPerPage is read only after the
			// base class has restored its settings.
			base.LoadPanelState();
			this.UpdatePhotosViews(Configuration.PhotosPerPage);
			this.UpdateCurrentUsersList();
		}

		/// <summary>
		/// Saves the user interface state and settings of this panel.
		/// </summary>
		/// <exclude />
		public override void SavePanelState()
		{
			base.SavePanelState();
		}

		/// <summary>
		/// Resets the panel to its default state.
		/// </summary>
		/// <exclude />
		public override void ResetPanel()
		{
			base.ResetPanel();
			// Clears the selection in sqHSIN9Fys and resets each child view before ResetState runs
			// last.
			this.sqHSIN9Fys.Clear();
			this.LtKkllRwm3.Reset();
			this.LOuk0ZSIbw.ResetSize();
			this.nihiBkpkTl.Reset();
			this.ux1kz1jnlg.Reset();
			this.ResetState();
		}

		private void Disconnect()
		{
			// The panel is reset before the token is cleared, and a null token afterwards makes
			// ListView_DragDrop return without asking to upload.
			this.ResetPanel();
			Configuration.CurrentUserToken = null;
			if (this.ApplicationHost != null)
			{
				this.ApplicationHost.UpdateExtraDetails(n.am("UwBoAGEAcgBlAA=="), n.am(""));
			}

			this.Ly0izVMrdf.SelectedPanel = this.tHmSB2iK4W;
		}

		/// <summary>
		/// A negative index means no user is selected and leaves everything unchanged.
		/// </summary>
		private void UpdateCurrentUsersList(int current)
		{
			if (current <= -1)
			{
				return;
			}

			// The token is stored before SelectUserToken runs. If the token is empty or that call
			// returns false, the method stops with the token still set but the panel views
			// untouched.
			Configuration.CurrentUserToken = Configuration.AllUsers[current].Token;
			if (string.IsNullOrEmpty(Configuration.CurrentUserToken) || !this.SelectUserToken())
			{
				return;
			}

			this.Ly0izVMrdf.SelectedPanel = this.agy;
			// An existing selection in sqHSIN9Fys is kept, so the user's ID is selected only when
			// nothing is selected yet.
			if (!this.sqHSIN9Fys.HasSelectedItem())
			{
				this.sqHSIN9Fys.SelectItem(Configuration.AllUsers[current].ID);
			}

			this.UpdateMainPanel(true);
		}

		/// <summary>
		/// With forced set to false, photos are fetched only when LtKkllRwm3 has no nodes yet. With
		/// forced set to true, the fetch always restarts.
		/// </summary>
		private void UpdateMainPanel(bool forced)
		{
			this.UeDkAJu2MM.SelectedPanel = this.wCCkXjdn8Z;
			this.plsiRYeKQM.Pushed = true;

			if (!forced && this.LtKkllRwm3.HasNodes)
			{
				return;
			}

			// Starts FetchPhotos through LtKkllRwm3 with a single empty-string argument.
			this.LtKkllRwm3.Begin(new GetPhotosHandler(this.FetchPhotos), true, new object[] { string.Empty });
		}

		private void DisconnectButton_OnClick(object sender, EventArgs e)
		{
			// The prompt shows the user name stored in UsersList under CurrentUserTokenKeyName,
			// and only a Yes answer disconnects.
			if (MsgBox.Show("Disconnect " + Configuration.UsersList[Configuration.CurrentUserTokenKeyName] + "?", "Disconnect", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) == DialogResultType.Yes)
			{
				this.Disconnect();
			}
		}

		private void SearchBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only the Enter key runs a search, and marking it handled stops the text box from
			// processing that character itself.
			if (e.KeyChar != '\r')
			{
				return;
			}

			e.Handled = true;
			this.GetPhotos();
		}

		/// <summary>
		/// Processes a dialog key.
		/// </summary>
		/// <param name="e"><see cref="KeyEventArgs"/>Gives information about the key press.</param>
		/// <exclude />
		public override void OnKeyDownPreview(KeyEventArgs e)
		{
			base.OnKeyDownPreview(e);

			// Keys are forwarded only while MeMiWadAtV has a selected panel and N6ViDuTnF2 is
			// showing uPHibqQdq8.
			if (this.MeMiWadAtV.SelectedPanel == null || this.N6ViDuTnF2.SelectedPanel != this.uPHibqQdq8)
			{
				return;
			}

			// The first child control of the selected panel must be a GalleryThumbnails, or the
			// key is not forwarded.
			if (((Control)this.MeMiWadAtV.SelectedPanel).Controls.Count <= 0 || !(((Control)this.MeMiWadAtV.SelectedPanel).Controls[0] is GalleryThumbnails))
			{
				return;
			}

			GalleryThumbnails gtd = ((Control)this.MeMiWadAtV.SelectedPanel).Controls[0] as GalleryThumbnails;
			this.GalleryThumbnail_OnKeyDown(gtd, e);
		}

		private void Layout_OnPreviewSelected(object sender, EventArgs e)
		{
			// Remembers the last previewed thumbnail, which GalleryThumbnails_OnFetchConnected
			// reads later.
			this.KQ9kDinc7h = sender as GalleryThumbnail;
		}

		/// <summary>
		/// Raises the <see cref="AbortAllOperationsEvent"/> event.
		/// </summary>
		/// <remarks>
		/// This methods invokes an operation that aborts any requests being processed in the background.
		/// </remarks>
		/// <exclude />
		public override void AbortAllOperations()
		{
			base.AbortAllOperations();
			// LtKkllRwm3 is stopped and then has all of its pending work cancelled, while the
			// other views get only one of those two calls.
			this.LtKkllRwm3.Stop();
			this.LtKkllRwm3.CancelAll();
			this.LOuk0ZSIbw.Stop();
			this.nihiBkpkTl.CancelAll();
			this.ux1kz1jnlg.Stop();
		}

		private void GalleryThumbnails_OnFetchConnected(object sender, EventArgs e)
		{
			// Uses the thumbnail stored by Layout_OnPreviewSelected. Nothing opens when its Tag is
			// not a non-empty FullPhotoDetails array.
			FullPhotoDetails[] photos = this.KQ9kDinc7h.Tag as FullPhotoDetails[];

			if (photos != null && photos.Length > 0)
			{
				// Only the first photo's owner NSID is used to open the person dialog.
				PersonInfo person = new PersonInfo(photos[0].Owner.NSID);

				person.ShowDialog(this);
			}
		}

		private void FilterBox_Enter(object sender, EventArgs e)
		{
			this.LtKkllRwm3.HelpText = n.am("");
		}

		private void FilterBox_Leave(object sender, EventArgs e)
		{
			this.LtKkllRwm3.HelpText = "";
		}

		private void UseTagsBox_Enter(object sender, EventArgs e)
		{
			// Each Enter and Leave pair sets a help text on its view while the box has focus and
			// clears it to an empty string afterwards.
			this.ux1kz1jnlg.HelpText = n.am("TABvAGEAZABpAG4AZwAgAHkAbwB1AHIAIABmAGEAdgBvAHIAaQB0AGUAcwAuAC4ALgA=");
		}

		private void UseTagsBox_Leave(object sender, EventArgs e)
		{
			this.ux1kz1jnlg.HelpText = "";
		}

		private void SetDescriptionBox_GotFocus(object sender, EventArgs e)
		{
			this.nihiBkpkTl.HelpText = n.am("");
		}

		private void SetDescriptionBox_LostFocus(object sender, EventArgs e)
		{
			this.nihiBkpkTl.HelpText = "";
		}

		private void ListView_DragEnter(object sender, DragEventArgs e)
		{
			DragDropEffects effect;
			// Accepts exactly the three formats that ListView_DragDrop reads, as a copy, and
			// refuses anything else.
			if (e.Data.GetDataPresent(typeof(GraphicImagesList)) || e.Data.GetDataPresent(typeof(List<string>)) || e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				effect = DragDropEffects.Copy;
			}
			else
			{
				effect = DragDropEffects.None;
			}
			e.Effect = effect;
		}

		private void ListView_DragDrop(object sender, DragEventArgs e)
		{
			string[] names = null;

			// File drops are checked first, then GraphicImagesList, then List<string>, so only the
			// first format present is used.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				names = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (names != null)
				{
					List<string> files = new List<string>(names.Length);
					foreach (string s in names)
					{
						// Each folder is replaced by its top-level files matching the pattern,
						// which Split(null) breaks on whitespace. For example, one folder holding
						// 4 matches plus one file gives 5 names.
						if (Directory.Exists(s))
						{
							files.AddRange(Files.ListFilesRaw(s, n.am("KgAuAA==").Split(null), SearchOption.TopDirectoryOnly));
						}
						else
						{
							files.Add(s);
						}
					}

					names = new string[files.Count];
					files.CopyTo(names, 0);
				}
			}
			else if (e.Data.GetDataPresent(typeof(GraphicImagesList)))
			{
				GraphicImagesList images = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;
				if (images != null)
				{
					names = new string[images.Count];
					for (int h = 0; h < images.Count; h++)
					{
						// Each name is taken from the image's Tag as a string, so a Tag that is
						// not a string gives a null entry.
						names[h] = images[h].Tag as string;
					}
				}
			}
			else if (e.Data.GetDataPresent(typeof(List<string>)))
			{
				List<string> list = e.Data.GetData(typeof(List<string>)) as List<string>;
				if (list != null)
				{
					names = new string[list.Count];
					for (int i = 0; i < list.Count; i++)
					{
						names[i] = list[i];
					}
				}
			}

			// An empty or missing list of names ends the drop without any prompt.
			if (names == null || names.Length <= 0)
			{
				return;
			}

			try
			{
				// Without a current token the drop is ignored silently.
				if (string.IsNullOrEmpty(Configuration.CurrentUserToken))
				{
					return;
				}

				string s2 = Configuration.DefaultConnector.Caller.UserName;
				string format;
				// One name uses the singular prompt with the file path, while two or more use the
				// count, for example 5.
				if (names.Length == 1)
				{
					format = string.Format(n.am("VQBwAGwAbwBhAGQAIAAnAHsAMAB9ACcAIAB0AG8AIAB7ADEAfQAnAHMAIABhAGMAYwBvAHUAbgB0AD8A"), names[0], s2);
				}
				else
				{
					format = string.Format(n.am(""), names.Length, s2);
				}

				// The second button is the default, so pressing Enter without choosing does not
				// start an upload.
				DialogResultType dialogResultType = MsgBox.Show(format, n.am(""), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this);
				if (dialogResultType == DialogResultType.Yes)
				{
					PhotoUploadDetails[] photos = new PhotoUploadDetails[names.Length];
					for (int i = 0; i < names.Length; i++)
					{
						// Each upload uses the file name without its extension as its title and an
						// empty string as its third value.
						photos[i] = new PhotoUploadDetails(names[i], Path.GetFileNameWithoutExtension(names[i]), string.Empty);
					}

					UploadPhotosDialog uploadDialog = new UploadPhotosDialog(photos, 3);
					uploadDialog.StartPosition = FormStartPosition.CenterParent;
					uploadDialog.ShowDialog(this);
					// Reloads the photo list once the modal upload dialog closes.
					this.LtKkllRwm3.Reload();
				}
			}
			catch (UserTokenNotFoundException)
			{
				// Raised from anywhere in the try block, this shows the provider name in a message
				// and does not upload.
				MsgBox.Show(string.Format(n.am("UABsAGUAYQBzAGUAIABjAG8AbgBmAGkAZwB1AHIAZQAgAHsAMAB9ACAAYgBlAGYAbwByAGUAIAB0AHIAeQBpAG4AZwAgAHQAbwAgAHUAcABsAG8AYQBkAC4A"), Configuration.DefaultConnector.FriendlyProviderName));
			}
		}

		private void LayoutNext_OnInitialized(object sender, FlickrUserEventArgs e)
		{
		}

		private void MainPanelsHost_OnSelectedPanelChanged(object sender, ApplicationPanelEventArgs e)
		{
			if (e.Panel != this)
			{
				return;
			}

			// jFHk9WjLPg limits the refresh to the first time this panel is selected after it is
			// set, because it is cleared once the refresh has run.
			if (!this.jFHk9WjLPg)
			{
				return;
			}

			this.UpdateCurrentUsersList();
			this.LoadEnabled();
			this.jFHk9WjLPg = false;
		}

		/// <summary>
		/// Uploads the specified photos.
		/// </summary>
		/// <param name="photos"><see cref="Dranefen.FlickrServices.PhotoUploadDetails"/> containing the details about the photos to upload.</param>
		/// <param name="sender">The sender of the event.</param>
		/// <returns>true if photo was added to the upload queue; otherwise false.</returns>
		public static bool UploadPhotos(PhotoUploadDetails[] photos, Control sender)
		{
			// A null or empty array returns false without showing any dialog.
			if (photos == null || photos.Length == 0)
			{
				return false;
			}

			try
			{
				UploadPhotosDialog uploadDialog = FlickrPanel.GenerateUploadDialog(photos, sender);
				if (uploadDialog != null)
				{
					uploadDialog.ShowDialog(sender);
					// Returns true once the dialog has been shown, whatever the user did in it.
					return true;
				}

				// A null dialog from GenerateUploadDialog means nothing was queued.
				return false;
			}
			catch (Exception ex)
			{
				// Any exception is reported with the provider name and its message, and the method
				// then returns false.
				MsgBox.Show(string.Format(n.am("VABoAGUAcgBlACAAdwBhAHMAIABhAG4AIABlAHIAcgBvAHIAIAB3AGgAaQBsAGUAIAB0AHIAeQBpAG4AZwAgAHQAbwAgAHUAcABsAG8AYQBkACAAcABoAG8AdABvAHMAIAB0AG8AIAB7ADAAfQAuAAoAVABoAGUAIABhAGMAdABpAG8AbgAgAGQAaQBkACAAbgBvAHQAIABjAG8AbQBwAGwAZQB0AGUAIABzAHUAYwBjAGUAcwBzAGYAdQBsAGwAeQAuAAoACgBFAHIAcgBvAHIAOgAgAHsAMQB9AA=="), Configuration.DefaultConnector.FriendlyProviderName, ex.Message), n.am("UABoAG8AdABvACgAcwApACAAVQBwAGwAbwBhAGQAIABGAGEAaQBsAGUAZAA="), MessageBoxButtons.OK, sender);
				return false;
			}
		}
	}
}
