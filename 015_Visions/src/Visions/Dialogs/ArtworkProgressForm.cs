using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.Languages;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Artwork;
using Dranefen.PluginServices.Artwork;
using Dranefen.PluginServices.Filtering;

/// <summary>
/// Modal dialog that runs an ArtworkProcessor over one bitmap and closes with OK when it finishes
/// or Abort when cancelled.
/// </summary>
public sealed class ArtworkProgressForm : SkinnedForm
{
	ArtworkProcessor	filter;
	ArtworkPluginBase	plugin;
	PluginParameters	parameters;
	Rectangle[]			areas;
	bool				started;
	Bitmap				bitmap = null;

	System.ComponentModel.IContainer	components = null;
	Dranefen.GUI.Button					cancelButton;
	Dranefen.GUI.ProgressBar				totalProgressBar;
	Dranefen.GUI.ProgressBar				stepProgressBar;
	System.Windows.Forms.Label			statusLabel;
	System.Windows.Forms.Label			statusTitleLabel;

	//-----------------------------------------------------------

	// Constructor
	public ArtworkProgressForm(Bitmap img, ArtworkPluginBase plugin, PluginParameters parameters, Rectangle[] areas)
	{
		// Controls must exist before any progress handler can touch them.
		InitializeComponent();

		this.plugin		= plugin;
		this.parameters	= parameters;
		this.areas		= areas;

		// Init filter
		filter = new ArtworkProcessor(img);
		filter.TotalThreads = MainApplication.Configuration.TotalThreads;

		// Add event handlers
		filter.ArtworkStarted += new EventHandler(ArtworkStarted);
		filter.ArtworkProgress += new EventHandler<ProgressEventArgs>(ArtworkProgress);
		filter.ArtworkFinished += new EventHandler(ArtworkFinished);
		filter.ArtworkAborted += new EventHandler(ArtworkAborted);
		filter.ArtworkStepStarted += new EventHandler<ArtworkStepEventArgs>(ArtworkStepStarted);
		filter.ArtworkStepProgress += new EventHandler<ArtworkStepProgressEventArgs>(ArtworkStepProgress);
		filter.ArtworkStepFinished += new EventHandler<ArtworkStepEventArgs>(ArtworkStepFinished);
	}

	private void ArtworkStepFinished(object sender, ArtworkStepEventArgs e)
	{
		if (InvokeRequired)
		{
			// We're not in the UI thread, so we need to call BeginInvoke
			BeginInvoke(new EventHandler<ArtworkStepEventArgs>(ArtworkStepFinished), new object[] { sender, e });
			return;
		}

		// Must be on the UI thread if we've got this far
		stepProgressBar.Value = 100;
	}

	// Artwork step progress worker
	private void ArtworkStepProgress(object sender, ArtworkStepProgressEventArgs e)
	{
		if (InvokeRequired)
		{
			// We're not in the UI thread, so we need to call BeginInvoke
			BeginInvoke(new EventHandler<ArtworkStepProgressEventArgs>(ArtworkStepProgress), new object[] { sender, e });
			return;
		}

		// Must be on the UI thread if we've got this far
		stepProgressBar.Value = (int)e.ProgressPercents;
	}

	// Artwork step started worker
	private void ArtworkStepStarted(object sender, ArtworkStepEventArgs e)
	{
		if (InvokeRequired)
		{
			// We're not in the UI thread, so we need to call BeginInvoke
			BeginInvoke(new EventHandler<ArtworkStepEventArgs>(ArtworkStepStarted), new object[] { sender, e });
			return;
		}

		// Must be on the UI thread if we've got this far
		stepProgressBar.Value = 0;
		// A step without a Step object leaves the previous status text in place.
		if (e.Step != null)
			statusLabel.Text = e.Step.Title;
	}

	// Artwork was aborted
	private void ArtworkAborted(object sender, EventArgs e)
	{
		if (InvokeRequired)
		{
			// We're not in the UI thread, so we need to call BeginInvoke
			BeginInvoke(new EventHandler(ArtworkAborted), new object[] { sender, e });
			return;
		}

		// Must be on the UI thread if we've got this far
		cancelButton.Enabled = false;
		statusLabel.Text = LanguageSupport.Instance.GetTranslation(ArtworkTranslations.CrossFadeCancelled);
		
		// Close the dialog with abort result
		DialogResult = System.Windows.Forms.DialogResult.Abort;
		Close();
	}

	// Artwork was done
	private void ArtworkFinished(object sender, EventArgs e)
	{
		if (InvokeRequired)
		{
			// We're not in the UI thread, so we need to call BeginInvoke
			BeginInvoke(new EventHandler(ArtworkFinished), new object[] { sender, e });
			return;
		}

		// Must be on the UI thread if we've got this far			
		totalProgressBar.Value = 100;
		statusLabel.Text = LanguageSupport.Instance.GetTranslation(ArtworkTranslations.CrossFadeCompleted);
		cancelButton.Enabled = false;

		// The result is captured only on a normal finish, so after an abort GetResultBitmap
		// returns null.
		bitmap = filter.Bitmap;
		// Set before Close so the caller's ShowDialog returns OK and knows the result bitmap is
		// available.
		DialogResult = System.Windows.Forms.DialogResult.OK;
		Close();
	}

	// Worker about current application progress
	private void ArtworkProgress(object sender, ProgressEventArgs e)
	{
		if (InvokeRequired)
		{
			// We're not in the UI thread, so we need to call BeginInvoke
			BeginInvoke(new EventHandler<ProgressEventArgs>(ArtworkProgress), new object[] { sender, e });
			return;
		}

		// Must be on the UI thread if we've got this far
		totalProgressBar.Value = (int)e.ProgressPercents;
	}

	// Worker about application begin
	private void ArtworkStarted(object sender, EventArgs e)
	{
		if (InvokeRequired)
		{
			// We're not in the UI thread, so we need to call BeginInvoke
			BeginInvoke(new EventHandler(ArtworkStarted), new object[] { sender, e });
			return;
		}
		totalProgressBar.Value = 0;
		statusLabel.Text = LanguageSupport.Instance.GetTranslation(ArtworkTranslations.CrossFadePerforming);
		// Cancel starts disabled and is enabled only here, so there is nothing to abort before
		// processing begins.
		cancelButton.Enabled = true;
	}

	// Called when user press Cancel button
	private void cancelButton_Click(object sender, EventArgs e)
	{
		if (filter != null)
		{
			// Disabled first so repeated clicks cannot call Abort again; the dialog closes later,
			// from ArtworkAborted.
			cancelButton.Enabled = false;
			filter.Abort();
		}
		else
			Close();
	}
		
	// Called when form shown
	protected override void OnShown(EventArgs e)
	{
		base.OnShown(e);

		// Check in critical section
		lock (this)
		{
			// The started flag makes sure filtering is launched only once, even if OnShown runs
			// again for this form.
			if (!started)
			{
				// Start filtering
				filter.Apply(plugin, parameters, areas, 1.0);
				started = true;
			}
		}
	}

	// Get result bitmap
	public Bitmap GetResultBitmap()
	{
		// Null until ArtworkFinished has run on the UI thread.
		return bitmap;
	}	

	// Called when form closes
	protected override void Dispose(bool disposing)
	{
		// Only the designer components are released here; the result bitmap is not disposed and
		// passes to the caller.
		if (disposing)
		{
			if (components != null)
			{
				// Dispose main components
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	// Create form controls
	private void InitializeComponent()
	{
		this.totalProgressBar = new Dranefen.GUI.ProgressBar();
		this.cancelButton = new Dranefen.GUI.Button();
		this.stepProgressBar = new Dranefen.GUI.ProgressBar();
		this.statusLabel = new System.Windows.Forms.Label();
		this.statusTitleLabel = new System.Windows.Forms.Label();
		this.ContainerPanel.SuspendLayout();
		this.SuspendLayout();
		// ContainerPanel
		this.ContainerPanel.Controls.Add(this.statusLabel);
		this.ContainerPanel.Controls.Add(this.statusTitleLabel);
		this.ContainerPanel.Controls.Add(this.stepProgressBar);
		this.ContainerPanel.Controls.Add(this.cancelButton);
		this.ContainerPanel.Controls.Add(this.totalProgressBar);
		this.ContainerPanel.Size = new System.Drawing.Size(390, 76);
		// totalProgressBar
		this.totalProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.totalProgressBar.Location = new System.Drawing.Point(3, 32);
		this.totalProgressBar.Name = StringDecryptor.DecryptString(-949646256);
		this.totalProgressBar.ProgressWrap = Dranefen.GUI.TextureWrapMode.Tile;
		this.totalProgressBar.Pushed = false;
		this.totalProgressBar.Size = new System.Drawing.Size(380, 14);
		this.totalProgressBar.TabIndex = 0;
		this.totalProgressBar.TabStop = false;
		this.totalProgressBar.Text = StringDecryptor.DecryptString(-949639004);
		this.totalProgressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.totalProgressBar.TweenType = Dranefen.General.Tween.TweenType.EaseOut;
		this.totalProgressBar.Value = 0;
		this.totalProgressBar.ValueFormat = StringDecryptor.DecryptString(-949638993);
		// cancelButton
		this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Enabled = false;
		this.cancelButton.Image = ImageResources2.GetBitmap08();
		this.cancelButton.Location = new System.Drawing.Point(303, 48);
		this.cancelButton.Name = StringDecryptor.DecryptString(-949646261);
		this.cancelButton.Size = new System.Drawing.Size(80, 24);
		this.cancelButton.SkinPath = StringDecryptor.DecryptString(-949639332);
		this.cancelButton.TabIndex = 1;
		this.cancelButton.Text = StringDecryptor.DecryptString(-949633276);
		this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
		// stepProgressBar
		this.stepProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.stepProgressBar.Location = new System.Drawing.Point(3, 17);
		this.stepProgressBar.Name = StringDecryptor.DecryptString(-949646303);
		this.stepProgressBar.ProgressWrap = Dranefen.GUI.TextureWrapMode.Tile;
		this.stepProgressBar.Pushed = false;
		this.stepProgressBar.Size = new System.Drawing.Size(380, 14);
		this.stepProgressBar.TabIndex = 2;
		this.stepProgressBar.TabStop = false;
		this.stepProgressBar.Text = StringDecryptor.DecryptString(-949639004);
		this.stepProgressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.stepProgressBar.TweenType = Dranefen.General.Tween.TweenType.EaseOut;
		this.stepProgressBar.Value = 0;
		this.stepProgressBar.ValueFormat = StringDecryptor.DecryptString(-949638993);
		// statusLabel
		this.statusLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.statusLabel.Location = new System.Drawing.Point(76, 2);
		this.statusLabel.Name = StringDecryptor.DecryptString(-949646311);
		this.statusLabel.Size = new System.Drawing.Size(307, 14);
		this.statusLabel.TabIndex = 4;
		this.statusLabel.Text = StringDecryptor.DecryptString(-949646324);
		// statusTitleLabel
		this.statusTitleLabel.Location = new System.Drawing.Point(3, 2);
		this.statusTitleLabel.Name = StringDecryptor.DecryptString(-949640511);
		this.statusTitleLabel.Size = new System.Drawing.Size(73, 14);
		this.statusTitleLabel.TabIndex = 3;
		this.statusTitleLabel.Text = StringDecryptor.DecryptString(-949646083);
		// ArtworkProgressForm
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.cancelButton;
		this.CanClose = false;
		this.CanSize = false;
		this.ClientSize = new System.Drawing.Size(400, 108);
		this.Cursor = System.Windows.Forms.Cursors.AppStarting;
		this.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.MaximumSize = new System.Drawing.Size(1290, 745);
		this.Name = StringDecryptor.DecryptString(-949646127);
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringDecryptor.DecryptString(-949646136);
		this.ContainerPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
