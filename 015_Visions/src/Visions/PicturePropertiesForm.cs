/*
 * Shows a dialog for editing the metadata tags of one image file, with undo, redo and saving back
 * to that file. When the form loads, LoadData wraps either the bitmap given to the constructor or
 * the file at the path in an imaging editor. It hands that editor's bitmap to the tag control and
 * creates an edit history sized by the undo-limit setting. The control's adding, editing and
 * deleting events push entries into the history and refresh the two icon buttons, while its
 * failure events undo the most recent entry. Closing with unsaved entries lets the user save,
 * discard or cancel. Save encodes to a temp file, replaces the original with it, and raises the
 * three public events along the way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.Imaging;
using System.Drawing.Imaging;
using System.IO;

public sealed class ExifEditForm : SkinnedForm
{

	#region Designer

	private System.ComponentModel.IContainer components;

	/// <summary>
	///  Dispose of the resources (other than memory) used by the Form.
	/// </summary>
	protected override void Dispose(bool isDisposing)
	{
		if(isDisposing) {
			if(this.components != null) {
				this.components.Dispose();
			}
		}
		base.Dispose(isDisposing);
	}

	Panel panelBottom;
	ExifEditorControl ExifEditor;
	Dranefen.GUI.Button buttonClose;
	/// <summary>
	/// Starts disabled; a click steps back one history entry, and UpdateGUI enables it only while
	/// the history can undo.
	/// </summary>
	IconButton removeBorder;
	/// <summary>
	/// Starts disabled; a click reapplies one undone entry, and UpdateGUI enables it only while the
	/// history can redo.
	/// </summary>
	IconButton removeData;
	private void InitializeComponent()
	{
		this.ExifEditor = new ExifEditorControl();
		this.panelBottom = new Panel();
		this.removeBorder = new IconButton();
		this.removeData = new IconButton();
		this.buttonClose = new Dranefen.GUI.Button();
		this.ContainerPanel.SuspendLayout();
		this.panelBottom.SuspendLayout();
		this.SuspendLayout();
		// 
		// ContainerPanel
		// 
		this.ContainerPanel.Controls.Add(this.ExifEditor);
		this.ContainerPanel.Controls.Add(this.panelBottom);
		this.ContainerPanel.Size = new System.Drawing.Size(269, 409);
		// 
		// panelBottom
		// 
		this.panelBottom.Controls.Add(this.removeBorder);
		this.panelBottom.Controls.Add(this.removeData);
		this.panelBottom.Controls.Add(this.buttonClose);
		this.panelBottom.Dock = DockStyle.Bottom;
		this.panelBottom.Location = new Point(0, 374);
		this.panelBottom.Name = "panelBottom";
		this.panelBottom.Size = new Size(269, 35);
		this.panelBottom.TabIndex = 1;
		// 
		// removeBorder
		// 
		this.removeBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
		this.removeBorder.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
		this.removeBorder.Enabled = false;
		this.removeBorder.Font = new System.Drawing.Font("Tahoma", 7F);
		this.removeBorder.Image = ImageResources2.GetBitmap57();
		this.removeBorder.ImageAlignment = System.Drawing.StringAlignment.Far;
		this.removeBorder.Location = new System.Drawing.Point(0, 1);
		this.removeBorder.Name = "removeBorder";
		this.removeBorder.ShadowEnabled = ExpandedBoolean.True;
		this.removeBorder.Size = new System.Drawing.Size(32, 32);
		this.removeBorder.SkinPath = "Controls/ToolSmallOrange";
		this.removeBorder.TabIndex = 1;
		this.removeBorder.Text = "None";
		this.removeBorder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.removeBorder.Click += new System.EventHandler(RemoveBorder_Click);
		// 
		// removeData
		// 
		this.removeData.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
		this.removeData.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
		this.removeData.Enabled = false;
		this.removeData.Font = new System.Drawing.Font("Tahoma", 7F);
		this.removeData.Image = ImageResources2.GetBitmap43();
		this.removeData.Location = new System.Drawing.Point(34, 1);
		this.removeData.Name = "removeData";
		this.removeData.ShadowEnabled = ExpandedBoolean.True;
		this.removeData.Size = new System.Drawing.Size(32, 32);
		this.removeData.SkinPath = "Controls/ToolSmallOrange";
		this.removeData.TabIndex = 2;
		this.removeData.Text = "None";
		this.removeData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.removeData.Click += new System.EventHandler(RemoveData_Click);
		// 
		// buttonClose
		// 
		this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
		this.buttonClose.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
		this.buttonClose.Image = null;
		this.buttonClose.Location = new System.Drawing.Point(185, 7);
		this.buttonClose.Name = "buttonClose";
		this.buttonClose.Size = new System.Drawing.Size(80, 22);
		this.buttonClose.SkinPath = "Controls/ButtonNoBorder";
		this.buttonClose.TabIndex = 0;
		this.buttonClose.Text = "Close";
		this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.buttonClose.Click += delegate {
			Close();
		};
		// 
		// ExifEditor
		// 
		this.ExifEditor.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
		this.ExifEditor.Dock = System.Windows.Forms.DockStyle.Fill;
		this.ExifEditor.Location = new System.Drawing.Point(0, 0);
		this.ExifEditor.Name = "ExifEditor";
		this.ExifEditor.Size = new System.Drawing.Size(269, 374);
		this.ExifEditor.TabIndex = 0;
		this.ExifEditor.AddEditedTagHandler(new EventHandler<ExifEventArgs>(delegate {
			
		}));
		this.ExifEditor.AddAddFailedHandler(new EventHandler<ExifEventArgs>(delegate {
			Bitmap ex = ExifEditor.GetBitmap();
			this.metadata.Undo(ref ex);
		}));
		this.ExifEditor.AddTagsAddedHandler(new EventHandler<ExifEventArgs>(delegate {
			
		}));
		this.ExifEditor.AddDeletingTagsHandler(new EventHandler<ExifEventArgs>(delegate(object sender, ExifEventArgs e) {
			metadata.PushExif(e.GetExifTags(), e.GetPropertyItems(), ApplyMode.Delete, String.Format(TextTranslator.GetText("UI_PictureProperties_Status_DeleteItemCount"), e.GetExifTags().Length));
			UpdateGUI();
		}));
		this.ExifEditor.AddEditingTagHandler(new EventHandler<ExifEventArgs>(ExifEditor_EditingTag));
		this.ExifEditor.AddEditFailedHandler(new EventHandler<ExifEventArgs>(ExifEditor_EditFailed));
		this.ExifEditor.AddAddingTagsHandler(new EventHandler<ExifEventArgs>(ExifEditor_AddingTags));
		this.ExifEditor.AddDeleteFailedHandler(new EventHandler<ExifEventArgs>(delegate {
			Bitmap ex = ExifEditor.GetBitmap();
			this.metadata.Undo(ref ex);
		}));
		this.ExifEditor.AddTagsDeletedHandler(new EventHandler<ExifEventArgs>(ExifEditor_TagsDeleted));
		// 
		// ExifEditForm
		// 
		this.CanSize = false;
		this.ClientSize = new System.Drawing.Size(279, 441);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "PicturePropertiesForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Picture Properties";
		this.ContainerPanel.ResumeLayout(false);
		this.panelBottom.ResumeLayout(false);
		this.panelBottom.PerformLayout();
		this.ResumeLayout(false);
	}

	#endregion

	#region Events
	/// <summary>
	/// Raised by Save once the image is written to the temp file, before the original file is
	/// replaced; subscribers register through AddSavedHandler.
	/// </summary>
	event EventHandler ProcessingStarted;
	public void AddSavedHandler(EventHandler handler)
	{
		ProcessingStarted += handler;
	}
	public void RemoveSavedHandler(EventHandler handler)
	{
		ProcessingStarted -= handler;
	}
	
	/// <summary>
	/// Raised after the temp file has replaced the original and the history is marked saved.
	/// </summary>
	event EventHandler FileImageEdited;
	public void AddCompletedHandler(EventHandler handler)
	{
		FileImageEdited += handler;
	}
	public void RemoveCompletedHandler(EventHandler handler)
	{
		FileImageEdited -= handler;
	}
	
	/// <summary>
	/// Raised when any step of Save throws, before the error box is shown.
	/// </summary>
	event EventHandler MetadataFailed;
	public void AddFailedHandler(EventHandler handler)
	{
		MetadataFailed += handler;
	}
	public void RemoveFailedHandler(EventHandler handler)
	{
		MetadataFailed -= handler;
	}

	void OnProcessingStarted(object sender, EventArgs e)
	{
		if (ProcessingStarted != null) ProcessingStarted(sender, e);
	}
	
	void OnFileImageEdited(object sender, EventArgs e)
	{
		if (FileImageEdited != null) FileImageEdited(sender, e);
	}
	
	void OnMetadataFailed(object sender, EventArgs e)
	{
		if (MetadataFailed != null) MetadataFailed(sender, e);
	}
	#endregion
	
	public ExifEditForm(string path)
	{
		InitializeComponent();

		filename = path;
	}

	/// <summary>
	/// Uses the given bitmap instead of reading the file; the path still names the save target and
	/// the window title.
	/// </summary>
	public ExifEditForm(string path, Bitmap image)
	{
		InitializeComponent();
		
		this.image = image;
		filename = path;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		
		LoadData();
	}
	
	/// <summary>
	/// Holds the working bitmap; it is null before LoadData and after a save or FreeData.
	/// </summary>
	Dranefen.Imaging.ExifEditor editor;
	string filename;
	Bitmap image;
	EditHistory metadata;
	
	protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
	{
		// Yes saves, Cancel keeps the form open, and No closes without saving, with DialogResult
		// set to No.
		if (metadata != null && !metadata.IsSaved()) {
			DialogResultType dresult = MsgBox.Show(TextTranslator.GetText("UI_PictureProperties_Message_Save"), TextTranslator.GetText("UI_PictureProperties_MessageCaption_Save"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, this);
			switch (dresult) {
				case DialogResultType.Yes:
					Save();
					break;
				case DialogResultType.Cancel:
					e.Cancel = true;
					break;
				case DialogResultType.No:
					DialogResult = DialogResult.No;
					break;
			}
		}
		
		base.OnClosing(e);
	}
	
	protected override void OnFormClosed(FormClosedEventArgs e)
	{
		FreeData();
		
		base.OnFormClosed(e);
	}
	
	/// <summary>
	/// Each step is guarded, so a second call after a failed load or save does nothing more.
	/// </summary>
	void FreeData()
	{
		if (metadata != null) {
			metadata.Clear();
			metadata = null;
		}
		if (ExifEditor != null) ExifEditor.ClearImage();
		if (editor != null) {
			editor.Dispose();
			editor = null;
		}
	}
	
	void Save()
	{
		if (editor != null) {
			string temppath = MainApplication.GetTempFileName();
			
			try {
				Cursor = Cursors.WaitCursor;
				
				// The control's tags are written into the editor's bitmap first, so the encoder
				// sees the edited metadata.
				ExifEditor.SaveMetadata(editor.Bitmap);
				
				// The codec falls back in order: the bitmap's own format, then the file extension,
				// then JPEG.
				ImageCodecInfo desired = ImagingHelpers.GetCodecFromFormat(editor.Bitmap.RawFormat);
				if (desired == null) desired = ImagingHelpers.GetCodecFromFilename(filename);
				if (desired == null) desired = ImagingHelpers.GetCodecFromFormat(ImageFormat.Jpeg);
				
				EncoderParameters addon = null;
				// If FillFormatParameters returns false, the exception sends control to the catch
				// block before anything is written.
				if (!MainApplication.FillFormatParameters(desired, this, out addon)) throw new QualityNotSetException();
				editor.SaveImage(temppath, desired, false, addon);
				
				OnProcessingStarted(this, EventArgs.Empty);
				// The bitmap and editor are released before the original file is deleted and
				// replaced by the temp file.
				editor.Bitmap.Dispose();
				editor.Dispose();
				editor = null;
				
				// Writing to a temp path first leaves the original untouched if encoding fails.
				if (File.Exists(filename)) File.Delete(filename);
				File.Move(temppath, filename);
				
				metadata.MarkSaved();
				OnFileImageEdited(this, EventArgs.Empty);
				MsgBox.Show(TextTranslator.GetText("UI_PictureProperties_Message_SavedOK"), TextTranslator.GetText("UI_PictureProperties_MessageCaption_Saved"), MessageBoxButtons.OK, MessageBoxIcon.Information, this);
				
				DialogResult = DialogResult.OK;
			} catch (Exception error) {
				OnMetadataFailed(this, EventArgs.Empty);
				MsgBox.Show(String.Format(TextTranslator.GetText("UI_PictureProperties_Message_SavedError"), error.Message), TextTranslator.GetText("UI_PictureProperties_MessageCaption_SavedError"), MessageBoxButtons.OK, MessageBoxIcon.Error, this);
				FreeData();
				DialogResult = DialogResult.No;
			} finally {
				// The form closes whether the save succeeded or failed, and any leftover temp file
				// is removed.
				Cursor = Cursors.Default;
				Close();
				
				if (File.Exists(temppath)) File.Delete(temppath);
			}
		}
	}
	
	void LoadData()
	{
		try {
			Text = String.Format(TextTranslator.GetText("UI_PictureProperties_TitleWithFileName"), Path.GetFileName(filename));
			
			if (this.image == null) editor = new Dranefen.Imaging.ExifEditor(filename, false); else editor = new Dranefen.Imaging.ExifEditor(image);
			ExifEditor.SetImage(editor.Bitmap);
			
			// The history is created only after the image loads, so a load failure leaves it null
			// and OnClosing skips the save prompt.
			metadata = new EditHistory(BasePreviewPanel.Settings.GetUndoLimit());
		} catch (Exception e) {
			MsgBox.Show(String.Format(TextTranslator.GetText("UI_PictureProperties_Message_LoadError"), e.Message), TextTranslator.GetText("UI_Message_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, this);
			FreeData();
			DialogResult = DialogResult.No;
			// Setting DialogResult ends a modal dialog by itself; a modeless form must be closed
			// explicitly.
			if (!Modal) Close();
		}
	}
	
	void UpdateGUI()
	{
		if (metadata != null && metadata.CanRedo()) removeData.Enabled = true; else removeData.Enabled = false;

		if (metadata != null && metadata.CanUndo()) {
			removeBorder.Enabled = true;
		} else {
			removeBorder.Enabled = false;
		}
	}

	void UndoChange()
	{
		// The control's current bitmap is passed by reference to the history, and RefreshTags then
		// redisplays the restored tags.
		if (metadata.CanUndo()) {
			Cursor = Cursors.WaitCursor;
			
			Bitmap current = ExifEditor.GetBitmap();
			metadata.Undo(ref current);
			ExifEditor.RefreshTags();
			
			UpdateGUI();
			Cursor = Cursors.Default;
		}
	}

	void RedoChange()
	{
		if (metadata.CanRedo()) {
			Cursor = Cursors.WaitCursor;
			
			Bitmap current = ExifEditor.GetBitmap();
			metadata.Redo(ref current);
			ExifEditor.RefreshTags();
			
			UpdateGUI();
			Cursor = Cursors.Default;
		}
	}
	
	/// <summary>
	/// Undoes the most recent history entry, so a failed edit does not stay recorded.
	/// </summary>
	void ExifEditor_EditFailed(object sender, ExifEventArgs e)
	{
		Bitmap current = ExifEditor.GetBitmap();
		metadata.Undo(ref current);
	}

	void ExifEditor_EditingTag(object sender, ExifEventArgs e)
	{
		// For example, editing 3 tags records one Edit entry whose status text is formatted with
		// 3.
		metadata.PushExif(e.GetExifTags(), e.GetPropertyItems(), ApplyMode.Edit, String.Format(TextTranslator.GetText("UI_PictureProperties_Status_EditItemCount"), e.GetExifTags().Length));
		UpdateGUI();
	}

	void ExifEditor_TagsDeleted(object sender, ExifEventArgs e)
	{
	}

	void ExifEditor_AddingTags(object sender, ExifEventArgs e)
	{
		metadata.PushExif(e.GetExifTags(), e.GetPropertyItems(), ApplyMode.Add, String.Format(TextTranslator.GetText("UI_PictureProperties_Status_AddItemCount"), e.GetExifTags().Length));
		UpdateGUI();
	}

	/// <summary>
	/// This button acts as the undo control.
	/// </summary>
	void RemoveBorder_Click(object sender, EventArgs e)
	{
		UndoChange();
	}
	
	void RemoveData_Click(object sender, EventArgs e)
	{
		RedoChange();
	}
}
