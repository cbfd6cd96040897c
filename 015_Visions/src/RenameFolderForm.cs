using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using Dranefen.GUI;

/// <summary>
/// Dialog box used for renaming folders in the folder tree of Visions.
/// </summary>
internal sealed class FolderRenameForm : SkinnedForm
{
    /// <summary>
    /// The node representing the folder (in the tree).
    /// </summary>
    private FolderTreeNode _folder;

    /// <summary>
    /// The disk folder represented by the node.
    /// </summary>
    private DirectoryInfo _diFolder;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// The cancel button for doing nothing.
    /// </summary>
    private Dranefen.GUI.Button btnCancel;

    /// <summary>
    /// The text box where the name of the directory is.
    /// </summary>
    private System.Windows.Forms.TextBox txtName;

    /// <summary>
    /// The button used for doing the actual folder renaming on disk.
    /// </summary>
    private Dranefen.GUI.Button btnRename;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="Folder"></param>
    public FolderRenameForm(FolderTreeNode Folder)
    {
        InitializeComponent();
        // Must be set before the text box is filled, since setting its text raises TextChanged,
        // whose handler reads this node.
        this._folder = Folder;
        // Shows only the last segment of the folder's path, so the user edits just the name and
        // not the parent path.
        this.txtName.Text = new DirectoryInfo(Folder.LogicalNode.Path).Name;
    }

    /// <summary>
    /// Method returning the folder node (in the tree).
    /// </summary>
    /// <returns></returns>
    public FolderTreeNode GetNode()
    {
        return this._folder;
    }

    /// <summary>
    /// Method returning the directory info reference (to the folder on disk).
    /// </summary>
    /// <returns></returns>
    public DirectoryInfo GetDirectory()
    {
        // Stays null unless the Rename button moved the folder on disk; after Cancel or a failed
        // move there is no new directory.
        return this._diFolder;
    }

    /// <summary>
    /// Event handler which raises when the text in the folder name text box does change.
    /// </summary>
    /// <param name="sender">The sender of the event (objects that sends the event).</param>
    /// <param name="e">Event parameters.</param>
    private void txtName_TextChanged(object sender, EventArgs e)
    {
        // Compares with the node's display text, not the disk name. Rename stays disabled until
        // the typed name differs from it.
        this.btnRename.Enabled = !this.txtName.Text.Equals(this._folder.Text);
    }

    /// <summary>
    /// Dispose method.
    /// </summary>
    /// <param name="disposing">Whether to dispose the object.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnCancel = new Dranefen.GUI.Button();
        this.btnRename = new Dranefen.GUI.Button();
        this.txtName = new System.Windows.Forms.TextBox();
        this.ContainerPanel.SuspendLayout();
        this.SuspendLayout();
        this.ContainerPanel.Controls.Add(this.txtName);
        this.ContainerPanel.Controls.Add(this.btnRename);
        this.ContainerPanel.Controls.Add(this.btnCancel);
        this.ContainerPanel.Size = new System.Drawing.Size(323, 61);
        //
        // btnCancel
        //
        this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(((System.Byte)(20)), ((System.Byte)(20)), ((System.Byte)(20)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Image = null;
        this.btnCancel.Location = new System.Drawing.Point(154, 35);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 22);
        this.btnCancel.SkinPath = "SecondaryButton";
        this.btnCancel.TabIndex = 2;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.btnCancel.Click += new EventHandler(delegate(Object o, EventArgs a) { this.DialogResult = DialogResult.Cancel; this.Close(); });
        //
        // btnRename
        //
        this.btnRename.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnRename.BaseColor = System.Drawing.Color.FromArgb(((System.Byte)(20)), ((System.Byte)(20)), ((System.Byte)(20)));
        this.btnRename.Enabled = false;
        this.btnRename.Image = null;
        this.btnRename.Location = new System.Drawing.Point(236, 35);
        this.btnRename.Name = "btnRename";
        this.btnRename.Size = new System.Drawing.Size(80, 22);
        this.btnRename.SkinPath = "SecondaryButton";
        this.btnRename.TabIndex = 1;
        this.btnRename.Text = "Rename";
        this.btnRename.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.btnRename.Click += new EventHandler(delegate(Object o, EventArgs a) 
            {
                try
                {
                    DirectoryInfo oldDir = new DirectoryInfo(this._folder.LogicalNode.Path);
                    String toPath = Path.Combine(oldDir.Parent.FullName, this.txtName.Text);
                    Directory.Move(oldDir.FullName, toPath);
                    this._diFolder = new DirectoryInfo(toPath);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (Exception X)
                {
                    MsgBox.Show("There was an error renaming the folder. The error was: " + X.Message, "Error",
                         MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                }
            });

        //
        // txtName
        //
        this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txtName.Location = new System.Drawing.Point(7, 8);
        this.txtName.Name = "txtName";
        this.txtName.Size = new System.Drawing.Size(309, 20);
        this.txtName.TabIndex = 0;
        this.txtName.TextChanged += new EventHandler(txtName_TextChanged);
        //
        // FolderRenameForm
        //
        this.AcceptButton = this.btnRename;
        this.CancelButton = this.btnCancel;
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(333, 93);
        this.Name = "RenameFolderForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Rename Folder";
        this.ContainerPanel.ResumeLayout(false);
        this.ContainerPanel.PerformLayout();
        this.ResumeLayout(false);

    }
	#endregion
}
