/*
 * Shows a dialog that steps through a fixed set of tip images from a resource store, starting at a
 * random tip. The constructor picks a 1-based index, and the next and previous buttons move it
 * with wrap-around. After each move, ShowCurrentTip redraws the panel background. The "don't show"
 * checkbox is loaded from the configuration when the dialog opens and written back when it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.Global;
using Dranefen.GUI;

public sealed class TipsDialog : SkinnedForm {

  private System.Resources.ResourceManager imageStore;
  private int index;
  private Random randomizer;
  /// <summary>
  /// Tip indices run from 1 to tipCount, and both navigation helpers keep the index in that range.
  /// </summary>
  private int tipCount = 3;

  public TipsDialog() {
    InitializeComponent();
    randomizer = new Random(Environment.TickCount);
    // Next(3) returns 0 to 2, so adding 1 gives a starting tip between 1 and 3.
    index = randomizer.Next(tipCount) + 1;
    imageStore = new System.Resources.ResourceManager(StringDecryptor.DecryptString(-949701227), typeof(ImageResources).Assembly);
    ShowCurrentTip();
    dontShowCheckBox.Checked = MainApplication.Configuration.DontShowTipsOnStartup;
  }

  private void ShowCurrentTip() {
    // The resource name is the decrypted prefix followed by the index; a resource that is not a
    // Bitmap leaves the background null.
    tipPanel.BackgroundImage = imageStore.GetObject(StringDecryptor.DecryptString(-949702548) + index) as Bitmap;
  }

  private int GetNextIndex() {
    // Wraps forward, so moving on from tip 3 shows tip 1.
    if (index + 1 > tipCount)
      return 1;
    return index + 1;
  }

  private int GetPreviousIndex() {
    // Wraps backward, so moving back from tip 1 shows tip 3.
    if (index - 1 == 0)
      return tipCount;
    return index - 1;
  }

  private void HandleNextClick(object sender, EventArgs e) {
    index = GetNextIndex();
    ShowCurrentTip();
  }

  private void HandlePreviousClick(object sender, EventArgs e) {
    index = GetPreviousIndex();
    ShowCurrentTip();
  }

  protected override void OnClosing(CancelEventArgs e) {
    MainApplication.Configuration.DontShowTipsOnStartup = dontShowCheckBox.Checked;
    base.OnClosing(e);
  }

  #region Designer components
  private IContainer components = null;
  private Dranefen.GUI.CheckBox dontShowCheckBox;
  private Dranefen.GUI.Button closeButton;
  private Dranefen.GUI.IconButton previousButton;
  private System.Windows.Forms.Panel tipPanel;
  private Dranefen.GUI.IconButton nextButton;
  private Dranefen.GUI.Components.ToolTip toolTip;

  protected override void Dispose(bool disposing) {
    if (disposing && (components != null)) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent() {
    this.dontShowCheckBox = new Dranefen.GUI.CheckBox();
    this.closeButton = new Dranefen.GUI.Button();
    this.previousButton = new Dranefen.GUI.IconButton();
    this.tipPanel = new System.Windows.Forms.Panel();
    this.nextButton = new Dranefen.GUI.IconButton();
    this.toolTip = new Dranefen.GUI.Components.ToolTip();
    this.ContainerPanel.SuspendLayout();
    this.tipPanel.SuspendLayout();
    this.SuspendLayout();
    // 
    // ContainerPanel
    // 
    this.ContainerPanel.Controls.Add(this.tipPanel);
    this.ContainerPanel.Controls.Add(this.closeButton);
    this.ContainerPanel.Controls.Add(this.dontShowCheckBox);
    this.ContainerPanel.Size = new System.Drawing.Size(400, 292);
    this.toolTip.SetToolTip(this.ContainerPanel, string.Empty);
    // 
    // dontShowCheckBox
    // 
    this.dontShowCheckBox.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
    this.dontShowCheckBox.Checked = false;
    this.dontShowCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
    this.dontShowCheckBox.Location = new System.Drawing.Point(6, 266);
    this.dontShowCheckBox.Name = StringDecryptor.DecryptString(-949702570);
    this.dontShowCheckBox.Pushed = false;
    this.dontShowCheckBox.Size = new System.Drawing.Size(151, 17);
    this.dontShowCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
    this.dontShowCheckBox.TabIndex = 1;
    this.dontShowCheckBox.Text = StringDecryptor.DecryptString(-949702588);
    this.dontShowCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.dontShowCheckBox.ThreeState = false;
    this.toolTip.SetToolTip(this.dontShowCheckBox, string.Empty);
    // 
    // closeButton
    // 
    this.closeButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
    this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.closeButton.Image = null;
    this.closeButton.Location = new System.Drawing.Point(315, 265);
    this.closeButton.Name = StringDecryptor.DecryptString(-949638976);
    this.closeButton.Size = new System.Drawing.Size(80, 22);
    this.closeButton.SkinPath = StringDecryptor.DecryptString(-949639332);
    this.closeButton.TabIndex = 2;
    this.closeButton.Text = StringDecryptor.DecryptString(-949644725);
    this.closeButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.toolTip.SetToolTip(this.closeButton, StringDecryptor.DecryptString(-949702617));
    // 
    // previousButton
    // 
    this.previousButton.BackColor = System.Drawing.Color.Transparent;
    this.previousButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
    this.previousButton.Image = ImageResources.GetBitmap04();
    this.previousButton.Location = new System.Drawing.Point(314, 11);
    this.previousButton.Name = StringDecryptor.DecryptString(-949638729);
    this.previousButton.Size = new System.Drawing.Size(33, 32);
    this.previousButton.SkinPath = "skins/default/button";
    this.previousButton.TabIndex = 0;
    this.previousButton.Text = StringDecryptor.DecryptString(-949677784);
    this.previousButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolTip.SetToolTip(this.previousButton, StringDecryptor.DecryptString(-949702625));
    this.previousButton.TransparentBackground = true;
    this.previousButton.Click += new System.EventHandler(this.HandlePreviousClick);
    // 
    // tipPanel
    // 
    this.tipPanel.BackgroundImage = ImageResources.GetBitmap39();
    this.tipPanel.Controls.Add(this.nextButton);
    this.tipPanel.Controls.Add(this.previousButton);
    this.tipPanel.Location = new System.Drawing.Point(0, 0);
    this.tipPanel.Name = StringDecryptor.DecryptString(-949702409);
    this.tipPanel.Size = new System.Drawing.Size(400, 260);
    this.tipPanel.TabIndex = 0;
    this.toolTip.SetToolTip(this.tipPanel, string.Empty);
    // 
    // nextButton
    // 
    this.nextButton.BackColor = System.Drawing.Color.Transparent;
    this.nextButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
    this.nextButton.Image = ImageResources.GetBitmap05();
    this.nextButton.Location = new System.Drawing.Point(354, 11);
    this.nextButton.Name = StringDecryptor.DecryptString(-949635477);
    this.nextButton.Size = new System.Drawing.Size(33, 32);
    this.nextButton.SkinPath = "skins/default/button";
    this.nextButton.TabIndex = 1;
    this.nextButton.Text = StringDecryptor.DecryptString(-949677784);
    this.nextButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolTip.SetToolTip(this.nextButton, StringDecryptor.DecryptString(-949702427));
    this.nextButton.TransparentBackground = true;
    this.nextButton.Click += new System.EventHandler(this.HandleNextClick);
    // 
    // TipsDialog
    // 
    this.AcceptButton = this.closeButton;
    this.CancelButton = this.closeButton;
    this.CanSize = false;
    this.ClientSize = new System.Drawing.Size(410, 324);
    this.Name = StringDecryptor.DecryptString(-949702439);
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    this.Text = StringDecryptor.DecryptString(-949702458);
    this.ContainerPanel.ResumeLayout(false);
    this.ContainerPanel.PerformLayout();
    this.tipPanel.ResumeLayout(false);
    this.tipPanel.PerformLayout();
    this.ResumeLayout(false);
  }
  #endregion
}
