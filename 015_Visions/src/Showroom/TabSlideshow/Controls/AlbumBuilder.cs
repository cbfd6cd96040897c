using System;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.GUI;

using Dranefen.Showroom.Albums;

/// <summary>
/// Panel that edits one album's title and description and manages its images. Edits stay in the
/// text boxes until Save writes them into the album. The Saved, Reverted and AlbumChanged events
/// report which of these steps happened.
/// </summary>
internal sealed class AlbumDetailsPanel : System.Windows.Forms.UserControl
{
	#region Events
	public delegate void AlbumChangedHandler(object sender, AlbumEventArgs e);
	private event EventHandler Saved;
	private event EventHandler Reverted;
	private event AlbumChangedHandler AlbumChanged;

	/// <summary>
	/// The events are private, so subscribers attach and detach only through these Add and Remove
	/// methods.
	/// </summary>
	public void AddSaved(EventHandler e){ this.Saved += e; }
	public void RemoveSaved(EventHandler e){ this.Saved -= e; }
	public void AddReverted(EventHandler e){ this.Reverted += e; }
	public void RemoveReverted(EventHandler e){ this.Reverted -= e; }
	public void AddAlbumChanged(AlbumChangedHandler e){ this.AlbumChanged += e; }
	public void RemoveAlbumChanged(AlbumChangedHandler e){ this.AlbumChanged -= e; }
	#endregion

	#region Fields
	/// <summary>
	/// The album being edited. It may be null, in which case Save, Cancel, the Images button and
	/// Remove all images return without doing anything.
	/// </summary>
	Album current;
	/// <summary>
	/// Set by any text change in either text box and cleared whenever the boxes are reloaded from
	/// the album or saved into it; HasUnsavedChanges reports it.
	/// </summary>
	bool changed = false;

	private System.ComponentModel.IContainer components = null;
	private Dranefen.GUI.Button btnReset;
	private Dranefen.GUI.Button btnSave;
	private System.Windows.Forms.TextBox txtName;
	private System.Windows.Forms.TextBox txtDescription;
	private System.Windows.Forms.Label lblName;
	private System.Windows.Forms.Label lblDescription;
	private Dranefen.GUI.Components.ToolTip toolTip;
	private Dranefen.GUI.Button btnImages;
	private System.Windows.Forms.ContextMenuStrip contextMenuImages;
	private System.Windows.Forms.ToolStripMenuItem mnuAddImages;
	private System.Windows.Forms.ToolStripMenuItem mnuRemoveAllImages;
	#endregion

	#region Album
	/// <summary>
	/// The panel's current album
	/// </summary>
	public Album GetAlbum() { return current; }

	public void SetAlbum(Album value)
	{ 
		// Setting the same album again does nothing. Otherwise the change handler moves from the
		// old album to the new one before the boxes reload, and AlbumChanged is raised last, even
		// when the new album is null.
		if (current != value)
		{
			unregister_current_events(current);
			current = value;
			register_current_events(current);
			update_content();
			InvokeAlbumChangedEvent(this, new AlbumEventArgs(value)); 
		} 
	}
	
	public bool HasUnsavedChanges() { return changed; }
	#endregion

	#region Methods
	/// <summary>
	/// With a null album the text boxes keep their previous text, and changed keeps its value.
	/// </summary>
	private void update_content()
	{
		if (current != null)
		{
			txtName.Text = current.Title;
			txtDescription.Text = current.Description;
		// This is cleared after the text is written because each Text assignment fires
		// TextChanged, which sets changed back to true through txtChange.
		changed = false;
		}
	}

	/// <summary>
	/// Runs from the add-images menu item. Each selected file whose filename the album already has
	/// is counted and skipped. Example: picking 5 files of which 2 are already present adds 3, so
	/// r1 is 3, r2 is 2, and the message joins both localized lines.
	/// </summary>
	private void btnAddImages_Click(object sender, EventArgs e)
	{
		int r1 = 0, r2 = 0;
		OpenFileDialog d = new OpenFileDialog();
	    d.Multiselect = true;
	    d.Filter = Dranefen.General.Imaging.Extensions.SupportedFormatsFilter;

		if (d.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			if (d.FileNames.Length > 0)
			{
				foreach (string filename in d.FileNames)
				{
					if (!current.Images.HasImageWithFilename(filename))
					{
						current.Images.AddNew(filename);
						r1++;							
					}
					else
						r2++;
				}

				{
					// r1 plus r2 equals the number of selected files, which is above zero here, so
					// at least one part of the message is filled.
					string msgText = string.Empty;
					if (r1 > 0) 
						msgText += string.Format(Language.String("Slideshow:AlbumBuilder.LblNewImagesInfo"), r1, this.GetAlbum().Title);
					if (r2 > 0) 
						msgText += string.Format(Language.String("Slideshow:AlbumBuilder.LblAlreadyInItsAlbum"), r2);

					MsgBox.Show(msgText, Language.String("Slideshow:AlbumBuilder.LblNewImages"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, this);
				}
			}
		}
		// The file dialog is disposed whether the user confirmed or cancelled.
		d.Dispose();
	}

	private void btnSave_Click(object sender, EventArgs e)
	{
		Save();
	}

	private void btnReset_Click(object sender, EventArgs e)
	{
		if (current == null) return;

		txtName.Text = current.Title;
		txtDescription.Text = current.Description;	
		// Cleared after reloading the text for the same TextChanged reason as in update_content.
		changed = false;
		InvokeRevertedEvent(this, System.EventArgs.Empty);
	}

	private void register_current_events(Album a)
	{
		if (a != null)
		{ 
			a.AddChangedEvent(new EventHandler(current_Changed)); 
		}
	}

	private void unregister_current_events(Album a)
	{
		if (a != null)
		{
			// A freshly created delegate still detaches the handler, because delegates compare
			// equal when they wrap the same method on the same instance.
			a.RemoveChangedEvent(new EventHandler(current_Changed));
		}
	}

	/// <summary>
	/// Runs when the album raises its changed event. Reloading the text boxes here discards any
	/// unsaved edits.
	/// </summary>
	private void current_Changed(object sender, System.EventArgs e)
	{ 
		txtName.Text = current.Title;
		txtDescription.Text = current.Description;
		changed = false;
	}

	private void InvokeSavedEvent(object sender, System.EventArgs e)
	{ if (this.Saved != null) this.Saved(sender, e); }

	private void InvokeRevertedEvent(object sender, System.EventArgs e)
	{ if (this.Reverted != null) this.Reverted(sender, e); }

	private void InvokeAlbumChangedEvent(object sender, AlbumEventArgs e)
	{ if (this.AlbumChanged != null) this.AlbumChanged(sender, e); }

	/// <summary>
	/// Also fires on text set by code, so callers that reload the boxes clear the flag afterwards.
	/// </summary>
	private void txtChange(object sender, EventArgs e){ changed = true; }

	/// <summary>
	/// Public so the owner can save without a click. Saved is raised only when an album is present.
	/// </summary>
	public void Save()
	{
		if (current != null)
		{
			current.SetMetaData(txtName.Text, txtDescription.Text);
			changed = false;
			InvokeSavedEvent(this, System.EventArgs.Empty);
		}
	}

	private void btnImages_Click(object sender, EventArgs e)
	{
		if (current == null) return;
		// The remove-all item is disabled for an album without images, so it cannot be chosen with
		// a count of zero.
		mnuRemoveAllImages.Enabled = current.Images.Count() > 0;
		Dranefen.GUI.General.OpenControlContextMenu(btnImages, contextMenuImages, 0f, 0f, 0f, -1f);
	}

	private void mnuRemoveAllImages_Click(object sender, EventArgs e)
	{
		if (current == null) return;

		// The count is read before Clear so that both the confirmation and the report show how
		// many images were removed.
		int count = current.Images.Count();
		if (MsgBox.Show("Do you really want to remove all " + count + " images from this album?", "Remove images", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation, this) == DialogResultType.Cancel)
			return;

		current.Images.Clear();
		MsgBox.Show(string.Format("{0} images have been removed.", count), "Remove all images", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, this);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.btnReset = new Dranefen.GUI.Button();
		this.btnSave = new Dranefen.GUI.Button();
		this.txtName = new System.Windows.Forms.TextBox();
		this.txtDescription = new System.Windows.Forms.TextBox();
		this.lblName = new System.Windows.Forms.Label();
		this.lblDescription = new System.Windows.Forms.Label();
		this.toolTip = new Dranefen.GUI.Components.ToolTip();
		this.btnImages = new Dranefen.GUI.Button();
		this.contextMenuImages = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.mnuAddImages = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuRemoveAllImages = new System.Windows.Forms.ToolStripMenuItem();
		this.contextMenuImages.SuspendLayout();
		this.SuspendLayout();
		// 
		// btnReset
		// 
		this.btnReset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.btnReset.Image = null;
		this.btnReset.Location = new System.Drawing.Point(130, 138);
		this.btnReset.Name = "btnReset";
		this.btnReset.Size = new System.Drawing.Size(64, 22);
		this.btnReset.SkinPath = "Controls\\Button";
		this.btnReset.TabIndex = 4;
		this.btnReset.Text = "Cancel";
		this.btnReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.toolTip.SetToolTip(this.btnReset, "Discard the changes");
		this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
		// 
		// btnSave
		// 
		this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.btnSave.Image = null;
		this.btnSave.Location = new System.Drawing.Point(196, 138);
		this.btnSave.Name = "btnSave";
		this.btnSave.Size = new System.Drawing.Size(64, 22);
		this.btnSave.SkinPath = "Controls\\Button";
		this.btnSave.TabIndex = 3;
		this.btnSave.Text = "Save";
		this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.toolTip.SetToolTip(this.btnSave, "Save the changes");
		this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
		// 
		// txtName
		// 
		this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.txtName.Location = new System.Drawing.Point(3, 17);
		this.txtName.Name = "txtName";
		this.txtName.Size = new System.Drawing.Size(257, 20);
		this.txtName.TabIndex = 0;
		this.toolTip.SetToolTip(this.txtName, string.Empty);
		this.txtName.TextChanged += new System.EventHandler(this.txtChange);
		// 
		// txtDescription
		// 
		this.txtDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.txtDescription.Location = new System.Drawing.Point(3, 57);
		this.txtDescription.Multiline = true;
		this.txtDescription.Name = "txtDescription";
		this.txtDescription.Size = new System.Drawing.Size(257, 75);
		this.txtDescription.TabIndex = 1;
		this.toolTip.SetToolTip(this.txtDescription, string.Empty);
		this.txtDescription.TextChanged += new System.EventHandler(this.txtChange);
		// 
		// lblName
		// 
		this.lblName.AutoSize = true;
		this.lblName.Location = new System.Drawing.Point(1, 1);
		this.lblName.Name = "lblName";
		this.lblName.Size = new System.Drawing.Size(27, 13);
		this.lblName.TabIndex = 5;
		this.lblName.Text = "Title";
		this.toolTip.SetToolTip(this.lblName, string.Empty);
		// 
		// lblDescription
		// 
		this.lblDescription.AutoSize = true;
		this.lblDescription.Location = new System.Drawing.Point(1, 41);
		this.lblDescription.Name = "lblDescription";
		this.lblDescription.Size = new System.Drawing.Size(60, 13);
		this.lblDescription.TabIndex = 6;
		this.lblDescription.Text = "Description";
		this.toolTip.SetToolTip(this.lblDescription, string.Empty);
		// 
		// btnImages
		// 
		this.btnImages.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.btnImages.Image = null;
		this.btnImages.Location = new System.Drawing.Point(3, 138);
		this.btnImages.Name = "btnImages";
		this.btnImages.Size = new System.Drawing.Size(81, 22);
		this.btnImages.SkinPath = "Controls\\Button";
		this.btnImages.TabIndex = 2;
		this.btnImages.Text = "Images";
		this.btnImages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.toolTip.SetToolTip(this.btnImages, "Manage the images of the album");
		this.btnImages.Click += new System.EventHandler(this.btnImages_Click);
		// 
		// contextMenuImages
		// 
		this.contextMenuImages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuAddImages,
			this.mnuRemoveAllImages});
		this.contextMenuImages.Name = "contextMenuImages";
		this.contextMenuImages.Size = new System.Drawing.Size(100, 48);
		this.toolTip.SetToolTip(this.contextMenuImages, string.Empty);
		// 
		// mnuAddImages
		// 
		this.mnuAddImages.Image = ButtonIcons.GetAddIcon();
		this.mnuAddImages.Name = "mnuAddImages";
		this.mnuAddImages.Size = new System.Drawing.Size(99, 22);
		this.mnuAddImages.Text = Language.String("Slideshow:AlbumBuilder.LblNewImages");
		this.mnuAddImages.Click += new System.EventHandler(this.btnAddImages_Click);
		// 
		// mnuRemoveAllImages
		// 
		this.mnuRemoveAllImages.Image = ButtonIcons.GetRemoveIcon();
		this.mnuRemoveAllImages.Name = "mnuRemoveAllImages";
		this.mnuRemoveAllImages.Size = new System.Drawing.Size(99, 22);
		this.mnuRemoveAllImages.Text = "Remove all images";
		this.mnuRemoveAllImages.Click += new System.EventHandler(this.mnuRemoveAllImages_Click);
		// 
		// AlbumDetailsPanel
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.txtName);
		this.Controls.Add(this.btnReset);
		this.Controls.Add(this.btnImages);
		this.Controls.Add(this.btnSave);
		this.Controls.Add(this.txtDescription);
		this.Controls.Add(this.lblName);
		this.Controls.Add(this.lblDescription);
		this.Name = "AlbumDetailsPanel";
		this.Size = new System.Drawing.Size(263, 162);
		this.toolTip.SetToolTip(this, string.Empty);
		this.contextMenuImages.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion
}

/// <summary>
/// Dialog that asks for a folder path. Typing schedules a delayed check that the directory exists,
/// and OK stays disabled until that check succeeds. GetFolderName returns the text only after OK.
/// </summary>
internal sealed class FolderNameDialog : SkinnedForm
{
	#region Fields
	private System.ComponentModel.IContainer components = null;
	private Dranefen.GUI.Button btnCancel;
	private System.Windows.Forms.TextBox txtPath;
	private Dranefen.GUI.Button btnOk;
	private System.Windows.Forms.Label lblCheckDir;

	/// <summary>
	/// Written by the idle callback and read by setErrMsg once the callback has invoked it.
	/// </summary>
	bool pathExists = false;
	Dranefen.General.OnIdleCommand idleVerifyPath;
	string path = string.Empty;
	#endregion

	#region Constructors
	public FolderNameDialog()
	{
		InitializeComponent();
	}
	#endregion

	#region Methods
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		// Stopping the idle command means no further check is started for a disposed dialog.
		if (idleVerifyPath != null)
			idleVerifyPath.Stop();
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.btnCancel = new Dranefen.GUI.Button();
		this.btnOk = new Dranefen.GUI.Button();
		this.txtPath = new System.Windows.Forms.TextBox();
		this.lblCheckDir = new System.Windows.Forms.Label();
		this.ContainerPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// ContainerPanel
		// 
		this.ContainerPanel.Controls.Add(this.lblCheckDir);
		this.ContainerPanel.Controls.Add(this.txtPath);
		this.ContainerPanel.Controls.Add(this.btnOk);
		this.ContainerPanel.Controls.Add(this.btnCancel);
		this.ContainerPanel.Size = new System.Drawing.Size(331, 61);
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Image = null;
		this.btnCancel.Location = new System.Drawing.Point(162, 35);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(80, 22);
		this.btnCancel.SkinPath = "Controls\\Button";
		this.btnCancel.TabIndex = 2;
		this.btnCancel.Text = "Cancel";
		this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		// 
		// btnOk
		// 
		this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.btnOk.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
		this.btnOk.Enabled = false;
		this.btnOk.Image = null;
		this.btnOk.Location = new System.Drawing.Point(244, 35);
		this.btnOk.Name = "btnOk";
		this.btnOk.Size = new System.Drawing.Size(80, 22);
		this.btnOk.SkinPath = "Controls\\Button";
		this.btnOk.TabIndex = 1;
		this.btnOk.Text = Language.String("Slideshow:AlbumBuilder.LblNewImages");
		this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		// 
		// txtPath
		// 
		this.txtPath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.txtPath.Location = new System.Drawing.Point(7, 8);
		this.txtPath.Name = "txtPath";
		this.txtPath.Size = new System.Drawing.Size(317, 20);
		this.txtPath.TabIndex = 0;
		this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
		// 
		// lblCheckDir
		// 
		this.lblCheckDir.AutoSize = true;
		this.lblCheckDir.Location = new System.Drawing.Point(6, 38);
		this.lblCheckDir.Name = "lblCheckDir";
		this.lblCheckDir.Size = new System.Drawing.Size(151, 13);
		this.lblCheckDir.TabIndex = 3;
		this.lblCheckDir.Text = "Checking the directory...";
		this.lblCheckDir.Visible = false;
		// 
		// FolderNameDialog
		// 
		this.AcceptButton = this.btnOk;
		this.CancelButton = this.btnCancel;
		this.CanSize = false;
		this.ClientSize = new System.Drawing.Size(341, 93);
		this.Name = "FolderNameDialog";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "Folder";
		this.ContainerPanel.ResumeLayout(false);
		this.ContainerPanel.PerformLayout();
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Returns an empty string unless OK was clicked.
	/// </summary>
	public string GetFolderName() { return path; }

	private void btnCancel_Click(object sender, EventArgs e)
	{
		DialogResult = System.Windows.Forms.DialogResult.Cancel;
		Close();
	}

	private void btnOk_Click(object sender, EventArgs e)
	{
		DialogResult = System.Windows.Forms.DialogResult.OK;
		path = txtPath.Text;
		Close();
	}

	private void txtPath_TextChanged(object sender, EventArgs e)
	{
		// verify if the directory exists but this is lazy to prevent slow ui
		if (idleVerifyPath == null) //set the idle method if it hasnt been set yet
		{				
			// The idle command is created on the first text change and reused for every later one.
			idleVerifyPath = new Dranefen.General.OnIdleCommand(300); 
			idleVerifyPath.Idle += 
				new EventHandler( delegate(object sender2, EventArgs e2)
				{
					try
					{
						pathExists = System.IO.Directory.Exists(txtPath.Text);
						// The result reaches the controls through setErrMsg via InvokeMethod,
						// rather than being set from inside the idle callback.
						Dranefen.General.InvokeManager.Generic.InvokeMethod(this, new Dranefen.General.InvokeHandler(setErrMsg));
					}
					catch (Exception ex)
					{
						MsgBox.Show(ex.Message, Language.String("Slideshow:Dialogs.CaptionError"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, this);
					}
				});
		}
		// disable ok button until the directory check has been done
		// and mark the label visible to show the control status
		btnOk.Enabled = false; 
		lblCheckDir.Visible = true;
		// and finally...
		idleVerifyPath.Touch();
	}
	
	/// <summary>
	/// Runs after each check. A missing directory keeps OK disabled, and the checking label is
	/// hidden in either case.
	/// </summary>
	private void setErrMsg()
	{
		btnOk.Enabled = pathExists;
		lblCheckDir.Visible = false;	
	}
	#endregion
}
