using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.GUI;
using Dranefen.Showroom;
using Dranefen.Showroom.Albums;
using Dranefen.Slideshow;

using static Dranefen.Showroom.BoardCollection;

/// <summary>
/// ShowroomView: the handlers of the designed menus and buttons, and what the
/// image browser panel asks of the view.
/// </summary>
public sealed partial class ShowroomView
{
	#region ** Private Members **

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.ContextMenuStrip boardsOptionsMenu;
	private System.Windows.Forms.ToolStripMenuItem singleBoardMenuItem;
	private System.Windows.Forms.ToolStripMenuItem fullScreenMenuItem;
	private System.Windows.Forms.ToolStripSeparator boardsOptionsSeparator;
	private System.Windows.Forms.ToolStripMenuItem clearBoardMenuItem;
	private System.Windows.Forms.ToolStripMenuItem removeAllImagesMenuItem;
	private System.Windows.Forms.ContextMenuStrip layoutMenu;
	private System.Windows.Forms.ToolStripMenuItem changeLayoutMenuItem;
	private System.Windows.Forms.ToolStripMenuItem changeShapesMenuItem;
	private System.Windows.Forms.ToolStripMenuItem layoutFullScreenMenuItem;
	private System.Windows.Forms.ToolStripMenuItem increaseLayoutMenuItem;
	private System.Windows.Forms.ToolStripMenuItem decreaseLayoutMenuItem;
	private System.Windows.Forms.ToolStripMenuItem clearAllBoardsMenuItem;
	private System.Windows.Forms.Panel mainPanel;
	private ShowroomControl showroom;
	private Dranefen.Showroom.ShowroomMenuStrip boardContextMenu;
	private System.Windows.Forms.ToolStripMenuItem boardTitleMenuItem;
	private System.Windows.Forms.ToolStripMenuItem setBoardActiveMenuItem;
	private System.Windows.Forms.ToolStripMenuItem boardClearMenuItem;
	private System.Windows.Forms.ToolStripMenuItem boardLightboxMenuItem;
	private System.Windows.Forms.ToolStripMenuItem boardsOptionsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem selectAllBoardsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem clearSelectionMenuItem;
	private System.Windows.Forms.ToolStripMenuItem boardClearAllMenuItem;
	private System.Windows.Forms.ToolStripMenuItem viewFoldersMenuItem;
	private System.Windows.Forms.ToolStripSeparator boardSeparator1;
	private System.Windows.Forms.ToolStripMenuItem selectAllThumbnailsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem clearThumbnailsSelectionMenuItem;
	private System.Windows.Forms.ToolStripSeparator boardSeparator2;
	private System.Windows.Forms.ToolStripMenuItem boardZoomMenuItem;
	private System.Windows.Forms.ToolStripSeparator boardSeparator3;
	private System.Windows.Forms.ToolStripMenuItem boardBackgroundColorMenuItem;
	private System.Windows.Forms.ToolStripMenuItem boardOptionsMenuItem;
	private Dranefen.Showroom.ShowroomMenuStrip generalContextMenu;
	private System.Windows.Forms.ToolStripMenuItem generalTitleMenuItem;
	private System.Windows.Forms.ToolStripMenuItem generalBackgroundColorMenuItem;
	private System.Windows.Forms.ToolStripMenuItem generalFullScreenMenuItem;
	private System.Windows.Forms.ToolStripSeparator generalSeparator1;
	private System.Windows.Forms.ToolStripMenuItem generalSelectAllBoardsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem clearBoardsSelectionMenuItem;
	private System.Windows.Forms.ToolStripSeparator generalSeparator2;
	private System.Windows.Forms.ToolStripMenuItem removeActiveBoardMenuItem;
	private System.Windows.Forms.ToolStripMenuItem removeSelectedBoardsMenuItem;
	private System.Windows.Forms.ToolStripSeparator generalSeparator3;
	private System.Windows.Forms.ToolStripMenuItem activeBoardMenuItem;
	private System.Windows.Forms.ToolStripMenuItem manualSelectionMenuItem;
	private System.Windows.Forms.ToolStripMenuItem followsMouseMenuItem;
	private Dranefen.Showroom.ShowroomMenuStrip thumbnailContextMenu;
	private System.Windows.Forms.ToolStripMenuItem thumbnailTitleMenuItem;
	private System.Windows.Forms.ToolStripMenuItem openImageMenuItem;
	private System.Windows.Forms.ToolStripMenuItem openFolderMenuItem;
	private System.Windows.Forms.ToolStripMenuItem refreshImageMenuItem;
	private System.Windows.Forms.ToolStripMenuItem printImageMenuItem;
	private System.Windows.Forms.ToolStripSeparator thumbnailSeparator1;
	private System.Windows.Forms.ToolStripMenuItem processMenuItem;
	private System.Windows.Forms.ToolStripMenuItem mailImageMenuItem;
	private System.Windows.Forms.ToolStripMenuItem desktopBackgroundMenuItem;
	private System.Windows.Forms.ToolStripMenuItem thumbnailLightboxMenuItem;
	private System.Windows.Forms.ToolStripMenuItem sortThumbnailsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem imageMergingMenuItem;
	private System.Windows.Forms.ToolStripSeparator thumbnailSeparator2;
	private System.Windows.Forms.ToolStripMenuItem customizationMenuItem;
	private System.Windows.Forms.ContextMenuStrip customizationMenu;
	private System.Windows.Forms.ToolStripMenuItem adjustMenuItem;
	private System.Windows.Forms.ToolStripMenuItem brightnessUpMenuItem;
	private System.Windows.Forms.ToolStripMenuItem brightnessDownMenuItem;
	private System.Windows.Forms.ToolStripMenuItem contrastUpMenuItem;
	private System.Windows.Forms.ToolStripMenuItem contrastDownMenuItem;
	private System.Windows.Forms.ToolStripMenuItem saturationUpMenuItem;
	private System.Windows.Forms.ToolStripMenuItem saturationDownMenuItem;
	private System.Windows.Forms.ToolStripMenuItem hueUpMenuItem;
	private System.Windows.Forms.ToolStripMenuItem hueDownMenuItem;
	private System.Windows.Forms.ToolStripMenuItem rotateMenuItem;
	private System.Windows.Forms.ToolStripMenuItem rotateClockwiseMenuItem;
	private System.Windows.Forms.ToolStripMenuItem rotateCounterClockwiseMenuItem;
	private System.Windows.Forms.ToolStripMenuItem mirrorMenuItem;
	private System.Windows.Forms.ToolStripMenuItem mirrorHorizontallyMenuItem;
	private System.Windows.Forms.ToolStripMenuItem mirrorVerticallyMenuItem;
	private System.Windows.Forms.ToolStripMenuItem layeringMenuItem;
	private System.Windows.Forms.ToolStripMenuItem moveToFrontMenuItem;
	private System.Windows.Forms.ToolStripMenuItem moveToBackMenuItem;
	private System.Windows.Forms.ToolStripMenuItem restoreLayerMenuItem;
	private System.Windows.Forms.ToolStripMenuItem resetToOriginalMenuItem;
	private System.Windows.Forms.ToolStripSeparator thumbnailSeparator3;
	private System.Windows.Forms.ToolStripMenuItem ignoreEventsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem thumbnailFullScreenMenuItem;
	private System.Windows.Forms.ToolStripMenuItem thumbnailZoomMenuItem;
	private System.Windows.Forms.ToolStripSeparator thumbnailSeparator4;
	private System.Windows.Forms.ToolStripMenuItem thumbnailOptionsMenuItem;
	private Dranefen.GUI.SimplePanel levelPanel;
	private System.Windows.Forms.VScrollBar levelScrollBar;
	private Dranefen.GUI.IconButton zoomInLevelButton;
	private Dranefen.GUI.IconButton zoomOutLevelButton;
	private Dranefen.GUI.SimplePanel topPanel;
	private Dranefen.GUI.Separator viewerSeparator;
	private Dranefen.GUI.IconButton communicationButton;
	private Dranefen.GUI.Separator loadSeparator;
	private Dranefen.GUI.Controls.FolderSuggestControl folderSuggest;
	private System.Windows.Forms.Label viewerLabel;
	private Dranefen.GUI.IconButton loadButton;
	private System.Windows.Forms.Panel rangePanel;
	private Dranefen.GUI.IconButton rangeNextButton;
	private Dranefen.GUI.IconButton rangePreviousButton;
	private Dranefen.GUI.HorizontalTrackBar rangeTrackBar;
	private Dranefen.GUI.IconButton fullScreenButton;
	private Dranefen.GUI.IconButton lightboxButton;
	private Dranefen.GUI.IconButton fitWindowButton;
	private Dranefen.GUI.SimplePanel bottomPanel;
	private Dranefen.GUI.Separator statusSeparator;
	private Dranefen.GUI.Separator bottomSeparator;
	private Dranefen.GUI.IconButton filePropertiesButton;
	private Dranefen.GUI.IconButton stopButton;
	private Dranefen.GUI.IconButton clearBoardSelectionButton;
	private Dranefen.GUI.IconButton previousBoardButton;
	private Dranefen.GUI.IconButton nextBoardButton;
	private Dranefen.GUI.IconButton boardsOptionsButton;
	private System.Windows.Forms.Label statusLabel;
	private Dranefen.GUI.Components.ToolTip toolTip;
	private System.Drawing.SizeF AutoScaleDimensions;
	private System.Drawing.Size Size;
	private ImageBrowserPanel browserPanel;
	private AlbumsManager albumsManager = new AlbumsManager();
	private OnIdleCommand changeTracker;
	private Font progressFont;
	private StringFormat progressFormat;
	private Keys cameraControlKey = Keys.Space;
	private int workProgress = 100;
	private int texturesProgress = 100;
	private bool suppressKeyHandling;
	private bool showViewModeIcon = true;
	private bool ignoreThumbnailEvents;

	#endregion

	#region ** Constructors **

	/// <summary>
	/// Init
	/// </summary>
	public ShowroomView()
	{
		this.progressFont = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold);
		this.progressFormat = new StringFormat();
		this.progressFormat.Alignment = StringAlignment.Center;
		this.progressFormat.LineAlignment = StringAlignment.Center;
		this.changeTracker = new OnIdleCommand(300, (sender, e) => this.UpdateBoardsState());
		this.InitializeComponent();
	}

	#endregion

	#region ** Members used by the image browser panel **

	/// <summary>
	/// The showroom of the view
	/// </summary>
	internal ShowroomControl Showroom
	{
		get { return this.showroom; }
	}

	/// <summary>
	/// Sets the panel the view belongs to
	/// </summary>
	/// <param name="panel">Image browser panel</param>
	public void SetBrowserPanel(ImageBrowserPanel panel)
	{
		this.browserPanel = panel;
	}

	/// <summary>
	/// Closes the open menus when the application switches panels
	/// </summary>
	public void CloseMenus()
	{
		this.DismissPopups();
	}

	/// <summary>
	/// Restores the formation and the boards of the last session
	/// </summary>
	public void RestoreSession()
	{
		this.showroom.BoardsFormation = ImageBrowserPanel.folderSettings.GetFormationTypesSetting29();
		this.showroom.OpenSessionItems(ImageBrowserPanel.folderSettings.GetStringArraySetting27(), this.GetAlbumManager().GetAlbums());
		this.UpdateBoardsState();
	}

	/// <summary>
	/// Saves the formation and the boards of the session
	/// </summary>
	public void SaveSession()
	{
		ImageBrowserPanel.folderSettings.SetFormationTypesSetting29(this.showroom.BoardsFormation);
		ImageBrowserPanel.folderSettings.SetStringArraySetting27(this.showroom.GetSessionState());
	}

	/// <summary>
	/// Shows the given images of a folder on a board of their own
	/// </summary>
	/// <param name="folder">Folder of the images</param>
	/// <param name="files">Images</param>
	public void ShowFolderImages(string folder, List<string> files)
	{
		DirectoryInfo directory = new DirectoryInfo(folder);
		Board board = new Board(this.showroom);
		board.Title = directory.Name;
		board.Subtitle = directory.FullName;
		foreach (string file in files)
		{
			board.Thumbnails.Add(new Thumbnail(board.Thumbnails, file));
		}
		board.Thumbnails.RepositionWithoutAnimation();
		this.showroom.Boards.Add(board);
		this.showroom.Boards.Focus(board);
	}

	/// <summary>
	/// Shows images as a slideshow
	/// </summary>
	/// <param name="files">Images</param>
	/// <param name="title">Title of the slideshow window</param>
	/// <param name="engineType">Engine that draws the slides</param>
	/// <param name="startPlaying">Start playing when the window opens</param>
	public void ShowSlideshow(string[] files, string title, EngineType engineType, bool startPlaying)
	{
		if (files == null || files.Length == 0)
			return;
		SlideshowForm form = new SlideshowForm(files, null, startPlaying);
		form.Text = title;
		if (form.slideshow.EngineType != engineType)
		{
			form.slideshow.EngineType = engineType;
			form.slideshow.InitializeEngine();
		}
		form.ShowSlideshowDialog(this, false);
	}

	/// <summary>
	/// Handles the shortcut keys before the showroom gets them
	/// </summary>
	public void OnKeyDownPreview(KeyEventArgs e)
	{
		this.ProcessShortcutKeys(e);
		this.suppressKeyHandling = true;
	}

	/// <summary>
	/// Handles a key released before the showroom gets it
	/// </summary>
	public void OnKeyUpPreview(KeyEventArgs e)
	{
		this.OnShowroomKeyUp(this, e);
	}

	/// <summary>
	/// Stops the loading of boards
	/// </summary>
	public void StopLoading()
	{
		this.showroom.AbortWork();
	}

	#endregion

	#region ** Helpers **

	private ShowroomView GetApplicationContext()
	{
		return this;
	}

	private AlbumsManager GetAlbumManager()
	{
		return this.albumsManager;
	}

	private Item GetContextItem(object sender)
	{
		ToolStripItem item = sender as ToolStripItem;
		while (item != null)
		{
			ShowroomMenuStrip menu = item.Owner as ShowroomMenuStrip;
			if (menu != null)
				return menu.ClickedItem;
			ToolStripDropDown dropDown = item.Owner as ToolStripDropDown;
			item = dropDown != null ? dropDown.OwnerItem : null;
		}
		return null;
	}

	private Board GetContextBoard(object sender)
	{
		Item item = this.GetContextItem(sender);
		if (item is Thumbnail)
			return ((Thumbnail)item).Board;
		return item as Board;
	}

	private Thumbnail GetContextThumbnail(object sender)
	{
		return this.GetContextItem(sender) as Thumbnail;
	}

	private string FormatMenuText(string text)
	{
		if (text == null)
			return string.Empty;
		return text.Replace("&", "&&");
	}

	private bool IsSingleBoardView()
	{
		return this.showroom.Boards.Focused;
	}

	private string[] GetSelectedFiles()
	{
		string[] files = new string[this.showroom.SelectedThumbnails.Count];
		for (int i = 0; i < files.Length; i++)
		{
			files[i] = this.showroom.SelectedThumbnails[i].Info.FullName;
		}
		return files;
	}

	private void DismissPopups()
	{
		this.boardsOptionsMenu.Close();
		this.layoutMenu.Close();
		this.boardContextMenu.Close();
		this.generalContextMenu.Close();
		this.thumbnailContextMenu.Close();
	}

	private void StartLightbox(string[] files)
	{
		this.ShowSlideshow(files, string.Empty, ImageBrowserPanel.folderSettings.GetEngineTypeSetting50(), true);
	}

	private void ToggleFullScreen()
	{
		if (this.showroom.IsFullScreen)
			this.showroom.ExitFullScreen();
		else
			this.showroom.EnterFullScreen();
	}

	private void ChangeFormation(FormationTypes formation)
	{
		this.DismissPopups();
		this.showroom.BoardsFormation = formation;
	}

	private void SelectBoard(Board board)
	{
		this.showroom.Boards.SelectAll();
	}

	private void ClearSelectedBoards()
	{
		this.showroom.Boards.ClearBoardsSelection();
	}

	private void RemoveThumbnails(ReferencedThumbnailCollection thumbnails)
	{
		this.showroom.DeleteThumbnails(thumbnails);
	}

	private void RemoveThumbnail(Thumbnail thumbnail)
	{
		this.showroom.RequestDeleteThumbnail(thumbnail);
	}

	private void OpenImage(Thumbnail thumbnail)
	{
		if (thumbnail == null)
			return;
		new MainForm2(thumbnail.Info.FullName).Show();
	}

	private void OpenContainingFolder(Board board, string path)
	{
		if (this.showroom.IsFolderBoard(board))
		{
			this.showroom.Boards.Focus(board);
			return;
		}
		this.showroom.OpenFolder(Path.GetDirectoryName(path));
	}

	private void ApplyCustomization(Thumbnail thumbnail, CommandId command)
	{
		if (thumbnail == null)
			return;
		RotateFlipType rotation;
		switch (command)
		{
			case CommandId.RotateRight:
				rotation = RotateFlipType.Rotate90FlipNone;
				break;
			case CommandId.RotateLeft:
				rotation = RotateFlipType.Rotate270FlipNone;
				break;
			case CommandId.MirrorHorizontal:
				rotation = RotateFlipType.RotateNoneFlipX;
				break;
			case CommandId.MirrorVertical:
				rotation = RotateFlipType.RotateNoneFlipY;
				break;
			default:
				return;
		}
		ConversionProgressForm progress = new ConversionProgressForm(new string[] { thumbnail.Info.FullName },
			new IPhotoSource[] { new RotateFlipOperation(rotation) }, false);
		if (progress.ShowDialog(this) == DialogResult.OK)
		{
			thumbnail.RemoveTexture();
			thumbnail.LoadTextureAsync();
		}
	}

	private bool ContainsThumbnailData(DragEventArgs e)
	{
		return e.Data.GetDataPresent(typeof(ReferencedThumbnailCollection));
	}

	private bool ContainsFileData(DragEventArgs e)
	{
		return Dranefen.GUI.General.IsImageDropDataPresents(e, Dranefen.GUI.General.ImageDropDataTypes.SystemFileDrop);
	}

	private bool ContainsFolderData(DragEventArgs e)
	{
		return Dranefen.GUI.General.IsImageDropDataPresents(e, Dranefen.GUI.General.ImageDropDataTypes.DirectoryNode);
	}

	#endregion

	#region ** State of the commands **

	private void UpdateBoardsState()
	{
		this.UpdateNavigationButtons();
		this.UpdateLevelScrollBar();
		this.UpdateBoardCommands();
		this.UpdateThumbnailCommands();
	}

	private void UpdateNavigationButtons()
	{
		bool hasBoards = this.showroom.Boards.Count > 0;
		this.previousBoardButton.Enabled = this.nextBoardButton.Enabled = this.showroom.Boards.Count > 1;
		this.fullScreenButton.Enabled = this.fitWindowButton.Enabled = this.generalFullScreenMenuItem.Enabled = hasBoards;
		this.clearBoardSelectionButton.Enabled = this.showroom.Boards.Focused;
	}

	private void UpdateBoardCommands()
	{
		this.removeActiveBoardMenuItem.Enabled = this.showroom.Boards.FocusedBoard != null;
		this.removeSelectedBoardsMenuItem.Enabled = this.clearBoardsSelectionMenuItem.Enabled = this.showroom.SelectedBoards.Count > 0;
	}

	private void UpdateThumbnailCommands()
	{
		int selected = this.showroom.SelectedThumbnails.Count;
		this.filePropertiesButton.Enabled = selected == 1;
		this.lightboxButton.Enabled = selected > 0 || this.showroom.Boards.FocusedBoard != null;
	}

	private void UpdateSelectionState()
	{
		this.boardZoomMenuItem.Enabled = this.thumbnailZoomMenuItem.Enabled = !this.showroom.IsClipboardEmpty();
	}

	private void UpdateLevelScrollBar()
	{
		Board board = this.showroom.Boards.FocusedBoard;
		if (this.showroom.Boards.Count == 1)
			board = this.showroom.Boards[0];
		bool enabled = board != null && board.MaxThumbnailsLevel > 0;
		this.levelScrollBar.Enabled = this.zoomInLevelButton.Enabled = this.zoomOutLevelButton.Enabled = enabled;
		if (board == null)
			return;
		this.levelScrollBar.Maximum = Math.Max(board.MaxThumbnailsLevel, 0);
		this.levelScrollBar.Value = Math.Min(Math.Max(board.ThumbnailsLevel, 0), this.levelScrollBar.Maximum);
	}

	private void ProcessShortcutKeys(KeyEventArgs e)
	{
		switch (e.KeyData)
		{
			case Keys.F3:
				this.OnSingleBoardClick(this, EventArgs.Empty);
				break;
			case Keys.F10:
				this.ToggleFullScreen();
				break;
			case Keys.Control | Keys.B:
				this.showroom.Boards.SelectAll();
				break;
			case Keys.Control | Keys.N:
				this.ClearSelectedBoards();
				break;
			case Keys.Control | Keys.W:
				if (this.showroom.Boards.FocusedBoard != null)
					this.showroom.RemoveBoard(this.showroom.Boards.FocusedBoard);
				break;
			case Keys.Control | Keys.Shift | Keys.W:
				this.OnRemoveSelectedBoardsClick(this, EventArgs.Empty);
				break;
			case Keys.Shift | Keys.W:
				this.ChangeFormation(FormationTypes.Shape);
				break;
			case Keys.Control | Keys.F7:
				this.OnIgnoreEventsClick(this, EventArgs.Empty);
				break;
			case Keys.Shift | Keys.Enter:
				if (this.showroom.SelectedThumbnails.Count > 0)
					this.OpenImage(this.showroom.SelectedThumbnails[0]);
				break;
		}
	}

	#endregion

	#region ** Handlers of the designed controls **

	private void OnSingleBoardClick(object sender, EventArgs e)
	{
		if (this.IsSingleBoardView())
		{
			this.showroom.Boards.UnFocus();
			return;
		}
		if (this.showroom.Boards.Count > 0)
			this.showroom.Boards.Focus(this.showroom.SelectedBoards.Count > 0 ? this.showroom.SelectedBoards[0] : this.showroom.Boards[0]);
	}

	private void OnFullScreenClick(object sender, EventArgs e)
	{
		this.ToggleFullScreen();
	}

	private void OnLayoutFullScreenClick(object sender, EventArgs e)
	{
		this.ToggleFullScreen();
	}

	private void OnClearBoardClick(object sender, EventArgs e)
	{
		Board board = this.showroom.Boards.FocusedBoard;
		if (board != null)
			this.showroom.RemoveBoard(board);
	}

	private void OnRemoveAllImagesClick(object sender, EventArgs e)
	{
		Board board = this.showroom.Boards.FocusedBoard;
		if (board == null)
			return;
		ReferencedThumbnailCollection thumbnails = new ReferencedThumbnailCollection();
		foreach (Thumbnail thumbnail in board.Thumbnails)
		{
			Thumbnail item = thumbnail;
			thumbnails.Add(ref item);
		}
		this.RemoveThumbnails(thumbnails);
	}

	private void OnIncreaseLayoutClick(object sender, EventArgs e)
	{
		this.rangeTrackBar.Value = this.rangeTrackBar.Value + this.rangeTrackBar.LargeChange;
	}

	private void OnDecreaseLayoutClick(object sender, EventArgs e)
	{
		this.rangeTrackBar.Value = this.rangeTrackBar.Value - this.rangeTrackBar.LargeChange;
	}

	private void OnClearAllBoardsClick(object sender, EventArgs e)
	{
		this.showroom.ClearAllBoards();
	}

	private void OnSetBoardActiveClick(object sender, EventArgs e)
	{
		Board board = this.GetContextBoard(sender);
		if (this.showroom.Boards.FocusedBoard == board)
			this.showroom.Boards.UnFocus();
		else
			this.showroom.Boards.Focus(board);
	}

	private void OnBoardClearClick(object sender, EventArgs e)
	{
		Board board = this.GetContextBoard(sender);
		if (board != null)
			this.showroom.RemoveBoard(board);
	}

	private void OnBoardClearAllClick(object sender, EventArgs e)
	{
		this.showroom.ClearAllBoards();
	}

	private void OnBoardBackgroundColorClick(object sender, EventArgs e)
	{
		this.OnGeneralBackgroundColorClick(sender, e);
	}

	private void OnGeneralBackgroundColorClick(object sender, EventArgs e)
	{
		using (ColorDialog dialog = new ColorDialog())
		{
			dialog.Color = this.showroom.BackColor;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				this.showroom.BackColor = dialog.Color;
		}
	}

	private void OnBoardOptionsClick(object sender, EventArgs e)
	{
		Board board = this.GetContextBoard(sender);
		if (board != null && this.showroom.IsFolderBoard(board))
			ImageBrowserPanel.ShowFileProperties(this.showroom.GetFolderPath(board));
	}

	private void OnThumbnailOptionsClick(object sender, EventArgs e)
	{
		Thumbnail thumbnail = this.GetContextThumbnail(sender);
		if (thumbnail != null)
			ImageBrowserPanel.ShowFileProperties(thumbnail.Info.FullName);
	}

	private void OnClearBoardsSelectionClick(object sender, EventArgs e)
	{
		this.showroom.Boards.ClearBoardsSelection();
	}

	private void OnRemoveSelectedBoardsClick(object sender, EventArgs e)
	{
		List<Board> boards = new List<Board>();
		foreach (Board board in this.showroom.SelectedBoards)
			boards.Add(board);
		foreach (Board board in boards)
			this.showroom.RemoveBoard(board);
	}

	private void OnManualSelectionClick(object sender, EventArgs e)
	{
		this.manualSelectionMenuItem.Checked = true;
		this.followsMouseMenuItem.Checked = false;
		this.showroom.Boards.FocusType = FocusTypes.CameraToBoard;
	}

	private void OnOpenImageClick(object sender, EventArgs e)
	{
		this.OpenImage(this.GetContextThumbnail(sender));
	}

	private void OnRefreshImageClick(object sender, EventArgs e)
	{
		Thumbnail thumbnail = this.GetContextThumbnail(sender);
		if (thumbnail == null)
			return;
		thumbnail.RemoveTexture();
		thumbnail.LoadTextureAsync();
	}

	private void OnProcessClick(object sender, EventArgs e)
	{
		string[] files = this.GetSelectedFiles();
		if (files.Length == 0)
		{
			Thumbnail thumbnail = this.GetContextThumbnail(sender);
			if (thumbnail == null)
				return;
			files = new string[] { thumbnail.Info.FullName };
		}
		FileListForm form = new FileListForm(files, true);
		CommandLineHandler.RegisterActions(form);
		form.ShowDialog(this);
	}

	private void OnImageMergingClick(object sender, EventArgs e)
	{
		Dranefen.Global.ImageMerging.ImageMergingDialog dialog = new Dranefen.Global.ImageMerging.ImageMergingDialog(System.Drawing.Imaging.ImageFormat.Tiff, new List<string>(this.GetSelectedFiles()));
		dialog.ShowDialog(this);
	}

	private void OnBrightnessUpClick(object sender, EventArgs e)
	{
		this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.IncreaseBrightness);
	}

	private void OnContrastDownClick(object sender, EventArgs e)
	{
		this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.DecreaseContrast);
	}

	private void OnHueUpClick(object sender, EventArgs e)
	{
		this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.IncreaseHue);
	}

	private void OnMoveToBackClick(object sender, EventArgs e)
	{
		this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.SendToBack);
	}

	private void OnRestoreLayerClick(object sender, EventArgs e)
	{
		this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.RestoreLayer);
	}

	private void OnIgnoreEventsClick(object sender, EventArgs e)
	{
		this.ignoreThumbnailEvents = !this.ignoreThumbnailEvents;
		this.ignoreEventsMenuItem.Checked = this.ignoreThumbnailEvents;
	}

	private void OnTitleMenuItemPaint(object sender, PaintEventArgs e)
	{
		ToolStripItem item = (ToolStripItem)sender;
		Rectangle bounds = new Rectangle(Point.Empty, item.Size);
		e.Graphics.FillRectangle(Brushes.DimGray, bounds);
		TextRenderer.DrawText(e.Graphics, item.Text, item.Font, bounds, item.ForeColor,
			TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
	}

	private void OnGeneralContextShowing(object sender, ContextItemEventArgs e)
	{
		this.UpdateNavigationButtons();
		this.UpdateBoardCommands();
	}

	private void OnThumbnailContextShowing(object sender, ContextItemEventArgs e)
	{
		Thumbnail thumbnail = e.Item as Thumbnail;
		if (thumbnail == null)
			return;
		string title = this.FormatMenuText(thumbnail.Info.Name);
		this.thumbnailTitleMenuItem.Text = title;
		this.thumbnailTitleMenuItem.ToolTipText = title;
		int selected = this.showroom.SelectedThumbnails.Count;
		this.mailImageMenuItem.Enabled = this.thumbnailLightboxMenuItem.Enabled = selected > 0;
		this.sortThumbnailsMenuItem.Enabled = this.imageMergingMenuItem.Enabled = selected > 1;
		this.ignoreEventsMenuItem.Checked = this.ignoreThumbnailEvents;
		this.UpdateSelectionState();
	}

	private void OnThumbnailDoubleClick(object sender, ThumbnailEventArgs e)
	{
		if (this.ignoreThumbnailEvents)
			return;
		this.OpenImage(e.Thumbnail);
	}

	private void OnMouseGestureCommand(object sender, ShowroomCommands command)
	{
		Board board = this.showroom.Boards.FocusedBoard;
		switch (command)
		{
			case ShowroomCommands.NextBoard:
				this.showroom.Boards.RotateFormation(1);
				break;
			case ShowroomCommands.PreviousBoard:
				this.showroom.Boards.RotateFormation(-1);
				break;
			case ShowroomCommands.NextLevel:
				if (board != null)
					board.NextThumbnailLevel();
				break;
			case ShowroomCommands.PreviousLevel:
				if (board != null)
					board.PreviousThumbnailLevel();
				break;
			case ShowroomCommands.ZoomIn:
				this.OnIncreaseLayoutClick(this, EventArgs.Empty);
				break;
			case ShowroomCommands.ZoomOut:
				this.OnDecreaseLayoutClick(this, EventArgs.Empty);
				break;
			case ShowroomCommands.ZoomReset:
				this.rangeTrackBar.Value = this.rangeTrackBar.Minimum;
				break;
			case ShowroomCommands.Refresh:
				if (board != null)
					this.showroom.ReloadFolder(board);
				break;
			case ShowroomCommands.FitToWindow:
				this.OnFitWindowClick(this, EventArgs.Empty);
				break;
			case ShowroomCommands.FullScreen:
				this.ToggleFullScreen();
				break;
			case ShowroomCommands.CloseBoard:
				if (board != null)
					this.showroom.RemoveBoard(board);
				break;
		}
	}

	private void OnShowroomWorkStarted(object sender, EventArgs e)
	{
		this.workProgress = 0;
		InvokeManager.SetVisible(this.stopButton, true);
	}

	private void OnStartingLoadingTextures(object sender, EventArgs e)
	{
		this.texturesProgress = 0;
	}

	private void OnLoadingTexturesProgressChanged(object sender, ProgressEventArgs e)
	{
		this.texturesProgress = (int)(e.Progress * 100f);
	}

	private void OnBoardRemoved(object sender, BoardEventArgs e)
	{
		this.UpdateBoardsState();
	}

	private void OnFormationChanged(object sender, EventArgs e)
	{
		this.UpdateBoardsState();
	}

	private void OnFullScreenModeChanged(object sender, EventArgs e)
	{
		this.generalFullScreenMenuItem.Checked = this.showroom.IsFullScreen;
	}

	private void OnShowroomMouseWheel(object sender, ItemEventArgs e)
	{
		this.DismissPopups();
	}

	private void OnShowroomDragDrop(object sender, DragEventArgs e)
	{
		if (this.ContainsFolderData(e))
		{
			foreach (string path in Dranefen.GUI.General.GetImageDropPaths(e, Dranefen.GUI.General.ImageDropDataTypes.DirectoryNode))
				this.showroom.OpenFolder(path);
			return;
		}
		if (this.ContainsFileData(e))
		{
			foreach (string path in Dranefen.GUI.General.GetImageDropPaths(e, Dranefen.GUI.General.ImageDropDataTypes.SystemFileDrop))
			{
				if (Directory.Exists(path))
					this.showroom.OpenFolder(path);
				else if (File.Exists(path))
					this.showroom.OpenFolder(Path.GetDirectoryName(path));
			}
		}
	}

	private void OnShowroomKeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == this.cameraControlKey)
			this.showroom.CameraControlMode = false;
		this.showroom.UpdateCursor();
	}

	private void OnLevelScroll(object sender, ScrollEventArgs e)
	{
		this.DismissPopups();
	}

	private void OnZoomInLevelClick(object sender, EventArgs e)
	{
		this.DismissPopups();
		this.levelScrollBar.Value = this.levelScrollBar.Maximum;
	}

	private void OnCommunicationClick(object sender, EventArgs e)
	{
		this.DismissPopups();
		string[] files = this.GetSelectedFiles();
		if (files.Length > 0)
			Dranefen.Global.Mail.ImageMailer.SendImages(files, this);
	}

	private void OnLoadClick(object sender, EventArgs e)
	{
		this.DismissPopups();
		using (FolderBrowserDialog dialog = new FolderBrowserDialog())
		{
			if (dialog.ShowDialog(this) == DialogResult.OK)
				this.showroom.OpenFolder(dialog.SelectedPath);
		}
	}

	private void OnRangePreviousClick(object sender, EventArgs e)
	{
		this.DismissPopups();
		this.rangeTrackBar.Value = this.rangeTrackBar.Value - this.rangeTrackBar.LargeChange;
	}

	private void OnRangeValueChanged(object sender, EventArgs e)
	{
		this.showroom.TextureSizeFactor = this.rangeTrackBar.Value / 100f;
	}

	private void OnLightboxClick(object sender, EventArgs e)
	{
		this.DismissPopups();
		string[] files = this.GetSelectedFiles();
		if (files.Length == 0 && this.showroom.Boards.FocusedBoard != null)
			files = this.showroom.Boards.FocusedBoard.Thumbnails.GetPaths().ToArray();
		this.StartLightbox(files);
	}

	private void OnFitWindowClick(object sender, EventArgs e)
	{
		this.DismissPopups();
		this.showroom.Boards.ResetFormationCameraOffset(true);
	}

	private void OnFilePropertiesClick(object sender, EventArgs e)
	{
		this.DismissPopups();
		if (this.showroom.SelectedThumbnails.Count > 0)
			ImageBrowserPanel.ShowFileProperties(this.showroom.SelectedThumbnails[0].Info.FullName);
	}

	private void OnNextBoardClick(object sender, EventArgs e)
	{
		this.DismissPopups();
		this.showroom.Boards.RotateFormation(1);
	}

	#endregion

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
			this.components.Dispose();
		base.Dispose(disposing);
	}
}
