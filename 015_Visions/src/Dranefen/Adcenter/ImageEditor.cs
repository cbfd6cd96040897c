using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.General.Controls;
using Dranefen.GUI;
using Dranefen.GUI.Dialogs;
using static Dranefen.GUI.PanelsHost;
using Dranefen.Global;
using Dranefen.Imaging;
using Dranefen.PluginServices;
using Dranefen.PluginServices.Artwork;
using Dranefen.PluginServices.Filtering;
using Dranefen.PluginsInterface;
using Dranefen.Thumbnails;

public sealed partial class BasePreviewPanel : BaseApplicationPanel
{
	private void OnProgressChanged2(object sender, ProgressEventArgs e)
	{
		if (InvokeRequired) { BeginInvoke(new EventHandler<ProgressEventArgs>(OnProgressChanged2), sender, e); return; }
		progressBar.Value = (int)e.ProgressPercents;
	}

	private void OnProcessingStarted(object sender, EventArgs e)
	{
		if (InvokeRequired) { BeginInvoke(new EventHandler(OnProcessingStarted), sender, e); return; }
		progressBar.Value = 0;
		progressBar.Visible = true;
		Cursor = Cursors.AppStarting;
		cancelDialogButton.Enabled = false;
	}

	private void OnProcessingFinished(object sender, EventArgs e)
	{
		if (InvokeRequired) { BeginInvoke(new EventHandler(OnProcessingFinished), sender, e); return; }
		Cursor = Cursors.Default;
		progressBar.Visible = false;
	}

	private void OnArtworkStep(object sender, ArtworkStepEventArgs e)
	{
		if (InvokeRequired) { BeginInvoke(new EventHandler<ArtworkStepEventArgs>(OnArtworkStep), sender, e); return; }
	}

	private void OnArtworkStepProgress(object sender, ArtworkStepProgressEventArgs e)
	{
		if (InvokeRequired) { BeginInvoke(new EventHandler<ArtworkStepProgressEventArgs>(OnArtworkStepProgress), sender, e); return; }
	}

	private void OnArtworkStepCompleted(object sender, ArtworkStepEventArgs e)
	{
		if (InvokeRequired) { BeginInvoke(new EventHandler<ArtworkStepEventArgs>(OnArtworkStepCompleted), sender, e); return; }
	}

	private void OnResizeClicked(object sender, EventArgs e)
	{
		ShowResizeDialog();
	}

	private void OnRotateClicked(object sender, EventArgs e)
	{
		ShowRotateDialog();
	}

	private void OnResizeMenuClicked(object sender, EventArgs e)
	{
		ShowResizeDialog();
	}

	private void OnRotateMenuClicked(object sender, EventArgs e)
	{
		ShowRotateDialog();
	}

	private void ShowRotateDialog()
	{
		RotateFlipForm dlg = new RotateFlipForm();
		DialogResult dlgResult = dlg.ShowDialog(this);
		if (dlgResult == DialogResult.OK)
		{
			this.Cursor = Cursors.WaitCursor;
			previewImage = CloneImage(currentBitmap);
			previewImage.RotateFlip(dlg.GetRotateFlipType());

			Rectangle[] oldSelection = new Rectangle[] { new Rectangle(0, 0, currentBitmap.Width, currentBitmap.Height) };

			CommitEdit("Actions.RotateFlip", oldSelection);

			imageBox.Deselect();
			UpdateImageInfo();
			this.Cursor = Cursors.Default;
		}
	}

	private void ShowResizeDialog()
	{
		ResizeDialog resizeDialog = new ResizeDialog(currentBitmap.Size);

		resizeDialog.HelpRequested += (sender, e) =>
			{
				MainApplication.ShowHelp(this, ApplicationHelpTopics.EditResizing);
			};

		DialogResult dlgResult = resizeDialog.ShowDialog(this);
		if (dlgResult == DialogResult.OK)
		{
			// Also see: ThumbnailCreator
			if (!resizeDialog.OriginalSizeChanged)
				return;
			this.Cursor = Cursors.WaitCursor;
			ThumbnailAttributes resizeAttributes = new ThumbnailAttributes(resizeDialog.NewSize, ThumbnailFitTypes.Exact);
			// We want transparency to be kept.
			resizeAttributes.BackgroundBrush = Brushes.Transparent;
			previewImage = ThumbnailCreator.FromImage(currentBitmap, resizeAttributes);

			Rectangle[] oldSelection = new Rectangle[] { new Rectangle(0, 0, currentBitmap.Width, currentBitmap.Height) };

			CommitEdit("Actions.Resize", oldSelection);

			imageBox.Deselect();
			UpdateImageInfo();
			this.Cursor = Cursors.Default;
		}
	}

	private void CropSelection()
	{
		Rectangle[] selRects = GetSelectionRegions();
		if (selRects == null || selRects.Length == 0)
		{
			MsgBox.Show("To crop the image, set a selection rectangle first.", "Crop Image", MessageBoxButtons.OK, MessageBoxIcon.Information, this);
			return;
		}

		this.Cursor = Cursors.WaitCursor;
		previewImage = CloneImage(currentBitmap);
		ImageEditor.CropImage(ref previewImage, selRects[0]);

		Rectangle[] oldSelection = new Rectangle[] { new Rectangle(0, 0, currentBitmap.Width, currentBitmap.Height) };

		CommitEdit("Actions.Crop", oldSelection);

		imageBox.Deselect();
		UpdateImageInfo();
		this.Cursor = Cursors.Default;
	}

	private void OnSelectionAttached(object sender, ExifEventArgs e)
	{
	}

	private void OnSelectionDetached(object sender, ExifEventArgs e)
	{
	}

	private void UpdateSelectionMenus(object sender, EventArgs e)
	{
		if (settingsEditor != null)
		{
			settingsEditor.InitiateSettingChangedEvent();
		}
		if (!imageBox.IsSelectionEmpty && imageBox.SelectionRectangles.Length == 1)
		{
			applyButton2.Enabled = cropMenuItem.Enabled = true;
		}
		else
		{
			applyButton2.Enabled = cropMenuItem.Enabled = false;
		}
	}

	private void OnDragOverImages(object sender, DragEventArgs e)
	{
		if (!e.Data.GetDataPresent(typeof(GraphicImagesList)))
		{
			e.Effect = DragDropEffects.None;
			return;
		}
		e.Effect = DragDropEffects.Link;
	}

	private void OnDropImages(object sender, DragEventArgs e)
	{
		if (e.Data.GetDataPresent(typeof(GraphicImagesList)))
		{
			GraphicImagesList graphicsList = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;
			if (graphicsList != null)
			{
				if (graphicsList.Count > 0)
					OpenFile(graphicsList[0].Tag as string);
			}
		}
	}

	private void OnShowTrackerChanged(object sender, EventArgs e)
	{
		bool newShowTrackerValue = showTrackerMenuItem.Checked;
		imageBox.ShowImageTracker = newShowTrackerValue;
		Settings.SetShowToolbar(newShowTrackerValue);
	}

	private void EnableRectangleSelection()
	{
		imageBox.AllowSelection = true;
		imageBox.SelectionShape = AdvancedPictureBox.SelectionShapes.Rectangle;
	}

	private void EnableEllipseSelection()
	{
		imageBox.AllowSelection = true;
		imageBox.SelectionShape = AdvancedPictureBox.SelectionShapes.Ellipse;
	}

	private void DisableSelection()
	{
		imageBox.AllowSelection = false;
	}

	private void OnSelectAllClicked(object sender, EventArgs e)
	{
		imageBox.SelectAll();
	}

	private void OnInvertSelectionClicked(object sender, EventArgs e)
	{
		imageBox.InvertSelection();
	}

	private bool SaveImageInPlace()
	{
		bool imgCloned;
		Bitmap outImage = GetSourceBitmap(currentBitmap, out imgCloned);

		string tempName = MainApplication.GetTempFileName();

		Bitmap[] outImages = null;
		try
		{
			this.Cursor = Cursors.WaitCursor;
			if (!ConfirmExportFormat(ref outImages, imageFormat.Guid))
				return false;

			ImageEditor editor = null;
			if (currentState != null)
			{
				editor = GetExifWriter().WriteMetadata(outImage, true);
			}
			else
			{
				ExifEditor.MergeExifWithImage(outImage, exifContainer);
			}

			editor = editor ?? new ImageEditor(outImage);
			ImageCodecInfo codec = GetEncoderForCurrentFormat();
			if (codec == null)
				throw new Exception(StringDecryptor.DecryptString(-949642962));

			EncoderParameters parameters = null;
			if (!MainApplication.FillFormatParameters(codec, null, out parameters))
				return false;

			editor.SaveImage(tempName, outImages, codec, false, parameters);
			editor.Dispose();
			editor = null;

			ClearWorkingImage();
			File.Delete(filePath);
			File.Move(tempName, filePath);

			LoadImage(filePath);
			DisposeProcessors();
			isDirty = false;

			MsgBox.Show(StringDecryptor.DecryptString(-949642767), StringDecryptor.DecryptString(-949642792), MessageBoxButtons.OK, MessageBoxIcon.Information, this);
			return true;
		}
		catch (Exception e)
		{
			MsgBox.Show(string.Format("Unable to save the image to the file '{0}':" + Environment.NewLine + "{1}", filePath, e.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, this);
			return false;
		}
		finally
		{
			if (File.Exists(tempName))
				File.Delete(tempName);

			this.Cursor = Cursors.Default;
			DisposeImage(outImage, imgCloned);
		}
	}

	private bool SaveImageAs()
	{
		ImageCodecInfo sourceCodec;
		Bitmap[] sourceImages;
		bool imgCloned;
		Bitmap outImage = GetSourceBitmap(currentBitmap, out imgCloned);

		string tempName = MainApplication.GetTempFileName();

		string sourceFileName = filePath;
		Bitmap[] checkImages = null;
		try
		{
			this.Cursor = Cursors.WaitCursor;
			sourceCodec = ImagingHelpers.GetCodecFromFilename(sourceFileName);
			sourceImages = new Bitmap[] { outImage };
			SaveImageDialog saveDialog;
			if (sourceCodec != null)
			{
				saveDialog = new SaveImageDialog(sourceImages, new ImageFormat(sourceCodec.FormatID));
			}
			else
			{
				saveDialog = new SaveImageDialog(sourceImages, imageFormat);
			}

			saveDialog.ShowSaveAs = true;
			saveDialog.SaveAs = sourceFileName;

			DialogResult dlgResult = saveDialog.ShowDialog(this);

			if (saveDialog.AutoExtension)
			{
				sourceFileName = Path.ChangeExtension(filePath, ImagingHelpers.GetImageFormatExtension(saveDialog.TargetFormat));
			}

			if (dlgResult == DialogResult.OK)
			{
				if (!ConfirmExportFormat(ref checkImages, saveDialog.TargetFormat.Guid))
					return false;

				saveFileDialog.Filter = GetFormatFilter(saveDialog.TargetFormat);
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.FileName = sourceFileName;

				ImageEditor editor = null;
				if (currentState != null)
				{
					editor = GetExifWriter().WriteMetadata(outImage, true);
				}
				else
				{
					ExifEditor.MergeExifWithImage(outImage, exifContainer);
				}

				sourceFileName = saveDialog.SaveAs;

				editor = editor ?? new ImageEditor(outImage);
				editor.SaveImage(tempName, checkImages, ImagingHelpers.GetCodecFromFormat(saveDialog.TargetFormat), false, saveDialog.Parameters);
				editor.Dispose();
				editor = null;

				bool replacesCurrentFile = (sourceFileName == filePath && File.Exists(sourceFileName));
				if (replacesCurrentFile)
				{
					ClearWorkingImage();
				}

				if (File.Exists(sourceFileName))
					File.Delete(sourceFileName);
				File.Move(tempName, sourceFileName);

				filePath = sourceFileName;

				if (replacesCurrentFile)
					LoadImage(filePath);

				UpdateImageInfo();
				DisposeProcessors();
				isDirty = false;

				MsgBox.Show(StringDecryptor.DecryptString(-949642767), StringDecryptor.DecryptString(-949642792), MessageBoxButtons.OK, MessageBoxIcon.Information, this);
				RaiseContentChanged(this, EventArgs.Empty);

				return true;
			}

			return false;
		}
		catch (Exception e)
		{
			MsgBox.Show(string.Format("Unable to save the image to the file '{0}':" + Environment.NewLine + "{1}", filePath, e.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, this);
			return false;
		}
		finally
		{
			if (File.Exists(tempName))
				File.Delete(tempName);

			this.Cursor = Cursors.Default;
			DisposeImage(outImage, imgCloned);
		}
	}

	private void DisposeImage(Image img, bool isCloned)
	{
	}

	private void DisposeImages(IList<Image> imgs, bool isCloned)
	{
	}

	private Bitmap GetSourceBitmap(Bitmap src, out bool isCloned)
	{
		isCloned = false;
		Bitmap ret = null;
		ret = currentBitmap;
		return ret;
	}

	private bool IsReadOnly()
	{
		return false;
	}

	private void LoadImage(string fileName)
	{
		DisposeFilterBitmap();
		if (currentState != null)
		{
			GetExifWriter().ClearImage();
		}
		DisposeImages();
		DisposeHistoryImages();

		frameBitmaps = new Bitmap[frameCount];
		currentBitmap = Image.FromFile(fileName) as Bitmap;
		currentBitmap = ImageEditor.ConvertIndexedToARGB(currentBitmap, true);

		ShowCurrentImage();
		UpdateImageInfo();

		if (currentState != null)
		{
			GetExifWriter().SetImage(currentBitmap);
		}
	}

	private void OnSaveClicked(object sender, EventArgs e)
	{
		SaveImageAs();
	}

	private void OnOpenMenuClicked(object sender, EventArgs e)
	{
		contextMenu.Show(cancelButton, new Point(0, cancelButton.Height));
	}

	private string GetFormatFilter(ImageFormat format)
	{
		if (format.Guid == ImageFormat.Tiff.Guid)
		{
			return "Tagged Image File Format (*.tif, *.tiff)|*.tif; *.tiff";
		}
		else if (format.Guid == ImageFormat.Bmp.Guid)
		{
			return "Bitmap Image Format (*.bmp)|*.bmp";
		}
		else if (format.Guid == ImageFormat.Png.Guid)
		{
			return "Portable Network Graphics (*.png)|*.png";
		}
		else if (format.Guid == ImageFormat.Gif.Guid)
		{
			return "Graphics Interchange File Format (*.gif)|*.gif";
		}
		else if (format.Guid == ImageFormat.Jpeg.Guid)
		{
			return "Joint Photographic Experts Group (*.jpg, *.jpeg, *.jpe)|*.jpg; *.jpeg; *.jpe";
		}
		else
		{
			throw new Exception("Internal error: non-supported image format");
		}
	}

	private string GetResolutionLabel(int depth)
	{
		switch (depth)
		{
			case 2: return "monochrome";
			case 3: return "CGA";
			case 4: return "EGA";
			case 5: return "VGA";
			default: return "SVGA";
		}
	}

	private string GetUniqueFileName(string fileNameFormat)
	{
		for (int i = 1; i < int.MaxValue; i++)
		{
			string testFile = string.Format(fileNameFormat, i.ToString());
			if (!File.Exists(testFile))
			{
				return testFile;
			}
		}
		return null;
	}

	private ImageCodecInfo GetEncoderForCurrentFormat()
	{
		ImageCodecInfo ret = ImagingHelpers.GetCodecFromFilename(filePath);
		if (ret == null)
		{
			ret = ImagingHelpers.GetCodecFromFormat(imageFormat);
		}
		return ret;
	}

	public override void SavePanelState()
	{
		base.SavePanelState();

		foreach (KeyValuePair<Guid, PluginSettingsEditor> ctrlKP in settingsEditors)
		{
			BasePluginController ctrl = PluginsManager.FilteringPlugins[ctrlKP.Key] as BasePluginController;
			StateEnabledPluginConfiguration statefulConfiguration = null;
			if (ctrl == null)
			{
				ctrl = PluginsManager.ArtworkPlugins[ctrlKP.Key] as BasePluginController;
			}
			if (ctrl != null)
			{
				statefulConfiguration = ctrl.BaseInstance.Configuration as StateEnabledPluginConfiguration;
				statefulConfiguration.DialogState = settingsEditors[ctrlKP.Key].SaveState();
				statefulConfiguration.SaveConfiguration();
			}
		}
	}

	private void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		ShowOpenFileDialog();
	}

	private void OnDragEnterImages(object sender, DragEventArgs e)
	{
		if (!e.Data.GetDataPresent(typeof(GraphicImagesList)) &&
			!e.Data.GetDataPresent(typeof(List<string>)) &&
			!e.Data.GetDataPresent(DataFormats.FileDrop))
		{
			e.Effect = DragDropEffects.None;
			return;
		}
		e.Effect = DragDropEffects.Link;
	}

	private void OnDropFiles(object sender, DragEventArgs e)
	{
		if (e.Data.GetDataPresent(typeof(GraphicImagesList)))
		{
			GraphicImagesList graphicsList = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;
			if (graphicsList != null && graphicsList.Count > 0)
				OpenFile(graphicsList[0].Tag as string);
			return;
		}

		if (e.Data.GetDataPresent(DataFormats.FileDrop))
		{
			string[] droppedFilenames = (string[])e.Data.GetData(DataFormats.FileDrop);
			if (droppedFilenames.Length > 0)
				OpenFile(droppedFilenames[0]);
		}
		else if (e.Data.GetDataPresent(typeof(List<string>)))
		{
			List<string> filenames = e.Data.GetData(typeof(List<string>)) as List<string>;
			if (filenames.Count > 0)
				OpenFile(filenames[0]);
		}
	}

	private void OnHelpClicked(object sender, EventArgs e)
	{
		ShowOpenFileDialog();
	}

	private void OnCloseWithoutSaving(object sender, EventArgs e)
	{
		CloseImage(false);
	}

	private void SendFileByPlugin()
	{
		if (!ConfirmDiscardChanges(StringDecryptor.DecryptString(-949622921)))
			return;

#if FLICKR
		FileItem item = !string.IsNullOrEmpty(fileTitle)
			? new FileItem(filePath, fileTitle)
			: new FileItem(filePath, Path.GetFileNameWithoutExtension(filePath), (string)null);
		FileItem[] items = new FileItem[] { item };
		PhotoBrowserPanel.TryUploadPhotos(items, this);
#endif
	}

	private void ShowSettingsDialog()
	{
		using (ImageResizeDialogs.ImageResizeDialog dlg = new ImageResizeDialogs.ImageResizeDialog())
		{
			dlg.SetSelectionType(Settings.GetSelectionType());
			dlg.SetCustomSize(new Size(Settings.GetMinZoom(), Settings.GetMaxZoom()));
			dlg.SetFixedSize(new Size(Settings.GetBorderWidth(), Settings.GetZoomStep()));
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				Settings.SetSelectionType(dlg.GetSelectionType());
				Settings.SetMinZoom(dlg.GetCustomSize().Width);
				Settings.SetMaxZoom(dlg.GetCustomSize().Height);
				Settings.SetBorderWidth(dlg.GetFixedSize().Width);
				Settings.SetZoomStep(dlg.GetFixedSize().Height);
				selectionType = imageBox.SelectionType = dlg.GetSelectionType();
				selectionAspectRatio = imageBox.SelectionAspectRatio = (float)dlg.GetCustomSize().Width / (float)dlg.GetCustomSize().Height;
				imageBox.SelectionFixedSize = dlg.GetFixedSize();
			}
		}
	}

	private void OnSettingsClicked(object sender, EventArgs e)
	{
		SendFileByPlugin();
	}

	private void OnPanelSelected(object sender, HostedPanelEventArgs e)
	{
		if (e.SelectedPanel == hostedPanel)
		{
			CancelPreview();
			return;
		}
		RefreshPreview();
	}
}
