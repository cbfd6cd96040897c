using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

partial class TagEditor {
  private System.ComponentModel.IContainer components = null;

  private Dranefen.GUI.IconButton imageTag;
  private System.Windows.Forms.Label tagLabel;
  private System.Windows.Forms.Panel tagControl;
  private Dranefen.GUI.Components.ToolTip toolTip;

  protected override void Dispose(bool disposing) {
    if (disposing && (components != null)) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent() {
    this.tagControl = new System.Windows.Forms.Panel();
    this.imageTag = new Dranefen.GUI.IconButton();
    this.tagLabel = new System.Windows.Forms.Label();
    this.toolTip = new Dranefen.GUI.Components.ToolTip();
    this.tagControl.SuspendLayout();
    this.SuspendLayout();
    // 
    // tagControl
    // 
    this.tagControl.AutoSize = true;
    this.tagControl.Controls.Add(this.imageTag);
    this.tagControl.Dock = System.Windows.Forms.DockStyle.Right;
    this.tagControl.Location = new System.Drawing.Point(223, 0);
    this.tagControl.Name = "tagControl";
    this.tagControl.Size = new System.Drawing.Size(27, 26);
    this.tagControl.TabIndex = 8;
    this.toolTip.SetToolTip(this.tagControl, null);
    // 
    // imageTag
    // 
    this.imageTag.BaseColor = System.Drawing.Color.Empty;
    this.imageTag.Image = ImageResources3.GetBitmap12();
    this.imageTag.ImageAlignment = System.Drawing.StringAlignment.Center;
    this.imageTag.Location = new System.Drawing.Point(0, 0);
    this.imageTag.Name = "skinnedButton1";
    this.imageTag.Size = new System.Drawing.Size(24, 24);
    this.imageTag.SkinPath = "skins/default/button";
    this.imageTag.TabIndex = 5;
    this.imageTag.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolTip.SetToolTip(this.imageTag, StringDecryptor.DecryptString(-949626545));
    this.imageTag.Click += new System.EventHandler(this.HandleClick);
    // 
    // tagLabel
    // 
    this.tagLabel.Dock = System.Windows.Forms.DockStyle.Fill;
    this.tagLabel.Location = new System.Drawing.Point(0, 0);
    this.tagLabel.Name = "tagLabel";
    this.tagLabel.Size = new System.Drawing.Size(223, 26);
    this.tagLabel.TabIndex = 0;
    this.tagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.toolTip.SetToolTip(this.tagLabel, null);
    // 
    // TagEditor
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.tagLabel);
    this.Controls.Add(this.tagControl);
    this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
    this.Name = "PhotoTag";
    this.Size = new System.Drawing.Size(250, 26);
    this.toolTip.SetToolTip(this, null);
    this.tagControl.ResumeLayout(false);
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
