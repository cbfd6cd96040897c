/*
 * Edits one photo note, holding its text and its stored position and size, and sends adds, edits
 * and deletes through the session connector. Outcomes are reported through the Saved, Deleted and
 * Cancelled callbacks. A note starts either as a prototype through InitializeNew or from an
 * existing PhotoNote through InitializeExisting, and the first successful save turns a prototype
 * into a stored note by keeping the id the connector returns. After each load or successful save,
 * the text, size and location are snapshotted so Discard can restore them. Geometry is kept in
 * stored units and converted to and from display pixels using the parent's size.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Dranefen.FlickrServices;
using Dranefen.GUI;
using Dranefen.GUI.Components;

#endregion

#pragma warning disable 1591

// Flickr photo note control
[ToolboxItem(false)]
internal sealed class NoteEditor : UserControl
{
    private IContainer components;
    private TextBox m_textbox;
    private Label m_label;
    private IconButton m_button_save;
    private IconButton m_button_discard;
    private IconButton m_button_delete;
    private System.Windows.Forms.Panel m_panel_control;
    private System.Windows.Forms.Panel m_panel_bottom;
    private Dranefen.GUI.Components.ToolTip m_tooltip;

    /// <summary>
    /// Callback lists, changed only through the Add/Remove methods below and invoked by the
    /// EventRaise_ helpers.
    /// </summary>
    private SavedHandler m_event_Saved;
    private DeletedHandler m_event_Deleted;
    private CancelledHandler m_event_Cancelled;

    /// <summary>
    /// Snapshot of the last loaded or saved state, written by RebuildLocalText and restored by
    /// RevertNote.
    /// </summary>
    private string m_text_prev;
    private string m_photo_id;
    private string m_note_id;
    private string m_note_author;
    private string m_note_author_name;
    private bool m_can_edit;
    private Size m_size_prev = Size.Empty;
    private Point m_location_prev = Point.Empty;
    /// <summary>
    /// Current stored geometry; the setters change it without touching the snapshot, so Discard
    /// still returns to the last saved values.
    /// </summary>
    private Size m_size = Size.Empty;
    private Point m_location = Point.Empty;
    /// <summary>
    /// True while the note has no server id: SaveNote then adds instead of editing, and DeleteNote
    /// skips the server call.
    /// </summary>
    private bool m_proto_state = true;
    /// <summary>
    /// When true, DeleteNote asks for Yes/No confirmation before deleting.
    /// </summary>
    private bool m_ask_confirm = true;

    public NoteEditor(string pPhotoId)
    {
        InitializeComponent();
        InitializeNew(pPhotoId);
    }
    public NoteEditor(string pPhotoId, string pNoteAssignUser, PhotoNote pNote)
    {
        InitializeComponent();
        InitializeExisting(pPhotoId, pNote, pNoteAssignUser);
    }
    /// <summary>
    /// Leaves the control disabled; one of the Initialize methods must run before it is usable.
    /// </summary>
    public NoteEditor()
    {
        InitializeComponent();
        Enabled = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        m_textbox = new TextBox();
        m_button_discard = new IconButton();
        m_button_delete = new IconButton();
        m_button_save = new IconButton();
        m_label = new Label();
        m_panel_control = new System.Windows.Forms.Panel();
        m_panel_bottom = new System.Windows.Forms.Panel();
        m_tooltip = new Dranefen.GUI.Components.ToolTip();
        m_panel_control.SuspendLayout();
        SuspendLayout();

        m_textbox.Dock = DockStyle.Fill;
        m_textbox.Location = new Point(0, 0);
        m_textbox.Multiline = true;
        m_textbox.Name = StringDecryptor.DecryptString(-949630013);
        m_textbox.Size = new Size(280, 46);
        m_textbox.TabIndex = 0;
        m_tooltip.SetToolTip(m_textbox, string.Empty);

        m_button_discard.BaseColor = Color.Empty;
        m_button_discard.Image = ImageResources3.GetBitmap32();
        m_button_discard.ImageAlignment = StringAlignment.Center;
        m_button_discard.Location = new Point(28, 2);
        m_button_discard.Name = StringDecryptor.DecryptString(-949617156);
        m_button_discard.ShadowEnabled = ExpandedBoolean.True;
        m_button_discard.Size = new Size(24, 24);
        m_button_discard.SkinPath = StringDecryptor.DecryptString(-949638743);
        m_button_discard.TabIndex = 1;
        m_button_discard.TextAlign = ContentAlignment.BottomCenter;
        m_tooltip.SetToolTip(m_button_discard, StringDecryptor.DecryptString(-949630031));
        m_button_discard.Click += new EventHandler(Discard_OnClick);

        m_button_delete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        m_button_delete.BaseColor = Color.Empty;
        m_button_delete.Image = ImageResources3.GetBitmap12();
        m_button_delete.ImageAlignment = StringAlignment.Center;
        m_button_delete.Location = new Point(253, 2);
        m_button_delete.Name = StringDecryptor.DecryptString(-949617396);
        m_button_delete.ShadowEnabled = ExpandedBoolean.True;
        m_button_delete.Size = new Size(24, 24);
        m_button_delete.SkinPath = StringDecryptor.DecryptString(-949638743);
        m_button_delete.TabIndex = 3;
        m_button_delete.TextAlign = ContentAlignment.BottomCenter;
        m_tooltip.SetToolTip(m_button_delete, StringDecryptor.DecryptString(-949630046));
        m_button_delete.Click += new EventHandler(Delete_OnClick);

        m_button_save.BaseColor = Color.Empty;
        m_button_save.Image = ImageResources3.GetBitmap34();
        m_button_save.ImageAlignment = StringAlignment.Center;
        m_button_save.Location = new Point(0, 2);
        m_button_save.Name = StringDecryptor.DecryptString(-949635389);
        m_button_save.ShadowEnabled = ExpandedBoolean.True;
        m_button_save.Size = new Size(24, 24);
        m_button_save.SkinPath = StringDecryptor.DecryptString(-949638743);
        m_button_save.TabIndex = 0;
        m_button_save.TextAlign = ContentAlignment.BottomCenter;
        m_tooltip.SetToolTip(m_button_save, StringDecryptor.DecryptString(-949630060));
        m_button_save.Click += new EventHandler(Save_OnClick);

        m_label.Font = new Font(StringDecryptor.DecryptString(-949639828), 6.75f, FontStyle.Regular, GraphicsUnit.Point, 177);
        m_label.Location = new Point(59, 3);
        m_label.Name = StringDecryptor.DecryptString(-949630076);
        m_label.Size = new Size(186, 20);
        m_label.TabIndex = 2;
        m_label.Text = StringDecryptor.DecryptString(-949630858);
        m_label.TextAlign = ContentAlignment.MiddleLeft;
        m_tooltip.SetToolTip(m_label, string.Empty);

        m_panel_control.Controls.Add(m_button_save);
        m_panel_control.Controls.Add(m_button_delete);
        m_panel_control.Controls.Add(m_button_discard);
        m_panel_control.Controls.Add(m_label);
        m_panel_control.Dock = DockStyle.Bottom;
        m_panel_control.Location = new Point(0, 46);
        m_panel_control.Name = StringDecryptor.DecryptString(-949635271);
        m_panel_control.Size = new Size(280, 26);
        m_panel_control.TabIndex = 6;
        m_tooltip.SetToolTip(m_panel_control, string.Empty);

        m_panel_bottom.Dock = DockStyle.Bottom;
        m_panel_bottom.Location = new Point(0, 72);
        m_panel_bottom.Name = StringDecryptor.DecryptString(-949621184);
        m_panel_bottom.Size = new Size(280, 8);
        m_panel_bottom.TabIndex = 7;
        m_tooltip.SetToolTip(m_panel_bottom, string.Empty);

        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_textbox);
        Controls.Add(m_panel_control);
        Controls.Add(m_panel_bottom);
        Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
        Name = StringDecryptor.DecryptString(-949630870);
        Size = new Size(280, 80);
        m_tooltip.SetToolTip(this, string.Empty);
        Leave += new EventHandler(NoteEditor_Leave);
        Enter += new EventHandler(NoteEditor_Enter);
        m_panel_control.ResumeLayout(false);
        m_panel_control.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #region Events

    public delegate void SavedHandler(object sender, EventArgs e);
    public delegate void CancelledHandler(object sender, EventArgs e);
    public delegate void DeletedHandler(object sender, EventArgs e);

    /// <summary>
    /// Lock-free add: combines the handler into the list read last, then swaps only if the field
    /// still holds that list. If another thread changed it in between, CompareExchange returns the
    /// newer list and the loop retries, so concurrent adds are not lost.
    /// </summary>
    public void AddSaved(SavedHandler pEventHandler)
    {
        SavedHandler vCurrent = m_event_Saved;
        SavedHandler vTemp;
        do
        {
            vTemp = vCurrent;
            SavedHandler vNewUpdateEvent = (SavedHandler)Delegate.Combine(vTemp, pEventHandler);
            vCurrent = System.Threading.Interlocked.CompareExchange(ref m_event_Saved, vNewUpdateEvent, vTemp);
        }
        while ((object)vCurrent != vTemp);
    }
    /// <summary>
    /// Same retry loop as AddSaved, using Delegate.Remove; removing a handler that is not
    /// registered leaves the list as it was.
    /// </summary>
    public void RemoveSaved(SavedHandler pEventHandler)
    {
        SavedHandler vCurrent = m_event_Saved;
        SavedHandler vTemp;
        do
        {
            vTemp = vCurrent;
            SavedHandler vNewUpdateEvent = (SavedHandler)Delegate.Remove(vTemp, pEventHandler);
            vCurrent = System.Threading.Interlocked.CompareExchange(ref m_event_Saved, vNewUpdateEvent, vTemp);
        }
        while ((object)vCurrent != vTemp);
    }

    /// <summary>
    /// Same compare-exchange retry pattern as AddSaved and RemoveSaved, applied to the Deleted
    /// list.
    /// </summary>
    public void AddDeleted(DeletedHandler pEventHandler)
    {
        DeletedHandler vCurrent = m_event_Deleted;
        DeletedHandler vTemp;
        do
        {
            vTemp = vCurrent;
            DeletedHandler vNewUpdateEvent = (DeletedHandler)Delegate.Combine(vTemp, pEventHandler);
            vCurrent = System.Threading.Interlocked.CompareExchange(ref m_event_Deleted, vNewUpdateEvent, vTemp);
        }
        while ((object)vCurrent != vTemp);
    }
    public void RemoveDeleted(DeletedHandler pEventHandler)
    {
        DeletedHandler vCurrent = m_event_Deleted;
        DeletedHandler vTemp;
        do
        {
            vTemp = vCurrent;
            DeletedHandler vNewUpdateEvent = (DeletedHandler)Delegate.Remove(vTemp, pEventHandler);
            vCurrent = System.Threading.Interlocked.CompareExchange(ref m_event_Deleted, vNewUpdateEvent, vTemp);
        }
        while ((object)vCurrent != vTemp);
    }

    /// <summary>
    /// Same compare-exchange retry pattern, applied to the Cancelled list.
    /// </summary>
    public void AddCancelled(CancelledHandler pEventHandler)
    {
        CancelledHandler vCurrent = m_event_Cancelled;
        CancelledHandler vTemp;
        do
        {
            vTemp = vCurrent;
            CancelledHandler vNewUpdateEvent = (CancelledHandler)Delegate.Combine(vTemp, pEventHandler);
            vCurrent = System.Threading.Interlocked.CompareExchange(ref m_event_Cancelled, vNewUpdateEvent, vTemp);
        }
        while ((object)vCurrent != vTemp);
    }
    public void RemoveCancelled(CancelledHandler pEventHandler)
    {
        CancelledHandler vCurrent = m_event_Cancelled;
        CancelledHandler vTemp;
        do
        {
            vTemp = vCurrent;
            CancelledHandler vNewUpdateEvent = (CancelledHandler)Delegate.Remove(vTemp, pEventHandler);
            vCurrent = System.Threading.Interlocked.CompareExchange(ref m_event_Cancelled, vNewUpdateEvent, vTemp);
        }
        while ((object)vCurrent != vTemp);
    }

    /// <summary>
    /// Does nothing when no handler is registered.
    /// </summary>
    private void EventRaise_Saved(object sender, EventArgs e)
    {
        if (m_event_Saved != null)
            m_event_Saved(sender, e);
    }
    private void EventRaise_Deleted(object sender, EventArgs e)
    {
        if (m_event_Deleted != null)
            m_event_Deleted(sender, e);
    }
    private void EventRaise_Cancelled(object sender, EventArgs e)
    {
        if (m_event_Cancelled != null)
            m_event_Cancelled(sender, e);
    }

    #endregion

    public string GetNoteText()
    {
        return m_textbox.Text;
    }
    public void SetNoteText(string pV)
    {
        m_textbox.Text = pV;
    }

    public Size GetNoteSize()
    {
        return m_size;
    }
    /// <summary>
    /// Refreshes the info label only; the snapshot is untouched until the next successful save.
    /// </summary>
    public void SetNoteSize(Size pV)
    {
        m_size = pV;
        RebuildInfoText();
    }

    public Point GetNoteLocation()
    {
        return m_location;
    }
    public void SetNoteLocation(Point pV)
    {
        m_location = pV;
        RebuildInfoText();
    }

    public string GetNoteId()
    {
        return m_note_id;
    }
    public string GetAuthorId()
    {
        return m_note_author;
    }
    public string GetAuthorName()
    {
        return m_note_author_name;
    }

    public bool GetCanEdit()
    {
        return m_can_edit;
    }
    public bool GetConfirmDelete()
    {
        return m_ask_confirm;
    }
    public void SetConfirmDelete(bool pV)
    {
        m_ask_confirm = pV;
    }

    /// <summary>
    /// Sets up a prototype: a 1x1 box at the origin with placeholder text. Editing requires the
    /// connector's application permission value to be at least 2. The snapshot is taken afterwards,
    /// so Discard returns to these defaults.
    /// </summary>
    public void InitializeNew(string pPhotoId)
    {
        Enabled = true;
        m_proto_state = true;
        m_can_edit = ((Int32)PhotoBrowserPanel.Session.GetConnector().ApplicationPermissoions >= 2);

        m_photo_id = pPhotoId;
        m_size = new Size(1, 1);
        m_location = new Point(0, 0);

        SetNoteText(StringDecryptor.DecryptString(-949630883));

        RebuildInfoText();
        RebuildLocalText();
        RebuildControlState();
    }
    /// <summary>
    /// Loads a stored note. Whether it can be edited is decided by the connector from the assigning
    /// user and the note's author, and the snapshot is taken from the loaded values.
    /// </summary>
    public void InitializeExisting(string pPhotoId, PhotoNote pNote, string pNoteAssignUser)
    {
        Enabled = true;
        m_proto_state = false;

        m_photo_id = pPhotoId;

        m_can_edit = PhotoBrowserPanel.Session.GetConnector().CanEditMeta(pNoteAssignUser, pNote.Author);

        m_note_id = pNote.ID;
        m_size = new Size(pNote.w, pNote.h);
        m_location = new Point(pNote.x, pNote.y);
        m_note_author = pNote.Author;
        m_note_author_name = pNote.AuthorName;
        SetNoteText(pNote.Note);

        RebuildLocalText();
        RebuildInfoText();
        RebuildControlState();
    }

    /// <summary>
    /// Returns silently when editing is not allowed. On success the snapshot is refreshed, and
    /// Saved is raised in finally, after the cursor is reset.
    /// </summary>
    public void SaveNote()
    {
        if (!m_can_edit)
            return;

        bool flag = false;

        try
        {
            Cursor = Cursors.WaitCursor;

            if (m_proto_state)
            {
                // m_proto_state is cleared only after Add returns, so a failed add leaves the note
                // a prototype and the next save tries Add again.
                m_note_id = PhotoBrowserPanel.Session.GetConnector().Photos_Notes_Add(m_photo_id, m_location.X, m_location.Y, m_size.Width, m_size.Height, GetNoteText());
                m_proto_state = false;
            }
            else
                PhotoBrowserPanel.Session.GetConnector().Photos_Notes_Edit(m_photo_id, m_note_id, m_location.X, m_location.Y, m_size.Width, m_size.Height, m_textbox.Text);

            RebuildLocalText();
            flag = true;
        }
        catch (Exception exc)
        {
            string vMsg = null;
            bool exit_from_edit_mode_fail = false;

            if (exc is FlickrException)
            {
                FlickrException fe = (FlickrException)exc;

                switch (fe.Code)
                {
                    // Error code 1 picks a message that depends on whether the note was a
                    // prototype. The editor is then disabled and Deleted is raised, so the owner
                    // drops it. Any other error shows a generic prefix followed by the exception
                    // message.
                    case 1:
                        vMsg = StringDecryptor.DecryptString(m_proto_state ? -949630603 : -949630714);
                        exit_from_edit_mode_fail = true;
                        break;
                    default:
                        vMsg = StringDecryptor.DecryptString(-949630538) + fe.Message;
                        break;
                }
            }
            else
                vMsg = StringDecryptor.DecryptString(-949630538) + exc.Message;

            // The error dialog is modal to this control and is shown before any disabling or
            // Deleted notification.
            MsgBox.Show(vMsg, StringDecryptor.DecryptString(-949630569), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);

            if (exit_from_edit_mode_fail)
            {
                Enabled = false;
                EventRaise_Deleted(this, EventArgs.Empty);
            }
        }
        finally
        {
            Cursor = Cursors.Default;

            if (flag)
                EventRaise_Saved(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Returns silently when editing is not allowed. A prototype never calls the server but still
    /// ends disabled and raises Deleted.
    /// </summary>
    public void DeleteNote()
    {
        if (!m_can_edit)
            return;

        DialogResultType dRes;
        bool flag = false;

        try
        {
            if (m_ask_confirm)
            {
                dRes = MsgBox.Show(StringDecryptor.DecryptString(-949630917), StringDecryptor.DecryptString(-949630046), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, this);

                // Only No aborts. The early return still runs finally, which resets the cursor,
                // and with flag false no event is raised.
                if (dRes == DialogResultType.No)
                    return;
            }

            Cursor = Cursors.WaitCursor;

            if (!m_proto_state)
                PhotoBrowserPanel.Session.GetConnector().Photos_Notes_Delete(m_photo_id, m_note_id);

            flag = true;
        }
        catch (Exception exc)
        {
            string vMsg = null;
            bool exit_from_edit_mode_fail = false;

            if (exc is FlickrException)
            {
                FlickrException fe = (FlickrException)exc;

                switch (fe.Code)
                {
                    // As in SaveNote, error code 1 is treated as the note being gone: the editor
                    // is disabled and Deleted is raised.
                    case 1:
                        vMsg = StringDecryptor.DecryptString(-949630966);
                        exit_from_edit_mode_fail = true;
                        break;
                    default:
                        vMsg = StringDecryptor.DecryptString(-949630787) + fe.Message;
                        break;
                }
            }
            else
                vMsg = StringDecryptor.DecryptString(-949630787) + exc.Message;

            MsgBox.Show(vMsg, StringDecryptor.DecryptString(-949630820), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);

            if (exit_from_edit_mode_fail)
            {
                Enabled = false;
                EventRaise_Deleted(this, EventArgs.Empty);
            }
        }
        finally
        {
            Cursor = Cursors.Default;

            // Success also disables the control before notifying, matching the error-code-1 path.
            if (flag)
            {
                Enabled = false;
                EventRaise_Deleted(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Restores text, size and location from the snapshot, refreshes the label and always raises
    /// Cancelled; no server call is made.
    /// </summary>
    public void RevertNote()
    {
        SetNoteText(m_text_prev);
        m_size = m_size_prev;
        m_location = m_location_prev;
        RebuildInfoText();

        EventRaise_Cancelled(this, EventArgs.Empty);
    }

    /// <summary>
    /// For Flickr, scales stored units by the parent's longest side divided by 500; other providers
    /// use a factor of 1. Example: parent 1000x750 gives a factor of 2, so stored (50,40,100,80)
    /// becomes (100,80,200,160). Casting to int truncates fractions.
    /// </summary>
    public Rectangle ToDisplayRectangle(Size pParentSize)
    {
        float ratio = 1f;

        if (PhotoBrowserPanel.Session.GetConnector().Provider == TargetProvider.Flickr)
            ratio = Math.Max(pParentSize.Width, pParentSize.Height)/500f;

        return new Rectangle((int)(m_location.X * ratio), (int)(m_location.Y * ratio), (int)(m_size.Width * ratio), (int)(m_size.Height * ratio));
    }
    /// <summary>
    /// Inverse of ToDisplayRectangle. Example: parent 1000x750 gives 500/1000 = 0.5, so display
    /// (101,80,200,160) becomes (50,40,100,80), with the odd pixel lost to truncation.
    /// </summary>
    public Rectangle ToStoredRectangle(Size pParentSize)
    {
        float ratio = 1f;

        if (PhotoBrowserPanel.Session.GetConnector().Provider == TargetProvider.Flickr)
            ratio = 500f/Math.Max(pParentSize.Width, pParentSize.Height);

        return new Rectangle((int)(m_location.X * ratio), (int)(m_location.Y * ratio), (int)(m_size.Width * ratio), (int)(m_size.Height * ratio));
    }

    /// <summary>
    /// Formats the label from location X, Y, then width and height, in that argument order.
    /// </summary>
    private void RebuildInfoText()
    {
        m_label.Text = String.Format(StringDecryptor.DecryptString(-949630582), m_location.X.ToString(), m_location.Y.ToString(), m_size.Width.ToString(), m_size.Height.ToString());
    }

    /// <summary>
    /// Records the current state as the restore point used by RevertNote.
    /// </summary>
    private void RebuildLocalText()
    {
        m_text_prev = m_textbox.Text;
        m_size_prev = m_size;
        m_location_prev = m_location;
    }

    /// <summary>
    /// Non-editors get a read-only text box and no Save/Discard/Delete panel.
    /// </summary>
    private void RebuildControlState()
    {
        m_panel_control.Visible = m_can_edit;
        m_textbox.ReadOnly = !m_can_edit;
    }

    private void Discard_OnClick(object sender, EventArgs e)
    {
        RevertNote();
    }
    private void Save_OnClick(object sender, EventArgs e)
    {
        SaveNote();
    }
    private void Delete_OnClick(object sender, EventArgs e)
    {
        DeleteNote();
    }

    /// <summary>
    /// A flat single border marks the focused editor, and Leave restores the 3D border.
    /// </summary>
    private void NoteEditor_Enter(object sender, EventArgs e)
    {
        m_textbox.BorderStyle = BorderStyle.FixedSingle;
    }
    private void NoteEditor_Leave(object sender, EventArgs e)
    {
        m_textbox.BorderStyle = BorderStyle.Fixed3D;
    }
}
