/*
 * Hosts a single preview panel that fills the window. Once the window loads, it opens the file
 * given at construction and keeps the title in step with the panel's current image path. Key
 * presses go to the panel while it is visible. Closing first aborts the panel's operations and is
 * cancelled if the panel won't close its image. After the window closes, the panel state and
 * settings are saved.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Dranefen.GUI;
using Dranefen.Global;

/// <summary>
/// The shown window
/// </summary>
public sealed class MainForm2 : SkinnedForm {
  private System.ComponentModel.IContainer components = null;
  private BasePreviewPanel previewPanel;
  private string filePath;

  /// <summary>
  /// Passes a null path, which reaches the panel's OpenFile when the window loads.
  /// </summary>
  public MainForm2() : this(null) {
  }

  public MainForm2( string filePath ) {
    InitializeComponent();
    this.filePath = filePath;
    // Must come after InitializeComponent, because that is where previewPanel is created.
    previewPanel.AddContentChangedHandler(new EventHandler(HandleContentChanged));
  }

  private void HandleContentChanged( object sender, EventArgs e ) {
    if (string.IsNullOrEmpty(previewPanel.GetImagePath())) {
      Text = string.Format(StringDecryptor.DecryptString(-949674242));
    } else {
      Text = string.Format(StringDecryptor.DecryptString(-949674298), previewPanel.GetImagePath());
    }
  }

  protected override void OnLoad( EventArgs e ) {
    base.OnLoad(e);
    previewPanel.SetInfoPanelVisible(true);
    // The file opens on load rather than in the constructor, once the form and panel exist.
    previewPanel.OpenFile(filePath);
  }

  protected override bool IsInputKey( Keys keyData ) {
    // Claiming every key as input sends keys such as arrows and Tab to OnKeyDown instead of using
    // them for dialog navigation.
    return true;
  }

  protected override void OnKeyDown( KeyEventArgs e ) {
    ForwardKeyDown(previewPanel, e);
    base.OnKeyDown(e);
  }

  protected override void OnKeyUp( KeyEventArgs e ) {
    ForwardKeyUp(previewPanel, e);
    base.OnKeyUp(e);
  }

  private void ForwardKeyDown( BasePreviewPanel panel, KeyEventArgs e ) {
    if (panel != null && panel.Visible)
      panel.OnKeyDownPreview(e);
  }

  private void ForwardKeyUp( BasePreviewPanel panel, KeyEventArgs e ) {
    if (panel != null && panel.Visible)
      panel.OnKeyUpPreview(e);
  }

  protected override void OnClosing( CancelEventArgs e ) {
    previewPanel.AbortAllOperations();
    // If the panel won't close its image, the close is cancelled and the window stays open.
    if (!previewPanel.CloseImage(false))
      e.Cancel = true;
    base.OnClosing(e);
  }

  protected override void OnClosed( EventArgs e ) {
    if (previewPanel != null)
      previewPanel.SavePanelState();
    BasePreviewPanel.Settings.SaveConfiguration();
    base.OnClosed(e);
  }

  protected override void Dispose(bool disposing) {
    if (disposing && (components != null)) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent() {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
    this.previewPanel = new BasePreviewPanel(new Dranefen.Global.VirtualHost());
    this.ContainerPanel.SuspendLayout();
    this.SuspendLayout();
    // 
    // ContainerPanel
    // 
    this.ContainerPanel.Controls.Add(this.previewPanel);
    this.ContainerPanel.Size = new System.Drawing.Size(790, 568);
    // 
    // previewPanel
    // 
    this.previewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
    this.previewPanel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
    this.previewPanel.Location = new System.Drawing.Point(0, 0);
    this.previewPanel.Name = StringDecryptor.DecryptString(-949674470);
    this.previewPanel.Size = new System.Drawing.Size(790, 568);
    this.previewPanel.TabIndex = 0;
    // 
    // MainForm2
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.CaptionFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.ClientSize = new System.Drawing.Size(800, 600);
    this.Icon = (System.Drawing.Icon)resources.GetObject(StringDecryptor.DecryptString(-949649397));
    this.KeyPreview = true;
    this.MinimumSize = new System.Drawing.Size(800, 600);
    this.Name = StringDecryptor.DecryptString(-949674484);
    this.ShowIcon = true;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = StringDecryptor.DecryptString(-949674242);
    this.ContainerPanel.ResumeLayout(false);
    this.ResumeLayout(false);
  }
}
