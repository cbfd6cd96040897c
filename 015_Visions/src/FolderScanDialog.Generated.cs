/*
 * Lays out the scan progress dialog: right-aligned captions beside a path label that shortens long
 * paths with an ellipsis, a found-count label, a hidden warning label, an icon, and a Cancel
 * button whose DialogResult is Cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using Dranefen.General.Imaging;
using Dranefen.GUI;
partial class FolderScanDialog
{
    private System.ComponentModel.IContainer components;
    private Dranefen.GUI.Button cancelButton;
    private System.Windows.Forms.Label foundCaptionLabel;
    private System.Windows.Forms.Label scanningCaptionLabel;
    private System.Windows.Forms.Label foundCountLabel;
    private System.Windows.Forms.Label currentPathLabel;
    private System.Windows.Forms.Label warningLabel;

    private System.Windows.Forms.PictureBox iconPictureBox;
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.scanningCaptionLabel = new System.Windows.Forms.Label();
        this.foundCaptionLabel = new System.Windows.Forms.Label();
        this.cancelButton = new Dranefen.GUI.Button();
        this.currentPathLabel = new System.Windows.Forms.Label();
        this.foundCountLabel = new System.Windows.Forms.Label();
        this.warningLabel = new System.Windows.Forms.Label();
        this.iconPictureBox = new System.Windows.Forms.PictureBox();
        this.ContainerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.iconPictureBox).BeginInit();
        this.SuspendLayout();
        // 
        // ContainerPanel
        // 
        this.ContainerPanel.Controls.Add(this.iconPictureBox);
        this.ContainerPanel.Controls.Add(this.warningLabel);
        this.ContainerPanel.Controls.Add(this.cancelButton);
        this.ContainerPanel.Controls.Add(this.foundCaptionLabel);
        this.ContainerPanel.Controls.Add(this.foundCountLabel);
        this.ContainerPanel.Controls.Add(this.currentPathLabel);
        this.ContainerPanel.Controls.Add(this.scanningCaptionLabel);
        this.ContainerPanel.Size = new System.Drawing.Size(446, 55);
        // 
        // fbaop
        // 
        this.scanningCaptionLabel.Location = new System.Drawing.Point(34, 4);
        this.scanningCaptionLabel.Name = "fbaop";
        this.scanningCaptionLabel.Size = new System.Drawing.Size(84, 18);
        this.scanningCaptionLabel.TabIndex = 0;
        this.scanningCaptionLabel.Text = "Scanning";
        this.scanningCaptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // fbaoq
        // 
        this.foundCaptionLabel.Location = new System.Drawing.Point(34, 22);
        this.foundCaptionLabel.Name = "fbaoq";
        this.foundCaptionLabel.Size = new System.Drawing.Size(84, 13);
        this.foundCaptionLabel.TabIndex = 0;
        this.foundCaptionLabel.Text = "Found";
        this.foundCaptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // c0191
        // 
        this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancelButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Image = null;
        this.cancelButton.Location = new System.Drawing.Point(362, 29);
        this.cancelButton.Name = "c0191";
        this.cancelButton.Size = new System.Drawing.Size(80, 22);
        this.cancelButton.SkinPath = "Button.xml";
        this.cancelButton.TabIndex = 0;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // fbaos
        // 
        this.currentPathLabel.AutoEllipsis = true;
        this.currentPathLabel.Location = new System.Drawing.Point(116, 4);
        this.currentPathLabel.Name = "fbaos";
        this.currentPathLabel.Size = new System.Drawing.Size(323, 18);
        this.currentPathLabel.TabIndex = 0;
        this.currentPathLabel.Text = "fbaot";
        // 
        // fbaou
        // 
        this.foundCountLabel.Location = new System.Drawing.Point(116, 22);
        this.foundCountLabel.Name = "fbaou";
        this.foundCountLabel.Size = new System.Drawing.Size(84, 13);
        this.foundCountLabel.TabIndex = 0;
        this.foundCountLabel.Text = "0";
        // 
        // fbaov
        // 
        this.warningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.warningLabel.ForeColor = System.Drawing.Color.DodgerBlue;
        this.warningLabel.Location = new System.Drawing.Point(116, 39);
        this.warningLabel.Name = "fbaov";
        this.warningLabel.Size = new System.Drawing.Size(240, 13);
        this.warningLabel.TabIndex = 1;
        this.warningLabel.Text = "label3";
        this.warningLabel.Visible = false;
        // 
        // fbaow
        // 
        this.iconPictureBox.Image = global::ImageResources.GetBitmap29();
        this.iconPictureBox.Location = new System.Drawing.Point(4, 2);
        this.iconPictureBox.Name = "fbaow";
        this.iconPictureBox.Size = new System.Drawing.Size(32, 35);
        this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.iconPictureBox.TabIndex = 2;
        this.iconPictureBox.TabStop = false;
        // 
        // foiqb
        // 
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(456, 87);
        this.Cursor = System.Windows.Forms.Cursors.AppStarting;
        this.Name = "foiqb";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "foiqc";

        this.ContainerPanel.ResumeLayout(false);
        this.ContainerPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.iconPictureBox).EndInit();
        this.ResumeLayout(false);

    }
    #endregion
}
