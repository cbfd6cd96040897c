/*
 * Shows one suggested folder as a bold link with the folder's last path segment above a small gray
 * label with the full path. Clicking the link raises FolderClicked with the full path kept from
 * construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Dranefen.IO;
using Dranefen.GUI.Properties;

using LinkLabel = System.Windows.Forms.LinkLabel;
using LinkLabelLinkClickedEventArgs = System.Windows.Forms.LinkLabelLinkClickedEventArgs;
using Timer = System.Threading.Timer;
using Padding = System.Windows.Forms.Padding;

namespace Dranefen.GUI.Controls
{
	public class FolderSuggestResultControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private LinkLabel linkLabel;
		private Label label;

		public event EventHandler<FolderSuggestEventArgs> FolderClicked;

		private string mFolder;

		public FolderSuggestResultControl(string folder)
		{
			InitializeComponent();
			// A path ending in a separator, such as "C:\\Docs\\", gives an empty name. A null
			// folder makes name.Length throw.
			string name = Path.GetFileName(folder);
			linkLabel.Text = name;
			label.Text = folder;
			// The link area covers the whole name, so all of the link text is clickable.
			linkLabel.LinkArea = new LinkArea(0, name.Length);
			mFolder = folder;
		}

		#region Dispose & Designer Specific
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.linkLabel = new System.Windows.Forms.LinkLabel();
			this.label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// linkLabel
			// 
			this.linkLabel.AutoEllipsis = true;
			this.linkLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.linkLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(136)))), ((int)(((byte)(204)))));
			this.linkLabel.Location = new System.Drawing.Point(0, 0);
			this.linkLabel.Name = "linkLabel";
			this.linkLabel.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
			this.linkLabel.Size = new System.Drawing.Size(200, 18);
			this.linkLabel.TabIndex = 0;
			this.linkLabel.TabStop = true;
			this.linkLabel.Text = "linkLabel";
			this.linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(136)))), ((int)(((byte)(204)))));
			this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// label
			// 
			this.label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label.Font = new System.Drawing.Font("Segoe UI", 7F);
			this.label.ForeColor = System.Drawing.Color.DarkGray;
			this.label.Location = new System.Drawing.Point(0, 18);
			this.label.Name = "label";
			this.label.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
			this.label.Size = new System.Drawing.Size(200, 14);
			this.label.TabIndex = 1;
			this.label.Text = "label";
			// 
			// FolderSuggestResultControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label);
			this.Controls.Add(this.linkLabel);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.Name = "FolderSuggestResultControl";
			this.Size = new System.Drawing.Size(200, 32);
			this.ResumeLayout(false);
		}
		#endregion

		protected void OnFolderClicked(object sender, FolderSuggestEventArgs e)
		{
			// Without this check, raising the event with no subscribers would throw.
			if (FolderClicked != null)
			{
				FolderClicked(sender, e);
			}
		}

		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The sender is this control rather than the inner link label.
			OnFolderClicked(this, new FolderSuggestEventArgs(mFolder));
		}

		#region Public Properties

		public string Folder
		{
			get { return mFolder; }
		}

		/// <summary>
		/// Only the link's font changes; the path label keeps its own font.
		/// </summary>
		public Font LinkFont
		{
			get { return linkLabel.Font; }
			set { linkLabel.Font = value; }
		}

		#endregion
	}
}
