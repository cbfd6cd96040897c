using System;
using System.Drawing;
using System.Windows.Forms;

using static Dranefen.Showroom.BoardCollection;

/// <summary>
/// ShowroomView is a control that combines Dranefen.Showroom.ShowroomBase with
/// Dranefen.GUI common used controls to offers a complete image viewing solution.
/// </summary>
public sealed partial class ShowroomView: System.Windows.Forms.UserControl
{
	/// <summary>
	/// Initialize visual components.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.boardsOptionsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.singleBoardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.fullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.boardsOptionsSeparator = new System.Windows.Forms.ToolStripSeparator();
		this.clearBoardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.removeAllImagesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.layoutMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.changeLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.changeShapesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.layoutFullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.increaseLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.decreaseLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.clearAllBoardsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.mainPanel = new System.Windows.Forms.Panel();
		this.showroom = new ShowroomControl();
		this.boardContextMenu = new Dranefen.Showroom.ShowroomMenuStrip();
		this.boardTitleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.setBoardActiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.boardClearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.boardLightboxMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.boardsOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.selectAllBoardsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.clearSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.boardClearAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.viewFoldersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.boardSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.selectAllThumbnailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.clearThumbnailsSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.boardSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.boardZoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.boardSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.boardBackgroundColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.boardOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.generalContextMenu = new Dranefen.Showroom.ShowroomMenuStrip();
		this.generalTitleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.generalBackgroundColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.generalFullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.generalSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.generalSelectAllBoardsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.clearBoardsSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.generalSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.removeActiveBoardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.removeSelectedBoardsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.generalSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.activeBoardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.manualSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.followsMouseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.thumbnailContextMenu = new Dranefen.Showroom.ShowroomMenuStrip();
		this.thumbnailTitleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.openImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.openFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.refreshImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.printImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.thumbnailSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.processMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.mailImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.desktopBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.thumbnailLightboxMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.sortThumbnailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.imageMergingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.thumbnailSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.customizationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.customizationMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.adjustMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.brightnessUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.brightnessDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.contrastUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.contrastDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.saturationUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.saturationDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.hueUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.hueDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.rotateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.rotateClockwiseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.rotateCounterClockwiseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.mirrorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.mirrorHorizontallyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.mirrorVerticallyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.layeringMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.moveToFrontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.moveToBackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.restoreLayerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.resetToOriginalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.thumbnailSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.ignoreEventsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.thumbnailFullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.thumbnailZoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.thumbnailSeparator4 = new System.Windows.Forms.ToolStripSeparator();
		this.thumbnailOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.levelPanel = new Dranefen.GUI.SimplePanel();
		this.levelScrollBar = new System.Windows.Forms.VScrollBar();
		this.zoomInLevelButton = new Dranefen.GUI.IconButton();
		this.zoomOutLevelButton = new Dranefen.GUI.IconButton();
		this.topPanel = new Dranefen.GUI.SimplePanel();
		this.viewerSeparator = new Dranefen.GUI.Separator();
		this.communicationButton = new Dranefen.GUI.IconButton();
		this.loadSeparator = new Dranefen.GUI.Separator();
		this.folderSuggest = new Dranefen.GUI.Controls.FolderSuggestControl();
		this.viewerLabel = new System.Windows.Forms.Label();
		this.loadButton = new Dranefen.GUI.IconButton();
		this.rangePanel = new System.Windows.Forms.Panel();
		this.rangeNextButton = new Dranefen.GUI.IconButton();
		this.rangePreviousButton = new Dranefen.GUI.IconButton();
		this.rangeTrackBar = new Dranefen.GUI.HorizontalTrackBar();
		this.fullScreenButton = new Dranefen.GUI.IconButton();
		this.lightboxButton = new Dranefen.GUI.IconButton();
		this.fitWindowButton = new Dranefen.GUI.IconButton();
		this.bottomPanel = new Dranefen.GUI.SimplePanel();
		this.statusSeparator = new Dranefen.GUI.Separator();
		this.bottomSeparator = new Dranefen.GUI.Separator();
		this.filePropertiesButton = new Dranefen.GUI.IconButton();
		this.stopButton = new Dranefen.GUI.IconButton();
		this.clearBoardSelectionButton = new Dranefen.GUI.IconButton();
		this.previousBoardButton = new Dranefen.GUI.IconButton();
		this.nextBoardButton = new Dranefen.GUI.IconButton();
		this.boardsOptionsButton = new Dranefen.GUI.IconButton();
		this.statusLabel = new System.Windows.Forms.Label();
		this.toolTip = new Dranefen.GUI.Components.ToolTip();
		this.boardsOptionsMenu.SuspendLayout();
		this.layoutMenu.SuspendLayout();
		this.mainPanel.SuspendLayout();
		this.boardContextMenu.SuspendLayout();
		this.generalContextMenu.SuspendLayout();
		this.thumbnailContextMenu.SuspendLayout();
		this.customizationMenu.SuspendLayout();
		this.levelPanel.SuspendLayout();
		this.topPanel.SuspendLayout();
		this.rangePanel.SuspendLayout();
		this.bottomPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// board contex menu strip
		// 
		this.boardsOptionsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																			this.singleBoardMenuItem,
																			this.fullScreenMenuItem,
																			this.boardsOptionsSeparator,
																			this.clearBoardMenuItem,
																			this.removeAllImagesMenuItem});
		this.boardsOptionsMenu.Name = "board contex menu strip";
		this.boardsOptionsMenu.Size = new System.Drawing.Size(315, 98);
		this.toolTip.SetToolTip(this.boardsOptionsMenu, "");
		// 
		// singleBoardMenuItem
		// 
		this.singleBoardMenuItem.Image = ButtonIcons.ImageMediumGrid();
		this.singleBoardMenuItem.Name = "va";
		this.singleBoardMenuItem.ShortcutKeyDisplayString = "F3";
		this.singleBoardMenuItem.Size = new System.Drawing.Size(314, 22);
		this.singleBoardMenuItem.Text = "Show images on a single board";
		this.singleBoardMenuItem.Click += new System.EventHandler(this.OnSingleBoardClick);
		// 
		// fullScreenMenuItem
		// 
		this.fullScreenMenuItem.Image = ButtonIcons.ScreenFull();
		this.fullScreenMenuItem.Name = "st";
		this.fullScreenMenuItem.Size = new System.Drawing.Size(314, 22);
		this.fullScreenMenuItem.Text = "Full Screen Mode";
		this.fullScreenMenuItem.Click += new System.EventHandler(this.OnFullScreenClick);
		// 
		// boardsOptionsSeparator
		// 
		this.boardsOptionsSeparator.Name = "su";
		this.boardsOptionsSeparator.Size = new System.Drawing.Size(311, 6);
		// 
		// clearBoardMenuItem
		// 
		this.clearBoardMenuItem.Image = ButtonIcons.ScreenDisabled();
		this.clearBoardMenuItem.Name = "sv";
		this.clearBoardMenuItem.ShortcutKeyDisplayString = "Del";
		this.clearBoardMenuItem.Size = new System.Drawing.Size(314, 22);
		this.clearBoardMenuItem.Text = "Clear board";
		this.clearBoardMenuItem.Click += new System.EventHandler(this.OnClearBoardClick);
		// 
		// removeAllImagesMenuItem
		// 
		this.removeAllImagesMenuItem.Name = "sw";
		this.removeAllImagesMenuItem.Size = new System.Drawing.Size(314, 22);
		this.removeAllImagesMenuItem.Text = "Remove all images";
		this.removeAllImagesMenuItem.Click += new System.EventHandler(this.OnRemoveAllImagesClick);
		// 
		// general contex menu
		// 
		this.layoutMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																			this.changeLayoutMenuItem,
																			this.changeShapesMenuItem,
																			this.layoutFullScreenMenuItem,
																			this.increaseLayoutMenuItem,
																			this.decreaseLayoutMenuItem,
																			this.clearAllBoardsMenuItem});
		this.layoutMenu.Name = "general contex menu";
		this.layoutMenu.Size = new System.Drawing.Size(206, 136);
		this.toolTip.SetToolTip(this.layoutMenu, "");
		// 
		// changeLayoutMenuItem
		// 
		this.changeLayoutMenuItem.Image = ButtonIcons.BoardLayoutGrid();
		this.changeLayoutMenuItem.Name = "tx";
		this.changeLayoutMenuItem.ShortcutKeyDisplayString = "";
		this.changeLayoutMenuItem.Size = new System.Drawing.Size(205, 22);
		this.changeLayoutMenuItem.Text = "Change Layout";
		this.changeLayoutMenuItem.Click += new System.EventHandler((sender, e) => this.ChangeFormation(FormationTypes.Grid));
		// 
		// changeShapesMenuItem
		// 
		this.changeShapesMenuItem.Image = ButtonIcons.BoardLayoutShape();
		this.changeShapesMenuItem.Name = "ty";
		this.changeShapesMenuItem.ShortcutKeyDisplayString = "Shift + W";
		this.changeShapesMenuItem.Size = new System.Drawing.Size(205, 22);
		this.changeShapesMenuItem.Text = "Change shapes";
		this.changeShapesMenuItem.Click += new System.EventHandler((sender, e) => this.ChangeFormation(FormationTypes.Shape));
		// 
		// layoutFullScreenMenuItem
		// 
		this.layoutFullScreenMenuItem.Image = ButtonIcons.LayoutScreenFull();
		this.layoutFullScreenMenuItem.Name = "tz";
		this.layoutFullScreenMenuItem.ShortcutKeyDisplayString = "F10";
		this.layoutFullScreenMenuItem.Size = new System.Drawing.Size(205, 22);
		this.layoutFullScreenMenuItem.Text = "Full Screen Mode";
		this.layoutFullScreenMenuItem.Click += new System.EventHandler(this.OnLayoutFullScreenClick);
		// 
		// increaseLayoutMenuItem
		// 
		this.increaseLayoutMenuItem.Image = ButtonIcons.ImageThumbZoomPlus();
		this.increaseLayoutMenuItem.Name = "ua";
		this.increaseLayoutMenuItem.ShortcutKeyDisplayString = "Ctrl + +";
		this.increaseLayoutMenuItem.Size = new System.Drawing.Size(205, 22);
		this.increaseLayoutMenuItem.Text = "Increase layout size";
		this.increaseLayoutMenuItem.Click += new System.EventHandler(this.OnIncreaseLayoutClick);
		// 
		// decreaseLayoutMenuItem
		// 
		this.decreaseLayoutMenuItem.Image = ButtonIcons.ImageThumbZoomMinus();
		this.decreaseLayoutMenuItem.Name = "ub";
		this.decreaseLayoutMenuItem.ShortcutKeyDisplayString = "Ctrl + -";
		this.decreaseLayoutMenuItem.Size = new System.Drawing.Size(205, 22);
		this.decreaseLayoutMenuItem.Text = "Decrese layout size";
		this.decreaseLayoutMenuItem.Click += new System.EventHandler(this.OnDecreaseLayoutClick);
		// 
		// clearAllBoardsMenuItem
		// 
		this.clearAllBoardsMenuItem.Image = ButtonIcons.BoardsClear();
		this.clearAllBoardsMenuItem.Name = "vb";
		this.clearAllBoardsMenuItem.ShortcutKeyDisplayString = StringDecryptor.DecryptString(-949660523);
		this.clearAllBoardsMenuItem.Size = new System.Drawing.Size(205, 22);
		this.clearAllBoardsMenuItem.Text = "Clear all boards";
		this.clearAllBoardsMenuItem.Click += new System.EventHandler(this.OnClearAllBoardsClick);
		// 
		// mainPanel
		// 
		this.mainPanel.Controls.Add(this.showroom);
		this.mainPanel.Controls.Add(this.levelPanel);
		this.mainPanel.Controls.Add(this.topPanel);
		this.mainPanel.Controls.Add(this.bottomPanel);
		this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.mainPanel.Location = new System.Drawing.Point(0, 0);
		this.mainPanel.Name = "uc";
		this.mainPanel.Size = new System.Drawing.Size(1024, 458);
		this.mainPanel.TabIndex = 5;
		this.toolTip.SetToolTip(this.mainPanel, "");
		// 
		// showroom
		// 
		this.showroom.AllowDrop = true;
		this.showroom.BoardContextMenu = this.boardContextMenu;
		this.showroom.BoardSelectionKey = System.Windows.Forms.Keys.Alt;
		this.showroom.CameraControlMode = false;
		this.showroom.CopyKey = System.Windows.Forms.Keys.Control;
		this.showroom.Dock = System.Windows.Forms.DockStyle.Fill;
		this.showroom.ForeColor = System.Drawing.Color.DimGray;
		this.showroom.GeneralContextMenu = this.generalContextMenu;
		this.showroom.Location = new System.Drawing.Point(0, 40);
		this.showroom.MinimumSize = new System.Drawing.Size(1, 1);
		this.showroom.MultipleRangeSelectionKey = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
		this.showroom.MultipleSelectionKey = System.Windows.Forms.Keys.Control;
		this.showroom.MultiSample = SlimDX.Direct3D9.MultisampleType.None;
		this.showroom.Name = "uv";
		this.showroom.RangeSelectionKey = System.Windows.Forms.Keys.Shift;
		this.showroom.SetRefreshInterval(100);
		this.showroom.ShowDeviceDiagnostics = false;
		this.showroom.ShowImagesTitles = true;
		this.showroom.Size = new System.Drawing.Size(984, 378);
		this.showroom.TabIndex = 0;
		this.showroom.Text = "showroomBase1";
		this.showroom.TextureSizeFactor = 1F;
		this.showroom.ThumbnailContextMenu = this.thumbnailContextMenu;
		this.showroom.ThumbnailMipMappingLevel = 0;
		this.showroom.ThumbnailsBrowsingKey = System.Windows.Forms.Keys.Shift;
		this.toolTip.SetToolTip(this.showroom, "");
		this.showroom.UseThumbnailMipMapping = false;
		this.showroom.AddWorkStartedHandler(new System.EventHandler(this.OnShowroomWorkStarted));
		this.showroom.AddProgressChangedHandler(new Dranefen.Showroom.ProgressEventHandler((sender, e) =>
		{
			this.workProgress = (int)(e.Progress * 100f);
		}));
		this.showroom.AddWorkCompletedHandler(new System.EventHandler((sender, e) =>
		{
			Dranefen.General.InvokeManager.SetVisible(this.stopButton, false);
			this.workProgress = 100;
		}));
		this.showroom.AddSelectionChangedHandler(new System.EventHandler((sender, e) => this.UpdateSelectionState()));
		this.showroom.BoardDoubleClick += new Dranefen.Showroom.InputShowroom.BoardEventHandler((sender, e) =>
		{
			if (this.showroom.Boards.Focused && this.showroom.Boards.FocusedBoard.Equals(e.Board))
			{
				this.showroom.Boards.UnFocus();
			}
			else
			{
				this.showroom.Boards.Focus(e.Board);
			}
		});
		this.showroom.ThumbnailDoubleClick += new Dranefen.Showroom.InputShowroom.ThumbnailEventHandler(this.OnThumbnailDoubleClick);
		this.showroom.MouseGestureCommand += new Dranefen.Showroom.InputShowroom.MouseGesturesHandler(this.OnMouseGestureCommand);
		this.showroom.GetShowroomCommandsIcon += new Dranefen.Showroom.InputShowroom.GetShowroomCommandsIconHandler(command =>
		{
			switch (command)
			{
				case Dranefen.Showroom.ShowroomCommands.NextBoard:
					return ButtonIcons.CommandNextBoard();
				case Dranefen.Showroom.ShowroomCommands.PreviousBoard:
					return ButtonIcons.CommandPreviousBoard();
				case Dranefen.Showroom.ShowroomCommands.NextLevel:
					return ButtonIcons.IMICreatePlusSmall();
				case Dranefen.Showroom.ShowroomCommands.PreviousLevel:
					return ButtonIcons.IMICreateMinusSmall();
				case Dranefen.Showroom.ShowroomCommands.ZoomIn:
					return ButtonIcons.CommandZoomIn();
				case Dranefen.Showroom.ShowroomCommands.ZoomOut:
					return ButtonIcons.CommandZoomOut();
				case Dranefen.Showroom.ShowroomCommands.ZoomReset:
					return ButtonIcons.CommandZoomReset();
				case Dranefen.Showroom.ShowroomCommands.Refresh:
					return ButtonIcons.CommandRefresh();
				case Dranefen.Showroom.ShowroomCommands.FitToWindow:
					return ButtonIcons.ToolBarFitWindow();
				case Dranefen.Showroom.ShowroomCommands.FullScreen:
					return ButtonIcons.ToolBarFullScreen();
				case Dranefen.Showroom.ShowroomCommands.CloseBoard:
					return ButtonIcons.CommandCloseBoard();
			}
			return null;
		});
		this.showroom.GeneralContextShowing += new Dranefen.Showroom.ShowroomBase.ContextMenuShow(this.OnGeneralContextShowing);
		this.showroom.BoardContextShowing += new Dranefen.Showroom.ShowroomBase.ContextMenuShow((sender, e) =>
		{
			Dranefen.Showroom.Board board = e.Item as Dranefen.Showroom.Board;
			string title = this.FormatMenuText(board.Title);
			this.boardTitleMenuItem.Text = title;
			this.boardTitleMenuItem.ToolTipText = title;
			if (!string.IsNullOrEmpty(board.Subtitle))
			{
				this.boardTitleMenuItem.ToolTipText = this.boardTitleMenuItem.ToolTipText + StringDecryptor.DecryptString(-949659433) + this.FormatMenuText(board.Subtitle);
			}
			this.setBoardActiveMenuItem.Text = this.showroom.Boards.FocusedBoard != board ? "Set board active" : StringDecryptor.DecryptString(-949659426);
			this.clearThumbnailsSelectionMenuItem.Enabled = board.Thumbnails.ContainsSelectedThumbnails();
			this.clearSelectionMenuItem.Enabled = this.showroom.SelectedBoards.Count > 0;
			this.boardClearAllMenuItem.Enabled = this.showroom.Boards.Count > 1;
			bool isFolderOrAlbum = this.showroom.IsFolderBoard(board) || this.showroom.IsAlbumBoard(board);
			this.boardSeparator3.Visible = isFolderOrAlbum;
			this.boardOptionsMenuItem.Visible = isFolderOrAlbum;
			this.viewFoldersMenuItem.Visible = this.boardBackgroundColorMenuItem.Visible = this.showroom.IsFolderBoard(board);
			this.boardLightboxMenuItem.Enabled = board.Thumbnails.Count > 0;
		});
		this.showroom.ThumbnailContextShowing += new Dranefen.Showroom.ShowroomBase.ContextMenuShow(this.OnThumbnailContextShowing);
		this.showroom.Drawing2D += new System.Windows.Forms.PaintEventHandler((sender, e) =>
		{
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if (this.showroom != null && this.showroom.Boards != null && this.showroom.Boards.Count == 0)
			{
				System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(0, 0, this.showroom.Width, this.showroom.Height);
				System.Drawing.StringFormat format = new System.Drawing.StringFormat();
				format.Alignment = System.Drawing.StringAlignment.Center;
				format.LineAlignment = System.Drawing.StringAlignment.Center;
				e.Graphics.DrawString(StringDecryptor.DecryptString(-949659547), this.Font, System.Drawing.Brushes.DimGray, bounds, format);
			}
			if (this.showViewModeIcon && this.IsSingleBoardView())
			{
				e.Graphics.DrawImageUnscaled(ButtonIcons.SingleBoardIndicator(), new System.Drawing.Point(this.showroom.Width - ButtonIcons.SingleBoardIndicator().Width, 0));
			}
			System.Drawing.Point textLocation = new System.Drawing.Point(10, 10);
			if (this.workProgress != 100)
			{
				e.Graphics.DrawString(string.Format(StringDecryptor.DecryptString(-949659636), this.workProgress), this.Font, new System.Drawing.SolidBrush(this.showroom.ForeColor), textLocation);
				textLocation.Y += 20;
			}
			if (this.texturesProgress != 100)
			{
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				System.Drawing.Size iconSize = ButtonIcons.ProgressBackground().Size;
				System.Drawing.Rectangle progressBounds = new System.Drawing.Rectangle(new System.Drawing.Point(this.showroom.Width - iconSize.Width, this.showroom.Height - iconSize.Height), iconSize);
				e.Graphics.DrawImageUnscaled(ButtonIcons.ProgressBackground(), progressBounds);
				progressBounds.Inflate(-12, -12);
				e.Graphics.FillPie(System.Drawing.Brushes.LightGray, progressBounds, -90f, 360 * this.texturesProgress / 100f);
				e.Graphics.DrawString(string.Format(StringDecryptor.DecryptString(-949659413), this.texturesProgress), this.progressFont, System.Drawing.Brushes.DimGray, progressBounds, this.progressFormat);
			}
		});
		this.showroom.MouseDown += new Dranefen.Showroom.ItemEventHandler((sender, e) => this.DismissPopups());
		this.showroom.MouseWheel += new Dranefen.Showroom.ItemEventHandler(this.OnShowroomMouseWheel);
		this.showroom.ThumbnailsSelectionChanged += new System.EventHandler((sender, e) =>
		{
			this.DismissPopups();
			this.UpdateThumbnailCommands();
			this.changeTracker.Touch();
		});
		this.showroom.BoardsSelectionChanged += new System.EventHandler((sender, e) =>
		{
			this.DismissPopups();
			this.changeTracker.Touch();
		});
		this.showroom.StartingLoadingTextures += new System.EventHandler(this.OnStartingLoadingTextures);
		this.showroom.CompletingLoadingTextures += new System.EventHandler((sender, e) =>
		{
			this.texturesProgress = 100;
		});
		this.showroom.LoadingTexturesProgressChanged += new Dranefen.Showroom.ProgressEventHandler(this.OnLoadingTexturesProgressChanged);
		this.showroom.FocusChanged += new Dranefen.Showroom.BoardEventEventHandler((sender, e) =>
		{
			this.UpdateLevelScrollBar();
			this.UpdateNavigationButtons();
			this.UpdateBoardCommands();
		});
		this.showroom.BoardAdded += new Dranefen.Showroom.BoardEventEventHandler((sender, e) => this.UpdateBoardsState());
		this.showroom.BoardRemoved += new Dranefen.Showroom.BoardEventEventHandler(this.OnBoardRemoved);
		this.showroom.FormationChanged += new System.EventHandler(this.OnFormationChanged);
		this.showroom.BoardsCleared += new System.EventHandler((sender, e) => this.UpdateBoardsState());
		this.showroom.BoardStateCleaning += new Dranefen.Showroom.BoardStateEventHandler((sender, e) =>
		{
			int albumIndex = -1;
			if (!int.TryParse(e.Identifier, out albumIndex))
			{
				if (!System.IO.Directory.Exists(e.Identifier))
				{
					e.Remove = true;
				}
			}
			else if (albumIndex >= this.GetApplicationContext().GetAlbumManager().GetAlbums().Count)
			{
				e.Remove = true;
			}
		});
		this.showroom.FullScreenModeChanged += new System.EventHandler(this.OnFullScreenModeChanged);
		this.showroom.ThumbnailsCountChanged += new Dranefen.Showroom.BoardEventEventHandler((sender, e) =>
		{
			this.UpdateLevelScrollBar();
			this.changeTracker.Touch();
		});
		this.showroom.ThumbnailsInLevelCountChanged += new Dranefen.Showroom.BoardEventEventHandler((sender, e) => this.UpdateLevelScrollBar());
		this.showroom.ThumbnailsLevelChanged += new Dranefen.Showroom.BoardEventEventHandler((sender, e) => this.UpdateLevelScrollBar());
		this.showroom.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnShowroomDragDrop);
		this.showroom.DragEnter += new System.Windows.Forms.DragEventHandler((sender, e) =>
		{
			e.Effect = this.ContainsThumbnailData(e) || this.ContainsFileData(e) || this.ContainsFolderData(e)
				? System.Windows.Forms.DragDropEffects.Link
				: System.Windows.Forms.DragDropEffects.None;
		});
		this.showroom.KeyDown += new System.Windows.Forms.KeyEventHandler((sender, e) =>
		{
			if (e.KeyCode == this.cameraControlKey)
			{
				this.showroom.CameraControlMode = true;
			}
			Dranefen.Showroom.Board focusedBoard = this.showroom.Boards.FocusedBoard;
			if (e.Modifiers == System.Windows.Forms.Keys.None)
			{
				switch (e.KeyCode)
				{
					case System.Windows.Forms.Keys.Left:
					case System.Windows.Forms.Keys.Up:
						this.showroom.Boards.RotateFormation(1);
						break;
					case System.Windows.Forms.Keys.Right:
					case System.Windows.Forms.Keys.Down:
						this.showroom.Boards.RotateFormation(-1);
						break;
					case System.Windows.Forms.Keys.Delete:
						this.RemoveThumbnails(this.showroom.SelectedThumbnails);
						break;
				}
			}
			if (e.Modifiers == System.Windows.Forms.Keys.Control)
			{
				switch (e.KeyCode)
				{
					case System.Windows.Forms.Keys.A:
						if (focusedBoard != null)
						{
							focusedBoard.Thumbnails.SelectAll();
						}
						else
						{
							this.showroom.Boards.SelectAll();
						}
						break;
					case System.Windows.Forms.Keys.D:
						if (focusedBoard != null)
						{
							focusedBoard.Thumbnails.ClearSelection();
						}
						else
						{
							this.showroom.Boards.ClearThumbnailsSelection();
						}
						break;
					case System.Windows.Forms.Keys.V:
						if (focusedBoard != null)
						{
							this.showroom.DropOnBoard(focusedBoard);
						}
						break;
					case System.Windows.Forms.Keys.C:
						this.showroom.StoreSelection(true);
						break;
					case System.Windows.Forms.Keys.X:
						this.showroom.StoreSelection(false);
						break;
					case System.Windows.Forms.Keys.Add:
					case System.Windows.Forms.Keys.Oemplus:
						this.rangeTrackBar.Value = this.rangeTrackBar.Value + this.rangeTrackBar.LargeChange;
						break;
					case System.Windows.Forms.Keys.Subtract:
					case System.Windows.Forms.Keys.OemMinus:
						this.rangeTrackBar.Value = this.rangeTrackBar.Value - this.rangeTrackBar.LargeChange;
						break;
				}
			}
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.PageDown:
					if (focusedBoard != null)
					{
						focusedBoard.NextThumbnailLevel();
					}
					else
					{
						this.showroom.Boards.RotateFormation(1);
					}
					break;
				case System.Windows.Forms.Keys.PageUp:
					if (focusedBoard != null)
					{
						focusedBoard.PreviousThumbnailLevel();
					}
					else
					{
						this.showroom.Boards.RotateFormation(-1);
					}
					break;
			}
			this.showroom.UpdateCursor();
			if (!this.suppressKeyHandling)
			{
				this.ProcessShortcutKeys(e);
			}
			this.suppressKeyHandling = false;
		});
		this.showroom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnShowroomKeyUp);
		// 
		// boardContextMenu
		// 
		this.boardContextMenu.DropShadowEnabled = false;
		this.boardContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																			this.boardTitleMenuItem,
																			this.setBoardActiveMenuItem,
																			this.boardClearMenuItem,
																			this.boardLightboxMenuItem,
																			this.boardsOptionsMenuItem,
																			this.viewFoldersMenuItem,
																			this.boardSeparator1,
																			this.selectAllThumbnailsMenuItem,
																			this.clearThumbnailsSelectionMenuItem,
																			this.boardSeparator2,
																			this.boardZoomMenuItem,
																			this.boardSeparator3,
																			this.boardBackgroundColorMenuItem,
																			this.boardOptionsMenuItem});
		this.boardContextMenu.Name = "sx";
		this.boardContextMenu.Size = new System.Drawing.Size(214, 264);
		this.toolTip.SetToolTip(this.boardContextMenu, "");
		// 
		// boardTitleMenuItem
		// 
		this.boardTitleMenuItem.Enabled = false;
		this.boardTitleMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.boardTitleMenuItem.ForeColor = System.Drawing.Color.White;
		this.boardTitleMenuItem.Name = "sy";
		this.boardTitleMenuItem.ShowShortcutKeys = false;
		this.boardTitleMenuItem.Size = new System.Drawing.Size(213, 22);
		this.boardTitleMenuItem.Text = "----";
		this.boardTitleMenuItem.Paint += new System.Windows.Forms.PaintEventHandler(this.OnTitleMenuItemPaint);
		// 
		// setBoardActiveMenuItem
		// 
		this.setBoardActiveMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.setBoardActiveMenuItem.Image = ButtonIcons.BoardGeneralContextSetActive();
		this.setBoardActiveMenuItem.Name = "sz";
		this.setBoardActiveMenuItem.ShortcutKeyDisplayString = "";
		this.setBoardActiveMenuItem.Size = new System.Drawing.Size(213, 22);
		this.setBoardActiveMenuItem.Text = "Set board active";
		this.setBoardActiveMenuItem.Click += new System.EventHandler(this.OnSetBoardActiveClick);
		// 
		// boardClearMenuItem
		// 
		this.boardClearMenuItem.Image = ButtonIcons.BoardEmpty();
		this.boardClearMenuItem.Name = "th";
		this.boardClearMenuItem.ShortcutKeyDisplayString = "Ctrl-V";
		this.boardClearMenuItem.Size = new System.Drawing.Size(213, 22);
		this.boardClearMenuItem.Text = "Clear board";
		this.boardClearMenuItem.Click += new System.EventHandler(this.OnBoardClearClick);
		// 
		// boardLightboxMenuItem
		// 
		this.boardLightboxMenuItem.Image = ButtonIcons.Slideshow();
		this.boardLightboxMenuItem.Name = "wg";
		this.boardLightboxMenuItem.Size = new System.Drawing.Size(213, 22);
		this.boardLightboxMenuItem.Text = "Start lightbox";
		this.boardLightboxMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			Dranefen.Showroom.Board board = this.GetContextBoard(sender);
			Dranefen.Showroom.ThumbnailCollection thumbnails = board.Thumbnails;
			string[] files = new string[thumbnails.Count];
			int index = 0;
			foreach (Dranefen.Showroom.Thumbnail thumbnail in thumbnails)
			{
				files[index++] = thumbnail.Info.FullName;
			}
			this.StartLightbox(files);
		});
		// 
		// boardsOptionsMenuItem
		// 
		this.boardsOptionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					this.selectAllBoardsMenuItem,
																					this.clearSelectionMenuItem,
																					this.boardClearAllMenuItem});
		this.boardsOptionsMenuItem.Image = ButtonIcons.IconGear();
		this.boardsOptionsMenuItem.Name = "tf";
		this.boardsOptionsMenuItem.ShortcutKeyDisplayString = "";
		this.boardsOptionsMenuItem.Size = new System.Drawing.Size(213, 22);
		this.boardsOptionsMenuItem.Text = "Boards options";
		// 
		// selectAllBoardsMenuItem
		// 
		this.selectAllBoardsMenuItem.Name = "vw";
		this.selectAllBoardsMenuItem.ShortcutKeyDisplayString = "Ctrl + B";
		this.selectAllBoardsMenuItem.Size = new System.Drawing.Size(198, 22);
		this.selectAllBoardsMenuItem.Text = "Select all boards";
		this.selectAllBoardsMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			Dranefen.Showroom.Board board = this.GetContextBoard(sender);
			this.SelectBoard(board);
		});
		// 
		// clearSelectionMenuItem
		// 
		this.clearSelectionMenuItem.Name = "vx";
		this.clearSelectionMenuItem.ShortcutKeyDisplayString = "Ctrl + N";
		this.clearSelectionMenuItem.Size = new System.Drawing.Size(198, 22);
		this.clearSelectionMenuItem.Text = "Clear selection";
		this.clearSelectionMenuItem.Click += new System.EventHandler((sender, e) => this.ClearSelectedBoards());
		// 
		// boardClearAllMenuItem
		// 
		this.boardClearAllMenuItem.Name = "vy";
		this.boardClearAllMenuItem.Size = new System.Drawing.Size(198, 22);
		this.boardClearAllMenuItem.Text = "Clear all boards";
		this.boardClearAllMenuItem.Click += new System.EventHandler(this.OnBoardClearAllClick);
		// 
		// viewFoldersMenuItem
		// 
		this.viewFoldersMenuItem.Image = ButtonIcons.OpenExplorer();
		this.viewFoldersMenuItem.Name = "vu";
		this.viewFoldersMenuItem.Size = new System.Drawing.Size(213, 22);
		this.viewFoldersMenuItem.Text = "View folders";
		this.viewFoldersMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			Dranefen.Showroom.Board board = this.GetContextBoard(sender);
			if (board != null && this.showroom.IsFolderBoard(board))
			{
				this.showroom.ReloadFolder(board);
			}
		});
		// 
		// boardSeparator1
		// 
		this.boardSeparator1.Name = "ta";
		this.boardSeparator1.Size = new System.Drawing.Size(210, 6);
		// 
		// selectAllThumbnailsMenuItem
		// 
		this.selectAllThumbnailsMenuItem.Image = ButtonIcons.ViewSelectAll();
		this.selectAllThumbnailsMenuItem.Name = "tb";
		this.selectAllThumbnailsMenuItem.ShortcutKeyDisplayString = "Ctrl + A";
		this.selectAllThumbnailsMenuItem.Size = new System.Drawing.Size(213, 22);
		this.selectAllThumbnailsMenuItem.Text = "Select all thumbnails";
		this.selectAllThumbnailsMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			Dranefen.Showroom.Board board = this.GetContextBoard(sender);
			board.Thumbnails.SelectAll();
		});
		// 
		// clearThumbnailsSelectionMenuItem
		// 
		this.clearThumbnailsSelectionMenuItem.Enabled = false;
		this.clearThumbnailsSelectionMenuItem.Image = ButtonIcons.ViewClearSelection();
		this.clearThumbnailsSelectionMenuItem.Name = "tc";
		this.clearThumbnailsSelectionMenuItem.ShortcutKeyDisplayString = "Ctrl + N";
		this.clearThumbnailsSelectionMenuItem.Size = new System.Drawing.Size(213, 22);
		this.clearThumbnailsSelectionMenuItem.Text = "Clear thumbnails selection";
		this.clearThumbnailsSelectionMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			Dranefen.Showroom.Board board = this.GetContextBoard(sender);
			board.Thumbnails.ClearSelection();
		});
		// 
		// boardSeparator2
		// 
		this.boardSeparator2.Name = "td";
		this.boardSeparator2.Size = new System.Drawing.Size(210, 6);
		// 
		// boardZoomMenuItem
		// 
		this.boardZoomMenuItem.Enabled = false;
		this.boardZoomMenuItem.Image = ButtonIcons.IconZoom();
		this.boardZoomMenuItem.Name = "te";
		this.boardZoomMenuItem.Size = new System.Drawing.Size(213, 22);
		this.boardZoomMenuItem.Text = "Zoom full image";
		this.boardZoomMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			Dranefen.Showroom.Board board = this.GetContextBoard(sender);
			this.showroom.DropOnBoard(board);
		});
		// 
		// boardSeparator3
		// 
		this.boardSeparator3.Name = "tg";
		this.boardSeparator3.Size = new System.Drawing.Size(210, 6);
		// 
		// boardBackgroundColorMenuItem
		// 
		this.boardBackgroundColorMenuItem.Image = ButtonIcons.ChangeBackgroundColor();
		this.boardBackgroundColorMenuItem.Name = "vv";
		this.boardBackgroundColorMenuItem.Size = new System.Drawing.Size(213, 22);
		this.boardBackgroundColorMenuItem.Text = "Change background color";
		this.boardBackgroundColorMenuItem.Click += new System.EventHandler(this.OnBoardBackgroundColorClick);
		// 
		// boardOptionsMenuItem
		// 
		this.boardOptionsMenuItem.Image = ButtonIcons.IconOptions();
		this.boardOptionsMenuItem.Name = "uy";
		this.boardOptionsMenuItem.Size = new System.Drawing.Size(213, 22);
		this.boardOptionsMenuItem.Text = "Options";
		this.boardOptionsMenuItem.Click += new System.EventHandler(this.OnBoardOptionsClick);
		// 
		// generalContextMenu
		// 
		this.generalContextMenu.DropShadowEnabled = false;
		this.generalContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																			this.generalTitleMenuItem,
																			this.generalBackgroundColorMenuItem,
																			this.generalFullScreenMenuItem,
																			this.generalSeparator1,
																			this.generalSelectAllBoardsMenuItem,
																			this.clearBoardsSelectionMenuItem,
																			this.generalSeparator2,
																			this.removeActiveBoardMenuItem,
																			this.removeSelectedBoardsMenuItem,
																			this.generalSeparator3,
																			this.activeBoardMenuItem});
		this.generalContextMenu.MaximumSize = new System.Drawing.Size(400, 0);
		this.generalContextMenu.Name = "sf";
		this.generalContextMenu.Size = new System.Drawing.Size(245, 198);
		this.toolTip.SetToolTip(this.generalContextMenu, "");
		// 
		// generalTitleMenuItem
		// 
		this.generalTitleMenuItem.Enabled = false;
		this.generalTitleMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.generalTitleMenuItem.ForeColor = System.Drawing.Color.White;
		this.generalTitleMenuItem.Name = "sg";
		this.generalTitleMenuItem.ShowShortcutKeys = false;
		this.generalTitleMenuItem.Size = new System.Drawing.Size(244, 22);
		this.generalTitleMenuItem.Text = "General options";
		this.generalTitleMenuItem.Paint += new System.Windows.Forms.PaintEventHandler(this.OnTitleMenuItemPaint);
		// 
		// generalBackgroundColorMenuItem
		// 
		this.generalBackgroundColorMenuItem.Image = ButtonIcons.ChangeBackgroundColor();
		this.generalBackgroundColorMenuItem.Name = "wn";
		this.generalBackgroundColorMenuItem.Size = new System.Drawing.Size(244, 22);
		this.generalBackgroundColorMenuItem.Text = "Change background color";
		this.generalBackgroundColorMenuItem.Click += new System.EventHandler(this.OnGeneralBackgroundColorClick);
		// 
		// generalFullScreenMenuItem
		// 
		this.generalFullScreenMenuItem.Enabled = false;
		this.generalFullScreenMenuItem.Image = ButtonIcons.BoardEmpty();
		this.generalFullScreenMenuItem.Name = "sq";
		this.generalFullScreenMenuItem.ShortcutKeyDisplayString = "F10";
		this.generalFullScreenMenuItem.Size = new System.Drawing.Size(244, 22);
		this.generalFullScreenMenuItem.Text = "Full Screen Mode";
		this.generalFullScreenMenuItem.Click += new System.EventHandler((sender, e) => this.ToggleFullScreen());
		// 
		// generalSeparator1
		// 
		this.generalSeparator1.Name = "wm";
		this.generalSeparator1.Size = new System.Drawing.Size(241, 6);
		// 
		// generalSelectAllBoardsMenuItem
		// 
		this.generalSelectAllBoardsMenuItem.Image = ButtonIcons.ViewSelectAll();
		this.generalSelectAllBoardsMenuItem.Name = "sh";
		this.generalSelectAllBoardsMenuItem.ShortcutKeyDisplayString = "Ctrl + B";
		this.generalSelectAllBoardsMenuItem.Size = new System.Drawing.Size(244, 22);
		this.generalSelectAllBoardsMenuItem.Text = "Select all boards";
		this.generalSelectAllBoardsMenuItem.Click += new System.EventHandler((sender, e) => this.showroom.Boards.SelectAll());
		// 
		// clearBoardsSelectionMenuItem
		// 
		this.clearBoardsSelectionMenuItem.Enabled = false;
		this.clearBoardsSelectionMenuItem.Image = ButtonIcons.ViewClearSelection();
		this.clearBoardsSelectionMenuItem.Name = "si";
		this.clearBoardsSelectionMenuItem.ShortcutKeyDisplayString = "Ctrl + N";
		this.clearBoardsSelectionMenuItem.Size = new System.Drawing.Size(244, 22);
		this.clearBoardsSelectionMenuItem.Text = "Clear boards selection";
		this.clearBoardsSelectionMenuItem.Click += new System.EventHandler(this.OnClearBoardsSelectionClick);
		// 
		// generalSeparator2
		// 
		this.generalSeparator2.Name = "sj";
		this.generalSeparator2.Size = new System.Drawing.Size(241, 6);
		// 
		// removeActiveBoardMenuItem
		// 
		this.removeActiveBoardMenuItem.Enabled = false;
		this.removeActiveBoardMenuItem.Image = ButtonIcons.RemoveBoard();
		this.removeActiveBoardMenuItem.Name = "sk";
		this.removeActiveBoardMenuItem.ShortcutKeyDisplayString = "Ctrl + W";
		this.removeActiveBoardMenuItem.Size = new System.Drawing.Size(244, 22);
		this.removeActiveBoardMenuItem.Text = "Remove active board";
		this.removeActiveBoardMenuItem.Click += new System.EventHandler((sender, e) => this.ClearSelectedBoards());
		// 
		// removeSelectedBoardsMenuItem
		// 
		this.removeSelectedBoardsMenuItem.Enabled = false;
		this.removeSelectedBoardsMenuItem.Image = ButtonIcons.RemoveBoard();
		this.removeSelectedBoardsMenuItem.Name = "sl";
		this.removeSelectedBoardsMenuItem.ShortcutKeyDisplayString = "Shift + Ctrl + W";
		this.removeSelectedBoardsMenuItem.Size = new System.Drawing.Size(244, 22);
		this.removeSelectedBoardsMenuItem.Text = "Remove selected boards";
		this.removeSelectedBoardsMenuItem.Click += new System.EventHandler(this.OnRemoveSelectedBoardsClick);
		// 
		// generalSeparator3
		// 
		this.generalSeparator3.Name = "sm";
		this.generalSeparator3.Size = new System.Drawing.Size(241, 6);
		// 
		// activeBoardMenuItem
		// 
		this.activeBoardMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					this.manualSelectionMenuItem,
																					this.followsMouseMenuItem});
		this.activeBoardMenuItem.Name = "sn";
		this.activeBoardMenuItem.Size = new System.Drawing.Size(244, 22);
		this.activeBoardMenuItem.Text = "Active board";
		// 
		// manualSelectionMenuItem
		// 
		this.manualSelectionMenuItem.Checked = true;
		this.manualSelectionMenuItem.CheckOnClick = true;
		this.manualSelectionMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
		this.manualSelectionMenuItem.Name = "so";
		this.manualSelectionMenuItem.Size = new System.Drawing.Size(147, 22);
		this.manualSelectionMenuItem.Text = "Manual selection";
		this.manualSelectionMenuItem.Click += new System.EventHandler(this.OnManualSelectionClick);
		// 
		// followsMouseMenuItem
		// 
		this.followsMouseMenuItem.CheckOnClick = true;
		this.followsMouseMenuItem.Name = "sp";
		this.followsMouseMenuItem.Size = new System.Drawing.Size(147, 22);
		this.followsMouseMenuItem.Text = "Follows mouse";
		this.followsMouseMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			this.followsMouseMenuItem.Checked = true;
			this.manualSelectionMenuItem.Checked = false;
			this.showroom.Boards.FocusType = FocusTypes.FollowsMouse;
		});
		// 
		// thumbnailContextMenu
		// 
		this.thumbnailContextMenu.DropShadowEnabled = false;
		this.thumbnailContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																			this.thumbnailTitleMenuItem,
																			this.openImageMenuItem,
																			this.openFolderMenuItem,
																			this.refreshImageMenuItem,
																			this.printImageMenuItem,
																			this.thumbnailSeparator1,
																			this.processMenuItem,
																			this.mailImageMenuItem,
																			this.desktopBackgroundMenuItem,
																			this.thumbnailLightboxMenuItem,
																			this.sortThumbnailsMenuItem,
																			this.imageMergingMenuItem,
																			this.thumbnailSeparator2,
																			this.customizationMenuItem,
																			this.thumbnailSeparator3,
																			this.ignoreEventsMenuItem,
																			this.thumbnailFullScreenMenuItem,
																			this.thumbnailZoomMenuItem,
																			this.thumbnailSeparator4,
																			this.thumbnailOptionsMenuItem});
		this.thumbnailContextMenu.MaximumSize = new System.Drawing.Size(400, 0);
		this.thumbnailContextMenu.Name = "ti";
		this.thumbnailContextMenu.Size = new System.Drawing.Size(176, 380);
		this.toolTip.SetToolTip(this.thumbnailContextMenu, "");
		// 
		// thumbnailTitleMenuItem
		// 
		this.thumbnailTitleMenuItem.Enabled = false;
		this.thumbnailTitleMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.thumbnailTitleMenuItem.ForeColor = System.Drawing.Color.White;
		this.thumbnailTitleMenuItem.Name = "tj";
		this.thumbnailTitleMenuItem.Size = new System.Drawing.Size(175, 22);
		this.thumbnailTitleMenuItem.Text = "Thumbnail options";
		this.thumbnailTitleMenuItem.Paint += new System.Windows.Forms.PaintEventHandler(this.OnTitleMenuItemPaint);
		// 
		// openImageMenuItem
		// 
		this.openImageMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.openImageMenuItem.Image = ButtonIcons.ViewOpenFile();
		this.openImageMenuItem.Name = "tk";
		this.openImageMenuItem.ShortcutKeyDisplayString = "Shift + Enter";
		this.openImageMenuItem.Size = new System.Drawing.Size(175, 22);
		this.openImageMenuItem.Text = "Open image";
		this.openImageMenuItem.Click += new System.EventHandler(this.OnOpenImageClick);
		// 
		// openFolderMenuItem
		// 
		this.openFolderMenuItem.Image = ButtonIcons.BoardEmpty();
		this.openFolderMenuItem.Name = "tv";
		this.openFolderMenuItem.Size = new System.Drawing.Size(175, 22);
		this.openFolderMenuItem.Text = "Open containing folder";
		this.openFolderMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			Dranefen.Showroom.Thumbnail thumbnail = this.GetContextThumbnail(sender);
			this.OpenContainingFolder(thumbnail.Board, thumbnail.Info.FullName);
		});
		// 
		// refreshImageMenuItem
		// 
		this.refreshImageMenuItem.Image = ButtonIcons.ViewRefreshFile();
		this.refreshImageMenuItem.Name = "tl";
		this.refreshImageMenuItem.Size = new System.Drawing.Size(175, 22);
		this.refreshImageMenuItem.Text = "Refresh image";
		this.refreshImageMenuItem.Click += new System.EventHandler(this.OnRefreshImageClick);
		// 
		// printImageMenuItem
		// 
		this.printImageMenuItem.Image = ButtonIcons.BoardThumbnailPrint();
		this.printImageMenuItem.Name = "tn";
		this.printImageMenuItem.ShortcutKeyDisplayString = StringDecryptor.DecryptString(-949658010);
		this.printImageMenuItem.Size = new System.Drawing.Size(175, 22);
		this.printImageMenuItem.Text = "Print image";
		this.desktopBackgroundMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			if (this.showroom.SelectedThumbnails.Count > 0)
			{
				Dranefen.Global.MainApplication.SetWallpaper(this.showroom.SelectedThumbnails[0].Info.FullName, this);
				return;
			}
			Dranefen.Showroom.Thumbnail thumbnail = this.GetContextThumbnail(sender);
			Dranefen.Global.MainApplication.SetWallpaper(thumbnail.Info.FullName, this);
		});
		// 
		// thumbnailSeparator1
		// 
		this.thumbnailSeparator1.Name = "wj";
		this.thumbnailSeparator1.Size = new System.Drawing.Size(172, 6);
		this.thumbnailSeparator1.Click += new System.EventHandler(this.OnProcessClick);
		// 
		// processMenuItem
		// 
		this.processMenuItem.Image = ButtonIcons.IconListCheck();
		this.processMenuItem.Name = "wk";
		this.processMenuItem.Size = new System.Drawing.Size(175, 22);
		this.processMenuItem.Text = "Process";
		this.processMenuItem.Click += new System.EventHandler(this.OnProcessClick);
		// 
		// mailImageMenuItem
		// 
		this.mailImageMenuItem.Image = ButtonIcons.BoardThumbnailMail();
		this.mailImageMenuItem.Name = "vz";
		this.mailImageMenuItem.Size = new System.Drawing.Size(175, 22);
		this.mailImageMenuItem.Text = "Mail image";
		this.mailImageMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			if (this.showroom.SelectedThumbnails.Count > 0)
			{
				string[] files = new string[this.showroom.SelectedThumbnails.Count];
				for (int i = 0; i < this.showroom.SelectedThumbnails.Count; i++)
				{
					files[i] = this.showroom.SelectedThumbnails[i].Info.FullName;
				}
				Dranefen.Global.Mail.ImageMailer.SendImages(files, this);
			}
		});
		// 
		// desktopBackgroundMenuItem
		// 
		this.desktopBackgroundMenuItem.Image = ButtonIcons.DesktopBackground();
		this.desktopBackgroundMenuItem.Name = "tm";
		this.desktopBackgroundMenuItem.Size = new System.Drawing.Size(175, 22);
		this.desktopBackgroundMenuItem.Text = "Set image as desktop background";
		this.printImageMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>();
			string currentFile = StringDecryptor.DecryptString(-949658663);
			bool proceed = true;
			if (this.showroom.SelectedThumbnails.Count > 0)
			{
				if (this.showroom.SelectedThumbnails.Count > 100)
				{
					proceed = Dranefen.GUI.MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949658680), this.showroom.SelectedThumbnails.Count), StringDecryptor.DecryptString(-949635242), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, this) == Dranefen.GUI.DialogResultType.Yes;
				}
				if (proceed)
				{
					for (int i = 0; i < this.showroom.SelectedThumbnails.Count; i++)
					{
						Dranefen.Showroom.Thumbnail selected = this.showroom.SelectedThumbnails[i];
						files.Add(selected.Info.FullName);
					}
				}
			}
			else
			{
				Dranefen.Showroom.Thumbnail thumbnail = this.GetContextThumbnail(sender);
				currentFile = thumbnail.Info.FullName;
				files.Add(thumbnail.Info.FullName);
			}
			if (proceed)
			{
				Dranefen.Global.MainApplication.ShowPrintDialog(files, currentFile, this);
			}
		});
		// 
		// thumbnailLightboxMenuItem
		// 
		this.thumbnailLightboxMenuItem.Image = ButtonIcons.Slideshow();
		this.thumbnailLightboxMenuItem.Name = "wh";
		this.thumbnailLightboxMenuItem.Size = new System.Drawing.Size(175, 22);
		this.thumbnailLightboxMenuItem.Text = "Start lightbox";
		this.thumbnailLightboxMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			string[] files = new string[this.showroom.SelectedThumbnails.Count];
			int index = 0;
			foreach (Dranefen.Showroom.Thumbnail thumbnail in this.showroom.SelectedThumbnails)
			{
				files[index++] = thumbnail.Info.FullName;
			}
			this.StartLightbox(files);
		});
		// 
		// sortThumbnailsMenuItem
		// 
		this.sortThumbnailsMenuItem.Image = ButtonIcons.SortAscending();
		this.sortThumbnailsMenuItem.Name = "we";
		this.sortThumbnailsMenuItem.Size = new System.Drawing.Size(175, 22);
		this.sortThumbnailsMenuItem.Text = "Sort list thumbnails";
		this.sortThumbnailsMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>(this.showroom.SelectedThumbnails.Count);
			foreach (Dranefen.Showroom.Thumbnail thumbnail in this.showroom.SelectedThumbnails)
			{
				files.Add(thumbnail.Info.FullName);
			}
			Dranefen.Global.ImageMerging.ImageMergingDialog dialog = new Dranefen.Global.ImageMerging.ImageMergingDialog(System.Drawing.Imaging.ImageFormat.Tiff, files);
			dialog.ShowDialog(this);
		});
		// 
		// imageMergingMenuItem
		// 
		this.imageMergingMenuItem.Image = ButtonIcons.ImageMerging();
		this.imageMergingMenuItem.Name = "wa";
		this.imageMergingMenuItem.Size = new System.Drawing.Size(175, 22);
		this.imageMergingMenuItem.Text = "Image merging";
		this.imageMergingMenuItem.Click += new System.EventHandler(this.OnImageMergingClick);
		// 
		// thumbnailSeparator2
		// 
		this.thumbnailSeparator2.Name = "to";
		this.thumbnailSeparator2.Size = new System.Drawing.Size(172, 6);
		// 
		// customizationMenuItem
		// 
		this.customizationMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.customizationMenuItem.DropDown = this.customizationMenu;
		this.customizationMenuItem.Name = "tp";
		this.customizationMenuItem.Size = new System.Drawing.Size(175, 22);
		this.customizationMenuItem.Text = "Thumbnail customization";
		// 
		// customizationMenu
		// 
		this.customizationMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																			this.adjustMenuItem,
																			this.rotateMenuItem,
																			this.mirrorMenuItem,
																			this.layeringMenuItem,
																			this.resetToOriginalMenuItem});
		this.customizationMenu.Name = "vd";
		this.customizationMenu.OwnerItem = this.customizationMenuItem;
		this.customizationMenu.ShowImageMargin = false;
		this.customizationMenu.Size = new System.Drawing.Size(101, 114);
		this.toolTip.SetToolTip(this.customizationMenu, "");
		// 
		// adjustMenuItem
		// 
		this.adjustMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.adjustMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					this.brightnessUpMenuItem,
																					this.brightnessDownMenuItem,
																					this.contrastUpMenuItem,
																					this.contrastDownMenuItem,
																					this.saturationUpMenuItem,
																					this.saturationDownMenuItem,
																					this.hueUpMenuItem,
																					this.hueDownMenuItem});
		this.adjustMenuItem.Name = "ve";
		this.adjustMenuItem.Size = new System.Drawing.Size(100, 22);
		this.adjustMenuItem.Text = "Adjust";
		// 
		// brightnessUpMenuItem
		// 
		this.brightnessUpMenuItem.Name = "vf";
		this.brightnessUpMenuItem.Size = new System.Drawing.Size(186, 22);
		this.brightnessUpMenuItem.Text = "Brightness (+)";
		this.brightnessUpMenuItem.Click += new System.EventHandler(this.OnBrightnessUpClick);
		// 
		// brightnessDownMenuItem
		// 
		this.brightnessDownMenuItem.Name = "vg";
		this.brightnessDownMenuItem.Size = new System.Drawing.Size(186, 22);
		this.brightnessDownMenuItem.Text = "Brightness (-)";
		this.brightnessDownMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.DecreaseBrightness));
		// 
		// contrastUpMenuItem
		// 
		this.contrastUpMenuItem.Name = "wc";
		this.contrastUpMenuItem.Size = new System.Drawing.Size(186, 22);
		this.contrastUpMenuItem.Text = "Contrast (+)";
		this.contrastUpMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.IncreaseContrast));
		// 
		// contrastDownMenuItem
		// 
		this.contrastDownMenuItem.Name = "wd";
		this.contrastDownMenuItem.Size = new System.Drawing.Size(186, 22);
		this.contrastDownMenuItem.Text = "Contrast (-)";
		this.contrastDownMenuItem.Click += new System.EventHandler(this.OnContrastDownClick);
		// 
		// saturationUpMenuItem
		// 
		this.saturationUpMenuItem.Name = "vh";
		this.saturationUpMenuItem.Size = new System.Drawing.Size(186, 22);
		this.saturationUpMenuItem.Text = "Saturation (+)";
		this.saturationUpMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.IncreaseSaturation));
		// 
		// saturationDownMenuItem
		// 
		this.saturationDownMenuItem.Name = "wf";
		this.saturationDownMenuItem.Size = new System.Drawing.Size(186, 22);
		this.saturationDownMenuItem.Text = "Saturation (-)";
		this.saturationDownMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.DecreaseSaturation));
		// 
		// hueUpMenuItem
		// 
		this.hueUpMenuItem.Name = "vi";
		this.hueUpMenuItem.Size = new System.Drawing.Size(186, 22);
		this.hueUpMenuItem.Text = "Hue (+)";
		this.hueUpMenuItem.Click += new System.EventHandler(this.OnHueUpClick);
		// 
		// hueDownMenuItem
		// 
		this.hueDownMenuItem.Name = "vj";
		this.hueDownMenuItem.Size = new System.Drawing.Size(186, 22);
		this.hueDownMenuItem.Text = "Hue (-)";
		this.hueDownMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.DecreaseHue));
		// 
		// rotateMenuItem
		// 
		this.rotateMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.rotateMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					this.rotateClockwiseMenuItem,
																					this.rotateCounterClockwiseMenuItem});
		this.rotateMenuItem.Name = "vk";
		this.rotateMenuItem.Size = new System.Drawing.Size(100, 22);
		this.rotateMenuItem.Text = "Rotate";
		// 
		// rotateClockwiseMenuItem
		// 
		this.rotateClockwiseMenuItem.Name = "vl";
		this.rotateClockwiseMenuItem.Size = new System.Drawing.Size(139, 22);
		this.rotateClockwiseMenuItem.Text = "Clock Wise";
		this.rotateClockwiseMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.RotateRight));
		// 
		// rotateCounterClockwiseMenuItem
		// 
		this.rotateCounterClockwiseMenuItem.Name = "vm";
		this.rotateCounterClockwiseMenuItem.Size = new System.Drawing.Size(139, 22);
		this.rotateCounterClockwiseMenuItem.Text = "Counter Clock Wise";
		this.rotateCounterClockwiseMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.RotateLeft));
		// 
		// mirrorMenuItem
		// 
		this.mirrorMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.mirrorMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					this.mirrorHorizontallyMenuItem,
																					this.mirrorVerticallyMenuItem});
		this.mirrorMenuItem.Name = "vn";
		this.mirrorMenuItem.Size = new System.Drawing.Size(100, 22);
		this.mirrorMenuItem.Text = "Mirror";
		// 
		// mirrorHorizontallyMenuItem
		// 
		this.mirrorHorizontallyMenuItem.Name = "vo";
		this.mirrorHorizontallyMenuItem.Size = new System.Drawing.Size(160, 22);
		this.mirrorHorizontallyMenuItem.Text = "Horizontally";
		this.mirrorHorizontallyMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.MirrorHorizontal));
		// 
		// mirrorVerticallyMenuItem
		// 
		this.mirrorVerticallyMenuItem.Name = "vp";
		this.mirrorVerticallyMenuItem.Size = new System.Drawing.Size(160, 22);
		this.mirrorVerticallyMenuItem.Text = "Vertically";
		this.mirrorVerticallyMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.MirrorVertical));
		// 
		// layeringMenuItem
		// 
		this.layeringMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.layeringMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					this.moveToFrontMenuItem,
																					this.moveToBackMenuItem,
																					this.restoreLayerMenuItem});
		this.layeringMenuItem.Name = "vq";
		this.layeringMenuItem.Size = new System.Drawing.Size(100, 22);
		this.layeringMenuItem.Text = "Layering";
		// 
		// moveToFrontMenuItem
		// 
		this.moveToFrontMenuItem.Name = "vr";
		this.moveToFrontMenuItem.Size = new System.Drawing.Size(150, 22);
		this.moveToFrontMenuItem.Text = "Move To Front";
		this.moveToFrontMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.BringToFront));
		// 
		// moveToBackMenuItem
		// 
		this.moveToBackMenuItem.Name = "vs";
		this.moveToBackMenuItem.Size = new System.Drawing.Size(150, 22);
		this.moveToBackMenuItem.Text = "Move To Back";
		this.moveToBackMenuItem.Click += new System.EventHandler(this.OnMoveToBackClick);
		// 
		// restoreLayerMenuItem
		// 
		this.restoreLayerMenuItem.Name = "vt";
		this.restoreLayerMenuItem.Size = new System.Drawing.Size(150, 22);
		this.restoreLayerMenuItem.Text = "Restore Layer";
		this.restoreLayerMenuItem.Click += new System.EventHandler(this.OnRestoreLayerClick);
		// 
		// resetToOriginalMenuItem
		// 
		this.resetToOriginalMenuItem.Name = "wi";
		this.resetToOriginalMenuItem.Size = new System.Drawing.Size(100, 22);
		this.resetToOriginalMenuItem.Text = "Reset to Original";
		this.resetToOriginalMenuItem.Click += new System.EventHandler((sender, e) => this.ApplyCustomization(this.GetContextThumbnail(sender), CommandId.ResetCustomization));
		// 
		// thumbnailSeparator3
		// 
		this.thumbnailSeparator3.Name = "tq";
		this.thumbnailSeparator3.Size = new System.Drawing.Size(172, 6);
		// 
		// ignoreEventsMenuItem
		// 
		this.ignoreEventsMenuItem.Image = ButtonIcons.IgnoreEvents();
		this.ignoreEventsMenuItem.Name = "ts";
		this.ignoreEventsMenuItem.ShortcutKeyDisplayString = "Ctrl + F7";
		this.ignoreEventsMenuItem.Size = new System.Drawing.Size(175, 22);
		this.ignoreEventsMenuItem.Text = "Ignore thumbnail events";
		this.ignoreEventsMenuItem.Click += new System.EventHandler(this.OnIgnoreEventsClick);
		// 
		// thumbnailFullScreenMenuItem
		// 
		this.thumbnailFullScreenMenuItem.Image = ButtonIcons.ThumbnailScreenFull();
		this.thumbnailFullScreenMenuItem.Name = "tt";
		this.thumbnailFullScreenMenuItem.ShortcutKeyDisplayString = "F10";
		this.thumbnailFullScreenMenuItem.Size = new System.Drawing.Size(175, 22);
		this.thumbnailFullScreenMenuItem.Text = "Full screen mode";
		this.thumbnailFullScreenMenuItem.Click += new System.EventHandler((sender, e) => this.ToggleFullScreen());
		// 
		// thumbnailZoomMenuItem
		// 
		this.thumbnailZoomMenuItem.Enabled = false;
		this.thumbnailZoomMenuItem.Image = ButtonIcons.IconZoom();
		this.thumbnailZoomMenuItem.Name = "tu";
		this.thumbnailZoomMenuItem.ShortcutKeyDisplayString = "F11";
		this.thumbnailZoomMenuItem.Size = new System.Drawing.Size(175, 22);
		this.thumbnailZoomMenuItem.Text = "Zoom full image";
		this.thumbnailZoomMenuItem.Click += new System.EventHandler((sender, e) =>
		{
			Dranefen.Showroom.Thumbnail thumbnail = this.GetContextThumbnail(sender);
			this.showroom.DropOnThumbnail(thumbnail.Board, thumbnail);
		});
		// 
		// thumbnailSeparator4
		// 
		this.thumbnailSeparator4.Name = "tr";
		this.thumbnailSeparator4.Size = new System.Drawing.Size(172, 6);
		// 
		// thumbnailOptionsMenuItem
		// 
		this.thumbnailOptionsMenuItem.Image = ButtonIcons.IconOptions();
		this.thumbnailOptionsMenuItem.Name = "uz";
		this.thumbnailOptionsMenuItem.Size = new System.Drawing.Size(175, 22);
		this.thumbnailOptionsMenuItem.Text = "Options";
		this.thumbnailOptionsMenuItem.Click += new System.EventHandler(this.OnThumbnailOptionsClick);
		// 
		// levelPanel
		// 
		this.levelPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
		this.levelPanel.BottomBorderColor = System.Drawing.Color.Gray;
		this.levelPanel.Controls.Add(this.levelScrollBar);
		this.levelPanel.Controls.Add(this.zoomInLevelButton);
		this.levelPanel.Controls.Add(this.zoomOutLevelButton);
		this.levelPanel.Dock = System.Windows.Forms.DockStyle.Right;
		this.levelPanel.LeftBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
		this.levelPanel.Location = new System.Drawing.Point(984, 40);
		this.levelPanel.Name = "ud";
		this.levelPanel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
		this.levelPanel.RightBorderColor = System.Drawing.Color.Gray;
		this.levelPanel.Size = new System.Drawing.Size(40, 378);
		this.levelPanel.TabIndex = 3;
		this.toolTip.SetToolTip(this.levelPanel, "");
		this.levelPanel.TopBorderColor = System.Drawing.Color.Gray;
		// 
		// levelScrollBar
		// 
		this.levelScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
		this.levelScrollBar.Enabled = false;
		this.levelScrollBar.LargeChange = 1;
		this.levelScrollBar.Location = new System.Drawing.Point(12, 40);
		this.levelScrollBar.Name = "ue";
		this.levelScrollBar.Size = new System.Drawing.Size(17, 298);
		this.levelScrollBar.TabIndex = 1;
		this.toolTip.SetToolTip(this.levelScrollBar, "");
		this.levelScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnLevelScroll);
		this.levelScrollBar.ValueChanged += new System.EventHandler((sender, e) =>
		{
			Dranefen.Showroom.Board board = this.showroom.Boards.FocusedBoard;
			if (this.showroom.Boards.Count == 1)
			{
				board = this.showroom.Boards[0];
			}
			if (board != null && board.ThumbnailsLevel != this.levelScrollBar.Value)
			{
				board.SetThumbnailsLevel(this.levelScrollBar.Value, true);
			}
		});
		this.levelScrollBar.MouseCaptureChanged += new System.EventHandler((sender, e) => this.levelScrollBar.Focus());
		// 
		// zoomInLevelButton
		// 
		this.zoomInLevelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.zoomInLevelButton.BaseColor = System.Drawing.Color.Empty;
		this.zoomInLevelButton.Enabled = false;
		this.zoomInLevelButton.Image = ButtonIcons.IMICreatePlusSmall();
		this.zoomInLevelButton.ImageAlignment = System.Drawing.StringAlignment.Center;
		this.zoomInLevelButton.Location = new System.Drawing.Point(5, 344);
		this.zoomInLevelButton.Name = "uf";
		this.zoomInLevelButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.zoomInLevelButton.Size = new System.Drawing.Size(32, 32);
		this.zoomInLevelButton.SkinPath = "Viewer.Panels.Navigation.Bottom.";
		this.zoomInLevelButton.TabIndex = 2;
		this.zoomInLevelButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.toolTip.SetToolTip(this.zoomInLevelButton, "Zoom in level");
		this.zoomInLevelButton.Click += new System.EventHandler(this.OnZoomInLevelClick);
		// 
		// zoomOutLevelButton
		// 
		this.zoomOutLevelButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.zoomOutLevelButton.BaseColor = System.Drawing.Color.Empty;
		this.zoomOutLevelButton.Enabled = false;
		this.zoomOutLevelButton.Image = ButtonIcons.IMICreateMinusSmall();
		this.zoomOutLevelButton.ImageAlignment = System.Drawing.StringAlignment.Center;
		this.zoomOutLevelButton.Location = new System.Drawing.Point(5, 3);
		this.zoomOutLevelButton.Name = "ug";
		this.zoomOutLevelButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.zoomOutLevelButton.Size = new System.Drawing.Size(32, 32);
		this.zoomOutLevelButton.SkinPath = "Viewer.Panels.Navigation.Bottom.";
		this.zoomOutLevelButton.TabIndex = 0;
		this.zoomOutLevelButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.toolTip.SetToolTip(this.zoomOutLevelButton, "Zoom out level");
		this.zoomOutLevelButton.Click += new System.EventHandler((sender, e) =>
		{
			this.DismissPopups();
			this.levelScrollBar.Value = this.levelScrollBar.Minimum;
		});
		// 
		// topPanel
		// 
		this.topPanel.BottomBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
		this.topPanel.Controls.Add(this.viewerSeparator);
		this.topPanel.Controls.Add(this.communicationButton);
		this.topPanel.Controls.Add(this.loadSeparator);
		this.topPanel.Controls.Add(this.folderSuggest);
		this.topPanel.Controls.Add(this.viewerLabel);
		this.topPanel.Controls.Add(this.loadButton);
		this.topPanel.Controls.Add(this.rangePanel);
		this.topPanel.Controls.Add(this.fullScreenButton);
		this.topPanel.Controls.Add(this.lightboxButton);
		this.topPanel.Controls.Add(this.fitWindowButton);
		this.topPanel.DefaultBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
		this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.topPanel.LeftBorderColor = System.Drawing.Color.Gray;
		this.topPanel.Location = new System.Drawing.Point(0, 0);
		this.topPanel.Name = "uk";
		this.topPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
		this.topPanel.RightBorderColor = System.Drawing.Color.Gray;
		this.topPanel.Size = new System.Drawing.Size(1024, 40);
		this.topPanel.TabIndex = 1;
		this.toolTip.SetToolTip(this.topPanel, "");
		this.topPanel.TopBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
		// 
		// viewerSeparator
		// 
		this.viewerSeparator.Angle = 0F;
		this.viewerSeparator.FarColor = System.Drawing.Color.WhiteSmoke;
		this.viewerSeparator.Location = new System.Drawing.Point(534, 8);
		this.viewerSeparator.Name = "ws";
		this.viewerSeparator.NearColor = System.Drawing.Color.Silver;
		this.viewerSeparator.Size = new System.Drawing.Size(2, 25);
		this.viewerSeparator.TabIndex = 12;
		this.viewerSeparator.Text = "separator1";
		this.toolTip.SetToolTip(this.viewerSeparator, "");
		// 
		// communicationButton
		// 
		this.communicationButton.BaseColor = System.Drawing.Color.Empty;
		this.communicationButton.Image = ButtonIcons.ToolBarCommunication();
		this.communicationButton.Location = new System.Drawing.Point(585, 4);
		this.communicationButton.Name = "ur";
		this.communicationButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.communicationButton.Size = new System.Drawing.Size(130, 32);
		this.communicationButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.communicationButton.TabIndex = 3;
		this.communicationButton.Text = "Communication";
		this.communicationButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.toolTip.SetToolTip(this.communicationButton, "Connect to Text-to-Speech Server");
		this.communicationButton.Click += new System.EventHandler(this.OnCommunicationClick);
		// 
		// loadSeparator
		// 
		this.loadSeparator.Angle = 0F;
		this.loadSeparator.FarColor = System.Drawing.Color.WhiteSmoke;
		this.loadSeparator.Location = new System.Drawing.Point(396, 7);
		this.loadSeparator.Name = "wq";
		this.loadSeparator.NearColor = System.Drawing.Color.Silver;
		this.loadSeparator.Size = new System.Drawing.Size(2, 25);
		this.loadSeparator.TabIndex = 9;
		this.loadSeparator.Text = "separator1";
		this.toolTip.SetToolTip(this.loadSeparator, "");
		// 
		// folderSuggest
		// 
		this.folderSuggest.Cursor = System.Windows.Forms.Cursors.Default;
		this.folderSuggest.Location = new System.Drawing.Point(6, 7);
		this.folderSuggest.Name = "wr";
		this.folderSuggest.ResultsList = null;
		this.folderSuggest.Size = new System.Drawing.Size(300, 25);
		this.folderSuggest.TabIndex = 4;
		this.toolTip.SetToolTip(this.folderSuggest, "");
		// 
		// viewerLabel
		// 
		this.viewerLabel.AutoSize = true;
		this.viewerLabel.Location = new System.Drawing.Point(542, 14);
		this.viewerLabel.Name = "wp";
		this.viewerLabel.Size = new System.Drawing.Size(42, 13);
		this.viewerLabel.TabIndex = 10;
		this.viewerLabel.Text = "Viewer:";
		this.toolTip.SetToolTip(this.viewerLabel, "");
		// 
		// loadButton
		// 
		this.loadButton.BaseColor = System.Drawing.Color.Empty;
		this.loadButton.Image = ButtonIcons.ChangeBackgroundColor();
		this.loadButton.Location = new System.Drawing.Point(309, 7);
		this.loadButton.Name = "wo";
		this.loadButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.loadButton.Size = new System.Drawing.Size(80, 25);
		this.loadButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.loadButton.TabIndex = 0;
		this.loadButton.Text = "Load";
		this.loadButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.toolTip.SetToolTip(this.loadButton, "Load images");
		this.loadButton.Click += new System.EventHandler(this.OnLoadClick);
		// 
		// rangePanel
		// 
		this.rangePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.rangePanel.Controls.Add(this.rangeNextButton);
		this.rangePanel.Controls.Add(this.rangePreviousButton);
		this.rangePanel.Controls.Add(this.rangeTrackBar);
		this.rangePanel.Location = new System.Drawing.Point(831, 5);
		this.rangePanel.Name = "um";
		this.rangePanel.Size = new System.Drawing.Size(158, 31);
		this.rangePanel.TabIndex = 3;
		this.toolTip.SetToolTip(this.rangePanel, "");
		// 
		// rangeNextButton
		// 
		this.rangeNextButton.BaseColor = System.Drawing.Color.Empty;
		this.rangeNextButton.Image = ButtonIcons.ToolBarThumbnailBig();
		this.rangeNextButton.ImageAlignment = System.Drawing.StringAlignment.Center;
		this.rangeNextButton.Location = new System.Drawing.Point(131, 3);
		this.rangeNextButton.Name = "un";
		this.rangeNextButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.rangeNextButton.Size = new System.Drawing.Size(24, 24);
		this.rangeNextButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.rangeNextButton.TabIndex = 0;
		this.rangeNextButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.toolTip.SetToolTip(this.rangeNextButton, "Range adjust next");
		this.rangeNextButton.Click += new System.EventHandler((sender, e) =>
		{
			this.DismissPopups();
			this.rangeTrackBar.Value = this.rangeTrackBar.Value + this.rangeTrackBar.LargeChange;
		});
		// 
		// rangePreviousButton
		// 
		this.rangePreviousButton.BaseColor = System.Drawing.Color.Empty;
		this.rangePreviousButton.Image = ButtonIcons.ToolBarThumbnailSmall();
		this.rangePreviousButton.ImageAlignment = System.Drawing.StringAlignment.Center;
		this.rangePreviousButton.Location = new System.Drawing.Point(3, 3);
		this.rangePreviousButton.Name = "uo";
		this.rangePreviousButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.rangePreviousButton.Size = new System.Drawing.Size(24, 24);
		this.rangePreviousButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.rangePreviousButton.TabIndex = 0;
		this.rangePreviousButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.toolTip.SetToolTip(this.rangePreviousButton, "Range adjust previous");
		this.rangePreviousButton.Click += new System.EventHandler(this.OnRangePreviousClick);
		// 
		// rangeTrackBar
		// 
		this.rangeTrackBar.BaseColor = System.Drawing.Color.Empty;
		this.rangeTrackBar.CustomValues = null;
		this.rangeTrackBar.ImageList = null;
		this.rangeTrackBar.LargeChange = 100;
		this.rangeTrackBar.LineRulerThickness = ((System.Byte)(1));
		this.rangeTrackBar.Location = new System.Drawing.Point(29, 3);
		this.rangeTrackBar.Maximum = 750;
		this.rangeTrackBar.Minimum = 100;
		this.rangeTrackBar.Name = "up";
		this.rangeTrackBar.Pushed = false;
		this.rangeTrackBar.RulersColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(51)), ((System.Byte)(51)));
		this.rangeTrackBar.RulersType = Dranefen.GUI.TrackBarBase.RulerTypes.Both;
		this.rangeTrackBar.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.rangeTrackBar.Size = new System.Drawing.Size(100, 26);
		this.rangeTrackBar.TabIndex = 1;
		this.rangeTrackBar.Text = "100";
		this.rangeTrackBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.toolTip.SetToolTip(this.rangeTrackBar, "Range adjustment");
		this.rangeTrackBar.Value = 100;
		this.rangeTrackBar.ValuesFormat = StringDecryptor.DecryptString(-949675295);
		this.rangeTrackBar.ValueChanged += new Dranefen.GUI.TrackBarBase.ValueChangedHandler(this.OnRangeValueChanged);
		// 
		// fullScreenButton
		// 
		this.fullScreenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.fullScreenButton.BaseColor = System.Drawing.Color.Empty;
		this.fullScreenButton.Enabled = false;
		this.fullScreenButton.Image = ButtonIcons.ToolBarFullScreen();
		this.fullScreenButton.Location = new System.Drawing.Point(402, 4);
		this.fullScreenButton.Name = "ui";
		this.fullScreenButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.fullScreenButton.Size = new System.Drawing.Size(60, 32);
		this.fullScreenButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.fullScreenButton.TabIndex = 1;
		this.fullScreenButton.Text = "F10";
		this.fullScreenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.toolTip.SetToolTip(this.fullScreenButton, "Full screen");
		this.fullScreenButton.Click += new System.EventHandler((sender, e) => this.ToggleFullScreen());
		// 
		// lightboxButton
		// 
		this.lightboxButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.lightboxButton.BaseColor = System.Drawing.Color.Empty;
		this.lightboxButton.Image = ButtonIcons.ToolBarLightbox();
		this.lightboxButton.ImageAlignment = System.Drawing.StringAlignment.Center;
		this.lightboxButton.Location = new System.Drawing.Point(989, 4);
		this.lightboxButton.Name = "uu";
		this.lightboxButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.lightboxButton.Size = new System.Drawing.Size(32, 32);
		this.lightboxButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.lightboxButton.TabIndex = 5;
		this.lightboxButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.toolTip.SetToolTip(this.lightboxButton, "Lightbox");
		this.lightboxButton.Click += new System.EventHandler(this.OnLightboxClick);
		// 
		// fitWindowButton
		// 
		this.fitWindowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.fitWindowButton.BaseColor = System.Drawing.Color.Empty;
		this.fitWindowButton.Enabled = false;
		this.fitWindowButton.Image = ButtonIcons.ToolBarFitWindow();
		this.fitWindowButton.Location = new System.Drawing.Point(464, 4);
		this.fitWindowButton.Name = "uj";
		this.fitWindowButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.fitWindowButton.Size = new System.Drawing.Size(65, 32);
		this.fitWindowButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.fitWindowButton.TabIndex = 2;
		this.fitWindowButton.Text = "Ctrl=0";
		this.fitWindowButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.toolTip.SetToolTip(this.fitWindowButton, "Stretch to fit window");
		this.fitWindowButton.Click += new System.EventHandler(this.OnFitWindowClick);
		// 
		// bottomPanel
		// 
		this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
		this.bottomPanel.BottomBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
		this.bottomPanel.Controls.Add(this.statusSeparator);
		this.bottomPanel.Controls.Add(this.bottomSeparator);
		this.bottomPanel.Controls.Add(this.filePropertiesButton);
		this.bottomPanel.Controls.Add(this.stopButton);
		this.bottomPanel.Controls.Add(this.clearBoardSelectionButton);
		this.bottomPanel.Controls.Add(this.previousBoardButton);
		this.bottomPanel.Controls.Add(this.nextBoardButton);
		this.bottomPanel.Controls.Add(this.boardsOptionsButton);
		this.bottomPanel.Controls.Add(this.statusLabel);
		this.bottomPanel.DefaultBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
		this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.bottomPanel.LeftBorderColor = System.Drawing.Color.Gray;
		this.bottomPanel.Location = new System.Drawing.Point(0, 418);
		this.bottomPanel.Name = "uh";
		this.bottomPanel.RightBorderColor = System.Drawing.Color.Gray;
		this.bottomPanel.Size = new System.Drawing.Size(1024, 40);
		this.bottomPanel.TabIndex = 2;
		this.toolTip.SetToolTip(this.bottomPanel, "");
		this.bottomPanel.TopBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
		// 
		// statusSeparator
		// 
		this.statusSeparator.Angle = 0F;
		this.statusSeparator.FarColor = System.Drawing.Color.WhiteSmoke;
		this.statusSeparator.Location = new System.Drawing.Point(107, 8);
		this.statusSeparator.Name = "ux";
		this.statusSeparator.NearColor = System.Drawing.Color.Silver;
		this.statusSeparator.Size = new System.Drawing.Size(2, 25);
		this.statusSeparator.TabIndex = 6;
		this.statusSeparator.Text = "separator1";
		this.toolTip.SetToolTip(this.statusSeparator, "");
		this.statusSeparator.Visible = false;
		// 
		// bottomSeparator
		// 
		this.bottomSeparator.Angle = 0F;
		this.bottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
		this.bottomSeparator.FarColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
		this.bottomSeparator.Location = new System.Drawing.Point(0, 0);
		this.bottomSeparator.Name = "wl";
		this.bottomSeparator.NearColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
		this.bottomSeparator.Size = new System.Drawing.Size(1024, 1);
		this.bottomSeparator.TabIndex = 13;
		this.bottomSeparator.Text = "separator1";
		this.toolTip.SetToolTip(this.bottomSeparator, "");
		// 
		// filePropertiesButton
		// 
		this.filePropertiesButton.BaseColor = System.Drawing.Color.Empty;
		this.filePropertiesButton.EnablePushState = true;
		this.filePropertiesButton.Image = ButtonIcons.ToolBarFileProperties();
		this.filePropertiesButton.ImageAlignment = System.Drawing.StringAlignment.Center;
		this.filePropertiesButton.Location = new System.Drawing.Point(71, 4);
		this.filePropertiesButton.Name = "wb";
		this.filePropertiesButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.filePropertiesButton.Size = new System.Drawing.Size(34, 32);
		this.filePropertiesButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.filePropertiesButton.TabIndex = 2;
		this.filePropertiesButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.toolTip.SetToolTip(this.filePropertiesButton, "File properties");
		this.filePropertiesButton.Click += new System.EventHandler(this.OnFilePropertiesClick);
		// 
		// stopButton
		// 
		this.stopButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
		this.stopButton.BaseColor = System.Drawing.Color.Empty;
		this.stopButton.Image = ButtonIcons.ToolBarStop();
		this.stopButton.ImageAlignment = System.Drawing.StringAlignment.Center;
		this.stopButton.Location = new System.Drawing.Point(921, 4);
		this.stopButton.Name = "ul";
		this.stopButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.stopButton.Size = new System.Drawing.Size(32, 32);
		this.stopButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.stopButton.TabIndex = 3;
		this.stopButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.toolTip.SetToolTip(this.stopButton, "Stop text-to-speech");
		this.stopButton.Visible = false;
		this.stopButton.Click += new System.EventHandler((sender, e) => this.showroom.AbortWork());
		// 
		// clearBoardSelectionButton
		// 
		this.clearBoardSelectionButton.BaseColor = System.Drawing.Color.Empty;
		this.clearBoardSelectionButton.Enabled = false;
		this.clearBoardSelectionButton.Image = ButtonIcons.ToolBarClearSelection();
		this.clearBoardSelectionButton.Location = new System.Drawing.Point(3, 4);
		this.clearBoardSelectionButton.Name = "vc";
		this.clearBoardSelectionButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.clearBoardSelectionButton.Size = new System.Drawing.Size(32, 32);
		this.clearBoardSelectionButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.clearBoardSelectionButton.TabIndex = 0;
		this.clearBoardSelectionButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.toolTip.SetToolTip(this.clearBoardSelectionButton, "Clear board selection");
		this.clearBoardSelectionButton.Click += new System.EventHandler((sender, e) =>
		{
			this.DismissPopups();
			this.showroom.Boards.UnFocus();
		});
		// 
		// previousBoardButton
		// 
		this.previousBoardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.previousBoardButton.BaseColor = System.Drawing.Color.Empty;
		this.previousBoardButton.Enabled = false;
		this.previousBoardButton.Image = ButtonIcons.ToolbarPrevious();
		this.previousBoardButton.ImageAlignment = System.Drawing.StringAlignment.Center;
		this.previousBoardButton.Location = new System.Drawing.Point(989, 4);
		this.previousBoardButton.Name = "uq";
		this.previousBoardButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.previousBoardButton.Size = new System.Drawing.Size(32, 32);
		this.previousBoardButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.previousBoardButton.TabIndex = 5;
		this.previousBoardButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.toolTip.SetToolTip(this.previousBoardButton, "Previous board");
		this.previousBoardButton.Click += new System.EventHandler((sender, e) =>
		{
			this.DismissPopups();
			this.showroom.Boards.RotateFormation(-1);
		});
		// 
		// nextBoardButton
		// 
		this.nextBoardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.nextBoardButton.BaseColor = System.Drawing.Color.Empty;
		this.nextBoardButton.Enabled = false;
		this.nextBoardButton.Image = ButtonIcons.ToolbarNext();
		this.nextBoardButton.ImageAlignment = System.Drawing.StringAlignment.Center;
		this.nextBoardButton.Location = new System.Drawing.Point(955, 4);
		this.nextBoardButton.Name = "us";
		this.nextBoardButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.nextBoardButton.Size = new System.Drawing.Size(32, 32);
		this.nextBoardButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.nextBoardButton.TabIndex = 4;
		this.nextBoardButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.toolTip.SetToolTip(this.nextBoardButton, "Next board");
		this.nextBoardButton.Click += new System.EventHandler(this.OnNextBoardClick);
		// 
		// boardsOptionsButton
		// 
		this.boardsOptionsButton.BaseColor = System.Drawing.Color.Empty;
		this.boardsOptionsButton.Image = ButtonIcons.ToolBarBoardSelectionMode();
		this.boardsOptionsButton.Location = new System.Drawing.Point(37, 4);
		this.boardsOptionsButton.Name = "ut";
		this.boardsOptionsButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.boardsOptionsButton.Size = new System.Drawing.Size(32, 32);
		this.boardsOptionsButton.SkinPath = "Viewer.Panels.Navigation.Top.";
		this.boardsOptionsButton.TabIndex = 1;
		this.boardsOptionsButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.toolTip.SetToolTip(this.boardsOptionsButton, "Boards options");
		this.boardsOptionsButton.Click += new System.EventHandler((sender, e) =>
		{
			this.singleBoardMenuItem.Text = this.IsSingleBoardView() ? StringDecryptor.DecryptString(-949659441) : "Show images on a single board";
			this.singleBoardMenuItem.Image = this.IsSingleBoardView() ? ButtonIcons.ImageSingleBoard() : ButtonIcons.ImageMediumGrid();
			this.singleBoardMenuItem.Enabled = this.showroom.Boards.Count > 0;
			Dranefen.GUI.General.OpenControlContextMenu(this.boardsOptionsButton, this.boardsOptionsMenu);
		});
		// 
		// statusLabel
		// 
		this.statusLabel.AutoEllipsis = true;
		this.statusLabel.ForeColor = System.Drawing.Color.DimGray;
		this.statusLabel.Location = new System.Drawing.Point(111, 7);
		this.statusLabel.Name = "uw";
		this.statusLabel.Size = new System.Drawing.Size(233, 27);
		this.statusLabel.TabIndex = 11;
		this.statusLabel.Text = "Loading...";
		this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.toolTip.SetToolTip(this.statusLabel, "");
		this.statusLabel.Visible = false;
		// 
		// ShowroomView
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.mainPanel);
		this.Name = "ImageViewerControl";
		this.Size = new System.Drawing.Size(1024, 458);
		this.toolTip.SetToolTip(this, "");
		this.boardsOptionsMenu.ResumeLayout(false);
		this.layoutMenu.ResumeLayout(false);
		this.mainPanel.ResumeLayout(false);
		this.boardContextMenu.ResumeLayout(false);
		this.generalContextMenu.ResumeLayout(false);
		this.thumbnailContextMenu.ResumeLayout(false);
		this.customizationMenu.ResumeLayout(false);
		this.levelPanel.ResumeLayout(false);
		this.levelPanel.PerformLayout();
		this.topPanel.ResumeLayout(false);
		this.topPanel.PerformLayout();
		this.rangePanel.ResumeLayout(false);
		this.rangePanel.PerformLayout();
		this.bottomPanel.ResumeLayout(false);
		this.bottomPanel.PerformLayout();
		this.ResumeLayout(false);

	}
}
