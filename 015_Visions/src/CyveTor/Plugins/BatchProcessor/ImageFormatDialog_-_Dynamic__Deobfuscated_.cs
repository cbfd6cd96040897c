/*
 * A modal form in which the user picks a target image format, where the converted images go, and
 * whether the originals are replaced. Format choices are added to the combo box through
 * LoadFormats. The same-folder checkbox enables or disables the output-folder panel. OK and Cancel
 * set DialogResult and close the form, and the caller then reads the three public properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dranefen.General.Imaging;
using Dranefen.Global;
using Dranefen.GUI;

namespace Dranefen.BatchProcessor
{
    public class ImageFormatDialog : SkinnedForm
	{
		private IContainer components;
		private System.Windows.Forms.ComboBox cmbFormat;
		private System.Windows.Forms.Label lblConvertTo;
		private Dranefen.GUI.Button btnOK;
		private Dranefen.GUI.Button btnCancel;
		private Dranefen.GUI.CheckBox chkSameFolder;
		private System.Windows.Forms.Panel pnlOutputFolder;
		private System.Windows.Forms.TextBox tbOutputFolder;
		private Dranefen.GUI.Button btnBrowse;
		private System.Windows.Forms.Label lblFolder;
		private Dranefen.GUI.CheckBox chkDeleteOriginal;

		private void LoadFormats()
		{
			string[] imageFilesTitles = (string[])Extensions.GetSupportedImageFilesTitles();
			foreach (string title in imageFilesTitles)
			{
				// Each item holds its title and extensions, and SelectedFormat later looks up the
				// format by that title.
				cmbFormat.Items.Add(new ImageFormatObject(title, Extensions.GetFormatExtensions(title), (string[])Extensions.GetFormatExtensionsArray(title)));
			}
			// With no supported titles the list is empty, and selecting index 0 then throws.
			cmbFormat.SelectedIndex = 0;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void chkSameFolder_CheckedChanged(object sender, EventArgs e)
		{
			// OutputFolder reads this Enabled state, so the panel is enabled only when the
			// same-folder box is unchecked.
			pnlOutputFolder.Enabled = !chkSameFolder.Checked;
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = global::n.am("UwBlAGwAZQBjAHQAIABvAHUAdABwAHUAdAAgAGYAbwBsAGQAZQByACAAZgBvAHIAIAB0AGgAZQAgAGMAbwBuAHYAZQByAHQAZQBkACAAaQBtAGEAZwBlAHMA");
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The text changes only when the user confirms, so cancelling keeps the earlier
				// path.
				tbOutputFolder.Text = folderBrowserDialog.SelectedPath;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if ((disposing && components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lblConvertTo = new System.Windows.Forms.Label();
			cmbFormat = new System.Windows.Forms.ComboBox();
			btnOK = new Dranefen.GUI.Button();
			btnCancel = new Dranefen.GUI.Button();
			lblFolder = new System.Windows.Forms.Label();
			tbOutputFolder = new System.Windows.Forms.TextBox();
			btnBrowse = new Dranefen.GUI.Button();
			pnlOutputFolder = new System.Windows.Forms.Panel();
			chkSameFolder = new Dranefen.GUI.CheckBox();
			chkDeleteOriginal = new Dranefen.GUI.CheckBox();
			ContainerPanel.SuspendLayout();
			pnlOutputFolder.SuspendLayout();
			base.SuspendLayout();
			ContainerPanel.Controls.Add(chkDeleteOriginal);
			ContainerPanel.Controls.Add(chkSameFolder);
			ContainerPanel.Controls.Add(pnlOutputFolder);
			ContainerPanel.Controls.Add(cmbFormat);
			ContainerPanel.Controls.Add(btnCancel);
			ContainerPanel.Controls.Add(btnOK);
			ContainerPanel.Controls.Add(lblFolder);
			ContainerPanel.Controls.Add(lblConvertTo);
			ContainerPanel.Size = new System.Drawing.Size(401, 125);
			lblConvertTo.AutoSize = true;
			lblConvertTo.Location = new System.Drawing.Point(7, 8);
			lblConvertTo.Name = global::n.am("");
			lblConvertTo.Size = new System.Drawing.Size(66, 13);
			lblConvertTo.TabIndex = 1;
			lblConvertTo.Text = global::n.am("QwBvAG4AdgBlAHIAdAAgAHQAbwA6ACAA");
			cmbFormat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cmbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbFormat.FormattingEnabled = true;
			cmbFormat.Location = new System.Drawing.Point(68, 5);
			cmbFormat.Name = global::n.am("");
			cmbFormat.Size = new System.Drawing.Size(329, 21);
			cmbFormat.TabIndex = 0;
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.BaseColor = Color.FromArgb(20, 20, 20);
			btnOK.Image = null;
			btnOK.Location = new System.Drawing.Point(317, 100);
			btnOK.Name = global::n.am("YgB0AG4ATwBLAA==");
			btnOK.Size = new System.Drawing.Size(80, 22);
			btnOK.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			btnOK.TabIndex = 4;
			btnOK.Text = global::n.am("TwBLAA==");
			btnOK.TextAlign = ContentAlignment.MiddleCenter;
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.BaseColor = Color.FromArgb(20, 20, 20);
			btnCancel.Image = null;
			btnCancel.Location = new System.Drawing.Point(234, 100);
			btnCancel.Name = global::n.am("");
			btnCancel.Size = new System.Drawing.Size(80, 22);
			btnCancel.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			btnCancel.TabIndex = 5;
			btnCancel.Text = global::n.am("");
			btnCancel.TextAlign = ContentAlignment.MiddleCenter;
			btnCancel.Click += new EventHandler(btnCancel_Click);
			lblFolder.AutoSize = true;
			lblFolder.Location = new System.Drawing.Point(7, 36);
			lblFolder.Name = global::n.am("");
			lblFolder.Size = new System.Drawing.Size(41, 13);
			lblFolder.TabIndex = 1;
			lblFolder.Text = global::n.am("");
			tbOutputFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			tbOutputFolder.Location = new System.Drawing.Point(2, 3);
			tbOutputFolder.Name = global::n.am("dABiAE8AdQB0AHAAdQB0AEYAbwBsAGQAZQByAA==");
			tbOutputFolder.ReadOnly = true;
			tbOutputFolder.Size = new System.Drawing.Size(245, 20);
			tbOutputFolder.TabIndex = 0;
			btnBrowse.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnBrowse.BaseColor = Color.FromArgb(20, 20, 20);
			btnBrowse.Image = null;
			btnBrowse.Location = new System.Drawing.Point(250, 2);
			btnBrowse.Name = global::n.am("YgB0AG4AQgByAG8AdwBzAGUA");
			btnBrowse.Size = new System.Drawing.Size(80, 22);
			btnBrowse.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			btnBrowse.TabIndex = 1;
			btnBrowse.Text = global::n.am("QgByAG8AdwBzAGUALgAuAC4A");
			btnBrowse.TextAlign = ContentAlignment.MiddleCenter;
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
			pnlOutputFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			pnlOutputFolder.Controls.Add(tbOutputFolder);
			pnlOutputFolder.Controls.Add(btnBrowse);
			pnlOutputFolder.Enabled = false;
			pnlOutputFolder.Location = new System.Drawing.Point(67, 30);
			pnlOutputFolder.Name = global::n.am("");
			pnlOutputFolder.Size = new System.Drawing.Size(333, 30);
			pnlOutputFolder.TabIndex = 1;
			chkSameFolder.BaseColor = Color.FromArgb(20, 20, 20);
			chkSameFolder.Checked = true;
			chkSameFolder.CheckState = CheckState.Checked;
			chkSameFolder.Location = new System.Drawing.Point(69, 56);
			chkSameFolder.Name = global::n.am("YwBoAGsAUwBhAG0AZQBGAG8AbABkAGUAcgA=");
			chkSameFolder.Pushed = false;
			chkSameFolder.Size = new System.Drawing.Size(234, 17);
			chkSameFolder.SkinPath = global::n.am("");
			chkSameFolder.TabIndex = 2;
			chkSameFolder.Text = global::n.am("UwBhAHYAZQAgAGMAbwBuAHYAZQByAHQAZQBkACAAaQBtAGEAZwBlACgAcwApACAAaQBuACAAdABoAGUAIABzAGEAbQBlACAAZgBvAGwAZABlAHIA");
			chkSameFolder.TextAlign = ContentAlignment.MiddleLeft;
			chkSameFolder.ThreeState = false;
			chkSameFolder.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(chkSameFolder_CheckedChanged);
			chkDeleteOriginal.BaseColor = Color.FromArgb(20, 20, 20);
			chkDeleteOriginal.Checked = false;
			chkDeleteOriginal.CheckState = CheckState.Unchecked;
			chkDeleteOriginal.Location = new System.Drawing.Point(69, 74);
			chkDeleteOriginal.Name = global::n.am("");
			chkDeleteOriginal.Pushed = false;
			chkDeleteOriginal.Size = new System.Drawing.Size(282, 17);
			chkDeleteOriginal.SkinPath = global::n.am("");
			chkDeleteOriginal.TabIndex = 3;
			chkDeleteOriginal.Text = global::n.am("UgBlAHAAbABhAGMAZQAgAG8AcgBpAGcAaQBuAGEAbAAgAGkAbQBhAGcAZQAoAHMAKQAgAHcAaQB0AGgAIAB0AGgAZQAgAGMAbwBuAHYAZQByAHQAZQBkACAAaQBtAGEAZwBlACgAcwApAA==");
			chkDeleteOriginal.TextAlign = ContentAlignment.MiddleLeft;
			chkDeleteOriginal.ThreeState = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			CanSize = false;
			base.ClientSize = new System.Drawing.Size(411, 157);
			base.Name = global::n.am("");
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = global::n.am("QwBvAG4AdgBlAHIAdABpAG8AbgAgAFMAZQB0AHQAaQBuAGcAcwA=");
			ContainerPanel.ResumeLayout(false);
			ContainerPanel.PerformLayout();
			pnlOutputFolder.ResumeLayout(false);
			pnlOutputFolder.PerformLayout();
			base.ResumeLayout(false);
		}

		public ImageFormat SelectedFormat
		{
			get
			{
				// If nothing is selected, the cast yields null and this throws.
				return Extensions.SupportedImageFormats[(cmbFormat.SelectedItem as ImageFormatObject).Title];
			}
		}

		public string OutputFolder
		{
			get
			{
				// Null means "same folder". When the panel is enabled, the text can still be empty
				// if the user never browsed.
				return (!pnlOutputFolder.Enabled ? null : this.tbOutputFolder.Text);
			}
		}

		public bool DeleteOriginal
		{
			get
			{
				return chkDeleteOriginal.Checked;
			}
		}
	}
}
