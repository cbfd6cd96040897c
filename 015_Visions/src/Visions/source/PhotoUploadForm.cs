/*
 * Uploads a batch of FileItem entries through a FlickrConnector in a skinned dialog, running at
 * most four at once with one PhotoUploadControl per active file; the file also holds a small
 * icon-plus-link user control. Files wait in a queue, and StartUploads fills the free slots. Each
 * control's completed, aborted or failed event goes through RemoveUpload, which frees a slot and
 * calls StartNextUpload to start the next file or, once the queue and slots are both empty, run
 * OnAllUploadsFinished. Control events may arrive off the UI thread, so UI-touching methods
 * re-post themselves with BeginInvoke, and lock(this) guards the queue. Successful uploads are
 * collected by photo id for GetUploadedPhotos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Dranefen.GUI;

public sealed class PhotoUploadForm : Dranefen.GUI.SkinnedForm
{
    /// <summary>
    /// activeUploads counts controls that have started and not yet been removed. It is incremented
    /// only in StartNextUpload and decremented only in RemoveUpload, and it never goes above
    /// maxConcurrentUploads.
    /// </summary>
    private int activeUploads = 0, maxConcurrentUploads = 4;
    /// <summary>
    /// Guarded by lock(this) in both StartNextUpload and the button click handler, so clearing the
    /// queue cannot interleave with a dequeue.
    /// </summary>
    private Queue<FileItem> pendingFiles = new Queue<FileItem>();
    /// <summary>
    /// Holds only running controls. Finished ones are removed before progress is recomputed, so
    /// UpdateProgress never counts a file both as a partial percentage and as done.
    /// </summary>
    private ArrayList activeControls = new ArrayList();
    private Dranefen.FlickrServices.FlickrConnector flickrConnector = null;
    /// <summary>
    /// Keyed by photo id. Dictionary.Add throws if the same id is added twice.
    /// </summary>
    private Dictionary<string, FileItem> uploadedPhotos = new Dictionary<string, FileItem>();
    /// <summary>
    /// totalCount is fixed in the constructor and is the denominator for all progress; StartUploads
    /// resets the other three counters but not this one.
    /// </summary>
    private int failedCount = 0, abortedCount = 0, uploadedCount = 0, totalCount = 0;
    /// <summary>
    /// Set once the queue is empty and no upload is active, so RemoveUpload stops overwriting the
    /// final status.
    /// </summary>
    private bool finished = false;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label statusLabel;
    private Dranefen.GUI.Button actionButton;
    private Dranefen.GUI.ProgressBar progressBar;
    private System.Windows.Forms.Panel headerPanel;
    private System.Windows.Forms.Panel footerPanel;
    private Dranefen.GUI.SimplePanel listBorderPanel;
    private System.Windows.Forms.FlowLayoutPanel uploadsFlowPanel;
    private System.Windows.Forms.Label titleLabel;

    public PhotoUploadForm(Dranefen.FlickrServices.FlickrConnector connector, FileItem[] files, int options)
    {
        this.InitializeComponent();
        foreach (FileItem file in files) this.pendingFiles.Enqueue(file);
        this.flickrConnector = connector;
        this.totalCount = this.pendingFiles.Count;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.StartUploads();
    }

    private void StartUploads()
    {
        if (this.pendingFiles.Count > 0)
        {
            this.finished = false;
            this.failedCount = 0;
            this.uploadedCount = 0;
            this.abortedCount = 0;
            this.progressBar.Value = 0;
            // Along with the next two lines, the Tag set here is the string the click handler
            // compares against, so pressing the button during a run cancels the uploads instead of
            // only closing.
            this.titleLabel.Text = string.Format(StringDecryptor.DecryptString(-949680619), this.totalCount.ToString());
            this.actionButton.Text = StringDecryptor.DecryptString(-949633276);
            this.actionButton.Tag = StringDecryptor.DecryptString(-949639380);
            // Starts min(4, pending) uploads; for example, 10 files start 4 now, and the other 6
            // start one per freed slot. With no files, nothing starts and OnAllUploadsFinished
            // never runs.
            for (int count = Math.Min(this.maxConcurrentUploads, this.pendingFiles.Count), i = 0;
                    i < count; i++) this.StartNextUpload();
        }
    }

    /// <summary>
    /// Parameterless signature that lets StartNextUpload, UpdateProgress and OnAllUploadsFinished
    /// re-post themselves to the UI thread.
    /// </summary>
    private delegate void UpdateCallback();

    /// <summary>
    /// Called both to fill slots and after every removal, so it also acts as the completion check.
    /// </summary>
    private void StartNextUpload()
    {
        if (base.InvokeRequired)
        {
            base.BeginInvoke(new UpdateCallback(this.StartNextUpload));
        }
        else
        {
            lock (this)
            {
                PhotoUploadControl uploadControl = null;
                if (this.pendingFiles.Count > 0 && this.activeUploads < this.maxConcurrentUploads)
                {
                    this.activeUploads = this.activeUploads + 1;
                    FileItem file = this.pendingFiles.Dequeue();
                    // A file that already has a photo id uses the id-based control constructor;
                    // otherwise the control gets a title and description.
                    if (file.GetPhotoId() != null)
                    {
                        uploadControl = new PhotoUploadControl(this.flickrConnector, file.GetFilePath(), file.GetPhotoId());
                    }
                    else
                    {
                        uploadControl = new PhotoUploadControl(this.flickrConnector, file.GetFilePath(), file.GetTitle(),
                                    file.GetDescription());
                    }

                    uploadControl.AddUploadedHandler(this.OnUploadCompleted);
                    // Counts the abort, then finishes with succeeded=true, so an aborted control
                    // that already reports a photo id is still recorded.
                    uploadControl.AddAbortedHandler((sender, e) =>
                    {
                        this.abortedCount = this.abortedCount + 1;
                        this.FinishUpload(sender as PhotoUploadControl, true);
                    });
                    uploadControl.AddProgressHandler((sender, e) =>
                    {
                        this.UpdateProgress();
                    });
                    uploadControl.AddFailedHandler(this.OnUploadFailed);
                    this.uploadsFlowPanel.Controls.Add(uploadControl);
                    this.activeControls.Add(uploadControl);
                    uploadControl.StartUpload();
                }
                else if ((this.activeUploads == 0) && (this.pendingFiles.Count == 0))
                {
                    this.finished = true;
                    this.OnAllUploadsFinished();
                }
            }
        }
    }

    private void OnUploadFailed(object sender, PluginLoadException e)
    {
        this.failedCount = this.failedCount + 1;
        // Passes dispose=false, so the failed item's control stays in uploadsFlowPanel, whereas
        // disposing the other controls removes them from it.
        this.RemoveUpload(sender as PhotoUploadControl, false, false);
    }

    private void OnUploadCompleted(object sender, PhotoUploadedEventArgs e)
    {
        this.uploadedCount = this.uploadedCount + 1;
        this.FinishUpload(sender as PhotoUploadControl, true);
    }

    private void FinishUpload(PhotoUploadControl uploadControl, bool succeeded)
    {
        this.RemoveUpload(uploadControl, succeeded, true);
    }

    /// <summary>
    /// Records a successful upload, frees the slot, then calls StartNextUpload, which either
    /// refills the slot or detects the end of the batch. The order matters: activeUploads must drop
    /// before StartNextUpload checks it.
    /// </summary>
    private void RemoveUpload(PhotoUploadControl uploadControl, bool succeeded, bool dispose)
    {
        if ((succeeded && (uploadControl.GetPhotoId() != null)))
        {
            // Local files are stored with path and photo id, and other sources with path, title
            // and description.
            if (uploadControl.IsLocalFile())
            {
                this.uploadedPhotos.Add(uploadControl.GetPhotoId(),
                             new FileItem(uploadControl.GetFilePath(), uploadControl.GetPhotoId()));
            }
            else
            {
                this.uploadedPhotos.Add(uploadControl.GetPhotoId(),
                             new FileItem(uploadControl.GetFilePath(), uploadControl.GetTitle(), uploadControl.GetDescription()));
            }
        }

        this.activeControls.Remove(uploadControl);
        uploadControl.CancelUpload();
        if (dispose) uploadControl.Dispose();
        this.activeUploads = this.activeUploads - 1;
        this.StartNextUpload();
        // Skipped once StartNextUpload has marked the run finished, so the final text and the 100%
        // bar are not replaced.
        if (!this.finished) this.UpdateProgress();
    }

    private void UpdateProgress()
    {
        if (this.statusLabel.InvokeRequired)
        {
            this.statusLabel.BeginInvoke(new UpdateCallback(this.UpdateProgress));
        }
        else
        {
            float percent = 0;
            // Each file contributes up to 100/totalCount percent. For example, with 4 files, one
            // done and two active at 50%, the calculation is 0.25*50*2 = 25 plus (1/4)*100 = 25,
            // giving 50.
            float weight = 1f / this.totalCount;
            foreach (PhotoUploadControl uploadControl in this.activeControls)
                percent = percent + (uploadControl.GetPercentDone() * weight);
            this.progressBar.Value = (int) percent +
                             (int)
                             (((float) (this.uploadedCount + this.failedCount) /
                               (float) this.totalCount) * 100);
            this.titleLabel.Text = string.Format(StringDecryptor.DecryptString(-949680619),
                                          this.totalCount.ToString());
            this.statusLabel.Text = string.Format(StringDecryptor.DecryptString(-949680626),
                                          this.uploadedCount.ToString(),
                                          this.failedCount.ToString(),
                                          this.abortedCount.ToString());
        }
    }

    /// <summary>
    /// Switches the button to its post-run text and tag, so a later click only closes. The form
    /// closes itself with DialogResult.OK only when no upload failed; aborts do not block it.
    /// </summary>
    private void OnAllUploadsFinished()
    {
        if (this.statusLabel.InvokeRequired)
        {
            this.statusLabel.BeginInvoke(new UpdateCallback(this.OnAllUploadsFinished));
        }
        else
        {
            this.actionButton.Text = StringDecryptor.DecryptString(-949620256);
            this.actionButton.Tag = StringDecryptor.DecryptString(-949644725);
            this.titleLabel.Text = string.Format(StringDecryptor.DecryptString(-949680422),
                                          this.totalCount.ToString());
            this.statusLabel.Text = string.Format(StringDecryptor.DecryptString(-949680626),
                                          this.uploadedCount.ToString(),
                                          this.failedCount.ToString(),
                                          this.abortedCount.ToString());
            this.progressBar.Value = 100;
            if (this.failedCount == 0)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy.
    /// </summary>
    public Dictionary<string, FileItem> GetUploadedPhotos()
    {
        return this.uploadedPhotos;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (null != this.components) this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Lays out the header labels, the bordered flow list and the footer progress bar and button.
    /// The button's click handler clears the queue and cancels active controls only while Tag holds
    /// the running value, and it closes the form in every case.
    /// </summary>
    private void InitializeComponent()
    {
        this.statusLabel = new System.Windows.Forms.Label();
        this.actionButton = new Dranefen.GUI.Button();
        this.progressBar = new Dranefen.GUI.ProgressBar();
        this.footerPanel = new System.Windows.Forms.Panel();
        this.headerPanel = new System.Windows.Forms.Panel();
        this.titleLabel = new System.Windows.Forms.Label();
        this.listBorderPanel = new Dranefen.GUI.SimplePanel();
        this.uploadsFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.ContainerPanel.SuspendLayout();
        this.footerPanel.SuspendLayout();
        this.headerPanel.SuspendLayout();
        this.listBorderPanel.SuspendLayout();
        this.SuspendLayout();
        //
        // ContainerPanel
        //
        this.ContainerPanel.Controls.Add(this.listBorderPanel);
        this.ContainerPanel.Controls.Add(this.headerPanel);
        this.ContainerPanel.Controls.Add(this.footerPanel);
        this.ContainerPanel.Size = new System.Drawing.Size(364, 215);
        //
        // statusLabel
        //
        this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.statusLabel.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f,
                                                System.Drawing.FontStyle
                                                     .Regular,
                                                System.Drawing.GraphicsUnit
                                                     .Point, ((byte) (177)));
        this.statusLabel.Location = new System.Drawing.Point(0, 24);
        this.statusLabel.Name = StringDecryptor.DecryptString(-949680479);
        this.statusLabel.Size = new System.Drawing.Size(364, 21);
        this.statusLabel.TabIndex = 1;
        this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        //
        // actionButton
        //
        this.actionButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom |
                            System.Windows.Forms.AnchorStyles.Right));
        this.actionButton.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte)
                                                                   (20)))),
                                                           ((int)
                                                            (((byte) (20)))),
                                                           ((int) (((byte)
                                                                   (20)))));
        this.actionButton.Image = null;
        this.actionButton.Location = new System.Drawing.Point(281, 5);
        this.actionButton.Name = StringDecryptor.DecryptString(-949646034);
        this.actionButton.Size = new System.Drawing.Size(80, 22);
        this.actionButton.SkinPath = StringDecryptor.DecryptString(-949639332);
        this.actionButton.TabIndex = 0;
        this.actionButton.Text = StringDecryptor.DecryptString(-949639380);
        this.actionButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.actionButton.Click += (sender, e) =>
        {
            if (this.actionButton.Tag as string == StringDecryptor.DecryptString(-949639380))
            {
                lock (this)
                {
                    this.pendingFiles.Clear();
                    if ((null != this.activeControls) && (this.activeControls.Count > 0))
                    {
                        foreach (PhotoUploadControl uploadControl in this.activeControls) uploadControl.CancelUpload();
                    }
                }
            }

            this.Close();
        };
        //
        // progressBar
        //
        this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom |
                            (System.Windows.Forms.AnchorStyles.Left |
                             System.Windows.Forms.AnchorStyles.Right)));
        this.progressBar.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte)
                                                                   (20)))),
                                                           ((int)
                                                            (((byte) (20)))),
                                                           ((int) (((byte)
                                                                   (20)))));
        this.progressBar.Location = new System.Drawing.Point(4, 8);
        this.progressBar.Name = StringDecryptor.DecryptString(-949680485);
        this.progressBar.ProgressWrap = Dranefen.GUI.TextureWrapMode.Tile;
        this.progressBar.Pushed = false;
        this.progressBar.Size = new System.Drawing.Size(274, 14);
        this.progressBar.TabIndex = 1;
        this.progressBar.TabStop = false;
        this.progressBar.Text = StringDecryptor.DecryptString(-949639004);
        this.progressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.progressBar.TweenType = Dranefen.General.Tween.TweenType.Linear;
        this.progressBar.Value = 0;
        this.progressBar.ValueFormat = StringDecryptor.DecryptString(-949638993);
        //
        // footerPanel
        //
        this.footerPanel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.footerPanel.Controls.Add(this.progressBar);
        this.footerPanel.Controls.Add(this.actionButton);
        this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.footerPanel.Location = new System.Drawing.Point(0, 183);
        this.footerPanel.Name = StringDecryptor.DecryptString(-949635086);
        this.footerPanel.Size = new System.Drawing.Size(364, 32);
        this.footerPanel.TabIndex = 0;
        //
        // headerPanel
        //
        this.headerPanel.Controls.Add(this.statusLabel);
        this.headerPanel.Controls.Add(this.titleLabel);
        this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.headerPanel.Location = new System.Drawing.Point(0, 0);
        this.headerPanel.Name = StringDecryptor.DecryptString(-949635134);
        this.headerPanel.Size = new System.Drawing.Size(364, 45);
        this.headerPanel.TabIndex = 1;
        //
        // titleLabel
        //
        this.titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
        this.titleLabel.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 9f,
                                                (System.Drawing.FontStyle
                                                     .Bold),
                                                System.Drawing.GraphicsUnit
                                                     .Point, ((byte) (177)));
        this.titleLabel.Location = new System.Drawing.Point(0, 0);
        this.titleLabel.Name = StringDecryptor.DecryptString(-949680501);
        this.titleLabel.Size = new System.Drawing.Size(364, 24);
        this.titleLabel.TabIndex = 0;
        this.titleLabel.Text = StringDecryptor.DecryptString(-949620359);
        this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        //
        // listBorderPanel
        //
        this.listBorderPanel.BottomBorderColor = System.Drawing.Color.Silver;
        this.listBorderPanel.Controls.Add(this.uploadsFlowPanel);
        this.listBorderPanel.DefaultBorderColor = System.Drawing.Color.Silver;
        this.listBorderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listBorderPanel.LeftBorderColor = System.Drawing.Color.Silver;
        this.listBorderPanel.Location = new System.Drawing.Point(0, 45);
        this.listBorderPanel.Name = StringDecryptor.DecryptString(-949620513);
        this.listBorderPanel.RightBorderColor = System.Drawing.Color.Silver;
        this.listBorderPanel.Size = new System.Drawing.Size(364, 138);
        this.listBorderPanel.TabIndex = 2;
        this.listBorderPanel.TopBorderColor = System.Drawing.Color.Silver;
        //
        // uploadsFlowPanel
        //
        this.uploadsFlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top |
                            (System.Windows.Forms.AnchorStyles.Bottom |
                             (System.Windows.Forms.AnchorStyles.Left |
                              System.Windows.Forms.AnchorStyles.Right))));
        this.uploadsFlowPanel.Location = new System.Drawing.Point(7, 6);
        this.uploadsFlowPanel.Name = StringDecryptor.DecryptString(-949680258);
        this.uploadsFlowPanel.Size = new System.Drawing.Size(350, 127);
        this.uploadsFlowPanel.TabIndex = 0;
        //
        // PhotoUploadForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(374, 247);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecryptor.DecryptString(-949680301);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition
                                 .CenterScreen;
        this.Text = StringDecryptor.DecryptString(-949680310);
        this.ContainerPanel.ResumeLayout(false);
        this.footerPanel.ResumeLayout(false);
        this.footerPanel.PerformLayout();
        this.headerPanel.ResumeLayout(false);
        this.listBorderPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}

/// <summary>
/// A user control showing an icon on the left and a LinkLabel that fills the rest, with a height
/// recalculated from the measured text and the chosen LinkStyle.
/// </summary>
[ToolboxItem(false)]
internal sealed class LinkLabelPanel : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Read only by UpdateHeight, so changing it affects the height on the next SetText.
    /// </summary>
    private LinkStyle textMode = LinkStyle.Ellipsis;
    private LinkClickedHandler linkClicked = null;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.LinkLabel linkLabel;
    private System.Windows.Forms.PictureBox iconPictureBox;

    public LinkLabelPanel(string text, LinkArea linkArea)
    {
        this.InitializeComponent();
        this.SetText(text);
        this.SetLinkArea(linkArea);
    }

    public LinkLabelPanel()
    {
        this.InitializeComponent();
    }

    public delegate void LinkClickedHandler(object sender,
                            LinkLabelLinkClickedEventArgs e);

    /// <summary>
    /// Lock-free add: if another thread replaced linkClicked between the read and the
    /// CompareExchange, the loop rereads it and combines again, so no concurrent subscription is
    /// lost.
    /// </summary>
    public void AddLinkClickedHandler(LinkClickedHandler handler)
    {
        LinkClickedHandler current = this.linkClicked;
        LinkClickedHandler previous;
        do
        {
            previous = current;
            LinkClickedHandler combined = (LinkClickedHandler) Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange<LinkClickedHandler>(ref this.linkClicked, combined, previous);
        } while ((object) current != (object) previous);
    }

    /// <summary>
    /// Same compare-and-swap retry as AddLinkClickedHandler, using Delegate.Remove.
    /// </summary>
    public void RemoveLinkClickedHandler(LinkClickedHandler handler)
    {
        LinkClickedHandler current = this.linkClicked;
        LinkClickedHandler previous;
        do
        {
            previous = current;
            LinkClickedHandler remaining = (LinkClickedHandler) Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange<LinkClickedHandler>(ref this.linkClicked, remaining, previous);
        } while ((object) current != (object) previous);
    }

    private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        if (this.linkClicked != null)
        {
            this.linkClicked(sender, e);
        }
    }

    public Image GetIcon()
    {
        return this.iconPictureBox.Image;
    }

    public void SetIcon(Image image)
    {
        this.iconPictureBox.Image = image;
    }

    public string GetText()
    {
        return this.linkLabel.Text;
    }

    public void SetText(string text)
    {
        this.linkLabel.Text = text;
        this.UpdateHeight();
    }

    public LinkArea GetLinkArea()
    {
        return this.linkLabel.LinkArea;
    }

    public void SetLinkArea(LinkArea linkArea)
    {
        this.linkLabel.LinkArea = linkArea;
    }

    public LinkStyle GetTextMode()
    {
        return this.textMode;
    }

    public void SetTextMode(LinkStyle mode)
    {
        this.textMode = mode;
    }

    /// <summary>
    /// Measures the text with a Graphics object for this control's handle; reading Handle creates
    /// the window handle if it does not exist yet.
    /// </summary>
    private void UpdateHeight()
    {
        System.Drawing.Graphics graphics = System.Drawing.Graphics
                                          .FromHwnd(this.Handle);
        System.Drawing.SizeF size = graphics.MeasureString(this.linkLabel.Text,
                                                     this.linkLabel.Font);
        graphics = null;
        switch (this.textMode)
        {
            // Ellipsis and SingleLine both size the panel to one measured line; only Ellipsis lets
            // the label cut overflowing text with an ellipsis.
            case LinkStyle.Ellipsis:
            {
                this.linkLabel.AutoEllipsis = true;
                this.Height = (int) size.Height;
                break;
            }

            case LinkStyle.SingleLine:
            {
                this.linkLabel.AutoEllipsis = false;
                this.Height = (int) size.Height;
                break;
            }

            case LinkStyle.MultiLine:
            {
                this.linkLabel.AutoEllipsis = false;
                // Estimates wrapped lines from text width plus icon width. For example, 300 + 16 =
                // 316 over a client width of 150 gives 2 extra lines, so the height becomes 3
                // times the line height.
                float totalWidth = size.Width + this.iconPictureBox.Width;
                System.Drawing.Size clientSize = this.ClientSize;
                int lines = (int) (totalWidth / clientSize.Width);
                this.Height = ((int) size.Height) * (lines + 1);
                break;
            }
        }
    }

    private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Passes the panel itself as sender instead of the inner LinkLabel, so subscribers see the
        // panel.
        this.OnLinkClicked(this, e);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (null != this.components)
            {
                this.components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        this.linkLabel = new System.Windows.Forms.LinkLabel();
        this.iconPictureBox = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize) (this.iconPictureBox)).BeginInit();
        this.SuspendLayout();
        //
        // linkLabel
        //
        this.linkLabel.AutoEllipsis = true;
        this.linkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.linkLabel.Location = new System.Drawing.Point(16, 0);
        this.linkLabel.Name = StringDecryptor.DecryptString(-949669516);
        this.linkLabel.Size = new System.Drawing.Size(134, 16);
        this.linkLabel.TabIndex = 0;
        this.linkLabel.TabStop = true;
        this.linkLabel.Text = StringDecryptor.DecryptString(-949669531);
        this.linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.linkLabel.UseCompatibleTextRendering = true;
        this.linkLabel.LinkClicked += (sender, e) =>
        {
            this.LinkLabel_LinkClicked(sender,
                     e);
        };
        //
        // iconPictureBox
        //
        this.iconPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
        this.iconPictureBox.Image = ImageResources3.GetBitmap42();
        this.iconPictureBox.Location = new System.Drawing.Point(0, 0);
        this.iconPictureBox.Name = StringDecryptor.DecryptString(-949669542);
        this.iconPictureBox.Size = new System.Drawing.Size(16, 16);
        this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode
                                .CenterImage;
        this.iconPictureBox.TabIndex = 1;
        this.iconPictureBox.TabStop = false;
        //
        // LinkLabelPanel
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.linkLabel);
        this.Controls.Add(this.iconPictureBox);
        this.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f,
                                            System.Drawing.FontStyle.Regular,
                                            System.Drawing.GraphicsUnit
                                                 .Point, ((byte) (177)));
        this.MinimumSize = new System.Drawing.Size(100, 16);
        this.Name = StringDecryptor.DecryptString(-949669558);
        this.Size = new System.Drawing.Size(150, 16);
        ((System.ComponentModel.ISupportInitialize) (this.iconPictureBox)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
