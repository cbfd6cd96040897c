/*
 * Dialog that collects an export image format, an output folder choice and an
 * open-folder-afterwards flag. The format list is filled from Extensions when the form is built.
 * After the dialog closes with OK, callers read the choices through GetSelectedFormat,
 * GetFolderPath and IsExtraOptionChecked. The custom folder panel is enabled only while the
 * default-folder box is unchecked, and GetFolderPath reads that enabled state rather than the
 * checkbox.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.GUI;
using Dranefen.GUI.CustomPanels;
using Dranefen.GUI.Generic;
using Dranefen.GUI.CircularBar;
using Dranefen.General.Imaging;
using Dranefen.Global;

#endregion

public sealed class ImageExportForm : SkinnedForm
{
    System.ComponentModel.IContainer components;
    private System.Windows.Forms.ComboBox cboFormat;
    private System.Windows.Forms.Label lblFormat;
    private Dranefen.GUI.Button btnOK;

    private Dranefen.GUI.Button btnCancel;
    private Dranefen.GUI.CheckBox chkDefaultFold;
    private System.Windows.Forms.Panel pnlCustomFolder;
    private System.Windows.Forms.TextBox txtFolder;
    private Dranefen.GUI.Button btnFolderBrowser;
    private System.Windows.Forms.Label lblFolder;
    private Dranefen.GUI.CheckBox chkOpenWith;

    public ImageExportForm()
    {
        InitializeComponent();
        InitializeImageFormats();
    }

    private void InitializeImageFormats()
    {
        string[] formats = Extensions.GetSupportedImageFilesTitles();

        foreach (string s in formats)
        {
            this.cboFormat.Items.Add(new ImageFormatObject(s, Extensions.GetFormatExtensions(s), Extensions.GetFormatExtensionsArray(s)));
        }
        // Selecting the first entry gives GetSelectedFormat an item to read from the start. If no
        // format titles were returned, setting index 0 on the empty combo box throws.
        this.cboFormat.SelectedIndex = 0;
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    public ImageFormat GetSelectedFormat()
    {
        // The item's Title is used as the key because the combo items were built from the same
        // titles that key SupportedImageFormats.
        return Extensions.SupportedImageFormats[(this.cboFormat.SelectedItem as ImageFormatObject).Title];
    }

    private void chkDefaultFold_CheckedChanged(object sender, EventArgs e)
    {
        // Checked means the default folder is used, so the custom folder controls are disabled.
        // The designer starts the box checked and the panel disabled to match.
        this.pnlCustomFolder.Enabled =  !this.chkDefaultFold.Checked;
    }

    public string GetFolderPath()
    {
        // Null means the default folder is used. Otherwise the text is returned as is: the box is
        // read-only and set only by Browse, so it is empty if nothing was picked.
        if(!this.pnlCustomFolder.Enabled)
            return null;
        return this.txtFolder.Text;
    }

    public bool IsExtraOptionChecked()
    {
        return this.chkOpenWith.Checked;
    }

    #region Component Designer generated code

    protected override void Dispose( bool disposing )
    {
        if (disposing)     
        if (this.components != null) 
            this.components.Dispose();
        base.Dispose( disposing );
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.lblFormat = new System.Windows.Forms.Label();
        this.cboFormat = new System.Windows.Forms.ComboBox();
        this.btnOK = new Dranefen.GUI.Button();
        this.btnCancel = new Dranefen.GUI.Button();
        this.lblFolder = new System.Windows.Forms.Label();
        this.txtFolder = new System.Windows.Forms.TextBox();
        this.btnFolderBrowser = new Dranefen.GUI.Button();
        this.pnlCustomFolder = new System.Windows.Forms.Panel();
        this.chkDefaultFold = new Dranefen.GUI.CheckBox();
        this.chkOpenWith = new Dranefen.GUI.CheckBox();
        this.ContainerPanel.SuspendLayout();
        this.pnlCustomFolder.SuspendLayout();
        this.SuspendLayout();
        // 
        // ContainerPanel
        // 
        this.ContainerPanel.Controls.Add(this.chkOpenWith);
        this.ContainerPanel.Controls.Add(this.chkDefaultFold);
        this.ContainerPanel.Controls.Add(this.pnlCustomFolder);
        this.ContainerPanel.Controls.Add(this.cboFormat);
        this.ContainerPanel.Controls.Add(this.btnCancel);
        this.ContainerPanel.Controls.Add(this.btnOK);
        this.ContainerPanel.Controls.Add(this.lblFolder);
        this.ContainerPanel.Controls.Add(this.lblFormat);
        this.ContainerPanel.Size = new System.Drawing.Size(401, 125);
        // 
        // lblFormat
        // 
        this.lblFormat.AutoSize = true;
        this.lblFormat.Location = new System.Drawing.Point(7, 8);
        this.lblFormat.Name = "lblFormat";
        this.lblFormat.Size = new System.Drawing.Size(66, 13);
        this.lblFormat.TabIndex = 1;
        this.lblFormat.Text = "Image format";
        // 
        // cboFormat
        // 
        this.cboFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboFormat.FormattingEnabled = true;
        this.cboFormat.Location = new System.Drawing.Point(68, 5);
        this.cboFormat.Name = "cboFormat";
        this.cboFormat.Size = new System.Drawing.Size(329, 21);
        this.cboFormat.TabIndex = 0;
        // 
        // btnOK
        // 
        this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOK.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.btnOK.Image = null;
        this.btnOK.Location = new System.Drawing.Point(317, 100);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(80, 22);
        this.btnOK.SkinPath = "skin://button";
        this.btnOK.TabIndex = 4;
        this.btnOK.Text = "OK";
        this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.btnCancel.Image = null;
        this.btnCancel.Location = new System.Drawing.Point(234, 100);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 22);
        this.btnCancel.SkinPath = "skin://button";
        this.btnCancel.TabIndex = 5;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.btnCancel.Click += new System.EventHandler(delegate{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close ();
		});
        // 
        // lblFolder
        // 
        this.lblFolder.AutoSize = true;
        this.lblFolder.Location = new System.Drawing.Point(7, 36);
        this.lblFolder.Name = "lblFolder";
        this.lblFolder.Size = new System.Drawing.Size(41, 13);
        this.lblFolder.TabIndex = 1;
        this.lblFolder.Text = "Folder:";
        // 
        // txtFolder
        // 
        this.txtFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.txtFolder.Location = new System.Drawing.Point(2, 3);
        this.txtFolder.Name = "txtFolder";
        this.txtFolder.ReadOnly = true;
        this.txtFolder.Size = new System.Drawing.Size(245, 20);
        this.txtFolder.TabIndex = 0;
        // 
        // btnFolderBrowser
        // 
        this.btnFolderBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnFolderBrowser.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.btnFolderBrowser.Image = null;
        this.btnFolderBrowser.Location = new System.Drawing.Point(250, 2);
        this.btnFolderBrowser.Name = "btnFolderBrowser";
        this.btnFolderBrowser.Size = new System.Drawing.Size(80, 22);
        this.btnFolderBrowser.SkinPath = "skin://button";
        this.btnFolderBrowser.TabIndex = 1;
        this.btnFolderBrowser.Text = "Browse";
        this.btnFolderBrowser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.btnFolderBrowser.Click += new System.EventHandler(delegate{
				FolderBrowserDialog fb = new FolderBrowserDialog();
				fb.Description = "Choose output folder for images";
				DialogResult dr = fb.ShowDialog(this);
				if(dr == DialogResult.OK)
					this.txtFolder.Text = fb.SelectedPath;
		});
        // 
        // pnlCustomFolder
        // 
        this.pnlCustomFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.pnlCustomFolder.Controls.Add(this.txtFolder);
        this.pnlCustomFolder.Controls.Add(this.btnFolderBrowser);
        this.pnlCustomFolder.Enabled = false;
        this.pnlCustomFolder.Location = new System.Drawing.Point(67, 30);
        this.pnlCustomFolder.Name = "pnlCustomFolder";
        this.pnlCustomFolder.Size = new System.Drawing.Size(333, 30);
        this.pnlCustomFolder.TabIndex = 1;
        // 
        // chkDefaultFold
        // 
        this.chkDefaultFold.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.chkDefaultFold.Checked = true;
        this.chkDefaultFold.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkDefaultFold.Location = new System.Drawing.Point(69, 56);
        this.chkDefaultFold.Name = "chkDefaultFold";
        this.chkDefaultFold.Pushed = false;
        this.chkDefaultFold.Size = new System.Drawing.Size(234, 17);
        this.chkDefaultFold.SkinPath = "skin://checkbox";
        this.chkDefaultFold.TabIndex = 2;
        this.chkDefaultFold.Text = "Use default folder (configured in Plugins dialog)";
        this.chkDefaultFold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.chkDefaultFold.ThreeState = false;
        this.chkDefaultFold.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.chkDefaultFold_CheckedChanged);
        // 
        // chkOpenWith
        // 
        this.chkOpenWith.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.chkOpenWith.Checked = false;
        this.chkOpenWith.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.chkOpenWith.Location = new System.Drawing.Point(69, 74);
        this.chkOpenWith.Name = "chkOpenWith";
        this.chkOpenWith.Pushed = false;
        this.chkOpenWith.Size = new System.Drawing.Size(282, 17);
        this.chkOpenWith.SkinPath = "skin://checkbox";
        this.chkOpenWith.TabIndex = 3;
        this.chkOpenWith.Text = "Open folder after images are successfully exported";
        this.chkOpenWith.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.chkOpenWith.ThreeState = false;
        // 
        // ConfigureOutputForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(411, 157);
        this.Name = "ConfigureOutputForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Configure Output";
        this.ContainerPanel.ResumeLayout(false);
        this.ContainerPanel.PerformLayout();
        this.pnlCustomFolder.ResumeLayout(false);
        this.pnlCustomFolder.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion

}
