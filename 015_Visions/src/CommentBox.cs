/*
 * A WinForms user control that shows one photo comment and lets the user add, edit, delete or
 * cancel changes to it through the session connector. InitForNewComment sets it up for a new
 * comment, and LoadComment sets it up from existing details; the parameterless constructor leaves
 * it disabled until one of these is called. SaveComment and DeleteComment call the connector, show
 * failures in a message box, and raise the saved or deleted handlers. CancelEdit puts back the
 * last loaded or saved text. mAdded records whether the comment is still only local, and
 * mDefComment holds the text that cancelling restores.
 */
using System.Windows.Forms;
using Dranefen.GUI;

[System.ComponentModel.ToolboxItem(false)]
internal sealed class CommentEditor : System.Windows.Forms.UserControl {
	public delegate void SavedHandler    (object sender, System.EventArgs e);
	public delegate void CancelledHandler(object sender, System.EventArgs e);
	public delegate void DeletedHandler  (object sender, System.EventArgs e);

	/// <summary>
	/// These are multicast delegates built by the Add and Remove methods below. Each one is null
	/// while no handler is attached, which is why the raising methods check for null.
	/// </summary>
	private SavedHandler     mSaved;
	private DeletedHandler   mDeleted;
	private CancelledHandler mCancelled;

	private string mPhotoID;
	private string mID;
	private string mDefComment;
	private string mAuthorName;
	/// <summary>
	/// Stays at MinValue until SetDate is called by one of the init paths or by a successful add.
	/// </summary>
	private System.DateTime mDateCreate = System.DateTime.MinValue;
	/// <summary>
	/// When true, DeleteComment first asks a Yes/No question, and a No answer aborts the delete.
	/// </summary>
	private bool mConfirmDelete = true;
	private bool mCanEdit;
	/// <summary>
	/// True while the comment exists only in this control. SaveComment then adds it instead of
	/// editing it, and DeleteComment skips the server call.
	/// </summary>
	private bool mAdded;

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label authorNameLabel;
	private System.Windows.Forms.Label dateCreateLabel;
	private System.Windows.Forms.TextBox textBox;
	private System.Windows.Forms.Panel contentPanel;
	private Dranefen.GUI.IconButton saveBtn;
	private Dranefen.GUI.IconButton deleteBtn;
	private Dranefen.GUI.IconButton cancelBtn;
	private System.Windows.Forms.Panel boxBigPanel;
	private Dranefen.GUI.Components.ToolTip toolTip1;


	public CommentEditor(string photo_id) {
		InitializeComponent();
		InitForNewComment(photo_id);
	}

	public CommentEditor(string photo_id,
					  string user, 
					  Dranefen.FlickrServices.CommentDetails commentDetails) {
		InitializeComponent();
		LoadComment(photo_id, user, commentDetails);
	}

	public CommentEditor() {
		InitializeComponent();
		
		// mCanEdit is still false at this point, so UpdateControlProps hides the button panel and
		// makes the text read-only.
		Enabled = false;
		UpdateControlProps();
	}


	public void AddSavedHandler(SavedHandler value) {
		mSaved = (SavedHandler) System.Delegate.Combine(mSaved, value);
	}

	public void RemoveSavedHandler(SavedHandler value) {
		mSaved = (SavedHandler) System.Delegate.Remove(mSaved, value);
	}
	
	public void AddDeletedHandler(DeletedHandler value) {
		mDeleted = (DeletedHandler) System.Delegate.Combine(mDeleted, value);
	}

	public void RemoveDeletedHandler(DeletedHandler value) {
		mDeleted = (DeletedHandler) System.Delegate.Remove(mDeleted, value);
	}
	
	public void AddCancelledHandler(CancelledHandler value) {
		mCancelled = (CancelledHandler) System.Delegate.Combine(mCancelled, value);
	}

	public void RemoveCancelledHandler(CancelledHandler value) {
		mCancelled = (CancelledHandler) System.Delegate.Remove(mCancelled, value);
	}


	private void SavedBy(object sender, System.EventArgs e) {
		if (mSaved != null) mSaved(sender, e);
	}
	
	private void DeletedBy(object sender, System.EventArgs e) {
		if (mDeleted != null) mDeleted(sender, e);
	}

	private void CancelledBy(object sender, System.EventArgs e) {
		if (mCancelled != null) mCancelled(sender, e);
	}


	public string GetAuthorName() {
		return mAuthorName;
	}

	public void SetAuthorName(string NewValue) {
		mAuthorName = NewValue;
		// The label is refreshed on every set, so the field and the visible name never differ.
		authorNameLabel.Text = string.Format(StringDecryptor.DecryptString(-949620290), mAuthorName);
	}
	
	public System.DateTime GetDate() {
		return mDateCreate;
	}

	public void SetDate(System.DateTime NewValue) {
		mDateCreate = NewValue;
		// Short date and short time are passed as two separate format arguments.
		dateCreateLabel.Text = string.Format(StringDecryptor.DecryptString(-949620306), mDateCreate.ToShortDateString(), mDateCreate.ToShortTimeString());
	}
	
	public string GetText() {
		return textBox.Text;
	}

	public void SetText(string NewValue) {
		textBox.Text = NewValue;
	}

	public string GetCommentId() {
		return mID;
	}
	
	public bool GetCanEdit() {
		return mCanEdit;
	}


	/// <summary>
	/// The setter refreshes the controls. Code that writes mCanEdit directly, as the init methods
	/// do, must call UpdateControlProps itself.
	/// </summary>
	public void SetCanEdit(bool NewValue) {
		mCanEdit = NewValue;
		UpdateControlProps();
	}

	public bool GetConfirmDelete() {
		return mConfirmDelete;
	}

	public void SetConfirmDelete(bool NewValue) {
		mConfirmDelete = NewValue;
	}

	private void UpdateControlProps() {
		// The save, cancel and delete buttons and the date label all sit in contentPanel, so a
		// read-only comment shows none of them.
		contentPanel.Visible = mCanEdit;
		textBox.ReadOnly     = !mCanEdit;
	}

	public void InitForNewComment(string photo_id) {
		Enabled = true;
		mAdded = true;
		mCanEdit = true;
		
		mPhotoID = photo_id;
		SetAuthorName(PhotoBrowserPanel.Session.GetConnector().Caller.UserName);
		SetDate(System.DateTime.Now);
		// The default text is also stored as mDefComment, so cancelling an untouched new comment
		// restores that default.
		SetText(mDefComment = StringDecryptor.DecryptString(-949620341));
		UpdateControlProps();
	}

	public void LoadComment(string photo_id,
						string user, 
						Dranefen.FlickrServices.CommentDetails commentDetails) {
		Enabled = true;
		mAdded = false;
		
		mPhotoID = photo_id;
		mID = commentDetails.ID;
		SetAuthorName(commentDetails.AuthorName);
		SetDate(commentDetails.DateCreate);
		SetText(mDefComment = commentDetails.Comment);
		// Whether the user may edit is decided by the connector from the current user and the
		// comment's author.
		mCanEdit = PhotoBrowserPanel.Session.GetConnector().CanEditMeta(user, commentDetails.Author);
		UpdateControlProps();
	}

	public void SaveComment() {
		bool success = false;

		try {
			this.Cursor = Cursors.WaitCursor;
			
			// Empty text makes no server call and only shows a message; success stays false, so no
			// saved event is raised.
			if (!string.IsNullOrEmpty(textBox.Text)) {
				if (!mAdded) {
					/// Editing comment
					PhotoBrowserPanel.Session.GetConnector().Photos_Comments_EditComment(mPhotoID, mID, textBox.Text);
				} else {
					/// New comment
					mID = PhotoBrowserPanel.Session.GetConnector().Photos_Comments_AddComment(mPhotoID, textBox.Text);
					// From here on the comment exists on the server with the returned mID, so the
					// next save edits it instead of adding a duplicate.
					mAdded = false;
					SetDate(System.DateTime.Now);
				}

				// The saved text becomes the value that CancelEdit restores.
				mDefComment = textBox.Text;
				success = true;
			} else {
				MsgBox.Show(StringDecryptor.DecryptString(-949617046), StringDecryptor.DecryptString(-949617135), MessageBoxButtons.OK, MessageBoxIcon.Stop, this);
			}
		} catch (System.Exception e) {
			string errorInfo = null;
			bool hideControl = false;
	
			if (e is Dranefen.FlickrServices.FlickrException) {
				Dranefen.FlickrServices.FlickrException fe = (Dranefen.FlickrServices.FlickrException) e;

				// Codes 1, 2 and 9 disable the control and raise the deleted handlers so the owner
				// can drop it. Any other code only shows the message, and the control stays
				// usable.
				switch (fe.Code) {
					case 1:
						errorInfo = StringDecryptor.DecryptString(-949617147);
						hideControl = true;
						break;
					case 2:
						errorInfo = StringDecryptor.DecryptString(-949617004);
						hideControl = true;
						break;
					case 9:
						errorInfo = StringDecryptor.DecryptString(-949616824);
						hideControl = true;
						break;
					default:
						errorInfo = StringDecryptor.DecryptString(-949616723) + fe.Message;
						break;
				}
			} else {
				errorInfo = StringDecryptor.DecryptString(-949616723) + e.Message;
			}
			
			MsgBox.Show(errorInfo, StringDecryptor.DecryptString(-949616753), MessageBoxButtons.OK, MessageBoxIcon.Stop, this);

			if (hideControl) {
				Enabled = false;
				DeletedBy(this, System.EventArgs.Empty);
			}
		} finally {
			this.Cursor = Cursors.Default;
		
			// Saved handlers run only after a successful save, and after the cursor has been
			// reset.
			if (success) {
				SavedBy(this, System.EventArgs.Empty);
			}
		}
	}

	public void DeleteComment() {
		bool success = false;

		try {
			DialogResultType icDialogResult;

			if (mConfirmDelete) {
				icDialogResult = 
				    MsgBox.Show(StringDecryptor.DecryptString(-949617561), 
								StringDecryptor.DecryptString(-949617605), 
								MessageBoxButtons.YesNo, 
								MessageBoxIcon.Exclamation,
								this);
				// Returning here still runs the finally block. With success false there, nothing
				// is raised and the cursor is reset.
				if (icDialogResult == DialogResultType.No) {
					return;
				}
			}

			this.Cursor = Cursors.WaitCursor;
			
			// A comment that was never saved has nothing to remove on the server, so deleting it
			// only disables the control and raises the deleted handlers.
			if (!mAdded) {
				PhotoBrowserPanel.Session.GetConnector().Photos_Comments_DeleteComment(mPhotoID, mID);
			}
			
			success = true;
		} catch (System.Exception e) {
			string errorInfo = null;
			bool hideControl = false;
	
			if (e is Dranefen.FlickrServices.FlickrException) {
				Dranefen.FlickrServices.FlickrException fe = (Dranefen.FlickrServices.FlickrException) e;

				// Codes 1 and 2 treat the comment as gone: the control is disabled and the deleted
				// handlers run, just as after a successful delete.
				switch (fe.Code) {
					case 1:
						errorInfo = StringDecryptor.DecryptString(-949617618);
						hideControl = true;
						break;
					case 2:
						errorInfo = StringDecryptor.DecryptString(-949617004);
						hideControl = true;
						break;
					default:
						errorInfo = StringDecryptor.DecryptString(-949617495) + fe.Message;
						break;
				}
			} else {
				errorInfo = StringDecryptor.DecryptString(-949617495) + e.Message;
			}
			
			MsgBox.Show(errorInfo, StringDecryptor.DecryptString(-949617292), MessageBoxButtons.OK, MessageBoxIcon.Stop, this);

			if (hideControl) {
				Enabled = false;
				DeletedBy(this, System.EventArgs.Empty);
			}
		} finally {
			this.Cursor = Cursors.Default;
		
			if (success) {
				Enabled = false;
				DeletedBy(this, System.EventArgs.Empty);
			}
		}
	}
	
	public void CancelEdit() {
		// Only the text is reverted. mAdded, mID and the date are left as they are.
		textBox.Text = mDefComment;
		CancelledBy(this, System.EventArgs.Empty);
	}

	// Handlers
	
	private void ShowEdit(object sender, System.EventArgs e) {
		// Runs on Enter. The Leave handler set in InitializeComponent switches the border back to
		// Fixed3D.
		textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	}

	// Buttons

	private void SaveButtonClick(object sender, System.EventArgs e) {
		SaveComment();
	}
	
	private void DeleteButtonClick(object sender, System.EventArgs e) {
		DeleteComment();
	}

	protected override void Dispose(bool disposing) {
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Docking follows the reverse of add order: authorNameLabel docks at the top, boxBigPanel
	/// forms the bottom strip, contentPanel sits just above it, and textBox fills the rest. The
	/// cancel button calls CancelEdit through an inline handler.
	/// </summary>
	private void InitializeComponent() {
   this.authorNameLabel = new System.Windows.Forms.Label();
   this.textBox = new System.Windows.Forms.TextBox();
   this.dateCreateLabel = new System.Windows.Forms.Label();
   this.contentPanel = new System.Windows.Forms.Panel();
   this.saveBtn = new Dranefen.GUI.IconButton();
   this.deleteBtn = new Dranefen.GUI.IconButton();
   this.cancelBtn = new Dranefen.GUI.IconButton();
   this.boxBigPanel = new System.Windows.Forms.Panel();
   this.toolTip1 = new Dranefen.GUI.Components.ToolTip();
   this.contentPanel.SuspendLayout();
   this.SuspendLayout();
   //
   // authorNameLabel
   //
   this.authorNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
   this.authorNameLabel.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
   this.authorNameLabel.Location = new System.Drawing.Point(3, 3);
   this.authorNameLabel.Name = StringDecryptor.DecryptString(-949617298);
   this.authorNameLabel.Size = new System.Drawing.Size(274, 16);
   this.authorNameLabel.TabIndex = 0;
   this.authorNameLabel.Text = StringDecryptor.DecryptString(-949617344);
   this.authorNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
   this.toolTip1.SetToolTip(this.authorNameLabel, "");
   //
   // textBox
   //
   this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
   this.textBox.Location = new System.Drawing.Point(3, 19);
   this.textBox.Multiline = true;
   this.textBox.Name = StringDecryptor.DecryptString(-949617329);
   this.textBox.Size = new System.Drawing.Size(274, 47);
   this.textBox.TabIndex = 0;
   this.toolTip1.SetToolTip(this.textBox, "");
   //
   // dateCreateLabel
   //
   this.dateCreateLabel.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 7.25F);
   this.dateCreateLabel.Location = new System.Drawing.Point(59, 7);
   this.dateCreateLabel.Name = StringDecryptor.DecryptString(-949617346);
   this.dateCreateLabel.Size = new System.Drawing.Size(144, 13);
   this.dateCreateLabel.TabIndex = 1;
   this.dateCreateLabel.Text = StringDecryptor.DecryptString(-949617362);
   this.dateCreateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
   this.toolTip1.SetToolTip(this.dateCreateLabel, "");
   //
   // contentPanel
   //
   this.contentPanel.Controls.Add(this.saveBtn);
   this.contentPanel.Controls.Add(this.deleteBtn);
   this.contentPanel.Controls.Add(this.cancelBtn);
   this.contentPanel.Controls.Add(this.dateCreateLabel);
   this.contentPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
   this.contentPanel.Location = new System.Drawing.Point(3, 66);
   this.contentPanel.Name = StringDecryptor.DecryptString(-949635271);
   this.contentPanel.Size = new System.Drawing.Size(274, 26);
   this.contentPanel.TabIndex = 7;
   this.toolTip1.SetToolTip(this.contentPanel, "");
   //
   // saveBtn
   //
   this.saveBtn.BaseColor = System.Drawing.Color.Empty;
   this.saveBtn.Image = ((System.Drawing.Image)(ImageResources3.GetBitmap34()));
   this.saveBtn.ImageAlignment = System.Drawing.StringAlignment.Center;
   this.saveBtn.Location = new System.Drawing.Point(0, 2);
   this.saveBtn.Name = StringDecryptor.DecryptString(-949635389);
   this.saveBtn.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
   this.saveBtn.Size = new System.Drawing.Size(24, 24);
   this.saveBtn.SkinPath = StringDecryptor.DecryptString(-949638743);
   this.saveBtn.TabIndex = 0;
   this.saveBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
   this.toolTip1.SetToolTip(this.saveBtn, StringDecryptor.DecryptString(-949617381));
   this.saveBtn.Click += new System.EventHandler(this.SaveButtonClick);
   //
   // deleteBtn
   //
   this.deleteBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
   this.deleteBtn.BaseColor = System.Drawing.Color.Empty;
   this.deleteBtn.Image = ((System.Drawing.Image)(ImageResources3.GetBitmap12()));
   this.deleteBtn.ImageAlignment = System.Drawing.StringAlignment.Center;
   this.deleteBtn.Location = new System.Drawing.Point(247, 2);
   this.deleteBtn.Name = StringDecryptor.DecryptString(-949617396);
   this.deleteBtn.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
   this.deleteBtn.Size = new System.Drawing.Size(24, 24);
   this.deleteBtn.SkinPath = StringDecryptor.DecryptString(-949638743);
   this.deleteBtn.TabIndex = 2;
   this.deleteBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
   this.toolTip1.SetToolTip(this.deleteBtn, StringDecryptor.DecryptString(-949617605));
   this.deleteBtn.Click += new System.EventHandler(this.DeleteButtonClick);
   //
   // cancelBtn
   //
   this.cancelBtn.BaseColor = System.Drawing.Color.Empty;
   this.cancelBtn.Image = ((System.Drawing.Image)(ImageResources3.GetBitmap32()));
   this.cancelBtn.ImageAlignment = System.Drawing.StringAlignment.Center;
   this.cancelBtn.Location = new System.Drawing.Point(28, 2);
   this.cancelBtn.Name = StringDecryptor.DecryptString(-949617156);
   this.cancelBtn.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
   this.cancelBtn.Size = new System.Drawing.Size(24, 24);
   this.cancelBtn.SkinPath = StringDecryptor.DecryptString(-949638743);
   this.cancelBtn.TabIndex = 1;
   this.cancelBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
   this.toolTip1.SetToolTip(this.cancelBtn, StringDecryptor.DecryptString(-949617172));
   this.cancelBtn.Click += new System.EventHandler((object sender, System.EventArgs e) => {
																			CancelEdit();
																		});
   //
   // boxBigPanel
   //
   this.boxBigPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
   this.boxBigPanel.Location = new System.Drawing.Point(3, 92);
   this.boxBigPanel.Name = StringDecryptor.DecryptString(-949621184);
   this.boxBigPanel.Size = new System.Drawing.Size(274, 8);
   this.boxBigPanel.TabIndex = 8;
   this.toolTip1.SetToolTip(this.boxBigPanel, "");
   //
   // CommentEditor
   //
   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.Controls.Add(this.textBox);
   this.Controls.Add(this.contentPanel);
   this.Controls.Add(this.boxBigPanel);
   this.Controls.Add(this.authorNameLabel);
   this.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
   this.MinimumSize = new System.Drawing.Size(120, 76);
   this.Name = StringDecryptor.DecryptString(-949617214);
   this.Padding = new System.Windows.Forms.Padding(3);
   this.Size = new System.Drawing.Size(280, 103);
   this.toolTip1.SetToolTip(this, "");
   this.Leave += new System.EventHandler((object h, System.EventArgs w) => {
																			this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
																		});

   this.Enter += new System.EventHandler(this.ShowEdit);
   this.contentPanel.ResumeLayout(false);
   this.contentPanel.PerformLayout();
   this.ResumeLayout(false);
   this.PerformLayout();
	}
}
