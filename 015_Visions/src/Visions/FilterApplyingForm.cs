/*
 * Runs a filtering plugin over a bitmap through a FilterProcessor while showing its progress in a
 * small modal dialog. The constructor builds the processor and subscribes to its started,
 * progress, completed and aborted events, and filtering begins only when the form is first shown.
 * Each event handler re-posts itself to the UI thread with BeginInvoke when it is raised from
 * another thread. Completion stores the processor's bitmap and closes the dialog with
 * DialogResult.OK, an abort closes it with DialogResult.Abort, and the caller then reads
 * GetResultBitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Filtering;
using Dranefen.PluginServices.Filtering;

using Dranefen.General.Tween;
using Dranefen.PluginServices;
using Dranefen.GUI;
using Dranefen.Global;

/// <summary>
/// Displays progress message of current filter.
/// </summary>
public sealed class FilterProgressForm : SkinnedForm {
    private System.ComponentModel.IContainer components = null;
    private Dranefen.GUI.Button buttonAbort;
    private Dranefen.GUI.ProgressBar progressBar;
    private FilterProcessor processor;
    private FilteringPluginBase plugin;
    private PluginParameters parameters;
    private Rectangle[] filterZone;
    /// <summary>
    /// Guards OnShown so the filter is applied once per form, even if the form is shown again.
    /// </summary>
    private Boolean filterned;
    /// <summary>
    /// Remains null unless filtering completes; an aborted run leaves it null.
    /// </summary>
    private Bitmap resultBmp;

    /// <summary>
    /// Initializes new instance of the <see cref="FilterProgressForm"/> class.
    /// </summary>
    /// 
    /// <param name="filterBMP">Bitmap to filter.</param>
    /// <param name="plugin">Filtering plugin.</param>
    /// <param name="parameters">Filter parameters.</param>
    /// <param name="zone">Zone to filter</param>
    public FilterProgressForm(Bitmap filterBMP, FilteringPluginBase plugin, PluginParameters parameters, Rectangle[] zone) {
        this.InitializeComponent();

        this.plugin = plugin;
        this.parameters = parameters;
        this.filterZone = zone;

        this.processor = new FilterProcessor(filterBMP);
        // The worker thread count comes from the application configuration rather than from the
        // caller.
        this.processor.TotalThreads = MainApplication.Configuration.TotalThreads;
        // The handlers are attached here, before OnShown calls Apply, so the first started event
        // is not missed.
        this.processor.FilterStarted += this.OnFilteringStarted;
        this.processor.FilterProgress += this.OnFilteringProgress;
        this.processor.FilterCompleted += this.OnFilteringCompleted;
        this.processor.FilterAborted += this.OnFilteringAborted;
    }

    /// <summary>
    /// Release acquired resources.
    /// </summary>
    /// 
    /// <param name="disposing">Indicates if managed or unamanged resources are disposing.</param>
    protected override void Dispose(Boolean disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.progressBar = new Dranefen.GUI.ProgressBar();
        this.buttonAbort = new Dranefen.GUI.Button();
        this.ContainerPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // ContainerPanel
        // 
        this.ContainerPanel.Controls.Add(this.buttonAbort);
        this.ContainerPanel.Controls.Add(this.progressBar);
        this.ContainerPanel.Size = new System.Drawing.Size(390, 36);
        // 
        // progressBar
        // 
        this.progressBar.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (20)))), ((int) (((byte) (20)))), ((int) (((byte) (20)))));
        this.progressBar.Location = new System.Drawing.Point(3, 11);
        this.progressBar.Name = "progressBar";
        this.progressBar.ProgressWrap = Dranefen.GUI.TextureWrapMode.Tile;
        this.progressBar.Pushed = false;
        this.progressBar.Size = new System.Drawing.Size(294, 14);
        this.progressBar.TabIndex = 1;
        this.progressBar.TabStop = false;
        this.progressBar.Text = "progressBar1";
        this.progressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.progressBar.TweenType = Dranefen.General.Tween.TweenType.Sinusoidal;
        this.progressBar.Value = 0;
        this.progressBar.ValueFormat = "0\'%\'";
        // 
        // buttonAbort
        // 
        this.buttonAbort.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (20)))), ((int) (((byte) (20)))), ((int) (((byte) (20)))));
        this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonAbort.Enabled = false;
        this.buttonAbort.Image = ImageResources2.GetBitmap08();
        this.buttonAbort.Location = new System.Drawing.Point(303, 6);
        this.buttonAbort.Name = "buttonAbort";
        this.buttonAbort.Size = new System.Drawing.Size(80, 24);
        this.buttonAbort.SkinPath = "buttonD.png";
        this.buttonAbort.TabIndex = 0;
        this.buttonAbort.Text = "Abort";
        this.buttonAbort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.buttonAbort.Click += new System.EventHandler(delegate (Object sender, EventArgs e) {
            if (this.processor != null) {
                this.buttonAbort.Enabled = false;
                this.processor.Abort();
            }
            else {
                Close();
            }
        });
        // 
        // FilterProgressForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonAbort;
        this.CanClose = false;
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(400, 68);
        this.Cursor = System.Windows.Forms.Cursors.AppStarting;
        this.MaximumSize = new System.Drawing.Size(1290, 745);
        this.Name = "FilterApplyingForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Applying filter";
        this.ContainerPanel.ResumeLayout(false);
        this.ContainerPanel.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion

    private void OnFilteringAborted(Object sender, EventArgs e) {
        if (this.InvokeRequired) {
            // BeginInvoke queues the call without blocking the processor's thread, and the return
            // keeps the non-UI thread away from the controls.
            this.BeginInvoke(new EventHandler(this.OnFilteringAborted), new object[] { sender, e });
            return;
        }

        this.buttonAbort.Enabled = false;
        // Closing with Abort tells the caller that no result bitmap was produced.
        this.DialogResult = DialogResult.Abort;

        this.Close();
    }

    private void OnFilteringCompleted(Object sender, EventArgs e) {
        if (this.InvokeRequired) {
            this.BeginInvoke(new EventHandler(this.OnFilteringCompleted), new object[] { sender, e });
            return;
        }

        this.progressBar.Value = 100;
        this.buttonAbort.Enabled = false;

        // The filtered image is read from the processor only here, after it reports completion.
        this.resultBmp = processor.Bitmap;
        this.DialogResult = DialogResult.OK;

        this.Close();
    }

    private void OnFilteringProgress(Object sender, ProgressEventArgs e) {
        if (this.InvokeRequired) {
            this.BeginInvoke(new EventHandler<ProgressEventArgs>(this.OnFilteringProgress), new object[] { sender, e });
            return;
        }

        // If the percentage has a fraction, the cast truncates it, so 99.9 shows as 99;
        // OnFilteringCompleted then sets 100.
        this.progressBar.Value = (Int32) e.ProgressPercents;
    }

    private void OnFilteringStarted(Object sender, EventArgs e) {
        if (this.InvokeRequired) {
            this.BeginInvoke(new EventHandler(this.OnFilteringStarted), new object[] { sender, e });
            return;
        }

        this.progressBar.Value = 0;
        // Abort stays disabled until the processor reports that it has started, so there is a
        // running operation to stop.
        this.buttonAbort.Enabled = true;
    }

    /// <summary>
    /// Occurs when control is vsible.
    /// </summary>
    /// 
    /// <param name="e">Event arguments.</param>
    protected override void OnShown(EventArgs e) {
        base.OnShown(e);

        // Together with filterned, the lock makes the check and the Apply call one step, so two
        // overlapping shows cannot both start filtering.
        lock (this) {
            if (!this.filterned) {
                this.processor.Apply(this.plugin, this.parameters, this.filterZone, false);
                this.filterned = true;
            }
        }
    }

    /// <summary>
    /// Gets filtered bitmap.
    /// </summary>
    public Bitmap GetResultBitmap() {
        // Null until OnFilteringCompleted has run.
        return this.resultBmp;
    }
}
