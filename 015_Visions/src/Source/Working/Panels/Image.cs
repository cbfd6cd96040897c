using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Threading;
using Dranefen.General;
using Dranefen.General.Threading;
using Dranefen.General.Imaging;
using Dranefen.GUI;
using Dranefen.PluginsInterface;
using Dranefen.Imaging;
using Dranefen.Thumbnails;
using Dranefen.PluginServices;
using Dranefen.PluginServices.Artwork;
using Dranefen.PluginServices.Filtering;
using Dranefen.Global;

public sealed partial class BasePreviewPanel : BaseApplicationPanel
{
	#region Events

	public void AddContentChangedHandler(EventHandler value)
	{
		EventHandler current = contentChangedHandler;
		EventHandler h;
		do
		{
			h = current;
			EventHandler f = (EventHandler)Delegate.Combine(h, value);

			current = Interlocked.CompareExchange(ref contentChangedHandler, f, h);

		}
		while (current != h);
	}

	public void RemoveContentChangedHandler(EventHandler value)
	{
		EventHandler current = contentChangedHandler;
		EventHandler h;
		do
		{
			h = current;
			EventHandler f = (EventHandler)Delegate.Remove(h, value);

			current = Interlocked.CompareExchange(ref contentChangedHandler, f, h);

		}
		while (current != h);
	}

	void RaiseContentChanged(object sender, EventArgs e)
	{
		if (this.contentChangedHandler != null)
		{
			EventHandler d = contentChangedHandler;
			d(sender, e);
		}
	}

	public void AddProcessingFinishedHandler(EventHandler value)
	{
		EventHandler current = processingFinishedHandler;
		EventHandler h;
		do
		{
			h = current;
			EventHandler f = (EventHandler)Delegate.Combine(h, value);

			current = Interlocked.CompareExchange(ref processingFinishedHandler, f, h);

		}
		while (current != h);
	}

	public void RemoveProcessingFinishedHandler(EventHandler value)
	{
		EventHandler current = processingFinishedHandler;
		EventHandler h;
		do
		{
			h = current;
			EventHandler f = (EventHandler)Delegate.Remove(h, value);

			current = Interlocked.CompareExchange(ref processingFinishedHandler, f, h);

		}
		while (current != h);
	}

	void RaiseProcessingFinished(object sender, EventArgs e)
	{
		if (this.processingFinishedHandler != null)
		{
			EventHandler d = processingFinishedHandler;
			d(sender, e);
		}
	}

	#endregion

        #region & Presets

        ExifEditorControl GetExifWriter()
        {
            BuildPreviewPanel();

            return currentState;
        }

        public void OpenFile(string h)
        {
            RunImageLoader(h, Path.GetFileNameWithoutExtension(h), null);
        }

        public void RunImageLoader(string h, string s, string r)
        {
            if (!ConfirmDiscardChanges())
            {
                return;
            }

            if (string.IsNullOrEmpty(h))
            {
                RequestClose();
                return;
            }

            WaitForm form = null;
            QueuedThreadStart f = new QueuedThreadStart(LoadImageInBackground);

            form = new WaitForm(f, new object[] { new BitmapEventArgs(h), s, r });
            form.ShowDialog(this);
        }

        void LoadImageInBackground(QueuedThreadState h)
        {
            FileStream s = null;

            Bitmap d = null;

            try
            {
                if (HasImage())
                {
                    RequestClose();
                }

                BitmapEventArgs e = h.Parameters[0] as BitmapEventArgs;

                if (!File.Exists(e.SourcePath))
                {
                    MsgBox.Show(Messages.ImageDoesNotExist, Messages.FileIOError, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                    RequestClose();
                    return;
                }

                filePath = e.SourcePath;
                s = new FileStream(e.SourcePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                d = System.Drawing.Image.FromStream(s, true, false) as Bitmap;

                InitializeFrames(d);
                ShowFrame(false);

                imageFormat = d.RawFormat;
                currentBitmap = CloneImage(d);
                CreateThumbnail(currentBitmap);
                SyncSettingsMenu();
                ResetPreviewPanels();

                fileTimestamp = DateTime.MinValue;

                RunPluginsAfterLoad();

                displayName = h.Parameters[1] as string;

                dimensionsLabel.Text = displayName;

                SetModified(false);

                exifContainer = ExifEditor.CreateExifContainer(d);

                if (currentState != null)
                {
                    GetExifWriter().SetImageAs(exifContainer, imageFormat);
                }

                UpdateImageInfo();
                ShowCurrentImage();

                imageBox.Deselect();

                if (currentBitmap.Width < imageBox.Width && currentBitmap.Height < imageBox.Height)
                {
                    imageBox.Fit(AdvancedPictureBox.FitTypes.Magnify);
                }
                else
                {
                    imageBox.Fit(AdvancedPictureBox.FitTypes.Full);
                }

                optionsPanelsHost.SelectedPanel = editorSidePanel;

                if (h.Parameters.Length == 3)
                {
                    fileTitle = h.Parameters[2] as string;
                    EnableSaveControls();
                }

                RaiseContentChanged(this, EventArgs.Empty);

            }
            catch (Exception j)
            {
                MsgBox.Show(string.Format(Messages.ImageCouldntBeLoaded, filePath, j.Message), Messages.FileIOError, MessageBoxButtons.OK, MessageBoxIcon.Error, this);

                RequestClose();
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                    s = null;
                }

                if (d != null)
                {
                    d.Dispose();
                    d = null;
                }
            }
        }

        private Bitmap CloneImage(Bitmap h)
        {
            return ImagingHelpers.FastImageCopy(h);
        }

        void CreateThumbnail(Bitmap h)
        {
            isProcessing = false;

            if (processedBitmap != null)
            {
                processedBitmap.Dispose();
                processedBitmap = null;
            }

            float f = CalculateCoverageRatio(h);

            if (f >= 0.25f)
            {
                isProcessing = true;
            }

            if (Settings.GetAllowDrag() && isProcessing)
            {
                ThumbnailAttributes attributes = new ThumbnailAttributes(imageSize, ThumbnailFitTypes.Fit);
                attributes.BackgroundBrush = Brushes.Transparent;

                if (f >= 0.5f)
                {
                    attributes.InterpolationMode = InterpolationMode.Bilinear;
                }
                else
                {
                    attributes.InterpolationMode = InterpolationMode.Bicubic;
                }

                attributes.LeaveEmptyRegions = false;

                processedBitmap = ThumbnailCreator.FromImage(h, attributes);
                captionText = string.Format(StringDecryptor.DecryptString(-949642596), processedBitmap.Width, processedBitmap.Height);
                thumbnailScaleX = (double)currentBitmap.Width / processedBitmap.Width;
                scaleFactor = (double)currentBitmap.Height / processedBitmap.Height;
            }
            else
            {
                processedBitmap = null;
                thumbnailScaleX = 1;
                scaleFactor = 1;
            }

            hideMenuItem.Enabled = isProcessing;
        }

        /// <summary>
        /// Calculates the share of the image area that is lost when fitting it into the thumbnail dimensions.
        /// </summary>
        float CalculateCoverageRatio(Bitmap h)
        {
            float ratio = 0f;

            bool thumbnailLandscape = imageSize.Width > imageSize.Height;
            bool imageLandscape = h.Width > h.Height;

            int thumbnailLong = thumbnailLandscape ? imageSize.Width : imageSize.Height;
            int thumbnailShort = thumbnailLandscape ? imageSize.Height : imageSize.Width;
            int imageLong = imageLandscape ? h.Width : h.Height;
            int imageShort = imageLandscape ? h.Height : h.Width;

            Size reduced = Size.Empty;

            float longFactor = (float)imageLong / thumbnailLong;
            float shortFactor = (float)imageShort / thumbnailShort;

            if ((float)thumbnailLong / thumbnailShort > (float)imageLong / imageShort)
            {
                reduced = new Size((int)Math.Round(imageLong / shortFactor), (int)Math.Round(imageShort / shortFactor));
            }
            else
            {
                reduced = new Size((int)Math.Round(imageLong / longFactor), (int)Math.Round(imageShort / longFactor));
            }

            ratio = 1f - (float)(reduced.Width * reduced.Height) / (imageShort * imageLong);

            return ratio;
        }

        void RunPluginsAfterLoad()
        {
            RunFilteringPlugins();
            RunArtworkPlugins();
            UpdatePreviewPanels(true);
        }

        void RunArtworkPlugins()
        {
            if (currentBitmap != null)
            {
                artworkPluginRunner.ShowCategory(PluginsManager.ArtworkPlugins, StringDecryptor.DecryptString(-949639682), currentBitmap, false);
            }
        }

        void RunFilteringPlugins()
        {
            if (currentBitmap != null)
            {
                curvesState.ShowCategory(PluginsManager.FilteringPlugins, StringDecryptor.DecryptString(-949642373), currentBitmap, false);
                levelsState.ShowCategory(PluginsManager.FilteringPlugins, StringDecryptor.DecryptString(-949642395), currentBitmap, false);
                adjustState.ShowCategory(PluginsManager.FilteringPlugins, StringDecryptor.DecryptString(-949642412), currentBitmap, false);
            }
        }

#endregion

        #region & Statics

        /// <summary>
        /// Closes the current image without asking for unsaved changes.
        /// </summary>
        /// <returns>True, if the image has been closed.</returns>
        public bool RequestClose()
        {
            return CloseImage(true);
        }

        /// <summary>
        /// Checks if the illustration has been modified and can be saved.
        /// False, if the user cancels.
        /// </summary>
        /// <param name="h">True, to close without checking for unsaved artwork.</param>
        /// <returns>False, if the user clicked cancel.</returns>
        public bool CloseImage(bool h)
        {
            if (h || ConfirmDiscardChanges())
            {
                if (currentState != null)
                {
                    currentState.ClearImage();
                }

                if (exifContainer != null)
                {
                    exifContainer.Dispose();
                    exifContainer = null;
                }

                DisposeFilterBitmap();
                DisposeImages();
                DisposeHistoryImages();
                ReleaseProcessors();

                isDirty = false;
                filePath = null;

                optionsPanelsHost.SelectedPanel = effectsHostedPanel;

                RaiseContentChanged(this, EventArgs.Empty);

                return true;
            }
            else
            {
                return false;
            }
        }

        void DisposeHistoryImages()
        {
            if (frameBitmaps != null)
            {
                for (int i = 0; i < frameBitmaps.Length; i++)
                {
                    if (frameBitmaps[i] != null)
                    {
                        frameBitmaps[i].Dispose();
                        frameBitmaps[i] = null;
                    }
                }

                frameBitmaps = null;
            }
        }

        /// <summary>
        /// Disposes the bitmaps of the image view and of the previews.
        /// </summary>
        void DisposeImages()
        {
            if (imageBox.Image != null)
            {
                object imageLock = imageBox.ImageLockObject;

                lock (imageLock)
                {
                    imageBox.Image.Dispose();
                }

                imageBox.Image = null;
            }

            if (previewImage != null)
            {
                previewImage.Dispose();
                previewImage = null;
            }

            if (currentBitmap != null)
            {
                currentBitmap.Dispose();
                currentBitmap = null;
            }

            if (processedBitmap != null)
            {
                processedBitmap.Dispose();
                processedBitmap = null;
            }
        }

        void DisposeFilterBitmap()
        {
            if (filterProcessor != null)
            {
                if (filterProcessor.Bitmap != null)
                {
                    filterProcessor.Bitmap.Dispose();
                }
            }
        }

        bool ConfirmDiscardChanges()
        {
            if (isDirty && Settings.GetUseSelectionBorder())
            {
                if ( Host != null )
                {
                    Host.SwitchPanel(ApplicationPanels.Illustrate);
                }

                DialogResultType r = MsgBox.Show(Messages.UnsavedArtworkWillBeLost, Messages.Question, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, this);
                switch (r)
                {
                    case DialogResultType.Cancel:
                        return false;
                    case DialogResultType.Yes:
                        return SaveImageInPlace();
                    case DialogResultType.Ignore:
                        return true;
                }
            }

            return true;
        }

        #endregion
        #region & Image Operations

        void OnFilteringPluginsSaved(object h, EventArgs w)
        {
            if (!IsDisposed || Disposing)
            {
                RunFilteringPlugins();
                UpdatePreviewPanels(true);
            }
        }

        void Noop()
        {
        }

        void OnSettingsParameterChanged(object h, ParameterChangedEventArgs w)
        {
            if (!IsDisposed)
            {
                if (w.Name == StringDecryptor.DecryptString(-949646840))
                {
                    foreach (KeyValuePair<Guid, PluginSettingsEditor> pair in settingsEditors)
                    {
                        pair.Value.SettingsEventDelay = Settings.GetSelectionCount();
                    }
                }
            }
        }

        void OnGlobalParameterChanged(object h, ParameterChangedEventArgs w)
        {
            if (!IsDisposed)
            {
                if (w.Name == StringDecryptor.DecryptString(-949642659))
                {
                    EnableSaveControls();
                }
            }
        }

        void OnApplicationConfigurationSaved(object h, EventArgs w)
        {
            if (!IsDisposed)
            {
                CancelPreview();

                filterProcessor.TotalThreads = MainApplication.Configuration.TotalThreads;
                artworkProcessor.TotalThreads = MainApplication.Configuration.TotalThreads;

                SyncSettingsMenu();
            }
        }

        void EnableSaveControls()
        {
            helpButton.Enabled = true;
            saveMenuItem2.Enabled = true;
        }

        #endregion
        #region & Overriding

        public override void OnKeyDownPreview(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey &&
                imageBox.SelectionType == AdvancedPictureBox.SelectionTypes.OnlyPoint
            )
            {
                imageBox.SelectionType = AdvancedPictureBox.SelectionTypes.Rectangle;
                imageBox.SelectionAspectRatio = 1;
            }

            if (e.KeyCode == Keys.ShiftKey)
            {
                imageBox.RelativeSelectionTransform = true;
            }

            if (currentBitmap != null)
            {
                Keys i = e.KeyCode;

                switch (i)
                {
                    case Keys.E:
                        editButton.Pushed = true;
                        EnableEllipseSelection();
                        break;
                    case Keys.H:
                        fitButton.Pushed = true;
                        DisableSelection();
                        break;
                    case Keys.R:
                        rotateButton.Pushed = true;
                        EnableRectangleSelection();
                        break;
                }

                if (e.Modifiers == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.A:
                            imageBox.SelectAll();
                            break;
                        case Keys.I:
                            imageBox.InvertSelection();
                            break;
                        case Keys.D:
                            imageBox.Deselect();
                            break;
                        case Keys.H:
                            histogramContainerPanel.Visible = !histogramContainerPanel.Visible;
                            break;
                        case Keys.Z:
                            ApplyPrimaryFilter();
                            break;
                        case Keys.Y:
                            ApplySecondaryFilter();
                            break;
                        case Keys.S:
                            SaveImageInPlace();
                            break;
                        case Keys.R:
                            ShowResizeDialog();
                            break;
                        case Keys.P:
                            PrintImages();
                            break;
                        case Keys.T:
                            imageBox.AllowSelectionTransform = !imageBox.AllowSelectionTransform;
                            break;
                        case Keys.Oemplus:
                        case Keys.Add:
                            imageBox.Zoom *= 2;
                            break;
                        case Keys.OemMinus:
                        case Keys.Subtract:
                            imageBox.Zoom /= 2;
                            break;
                    }
                }

                if (e.Modifiers == (Keys.Control | Keys.Shift))
                {
                    switch (e.KeyCode)
                    {
                        case Keys.C:

                            if (applyButton2.Enabled)
                            {
                                CropSelection();
                            }

                            break;
                        case Keys.R:
                            ShowRotateDialog();
                            break;
                        case Keys.T:
                            showTrackerMenuItem.Checked = !showTrackerMenuItem.Checked;
                            break;
                        case Keys.S:
                            SaveImageAs();
                            break;
                    }
                }
            }

            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.O:
                        ShowOpenFileDialog();
                        break;
                }
            }
        }

        public override void OnKeyUpPreview(KeyEventArgs e)
        {
            imageBox.SelectionType = selectionType;
            imageBox.SelectionAspectRatio = selectionAspectRatio;
            imageBox.RelativeSelectionTransform = false;
            base.OnKeyUpPreview(e);
        }
        #endregion

        #region & General

        public override void AbortAllOperations()
        {
            CancelPreview();
        }

        /// <summary>
        /// Initializes the processors, the event implementations and the view settings.
        /// </summary>
        void InitializeProcessors()
        {
            filterProcessor = new FilterProcessor();
            filterProcessor.TotalThreads = MainApplication.Configuration.TotalThreads;

            activeFilter = new EditHistory(Settings.GetSelectionLimit());

            mainPanelsHost.SelectedPanel = editorPanel;

            filterProcessor.FilterStarted += this.OnPreviewStarted;
            filterProcessor.FilterCompleted += this.OnFilterCompleted;
            filterProcessor.FilterProgress += this.OnProgressChanged;
            filterProcessor.FilterAborted += this.OnFilterStopped;
            filterProcessor.FilterInitializing += OnProcessStarted;
            filterProcessor.FilterFinalizing += this.OnRefreshRequested;
            filterProcessor.Priority = ThreadPriority.Normal;


            artworkProcessor = new ArtworkProcessor();
            artworkProcessor.TotalThreads = MainApplication.Configuration.TotalThreads;
            artworkProcessor.ArtworkStarted += this.OnProcessingStarted;
            artworkProcessor.ArtworkProgress += this.OnProgressChanged2;
            artworkProcessor.ArtworkFinished += this.OnArtworkCompleted;
            artworkProcessor.ArtworkAborted += this.OnProcessingFinished;
            artworkProcessor.ArtworkStepStarted += this.OnArtworkStepCompleted;
            artworkProcessor.ArtworkStepProgress += this.OnArtworkStepProgress;
            artworkProcessor.ArtworkStepFinished += this.OnArtworkStep;

            MainApplication.Configuration.ConfigurationSaved += OnApplicationConfigurationSaved;

            Settings.ParameterChanged += OnSettingsParameterChanged;

            PluginsManager.FilteringPlugins.ConfigurationSaved += OnFilteringPluginsSaved;

            PluginsManager.ArtworkPlugins.ConfigurationSaved += delegate( object h,  EventArgs w)
            {
                if ( !IsDisposed || Disposing )
                {
                    RunArtworkPlugins();
                    UpdatePreviewPanels(true);
                }
            };


#if FLICKR
            PhotoBrowserPanel.Session.ParameterChanged += new EventHandler<ParameterChangedEventArgs>(OnGlobalParameterChanged);
#endif

            selectionType = imageBox.SelectionType = Settings.GetSelectionType();
            selectionAspectRatio = imageBox.SelectionAspectRatio = (float)Settings.GetMinZoom() / Settings.GetMaxZoom();
            imageBox.SelectionFixedSize = new Size(Settings.GetBorderWidth(), Settings.GetZoomStep());
            showTrackerMenuItem.Checked = imageBox.ShowImageTracker = Settings.GetShowToolbar();
            
            histogramContainerPanel.Visible = Settings.GetAllowSelection();
            imageBox.AllowSelectionTransform = Settings.GetShowScrollbars();

            showTrackerMenuItem.Checked = Settings.GetShowToolbar();
            
            optionsPanelsHost.SelectedPanel = effectsHostedPanel;
        }

        #endregion

        #region & Events
        #region & Opening

        /// <summary>
        /// Allows the user to specify a bitmap within a dialog and shows it, if possible.
        /// </summary>
        void ShowOpenFileDialog()
        {
            OpenFileDialog sfd = new OpenFileDialog();
            sfd.Filter = Extensions.SupportedFormatsFilter;

            if (!string.IsNullOrEmpty(filePath))
            {
                sfd.FileName = filePath;
            }

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                OpenFile(sfd.FileName);
            }

            sfd.Dispose();
        }
        #endregion
        #endregion


}
