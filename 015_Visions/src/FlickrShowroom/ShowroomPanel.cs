/*
 * A WinForms user control that reacts to drag-and-drop onto the boards, to toolbar and menu
 * clicks, and to context-menu commands for boards and thumbnails. Each handler finds its target,
 * either a board through NAVARSubnb or a thumbnail through v7eAmEqMu0, and passes it to another
 * member to do the work. The handlers share iRnmeuxr4h, which is cast to ShowroomBase to reach
 * Boards and SelectedThumbnails. A right-button board drop stores the dragged collection in
 * At5YbRcDVP, so it must happen before the menu it opens can act on that collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Dranefen.Flickr;
using Dranefen.General;
using Dranefen.Global;
using Dranefen.GUI;


namespace Dranefen.Showroom
{
	/// <summary>
	/// The Showroom Enviroment
	/// </summary>
	public partial class ShowroomEnviroment : UserControl
	{
		#region Properties
		/// <summary>
		/// Read from ShowroomPanel on every access rather than kept in this control.
		/// </summary>
		private ShowroomConfiguration Configuration { get { return ShowroomPanel.Configuration; } }

		public AlbumsPanel AlbumsPanel
		{
			get { return OAbY5oLyy7; }
			set { OAbY5oLyy7 = value; }
		}

		public BaseApplicationPanel ApplicationPanel
		{
			get { return H30YehMaJY; }
			set { H30YehMaJY = value; }
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			HwXhUOc2nE(this, e);
		}

		#region DragDrop
		private void Board_OnDragEnter(object sender, DragEventArgs e)
		{
			// Only the three accepted payload kinds get the Link effect; None makes the control
			// refuse the drop, so Board_OnDragDrop never sees other data.
			e.Effect = (DataIsFile(e) || DataIsAlbum(e) || DataIsBoard(e)) ? DragDropEffects.Link : DragDropEffects.None;
		}
		private void Board_OnDragDrop(object sender, DragEventArgs e)
		{
			// The tour is stopped before any content changes, whichever payload arrives.
			StopTour();

			// Checks run in the order file, album, board, so a payload that carries several
			// formats is handled only as the first one that matches.
			if (DataIsFile(e))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				// Each dropped path goes to iRnmeuxr4h.bdf separately, in the order the drop
				// supplies them.
				foreach (string file in files)
					iRnmeuxr4h.bdf(file);
			}
			else if (DataIsAlbum(e))
			{
				GraphicImagesList imageList = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;

				// Every image in the list is passed on, and an image whose Tag is not an Album
				// arrives as null, because DataIsAlbum only requires one Album among the images.
				foreach (GraphicImage image in imageList)
				{
					vxLhWIo7KR(iRnmeuxr4h, image.Tag as Dranefen.Showroom.Albums.Album);
				}
			}
			else if (DataIsBoard(e))
			{
				GraphicTreeDragNodeEventArgs dragArgs = e.Data.GetData(typeof(GraphicTreeDragNodeEventArgs)) as GraphicTreeDragNodeEventArgs;

				// Any button other than the right one adds the dragged folders at once and skips
				// the context menu.
				if (((MouseEventArgs)nNRh6PyGrs(dragArgs)).Button != MouseButtons.Right)
				{
					AddFolders(dragArgs.Collection, true, false, true);
					return;
				}

				// With a single dragged node, the two items are enabled only if the collection
				// reached through Bb7hx6STZY and YXVh9ONepn has entries; with several nodes they
				// are always enabled.
				if (dragArgs.Collection.Count == 1)
				{
					bool enabled = ((GraphicTreeNodeCollection)YXVh9ONepn(Bb7hx6STZY(dragArgs))).Count > 0;
					this.xktm39V97d.Enabled = enabled;
					this.M7lmLNbis6.Enabled = enabled;
				}
				else
				{
					this.xktm39V97d.Enabled = true;
					this.M7lmLNbis6.Enabled = true;
				}

				// The collection is kept after the drop returns, so the menu items opened next can
				// act on it.
				At5YbRcDVP = dragArgs.Collection;
				this.BE6m29tgY6.Show(new Point(e.X, avi(e)));
			}
		}
		/// <summary>
		/// Returns true at the first image tagged as an Album; a missing list format, an empty list
		/// or a list with no Album tags gives false.
		/// </summary>
		private bool DataIsAlbum(DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(GraphicImagesList)))
			{
				GraphicImagesList imageList = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;

				foreach (GraphicImage image in imageList)
				{
					if (image.Tag is Dranefen.Showroom.Albums.Album)
					{
						return true;
					}
				}
			}

			return false;
		}
		private bool DataIsFile(DragEventArgs e)
		{
			return e.Data.GetDataPresent(DataFormats.FileDrop);
		}
		private bool DataIsBoard(DragEventArgs e)
		{
			return (e.Data.GetDataPresent(typeof(GraphicTreeDragNodeEventArgs)));
		}
		#endregion

		// BOARDS NAV
		private void RestartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LxmAH8CL4i();
		}
		private void FocusedBoardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GnszfJXXw(((ShowroomBase)iRnmeuxr4h).Boards.FocusedBoard);
		}
		private void ToolbarButton_Click(object sender, EventArgs e)
		{
			BvWAhFh1dT();
		}
		private void BoardsButton_Click(object sender, EventArgs e)
		{
			avk(((ShowroomBase)iRnmeuxr4h).Boards);
		}
		private void BoardsCollectionButton_Click(object sender, EventArgs e)
		{
			KCghDXRXo2(((ShowroomBase)iRnmeuxr4h).Boards);
		}
		private void AddBoardButton_Click(object sender, EventArgs e)
		{
			Ff0AqPbN0j();
		}
		private void BoardsToolButton_Click(object sender, EventArgs e)
		{
			eQfAVdDy31();
		}

		private void ReverseFocusToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The two items behave as an exclusive pair, so each handler sets both check marks
			// before it changes FocusType.
			FWaRBIbby5.Checked = false;
			asd.Checked = true;
			((ShowroomBase)iRnmeuxr4h).Boards.FocusType = BoardCollection.FocusTypes.Reverse;
		}
		private void PreferFocusedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FWaRBIbby5.Checked = true;
			asd.Checked = false;
			((ShowroomBase)iRnmeuxr4h).Boards.FocusType = BoardCollection.FocusTypes.Prefer;
		}

		private void ToolButton_Click(object sender, EventArgs e)
		{
			XcDVs2wX2f();
		}

		// BOARD CONTEXT MENU
		private void BoardFocusToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);

			// Acts as a toggle: clicking the board that already has focus removes focus, and
			// clicking any other board focuses it.
			if (sPRhFK4qej(((ShowroomBase)iRnmeuxr4h).Boards) == board)
				((ShowroomBase)iRnmeuxr4h).Boards.UnFocus();
			else
				((ShowroomBase)iRnmeuxr4h).Boards.Focus(board);
		}
		private void BoardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);
			GnszfJXXw(board);
		}
		private void BoardOptionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);
			bVOAkMbc5J(board);
		}
		private void BoardSelectAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);
			board.Thumbnails.SelectAll();
		}
		private void BoardThumbnailsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);
			Av9hJVVnPr(board.Thumbnails);
		}
		private void BoardSetFocusToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);
			iRnmeuxr4h.h8iAdmwpWs(board);
		}
		private void BoardActionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);
			k46AAUERc1(board);
		}
		private void AddBoardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Ff0AqPbN0j();
		}

		private void RemoveOtherBoardsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Board keptBoard = NAVARSubnb(sender);

			// Assumes the kept board is in Boards, so 5 boards give 4 to remove; with one board or
			// none the method returns without asking.
			int removedCount = (((ShowroomBase)iRnmeuxr4h).Boards.Count - 1);
			if (removedCount <= 0)
				return;

			// Any answer other than Yes cancels, and no board is touched.
			if (MsgBox.Show(string.Format(n.am("UgBlAG0AbwB2AGUAIAB7ADAAfQAgAGIAbwBhAHIAZAAoAHMAKQA/AA=="), removedCount),
							n.am("UgBlAG0AbwB2AGUAIABCAG8AYQByAGQAcwA="), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, this) !=
					DialogResultType.Yes)
				return;

			((ShowroomBase)iRnmeuxr4h).Boards.SuspendReposition();
			// Repositioning is suspended around the loop so the layout is redone once at
			// ResumeReposition. i is stepped back after each removal so the board that moves into
			// slot i is checked next. Trace with [A, K, B], keeping K: A is removed giving [K, B],
			// i goes back to 0; K is skipped, i becomes 1; B is removed giving [K], and the loop
			// ends.
			for (int i = 0; i < ((ShowroomBase)iRnmeuxr4h).Boards.Count; i++)
			{
				if (((ShowroomBase)iRnmeuxr4h).Boards[i] != keptBoard)
				{
					iRnmeuxr4h.TL1C5IAt7(((ShowroomBase)iRnmeuxr4h).Boards[i]);
					i--;
				}
			}
			((ShowroomBase)iRnmeuxr4h).Boards.ResumeReposition(true);
		}

		private void BoardDetailsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);
			auf(board);
		}

		#region FilesBackup
		private void BoardBackupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);
			ThumbnailCollection thumbs = board.Thumbnails;

			// The array matches the thumbnail count and is filled in enumeration order; an empty
			// board still opens the dialog with an empty array.
			string[] files = new string[thumbs.Count];

			int i = 0;
			foreach (Thumbnail t in thumbs)
				files[i++] = t.Info.FullName;

			ShowBackupDialog(files);
		}
		private void ShowBackupDialog(string[] files)
		{
			MainApplication.ShowBackupDialog(this, files);
		}
		#endregion

		#region ContextualMenu
		private void ThumbnailToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Thumbnail thumbnail = v7eAmEqMu0(sender);
			FKUASqrL6L(thumbnail);
		}
		private void EditContextMenuItem_Click(object sender, EventArgs e)
		{
			Thumbnail th = v7eAmEqMu0(sender);

			EditImage(th.Info.FullName);
		}
		private void EditExifContextMenuItem_Click(object sender, EventArgs e)
		{
			// The flag stays true only while the modal EXIF dialog is open, and it is cleared once
			// ShowDialog returns.
			ShowroomPanel.kC2mfvfsmf = true;

			Thumbnail thumbnail = v7eAmEqMu0(sender);
			Dranefen.Editor.ExifEditorDialog editExifDialog = new Dranefen.Editor.ExifEditorDialog(thumbnail.Info.FullName);
			editExifDialog.ShowDialog(this);

			ShowroomPanel.kC2mfvfsmf = false;
		}
		private void UploadContextMenuItem_Click(object sender, EventArgs e)
		{
			PhotoUploadDetails[] details;
			// A non-empty selection takes precedence and the clicked thumbnail is ignored. Each
			// title is the file name without extension, for example C:\pics\beach.jpg becomes
			// beach, and the description is empty.
			if (((ShowroomBase)iRnmeuxr4h).SelectedThumbnails.Count > 0)
			{
				details = new PhotoUploadDetails[((ShowroomBase)iRnmeuxr4h).SelectedThumbnails.Count];
				for (int i = 0; i < ((ShowroomBase)iRnmeuxr4h).SelectedThumbnails.Count; i++)
				{
					details[i] = new PhotoUploadDetails(((ShowroomBase)iRnmeuxr4h).SelectedThumbnails[i].Info.FullName, Path.GetFileNameWithoutExtension(((ShowroomBase)iRnmeuxr4h).SelectedThumbnails[i].Info.FullName), string.Empty);
				}
			}
			else
			{
				Thumbnail t = v7eAmEqMu0(sender);
				details = new PhotoUploadDetails[1];
				details[0] = new PhotoUploadDetails(t.Info.FullName, Path.GetFileNameWithoutExtension(t.Info.FullName), string.Empty);
			}

			FlickrPanel.UploadPhotos(details, this);
		}
		private void PrintContextMenuItem_Click(object sender, EventArgs e)
		{
			List<string> allFiles = new List<string>();

			string currentFile = "";

			bool print = true;
			if (((ShowroomBase)iRnmeuxr4h).SelectedThumbnails.Count > 0)
			{
				// More than 100 selected images asks for confirmation first, so exactly 100 prints
				// without a prompt. Declining leaves print false, and no dialog opens.
				if (((ShowroomBase)iRnmeuxr4h).SelectedThumbnails.Count > 100)
				{
					if (MsgBox.Show(string.Format(n.am("UAByAGkAbgB0AGkAbgBnACAAewAwAH0AIABpAG0AYQBnAGUAcwAgAG0AYQB5ACAAdABhAGsAZQAgAGwAbwBuAGcAIAB0AGkAbQBlACwAIABjAG8AbgB0AGkAbgB1AGUAIABhAG4AeQB3AGEAeQA/AA=="), ((ShowroomBase)iRnmeuxr4h).SelectedThumbnails.Count),
							n.am("UAByAGkAbgB0AA=="), MessageBoxButtons.YesNo, MessageBoxIcon.Information, this) != DialogResultType.Yes)
						print = false;
				}

				if (print)
				{
					for (int i = 0; i < ((ShowroomBase)iRnmeuxr4h).SelectedThumbnails.Count; i++)
					{
						Thumbnail thumbnail = ((ShowroomBase)iRnmeuxr4h).SelectedThumbnails[i];
						allFiles.Add(thumbnail.Info.FullName);
					}
				}
			}
			else
			{
				Thumbnail thumbnail = v7eAmEqMu0(sender);
				// currentFile is set only for a single clicked thumbnail and stays empty when a
				// selection is printed.
				currentFile = thumbnail.Info.FullName;

				allFiles.Add(thumbnail.Info.FullName);
			}


			if (print)
				MainApplication.ShowPrintDialog(allFiles, currentFile, this);
		}
		private void RemoveContextMenuItem_Click(object sender, EventArgs e)
		{
			// Same rule as upload and print: the whole selection is removed if there is one,
			// otherwise only the clicked thumbnail.
			if (((ShowroomBase)iRnmeuxr4h).SelectedThumbnails.Count > 0)
			{
				DYhw0aANP(((ShowroomBase)iRnmeuxr4h).SelectedThumbnails);
			}
			else
			{
				Thumbnail th = v7eAmEqMu0(sender);
				E7m1vDNsw(th);
			}
		}
		#endregion
	}
}
