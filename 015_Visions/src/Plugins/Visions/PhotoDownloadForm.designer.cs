using System;
using System.Windows.Forms;
using System.Drawing;
using Dranefen.FlickrServices;

sealed partial class PhotoDownloadForm
{
    System.ComponentModel.IContainer components;
    Dranefen.GUI.Button buttonOK;
    Dranefen.GUI.ProgressBar progressBarUploading;
    Dranefen.GUI.SimplePanel panelContainer;
    Panel panelLog;
    FlowLayoutPanel uploadView;
    Panel panelCaption;
    Label labelLocation;
    Label labelHeading;

    private void InitializeComponent()
    {
        this.buttonOK = new Dranefen.GUI.Button();
        this.progressBarUploading = new Dranefen.GUI.ProgressBar();
        this.panelContainer = new Dranefen.GUI.SimplePanel();
        this.uploadView = new System.Windows.Forms.FlowLayoutPanel();
        this.panelLog = new System.Windows.Forms.Panel();
        this.panelCaption = new System.Windows.Forms.Panel();
        this.labelLocation = new System.Windows.Forms.Label();
        this.labelHeading = new System.Windows.Forms.Label();
        this.ContainerPanel.SuspendLayout();
        this.panelContainer.SuspendLayout();
        this.panelLog.SuspendLayout();
        this.panelCaption.SuspendLayout();
        this.SuspendLayout();
        // 
        // ContainerPanel
        // 
        this.ContainerPanel.Controls.Add(this.panelContainer);
        this.ContainerPanel.Controls.Add(this.panelCaption);
        this.ContainerPanel.Controls.Add(this.panelLog);
        this.ContainerPanel.Size = new System.Drawing.Size(364, 215);
        // 
        // buttonOK
        // 
        this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonOK.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonOK.Image = ((System.Drawing.Image)(null));
        this.buttonOK.Location = new System.Drawing.Point(281, 5);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new System.Drawing.Size(80, 22);
        this.buttonOK.SkinPath = "Controls/Buttons/";
        this.buttonOK.TabIndex = 0;
        this.buttonOK.Text = "Cancel";
        this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.buttonOK.Click += new System.EventHandler(this.OK);
        //
        // progressBarUploading
        // 
        this.progressBarUploading.Anchor =  ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        this.progressBarUploading.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.progressBarUploading.Location = new System.Drawing.Point(4, 8);
        this.progressBarUploading.Name = "progressBarUploading";
        this.progressBarUploading.ProgressWrap = Dranefen.GUI.TextureWrapMode.Tile;
        this.progressBarUploading.Pushed = false;
        this.progressBarUploading.Size = new System.Drawing.Size(274, 14);
        this.progressBarUploading.TabIndex = 3;
        this.progressBarUploading.TabStop = false;
        this.progressBarUploading.Text = "progressBarUploading";
        this.progressBarUploading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.progressBarUploading.TweenType = Dranefen.General.Tween.TweenType.Cubic;
        this.progressBarUploading.Value = 0;
        this.progressBarUploading.ValueFormat = "0 %";
        // 
        // panelContainer
        // 
        this.panelContainer.BottomBorderColor = System.Drawing.Color.Silver;
        this.panelContainer.Controls.Add(this.uploadView);
        this.panelContainer.DefaultBorderColor = System.Drawing.Color.Silver;
        this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelContainer.LeftBorderColor = System.Drawing.Color.Silver;
        this.panelContainer.Location = new System.Drawing.Point(0, 45);
        this.panelContainer.Name = "panelContainer";
        this.panelContainer.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
        this.panelContainer.RightBorderColor = System.Drawing.Color.Silver;
        this.panelContainer.Size = new System.Drawing.Size(364, 138);
        this.panelContainer.TabIndex = 0;
        this.panelContainer.TopBorderColor = System.Drawing.Color.Silver;
        //
        // uploadView
        // 
        this.uploadView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.uploadView.Location = new System.Drawing.Point(7, 6);
        this.uploadView.Name = "uploadView";
        this.uploadView.Size = new System.Drawing.Size(350, 127);
        this.uploadView.TabIndex = 0;
        // 
        // panelLog
        // 
        this.panelLog.BackColor = System.Drawing.Color.WhiteSmoke;
        this.panelLog.Controls.Add(this.buttonOK);
        this.panelLog.Controls.Add(this.progressBarUploading);
        this.panelLog.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelLog.Location = new System.Drawing.Point(0, 183);
        this.panelLog.Name = "panelLog";
        this.panelLog.Size = new System.Drawing.Size(364, 32);
        this.panelLog.TabIndex = 5;
        // 
        // panelCaption
        // 
        this.panelCaption.Controls.Add(this.labelLocation);
        this.panelCaption.Controls.Add(this.labelHeading);
        this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelCaption.Location = new System.Drawing.Point(0, 0);
        this.panelCaption.Name = "panelCaption";
        this.panelCaption.Size = new System.Drawing.Size(364, 45);
        this.panelCaption.TabIndex = 6;
        //
        // labelLocation
        // 
        this.labelLocation.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.labelLocation.Location = new System.Drawing.Point(0, 24);
        this.labelLocation.Name = "labelLocation";
        this.labelLocation.Size = new System.Drawing.Size(364, 21);
        this.labelLocation.TabIndex = 2;
        this.labelLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelHeading
        // 
        this.labelHeading.Dock = System.Windows.Forms.DockStyle.Top;
        this.labelHeading.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.labelHeading.Location = new System.Drawing.Point(0, 0);
        this.labelHeading.Name = "labelHeading";
        this.labelHeading.Size = new System.Drawing.Size(364, 24);
        this.labelHeading.TabIndex = 1;
        this.labelHeading.Text = "Uploading...";
        this.labelHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // PhotoDownloadForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonOK;
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(374, 247);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PhotoDownloadForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Visions: Flickr Uploader";
        this.ContainerPanel.ResumeLayout(false);
        this.panelContainer.ResumeLayout(false);
        this.panelLog.ResumeLayout(false);
        this.panelLog.PerformLayout();
        this.panelCaption.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
