/*
 * Runs a single-image editing panel: a chosen filter or artwork plugin is previewed in a
 * background processor on a clone of the image, and a confirmed result is committed to an
 * undo/redo history. The history (activeFilter) also records EXIF tag changes made in the metadata
 * editor. The usual order is LoadPluginPanel, then OnSettingChanged, which starts a processor run.
 * OnFilterCompleted or OnArtworkCompleted then stores previewImage, and OnPluginApplyClick or
 * ApplyToSelection passes it to CommitEdit. Handlers share currentBitmap, processedBitmap,
 * previewImage, activePlugin and settingsEditor, and processor events are marshalled to the UI
 * thread before they touch controls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.General.Controls;
using Dranefen.General.Imaging;
using Dranefen.GUI;
using Dranefen.GUI.Dialogs;
using Dranefen.PluginServices;
using Dranefen.PluginServices.Filtering;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Filtering;
using Dranefen.PluginsInterface.Artwork;
using Dranefen.Imaging;

public sealed partial class BasePreviewPanel : BaseApplicationPanel
{
	/// <summary>
	/// Updates the information about the filetype, dimensions and size of the current image.
	/// </summary>
	private void UpdateImageInfo()
	{
		// The outer catch covers any failure below, such as a null filePath: Path.GetExtension
		// then returns null and TrimStart throws, so the label falls back to the not-available
		// text.
		try
		{
			bool modified = false;
			// information about last modified date
			DateTime lastModified = DateTime.MinValue;
			string fileSize = string.Empty;
			if (!string.IsNullOrEmpty(filePath))
			{
				try
				{
					FileInfo fi = new FileInfo(filePath);
					// Bytes are converted to kilobytes as a float, e.g. 2048 bytes gives 2.0,
					// which the FilesizeFormat resource then formats.
					float filesize = fi.Length / 1024f;
					fileSize = String.Format(ResourceUtils.GetString("FilesizeFormat"), filesize);
				}
				catch
				{
					// A missing or unreadable file only replaces the size text; dimensions and
					// type are still shown.
					fileSize = ResourceUtils.GetString("NotAvailableShortVersion");
				}
			}

			// The extension is shown without its dot and in upper case, e.g. "photo.jpg" gives
			// "JPG".
			string fileType = System.IO.Path.GetExtension(filePath).TrimStart('.').ToUpper();

			// Both modified and lastModified keep their initial values here, so this test picks
			// the FileInfo format.
			if (!modified || lastModified == DateTime.MinValue)
			{
				formatLabel.Text = string.Format(ResourceUtils.GetString("FileInfo"), currentBitmap.Width.ToString(), currentBitmap.Height.ToString(), filePath.GetSupportedImagesFormatTitle(), fileSize, fileType);
			}
			else
			{
				formatLabel.Text = string.Format(ResourceUtils.GetString("FileInfoWithDate"), currentBitmap.Width.ToString(), currentBitmap.Height.ToString(), lastModified.ToShortDateString(), filePath.GetSupportedImagesFormatTitle(), fileSize, fileType);
			}
		}
		catch
		{
			formatLabel.Text = ResourceUtils.GetString("FileInfoNotAvailable");
		}
	}

	/// <summary>
	/// Only sets isDirty, which IsModified reports; ClearWorkingImage clears the same flag
	/// directly.
	/// </summary>
	private void SetModified(bool modified)
	{
		isDirty = modified;
	}

	/// <summary>
	/// Creates the metadata editor control.
	/// </summary>
	private void BuildPreviewPanel()
	{
		// isPreviewing makes this run once, since the flag is set after the editor is added and is
		// not cleared here.
		if (!isPreviewing)
		{
			this.Cursor = Cursors.WaitCursor;
			this.SuspendLayout();

			currentState = new ExifEditorControl();
			currentState.AutoValidate = AutoValidate.EnableAllowFocusChange;
			currentState.BackColor = Color.FromArgb(255, 255, 255);
			currentState.Dock = DockStyle.Fill;
			currentState.Location = new System.Drawing.Point(1, 1);
			currentState.Name = "historyControl";
			currentState.Size = new System.Drawing.Size(312, 492);
			currentState.TabIndex = 6;
			// Each failure handler (add, edit, delete) takes the EXIF writer's bitmap and undoes
			// the history entry that the matching "-ing" handler pushed before the change.
			currentState.AddEditedTagHandler(new EventHandler<ExifEventArgs>(OnSelectionAttached));
			currentState.AddAddFailedHandler(new EventHandler<ExifEventArgs>(
				(object sender, ExifEventArgs e) =>
				{
					Bitmap newBmp = GetExifWriter().GetBitmap();
					activeFilter.Undo(ref newBmp);
				}
			));
			currentState.AddTagsAddedHandler(new EventHandler<ExifEventArgs>(
				(object sender, ExifEventArgs e) =>
				{
					// ignore
				}
			));
			currentState.AddDeletingTagsHandler(new EventHandler<ExifEventArgs>(
				(object sender, ExifEventArgs e) =>
				{
					// Pushes the tags being deleted as a Delete entry, with a description
					// formatted from a StringDecryptor.DecryptString string and the tag count,
					// then refreshes the undo/redo buttons.
					activeFilter.PushExif(e.GetExifTags(), e.GetPropertyItems(), ApplyMode.Delete, string.Format(StringDecryptor.DecryptString(-949642937), e.GetExifTags().Length));
					RefreshToolTips();
				}
			));
			currentState.AddEditingTagHandler(new EventHandler<ExifEventArgs>(
				(object sender, ExifEventArgs e) =>
				{
					activeFilter.PushExif(e.GetExifTags(), e.GetPropertyItems(), ApplyMode.Edit, string.Format(StringDecryptor.DecryptString(-949642926), e.GetExifTags().Length));
					RefreshToolTips();
				}
			));
			currentState.AddEditFailedHandler(new EventHandler<ExifEventArgs>(
				(object sender, ExifEventArgs e) =>
				{
					Bitmap newBmp = GetExifWriter().GetBitmap();
					activeFilter.Undo(ref newBmp);
				}
			));
			currentState.AddAddingTagsHandler(new EventHandler<ExifEventArgs>(
				(object sender, ExifEventArgs e) =>
				{
					activeFilter.PushExif(e.GetExifTags(), e.GetPropertyItems(), ApplyMode.Add, string.Format(StringDecryptor.DecryptString(-949642947), e.GetExifTags().Length));
					RefreshToolTips();
				}
			));
			currentState.AddDeleteFailedHandler(new EventHandler<ExifEventArgs>(
				(object sender, ExifEventArgs e) =>
				{
					Bitmap newBmp = GetExifWriter().GetBitmap();
					activeFilter.Undo(ref newBmp);
				}
			));
			currentState.AddTagsDeletedHandler(new EventHandler<ExifEventArgs>(OnSelectionDetached));
			// The editor is loaded with exifContainer and imageFormat before it is added to
			// outputSimplePanel.
			currentState.SetImageAs(exifContainer, imageFormat);

			outputSimplePanel.Controls.Add(currentState);

			this.isPreviewing = true;

			this.ResumeLayout(true);
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// When processedBitmap is set, the preview was computed from it rather than from
	/// currentBitmap. The plugin is then run again on a clone of currentBitmap in a modal progress
	/// dialog, using the selection from GetSelectionRegions. Otherwise ApplyToSelection commits the
	/// existing previewImage.
	/// </summary>
	private void OnPluginApplyClick(object sender, System.EventArgs e)
	{
		if (processedBitmap != null)
		{
			System.Drawing.Rectangle[] scans = GetSelectionRegions();

			// Starting from Cancel means a plugin that is neither kind cancels the preview.
			DialogResult diagResult = DialogResult.Cancel;
			if (previewPlugin is FilteringPluginBase)
			{
				FilterProgressForm filDlg = new FilterProgressForm(CloneImage(currentBitmap), (previewPlugin as FilteringPluginBase), pluginParameters, scans);
				diagResult = filDlg.ShowDialog(this);
				if (diagResult == DialogResult.OK) previewImage = filDlg.GetResultBitmap();
			}
			else if (previewPlugin is ArtworkPluginBase)
			{
				ArtworkProgressForm artDlg = new ArtworkProgressForm(CloneImage(currentBitmap), (previewPlugin as ArtworkPluginBase), pluginParameters, scans);
				diagResult = artDlg.ShowDialog(this);
				if (diagResult == DialogResult.OK) previewImage = artDlg.GetResultBitmap();
			}

			if (diagResult != DialogResult.OK)
			{
				CancelPreview();
				return;
			}

			// activePlugin.Title is read here because CommitEdit calls ResetPreviewPanels, which
			// sets activePlugin to null.
			CommitEdit(activePlugin.Title, scans);
		}
		else
		{
			ApplyToSelection(activePlugin.Title);
		}
	}

	/// <summary>
	/// The reset runs while events are suspended, so settingsEditor does not report each setting as
	/// it changes.
	/// </summary>
	private void ResetSettingsControl(object sender, System.EventArgs e)
	{
		settingsEditor.SuspendEvents();
		settingsEditor.ResetSettings();
		settingsEditor.ResumeEvents(true);
	}

	private void CancelPreview()
	{
		// Only the processor matching the active plugin's kind is aborted, and only while it is
		// running.
		if (activePlugin is FilteringPluginBase)
		{
			if (filterProcessor != null && filterProcessor.FilterState == ProcessStates.Running)
				filterProcessor.Abort();
		}
		else if (activePlugin is ArtworkPluginBase && artworkProcessor != null && artworkProcessor.State == ProcessStates.Running)
		{
			artworkProcessor.Abort();
		}

		this.Cursor = Cursors.Default;

		// Showing the current image replaces any preview in imageBox; previewImage itself is left
		// as it is.
		ShowCurrentImage();

		ResetPreviewPanels();
	}

	/// <summary>
	/// Applies the previewed result to the selected areas.
	/// </summary>
	private void ApplyToSelection(string effectName)
	{
		// Selection rectangles are truncated to ints, e.g. X 10.7 becomes 10. Unlike
		// GetSelectionRegions, they are not scaled or clipped to the image.
		RectangleF[] selectionRects = imageBox.SelectionRectangles;
		System.Drawing.Rectangle[] scans = new System.Drawing.Rectangle[selectionRects.Length];
		for (int i = 0; i < selectionRects.Length; i++)
		{
			scans[i] = new Rectangle((int) selectionRects[i].X, (int) selectionRects[i].Y, (int) selectionRects[i].Width, (int) selectionRects[i].Height);
		}

		CommitEdit(effectName, scans);
	}

	private void CommitEdit(string effectName, System.Drawing.Rectangle[] scans)
	{
		this.Cursor = Cursors.WaitCursor;

		// currentBitmap must be pushed before ClearWorkingImage disposes it and previewImage takes
		// its place.
		activeFilter.PushBitmap(currentBitmap, scans, effectName);

		ClearWorkingImage();

		currentBitmap = previewImage;

		// For animated images the frame slot is updated so the frame list holds the new bitmap.
		if (isAnimated) frameBitmaps[currentIndex] = currentBitmap;

		// RefreshToolTips below resets this flag again from activeFilter.IsSaved().
		SetModified(true);

		// The thumbnail is rebuilt only when a processed bitmap is in use.
		if (processedBitmap != null) CreateThumbnail(currentBitmap);

		ShowCurrentImage();

		// Passing true stamps fileTimestamp before the preview panels are hidden.
		UpdatePreviewPanels(true);
		ResetPreviewPanels();

		RefreshToolTips();

		imageBox.Deselect();

		this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// Precondition: currentBitmap is not null. The caller must assign a new currentBitmap
	/// afterwards, because HasImage reports false until then.
	/// </summary>
	private void ClearWorkingImage()
	{
		// Clean up the old bitmap.
		// Reset displayed bitmap.
		imageBox.Image = null;
		// current bitmap will now be replaced by the newly created preview image
		currentBitmap.Dispose();
		currentBitmap = null;

		isDirty = false;
	}

	/// <summary>
	/// Scales the selection by thumbnailScaleX and scaleFactor, takes its region scans, truncates
	/// them to ints and clips each to the image, e.g. scan 90,0,20,10 on a 100-wide image becomes
	/// 90,0,10,10. Returns null when the region gives no scans.
	/// </summary>
	private Rectangle[] GetSelectionRegions()
	{
		// get the scans of the selection/selected area (uses GDI routine)
		Rectangle imageRect = new Rectangle(Point.Empty, currentBitmap.Size);
		// An identity Matrix keeps the scans in the scaled selection's own coordinates.
		RectangleF[] scanRects = imageBox.GetScaledSelection((float)thumbnailScaleX, (float)scaleFactor).GetRegionScans(new Matrix());
		if (scanRects != null)
		{
			Rectangle[] scans = new Rectangle[scanRects.Length];
			for (int i = 0; i < scanRects.Length; i++)
			{
				// convert coordinates from float to int since
				// filter plugins cannot operate on float values
				scans[i].X = (int) scanRects[i].X;
				scans[i].Y = (int) scanRects[i].Y;
				scans[i].Width = (int) scanRects[i].Width;
				scans[i].Height = (int) scanRects[i].Height;
				// Intersect changes the array element in place, so a scan fully outside the image
				// becomes empty.
				scans[i].Intersect(imageRect);
			}

			scanRects = null;

			return scans;
		}

		return null;
	}

	/// <summary>
	/// Both this handler and OnRunFilterClick step back in the history; OnApplyAllClick steps
	/// forward.
	/// </summary>
	private void OnFilterButtonClick(object sender, System.EventArgs e)
	{
		ApplyPrimaryFilter();
	}

	private void OnApplyAllClick(object sender, System.EventArgs e)
	{
		ApplySecondaryFilter();
	}

	private void OnRunFilterClick(object sender, System.EventArgs e)
	{
		ApplyPrimaryFilter();
	}

	/// <summary>
	/// Button text gets the bare history description, while tooltips and menu items get it with the
	/// "Prev" or "Next" prefix. Redo state drives applyButton and closeMenuItem; undo state drives
	/// resetButton and flipMenuItem.
	/// </summary>
	private void RefreshToolTips()
	{
		string redoMessage;
		string redoText;

		if (activeFilter != null && activeFilter.CanRedo())
		{
			redoText = activeFilter.PeekRedo().Description;
			redoMessage = ResourceUtils.GetString("Prev") + activeFilter.PeekRedo().Description;
			applyButton.Enabled = true;
			closeMenuItem.Enabled = true;
		}
		else
		{
			redoMessage = ResourceUtils.GetString("Beginning");
			redoText = redoMessage;
			applyButton.Enabled = false;
			closeMenuItem.Enabled = false;
		}

		string undoMessage;
		string undoText;

		if (activeFilter != null && activeFilter.CanUndo())
		{
			undoMessage = ResourceUtils.GetString("Next") + activeFilter.PeekUndo().Description;
			undoText = activeFilter.PeekUndo().Description;
			resetButton.Enabled = true;
			flipMenuItem.Enabled = true;
		}
		else
		{
			undoText = undoMessage = ResourceUtils.GetString("End");
			resetButton.Enabled = false;
			flipMenuItem.Enabled = false;
		}

		toolTip.SetToolTip(resetButton, undoMessage);
		resetButton.Text = undoText;
		flipMenuItem.ToolTipText = undoMessage;

		toolTip.SetToolTip(applyButton, redoMessage);
		applyButton.Text = redoText;
		closeMenuItem.ToolTipText = redoMessage;

		// Rotation is enabled while either direction is available.
		rotateMenuItem.Enabled = closeMenuItem.Enabled || flipMenuItem.Enabled;

		// Unlike the checks above, this call needs activeFilter to be set.
		SetModified(!activeFilter.IsSaved());

		UpdateImageInfo();
	}

	/// <summary>
	/// Shared by undo and redo; the histogram is recomputed only while it is visible.
	/// </summary>
	private void RefreshAfterEdit()
	{
		CreateThumbnail(currentBitmap);

		ShowCurrentImage();
		UpdatePreviewPanels(true);

		RefreshToolTips();

		if (histogram.Visible)
			histogram.UpdateHistogram(true);
	}

	/// <summary>
	/// Steps back in the edit history.
	/// </summary>
	private void ApplyPrimaryFilter()
	{
		if (activeFilter.CanUndo())
		{
			this.Cursor = Cursors.WaitCursor;

			// Any processor not Ready is aborted, so a preview cannot complete on a bitmap the
			// history is about to replace.
			if ((filterProcessor != null) && (filterProcessor.FilterState != ProcessStates.Ready))
				filterProcessor.Abort();

			ResetPreviewPanels();

			// EXIF entries are applied to the EXIF writer's bitmap and the editor then re-reads
			// its tags; other entries replace currentBitmap through the ref argument.
			if (activeFilter.PeekUndo().Kind == EditKind.Exif)
			{
				Bitmap bmp = GetExifWriter().GetBitmap();
				activeFilter.Undo(ref bmp);

				bmp = null;

				GetExifWriter().RefreshTags();
			}
			else
			{
				activeFilter.Undo(ref currentBitmap);
			}

			RefreshAfterEdit();

			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Steps forward in the edit history.
	/// </summary>
	private void ApplySecondaryFilter()
	{
		// Mirrors ApplyPrimaryFilter, using the redo side of the history.
		if (activeFilter.CanRedo())
		{
			this.Cursor = Cursors.WaitCursor;

			if ((filterProcessor != null) && (filterProcessor.FilterState != ProcessStates.Ready))
				filterProcessor.Abort();

			ResetPreviewPanels();

			if (activeFilter.PeekRedo().Kind == EditKind.Exif)
			{
				Bitmap bmp = GetExifWriter().GetBitmap();
				activeFilter.Redo(ref bmp);

				bmp = null;

				GetExifWriter().RefreshTags();
			}
			else
			{
				activeFilter.Redo(ref currentBitmap);
			}

			RefreshAfterEdit();

			this.Cursor = Cursors.Default;
		}
	}

	#region Resource-Cleanup

	/// <summary>
	/// Clears and drops the active history and every non-null history in filters. It then puts the
	/// undo/redo controls into the same disabled state RefreshToolTips uses when nothing is
	/// available, but leaves button text and rotateMenuItem unchanged.
	/// </summary>
	private void ReleaseProcessors()
	{
		if (activeFilter != null)
		{
			activeFilter.Clear();
			activeFilter = null;
		}

		if (filters != null)
		{
			for (int index = 0; index < filters.Length; index++)
			{
				if (filters[index] != null)
				{
					filters[index].Clear();
					filters[index] = null;
				}
			}

			filters = null;
		}

		string undoMessage = ResourceUtils.GetString("End");
		string redoMessage = ResourceUtils.GetString("Beginning");

		toolTip.SetToolTip(resetButton, undoMessage);
		flipMenuItem.ToolTipText = undoMessage;
		toolTip.SetToolTip(applyButton, redoMessage);
		closeMenuItem.ToolTipText = redoMessage;

		resetButton.Enabled = applyButton.Enabled = false;
		flipMenuItem.Enabled = closeMenuItem.Enabled = false;
	}

	/// <summary>
	/// Only marks histories as saved; nothing is cleared or released.
	/// </summary>
	private void DisposeProcessors()
	{
		if (filters != null)
		{
			foreach (EditHistory history in filters)
			{
				history.MarkSaved();
			}
		}

		if (activeFilter != null)
			activeFilter.MarkSaved();
	}

	#endregion

	#region Information display

	/// <summary>
	/// Hides the plugin panels, restores the task panel to 300x140 and drops activePlugin and
	/// settingsEditor. Editors cached in settingsEditors remain for LoadPluginPanel to reuse.
	/// </summary>
	private void ResetPreviewPanels()
	{
		taskPanel.Visible = false;
		taskPanel.Size = new Size(300, 140);
		gradientPanel.Visible = false;
		mainPanelsHost.SelectedPanel = editorPanel;
		activePlugin = null;
		settingsEditor = null;
	}

	/// <summary>
	/// A processed bitmap, when present, is shown in place of currentBitmap.
	/// </summary>
	private void ShowCurrentImage()
	{
		if (processedBitmap != null)
			imageBox.Image = processedBitmap;
		else
			imageBox.Image = currentBitmap;

		imageBox.SetResampledImage();
		imageBox.UpdateImageTracker();
	}

	private void RefreshPreview()
	{
		UpdatePreviewPanels(false);
	}

	/// <summary>
	/// When the image changed, fileTimestamp is set to now. The selected progress panel then
	/// refreshes its thumbnails only if its state is not newer than that timestamp. At most one
	/// branch runs, because each compares against a different panel.
	/// </summary>
	private void UpdatePreviewPanels(bool imageChanged)
	{
		Bitmap bitmap = processedBitmap != null ? processedBitmap : currentBitmap;

		if (imageChanged) fileTimestamp = DateTime.Now;

		if (progressPanelsHost.SelectedPanel == curvesHostedPanel && !curvesState.IsNewerThan(fileTimestamp))
		{
			curvesState.RefreshThumbnails(bitmap);
			return;
		}

		if (progressPanelsHost.SelectedPanel == alternatePanel && !levelsState.IsNewerThan(fileTimestamp))
		{
			levelsState.RefreshThumbnails(bitmap);
			return;
		}

		if (progressPanelsHost.SelectedPanel == adjustHostedPanel && !adjustState.IsNewerThan(fileTimestamp))
		{
			adjustState.RefreshThumbnails(bitmap);
			return;
		}

		if (progressPanelsHost.SelectedPanel == detailsHostedPanel && !artworkPluginRunner.IsNewerThan(fileTimestamp))
		{
			artworkPluginRunner.RefreshThumbnails(bitmap);
		}
	}

	#endregion

	public string GetImagePath()
	{
		return filePath;
	}

	/// <summary>
	/// Returns the dimensions label, not the formatLabel text written by UpdateImageInfo.
	/// </summary>
	public string GetStatusText()
	{
		return dimensionsLabel.Text;
	}

	public bool IsModified()
	{
		return isDirty;
	}

	public Bitmap GetWorkingImage()
	{
		return currentBitmap;
	}

	public bool HasImage()
	{
		return currentBitmap != null;
	}

	#region Background plugin setting events

	/// <summary>
	/// Sets up the settings editor for the plugin raised by the event and ends by triggering its
	/// first preview. Selection follows SupportsRegionFiltering for filters; for other plugins
	/// AllowSelection keeps its current value.
	/// </summary>
	void LoadPluginPanel(object sender, PluginEventArgs2 e)
	{
		histogramHostedPanel.Controls.Clear();

		// get current plugin
		activePlugin = e.GetPlugin();
		PreviewEnabledPluginBase plugin = e.GetPlugin();

		if (plugin is FilteringPluginBase)
		{
			imageBox.AllowSelection = (plugin as FilteringPluginBase).SupportsRegionFiltering;
		}

		if (!imageBox.AllowSelection)
			imageBox.Selection.MakeEmpty();

		// get the type GUID associated with this plugin settings editor
		Guid typeGuid = plugin.GetType().GUID;
		if (!settingsEditors.ContainsKey(typeGuid))
		{
			// create control if it does not already exist
			PluginSettingsEditor settingsDialog = plugin.CreateSettingsDialog();
			StateEnabledPluginConfiguration pluginConfig = plugin.Configuration as StateEnabledPluginConfiguration;
			// A saved DialogState is loaded with events suspended, so loading does not start a
			// preview.
			if (settingsDialog != null && pluginConfig != null && pluginConfig.DialogState != null)
			{
				settingsDialog.SuspendEvents();
				settingsDialog.LoadState(pluginConfig.DialogState);
				settingsDialog.ResumeEvents();
			}
			if (settingsDialog != null) settingsDialog.SettingsEventDelay = Settings.GetSelectionCount();

			if (settingsDialog == null)
			{
				MsgBox.Show(string.Format(ResourceUtils.GetString("Msg_Error_CreatingFilterParameterControl"), e.GetPlugin().Title), ResourceUtils.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, this);

				ResetPreviewPanels();

				return;
			}

			// add created control to hashtable
			settingsEditors.Add(typeGuid, settingsDialog);
			settingsEditor = settingsDialog;
			// The SettingChanged handler is attached only when an editor is created, so a reused
			// editor is never subscribed twice.
			settingsEditor.SettingChanged += new EventHandler(OnSettingChanged);
		}
		else
		{
			// retrieve object from storage otherwise
			settingsEditor = settingsEditors[typeGuid];
		}

		settingsEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		settingsEditor.Width = histogramHostedPanel.Width;
		histogramHostedPanel.Controls.Add(settingsEditor);
		// The task panel is sized to the editor plus 75 pixels for its header and buttons.
		taskPanel.Height = settingsEditor.Height + 75;
		actionButton.Visible = settingsEditor.CanResetSettings;
		mainPanelsHost.SelectedPanel = histogramHostedPanel;
		taskPanel.Text = string.Format(ResourceUtils.GetString("PluginConfiguration"), e.GetPlugin().Type.ToString(), plugin.Title);
		// Artwork plugins show a fixed text from StringDecryptor.DecryptString where other plugins
		// show their Type.
		if (e.GetPlugin() is ArtworkPluginBase)
			percentLabel.Text = string.Format(ResourceUtils.GetString("PreviewFor"), StringDecryptor.DecryptString(-949641462), plugin.Title);
		else
			percentLabel.Text = string.Format(ResourceUtils.GetString("PreviewFor"), e.GetPlugin().Type.ToString(), plugin.Title);
		gradientPanel.Visible = true;
		cancelDialogButton.Enabled = false;
		taskPanel.Visible = true;

		// Raises SettingChanged once, so OnSettingChanged computes the first preview.
		settingsEditor.InitiateSettingChangedEvent();
	}

	/// <summary>
	/// May be raised off the UI thread; Invoke re-enters synchronously on it. Neutral settings just
	/// show the current image. Otherwise running processors are aborted and the plugin is run on a
	/// clone of the displayed source over the selection or the whole image.
	/// </summary>
	void OnSettingChanged(object sender, EventArgs doForce)
	{
		if (InvokeRequired)
		{
			EventHandler del = new EventHandler(OnSettingChanged);
			this.Invoke(del, new object[] {sender, doForce});
			return;
		}

		PreviewEnabledPluginBase processingPlugin	= activePlugin;

		if (settingsEditor != null)
		{
			if (settingsEditor.IsSettingsNeutral)
			{
				cancelDialogButton.Enabled = false;
				ShowCurrentImage();
				return;
			}

			if (processingPlugin != null)
			{
				cancelDialogButton.Enabled = false;

				// Both processors must already exist here; only the one that is running is
				// aborted.
				if (filterProcessor.FilterState == ProcessStates.Running) filterProcessor.Abort();
				if (artworkProcessor.State == ProcessStates.Running) artworkProcessor.Abort();

				int selectionRectCount = imageBox.SelectionRectangles.Length;
				System.Drawing.Rectangle[] selectedRect;

				if (selectionRectCount > 0)
				{
					selectedRect = new Rectangle[selectionRectCount];

					for (int i = 0; i < selectionRectCount; i++)
					{
						RectangleF panRect = imageBox.SelectionRectangles[i];
						selectedRect[i] = new Rectangle((int) panRect.X, (int) panRect.Y, (int) panRect.Width, (int) panRect.Height);
					}
				}
				else
				{
					FilteringPluginBase filPlugin = processingPlugin as FilteringPluginBase;
					// A filter that requires a region hides the preview and waits until a
					// selection exists.
					if (filPlugin != null && filPlugin.RequiresRegion)
					{
						gradientPanel.Visible = false;
						ShowCurrentImage();
						return;
					}

					selectedRect = new Rectangle[1];
					selectedRect[0] = new Rectangle(0, 0, currentBitmap.Width, currentBitmap.Height);
				}

				Bitmap imageToCheck = null;

				if (processedBitmap != null)
					imageToCheck = CloneImage(processedBitmap);
				else
					imageToCheck = CloneImage(currentBitmap);

				PluginParameters parameters = (settingsEditor != null) ? settingsEditor.Parameters : null;
				previewPlugin = processingPlugin;
				// pluginParameters keeps the unscaled parameters for the full-size run in
				// OnPluginApplyClick, because scaling below reassigns only the local variable.
				pluginParameters = parameters;

				if (processingPlugin is FilteringPluginBase)
				{
					// Scalable parameters are scaled by 1/thumbnailScaleX, e.g. 0.25 gives
					// Scale(4.0); at 1.0 they are used as is.
					if (thumbnailScaleX != 1.0 && parameters is IParameterScalable)
						parameters = (parameters as IParameterScalable).Scale(1.0 / thumbnailScaleX);

					FilteringPluginBase plugin = processingPlugin as FilteringPluginBase;
					filterProcessor.LoadImage(imageToCheck);
					filterProcessor.Apply(plugin, parameters, selectedRect, false);
				}
				else if (processingPlugin is ArtworkPluginBase)
				{
					ArtworkPluginBase plugin        = processingPlugin as ArtworkPluginBase;
					artworkProcessor.LoadImage(imageToCheck);
					// The artwork processor receives the same 1/thumbnailScaleX factor as an
					// argument instead of scaled parameters.
					artworkProcessor.Apply(plugin, parameters, selectedRect, (1 / thumbnailScaleX));
				}
			}
		}
	}

	#endregion

	#region Process events (Plugin)

	/// <summary>
	/// This and the following processor handlers use BeginInvoke, so the worker thread does not
	/// wait for the UI update.
	/// </summary>
	void OnProcessStarted(object sender, EventArgs e)
	{
		if (InvokeRequired)
		{
			EventHandler del = new EventHandler(OnProcessStarted);
			BeginInvoke(del, new object[] {sender, e});
			return;
		}

		progressBar.Visible = true;
	}

	void OnPreviewStarted(object sender, EventArgs e)
	{
		if (InvokeRequired)
		{
			EventHandler del = new EventHandler(OnPreviewStarted);
			BeginInvoke(del, new object[] {sender, e});
			return;
		}

		this.Cursor                  = Cursors.AppStarting;
		gradientPanel.Visible   = true;

		cancelDialogButton.Enabled      = false;
	}

	void OnProgressChanged(object sender, ProgressEventArgs e)
	{
		if (InvokeRequired)
		{
			EventHandler<ProgressEventArgs> del = new EventHandler<ProgressEventArgs>(OnProgressChanged);
			BeginInvoke(del, new object[] {sender, e});
			return;
		}

		// update gui: progress percents
		progressBar.Value = (int)e.ProgressPercents;
	}

	/// <summary>
	/// Stores the processor's result as previewImage and shows it; nothing is committed until the
	/// user applies it.
	/// </summary>
	void OnFilterCompleted(object sender, EventArgs e)
	{
		if (InvokeRequired)
		{
			EventHandler del = new EventHandler(OnFilterCompleted);
			BeginInvoke(del, new object[] {sender, e});
			return;
		}

		this.Cursor = Cursors.Default;

		progressBar.Visible = false;

		previewImage     = filterProcessor.Bitmap;

		imageBox.Image = previewImage;
		cancelDialogButton.Enabled     = true;
	}

	/// <summary>
	/// A stopped run only restores the cursor and hides progress; previewImage and the displayed
	/// image are unchanged.
	/// </summary>
	void OnFilterStopped(object sender, EventArgs e)
	{
		if (InvokeRequired)
		{
			EventHandler del = new EventHandler(OnFilterStopped);
			BeginInvoke(del, new object[] {sender, e});
			return;
		}

		this.Cursor				= Cursors.Default;

		progressBar.Visible	= false;
	}

	#endregion

	#region Process events (Application)

	void OnRefreshRequested(object sender, EventArgs e)
	{
		if (InvokeRequired)
		{
			EventHandler del = new EventHandler(OnRefreshRequested);
			BeginInvoke(del, new object[] {sender, e});
		}
	}

	#endregion

	#region Process events (Art)

	/// <summary>
	/// The progress bar is set to 100 before it is hidden, then the artwork result becomes
	/// previewImage and is shown as with filters.
	/// </summary>
	void OnArtworkCompleted(object sender, EventArgs e)
	{
		if (InvokeRequired)
		{
			EventHandler del = new EventHandler(OnArtworkCompleted);
			BeginInvoke(del, new object[] {sender, e});
			return;
		}

		this.Cursor                = Cursors.Default;

		progressBar.Value = 100;
		progressBar.Visible = false;

		previewImage = artworkProcessor.Bitmap;

		imageBox.Image = previewImage;
		cancelDialogButton.Enabled = true;
	}

	#endregion
}
