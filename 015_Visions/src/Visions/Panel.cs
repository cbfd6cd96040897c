/*
 * Handles browsing, lazy decoding, printing and export of the frames of a multi-frame bitmap in a
 * preview panel, along with the panel's menu, help, mail, backup and histogram handlers.
 * InitializeFrames sets up one cache slot and one edit-history slot per frame. GetFrame and
 * DecodeFrame decode a frame only the first time it is needed and keep it in frameBitmaps. The
 * next, previous and numeric-selector paths all change currentIndex and call UpdateView, which
 * shows the cached frame and makes its history active. The isMultiFrame flag guards the two-way
 * sync between amountNumeric and currentIndex so that setting one from the other does not loop
 * back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.General;
using Dranefen.Imaging;

public sealed partial class BasePreviewPanel : Dranefen.General.BaseApplicationPanel
{

    #region Browse Event Handlers

    private void OnNextFrame(object sender, System.EventArgs e)
    {
        int nextIndex;
        nextIndex = currentIndex + 1;
        // Wraps to frame 0 after the last one: with frameCount 5 and currentIndex 4, nextIndex is
        // 5 and 5 % 5 gives 0.
        currentIndex = (nextIndex % frameCount);
        UpdateView();
    }

    private void OnPreviousFrame(object sender, System.EventArgs e)
    {	
        currentIndex -= 1;
        // Wraps backwards, so from frame 0 the index becomes frameCount - 1, which is 4 when there
        // are 5 frames.
        if (currentIndex < 0) currentIndex = frameCount - 1;
        UpdateView();			
    }

    private void TouchIdleTimer(object sender, System.EventArgs e)
    {
        // The command is created and subscribed only once, so OnIdle is never attached twice.
        // Every later selector event just calls Touch on the same instance.
        if (idleCommand == null)
        {
            idleCommand = new OnIdleCommand(200);
            idleCommand.Idle += new EventHandler(OnIdle);
        }
        idleCommand.Touch();
    }

    private void OnIdle(object sender, System.EventArgs e)
    {
        // Runs SyncIndexFromSelector through InvokeManager's InvokeMethod on this control rather
        // than calling it directly inside the idle callback.
        InvokeManager.Generic.InvokeMethod(this, new InvokeHandler(this.SyncIndexFromSelector));
    }

    private void SyncIndexFromSelector()
    {
        // Skips the sync when ShowFrame is itself writing amountNumeric. Otherwise it sets the
        // flag so that UpdateView does not write the value back. The selector is 1-based, so a
        // value of 3 gives currentIndex 2.
        if (!isMultiFrame)
        {
            isMultiFrame = true;
            currentIndex = (int)amountNumeric.Value - 1;
            UpdateView();
            isMultiFrame = false;
        }
    }

    #endregion

    #region Image Frame Info

    /// <summary>
    /// Resets all frame state first. An image whose first frame dimension holds more than one frame
    /// gets per-frame arrays, and its frame 0 is decoded from the passed bitmap. A null or
    /// single-frame image gets one fresh EditHistory and the frames panel is hidden.
    /// </summary>
    private void InitializeFrames(Bitmap image)
    {
        decodedFrameCount = 0;
        frameCount = 0;
        currentIndex = 0;
        isAnimated = false;
        if (image != null && image.FrameDimensionsList != null)
        {
            frameDimension = new System.Drawing.Imaging.FrameDimension(image.FrameDimensionsList[0]);
            frameCount = (frameDimension != null ? image.GetFrameCount(frameDimension) : 0);
            isAnimated = frameCount > 1;
            if (isAnimated)
            {
                filters = new EditHistory[frameCount];
                frameBitmaps = new Bitmap[frameCount];
                frameBitmaps[0] = DecodeFrame(image, 0);
                // This must come after the DecodeFrame call, because that call is what fills
                // filters[0]. Before it, the slot is still null.
                activeFilter = filters[0];
            }
        }
        if (isAnimated)
        {
            // The selector counts from 1, so its maximum equals frameCount.
            amountNumeric.Maximum = frameCount;
            frameCountLabel.Text = StringDecryptor.DecryptString(-949622952) + frameCount.ToString();
            framesPanel.Visible = true;
        }
        else
        {
            activeFilter = new EditHistory(Settings.GetSelectionLimit());
            frameDimension = null;
            framesPanel.Visible = false;
        }
    }

    /// <summary>
    /// Returns the decoded bitmap for the given frame.
    /// </summary>
    /// <param name="index">Frame for which to return the bitmap.</param>
    private Bitmap GetFrame(int index)
    {
        // Because no source bitmap is passed, DecodeFrame reopens filePath from disk whenever this
        // frame is not cached yet.
        Bitmap source = null;
        return DecodeFrame(source, index);
    }

    /// <summary>
    /// Returns the cached frame when there is one. Otherwise it selects the frame on either the
    /// given bitmap or a newly opened one and caches CloneImage's result. Each decode also gives
    /// that frame a new, empty EditHistory and increments decodedFrameCount. frameBitmaps, filters
    /// and frameDimension must already be set up by InitializeFrames.
    /// </summary>
    private Bitmap DecodeFrame(Bitmap source, int index)
    {
        if (frameBitmaps[index] == null)
        {
            FileStream stream = null;
            Bitmap bitmap = null;
            try
            {
                if (source == null)
                {
                    // FileShare.ReadWrite lets other handles keep reading and writing the file
                    // while this one reads it.
                    stream = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
                    bitmap = Image.FromStream(stream, true, false) as Bitmap;
                }
                else
                {
                    bitmap = source;
                }
                filters[index] = new EditHistory(Settings.GetSelectionLimit());
                bitmap.SelectActiveFrame(frameDimension, index);
                // The result of CloneImage is cached because, when the file was opened here, the
                // stream and decoded bitmap are closed and disposed in finally. A caller-supplied
                // source is left open.
                frameBitmaps[index] = CloneImage(bitmap);
                decodedFrameCount++;
            }
            finally
            {
                if (source == null)
                {
                    if (stream != null) { stream.Close(); stream = null; }
                    if (bitmap != null) { bitmap.Dispose(); bitmap = null; }
                }
            }
        }
        return frameBitmaps[index];
    }

    #endregion

    #region Image Frame Handling (Common)

    private void UpdateView()
    {
        ShowFrame(true);
    }

    private void ShowFrame(bool refresh)
    {
        // Out-of-range indexes and non-animated images do nothing. With refresh false, only
        // currentBitmap and activeFilter switch. With true, the thumbnail, tooltips, image fit and
        // preview panels are redrawn too.
        if (isAnimated && 0 <= currentIndex && currentIndex < frameCount)
        {
            GetFrame(currentIndex);
            currentBitmap = frameBitmaps[currentIndex];
            activeFilter = filters[currentIndex];
            if (refresh) 
            {
                CreateThumbnail(currentBitmap);
                RefreshToolTips(); ShowCurrentImage();
                imageBox.Fit(AdvancedPictureBox.FitTypes.BestFit);
                UpdatePreviewPanels(true);
            }
            // Writes the 1-based frame number to the selector unless the change came from the
            // selector, in which case the flag is already set.
            if (!isMultiFrame)
            {
                isMultiFrame = true;
                amountNumeric.Value = currentIndex + 1;
                isMultiFrame = false;
            }
        }
    }

    #endregion

    #region Image Frame Handling (Before Save)

    /// <summary>
    /// Non-animated images return true unchanged. For a non-TIFF format, an animated image triggers
    /// a question: No returns false, and Yes keeps only the current frame and drops the rest. For
    /// TIFF, frame 0 becomes the main bitmap and the remaining frames go out through
    /// additionalFrames.
    /// </summary>
    private bool ConfirmExportFormat(ref Bitmap[] additionalFrames, Guid formatGuid)
    {
        if (isAnimated)
        {
            if (formatGuid != System.Drawing.Imaging.ImageFormat.Tiff.Guid)
            {
                DialogResultType result = MsgBox.Show(StringDecryptor.DecryptString(-949622974), StringDecryptor.DecryptString(-949623695),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, this);
                if (result == DialogResultType.No)
                    return false;
                else
                {
                    currentBitmap = frameBitmaps[currentIndex]; additionalFrames = null;
                    for (int i = 0; i < frameCount; i++)
                    {
                        // The current frame is skipped because it stays on as currentBitmap. Every
                        // other frame is disposed and its slot cleared.
                        if (i != currentIndex && GetFrame(i) != null)
                        {
                            frameBitmaps[i].Dispose(); frameBitmaps[i] = null;
                        }
                    }
                    frameBitmaps = null;
                    isAnimated = false;
                    framesPanel.Visible = false;
                }
            }
            else
            {
                // With 4 frames, additionalFrames gets length 3 and holds frames 1, 2 and 3, and
                // any of them not yet cached is decoded by GetFrame.
                currentBitmap = frameBitmaps[0]; additionalFrames = new Bitmap[frameBitmaps.Length - 1];
                for (int i = 1; i < frameBitmaps.Length; i++)
                    additionalFrames[i - 1] = GetFrame(i);
            }
        }
        return true;
    }

    #endregion

    #region Print

    private void OnPrintCurrent(object sender, System.EventArgs e)
    {
        bool mustDispose = false;
        List<Image> images = new List<Image>();
        // GetSourceBitmap sets mustDispose, which then tells DisposeImages whether the listed
        // images are released after the print dialog.
        images.Add(GetSourceBitmap(currentBitmap, out mustDispose));
        MainApplication.ShowPrintDialog(images, displayName, this);
        DisposeImages(images, mustDispose);
    }

    private void PrintImages()
    {
        bool mustDispose = false;
        List<Image> images = new List<Image>();
        // Animated images print every frame, and GetFrame decodes any that are not cached.
        // Otherwise only the current bitmap is printed.
        if (isAnimated && frameBitmaps.Length > 0)
            for (int i = 0; i < frameBitmaps.Length; i++)
            {
                Bitmap frame = GetSourceBitmap(GetFrame(i), out mustDispose);
                images.Add(frame);
            }
        else
        {
            Bitmap image = GetSourceBitmap(currentBitmap, out mustDispose);
            images.Add(image);
        }

        MainApplication.ShowPrintDialog(images, displayName, this);
        DisposeImages(images, mustDispose);
    }

    #endregion

    #region Print All

    private void OnPrintAll(object sender, System.EventArgs e)
    {
        PrintImages();
    }

    #endregion

    #region PAN_INFO

    public void SetInfoPanelVisible(bool visible)
    {
        bottomPanelRight.Visible = visible;
    }

    private void OnShowMainPanel(object sender, System.EventArgs e)
    {
        // The preview is built before the host switches to hostedPanel.
        BuildPreviewPanel();
        mainHost.SelectedPanel = hostedPanel;
    }

    private void OnPanelSelected2(object sender, PanelsHost.HostedPanelEventArgs e)
    {
        RefreshPreview();
    }

    #endregion

    #region PAN_IMAGE_FRAME

    private void OnPlaceholderClick(object sender, System.EventArgs e)
    {

    }

    #endregion

    #region Tracker

    private void OnTrackerToggled(object sender, System.EventArgs e)
    {
        // The checked state is read once, then written to settings, the menu item and the image
        // box's tracker.
        bool enabled = showTrackerMenuItem.Checked;
        Settings.SetShowToolbar(enabled);
        showTrackerMenuItem.Checked = enabled;
        imageBox.ShowImageTracker = enabled;
    }

    #endregion

    #region Selection & Histogram

    private void OnSelectionTransformToggled(object sender, System.EventArgs e)
    {
        imageBox.AllowSelectionTransform = !imageBox.AllowSelectionTransform;
    }

    private void OnHistogramToggled(object sender, System.EventArgs e)
    {
        UpdateHistogram();
    }

    private void UpdateHistogram()
    {
        // The histogram gets the image box's current image only while its container is visible.
        // That visibility is then stored in settings either way.
        if (histogramContainerPanel.Visible)
            histogram.Image = imageBox.Image;
        Settings.SetAllowSelection(histogramContainerPanel.Visible);
    }

    private void OnChannelChanged(object sender, System.EventArgs e)
    {
        // Starts from None and ORs in one channel per checked box, so with no boxes checked no
        // channels are selected.
        var channels = ImageHistogram.Channels.None;
        if (channel1CheckBox.Checked) channels |= ImageHistogram.Channels.Alpha;
        if (alphaCheckBox.Checked) channels |= ImageHistogram.Channels.Red;
        if (blueCheckBox.Checked) channels |= ImageHistogram.Channels.Green;
        if (channel8CheckBox.Checked) channels |= ImageHistogram.Channels.Blue;
        histogram.Channel = channels;
    }

    private void OnHistogramRefresh(object sender, System.EventArgs e)
    {
        UpdateHistogram();
    }

    private void SyncSettingsMenu()
    {
        hideMenuItem.Checked = Settings.GetAllowDrag();
    }


    #endregion

    #region Email, Backup & Close

    private void OnSendMailClicked(object sender, System.EventArgs e)
    {
        SendMail();
    }

    private bool ConfirmDiscardChanges(string message)
    {
        return PromptSaveChanges(message, StringDecryptor.DecryptString(-949623579));
    }

    /// <summary>
    /// Prompts only when IsModified reports changes. Yes saves in place and continues, No continues
    /// without saving, and Cancel returns false so the caller stops. Unmodified images continue
    /// without a prompt.
    /// </summary>
    private bool PromptSaveChanges(string message, string caption)
    {
        if (IsModified())
        {
            DialogResultType result = MsgBox.Show(message, caption,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, this);
            if (result == DialogResultType.Yes) SaveImageInPlace();
            else if (result == DialogResultType.Cancel) return false;
        }
        return true;
    }

    private void SendMail()
    {
        // Mailing goes ahead unless the save prompt was cancelled. The file's read-only state is
        // passed along with it.
        if (ConfirmDiscardChanges(StringDecryptor.DecryptString(-949623589)))
            global::Dranefen.Global.Mail.ImageMailer.SendImages(filePath, this, false, IsReadOnly());
    }

    private void OnAddonsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        MainApplication.OpenAddonsLink(this);
    }

    private void OnHelpRequestedGeneral(object sender, HelpEventArgs e)
    {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.Visions);
    }

    private void OnHelpRequestedViewer(object sender, HelpEventArgs e)
    {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.Visions);
    }

    private void OnHelpRequestedHistogram(object sender, HelpEventArgs e)
    {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.Penguin);
    }

    private void OnHelpRequestedPrint(object sender, HelpEventArgs e)
    {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.Penguin);
    }

    private void OnHelpRequestedMail(object sender, HelpEventArgs e)
    {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.Improvements);
    }

    private void OnBackupClicked(object sender, System.EventArgs e)
    {
        // After the same save prompt, the backup dialog is given a one-element array holding only
        // filePath.
        if (!ConfirmDiscardChanges(StringDecryptor.DecryptString(-949623620))) return;
        string[] files;
        files = new string[1];
        files[0] = filePath;
        MainApplication.ShowBackupDialog(this, files);
    }

    private void OnSettingsClicked2(object sender, System.EventArgs e)
    {
        CancelPreview();
    }

    private void OnHideInfoPanel(object sender, System.EventArgs e)
    {
        histogramContainerPanel.Visible = false;
    }

    private void OnMailMenuClicked(object sender, System.EventArgs e)
    {
        SendMail();
    }

    private void OnSaveRequested(object sender, System.EventArgs e)
    {
        bool saved = SaveImageInPlace();
    }

    private void OnSaveAsRequested(object sender, System.EventArgs e)
    {
        bool saved = SaveImageAs();
    }

    private void OnCopyRequested(object sender, System.EventArgs e)
    {
        bool closed = CloseImage(false);
    }

    private void OnCloseRequested(object sender, System.EventArgs e)
    {
        ShowSettingsDialog();
    }

    private void OnShowAlternatePanel(object sender, System.EventArgs e)
    {
        // Both hosts are switched first, and then the preview is refreshed.
        mainHost.SelectedPanel = mainPanel;
        progressPanelsHost.SelectedPanel = alternatePanel;
        RefreshPreview();
    }

    #endregion
}
