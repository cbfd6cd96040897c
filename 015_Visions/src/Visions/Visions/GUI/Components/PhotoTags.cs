/*
 * Shows one photo tag as a label. A removal control is visible only when the session connector
 * allows the user to edit metadata by the tag's author. Clicking it asks for confirmation if
 * prompting is enabled, then removes the tag through the connector. On success, or on a fatal
 * error code, the editor disables itself and invokes the registered handler chain so owners can
 * react.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Dranefen.FlickrServices;
using Dranefen.GUI;

[ToolboxItem(false)]
sealed partial class TagEditor : UserControl {
  public delegate void SavedHandler(object sender, EventArgs e);
  SavedHandler deleteChanged;
  string photoId;
  string photoTagId;
  bool drawClose;
  /// <summary>
  /// Controls whether SaveTags asks for a yes/no confirmation first; the default is to ask.
  /// </summary>
  bool safeToRemove = true;

  public TagEditor( string photoId, string userId, PhotoTag tag ) {
    InitializeComponent();
    LoadTag(photoId, userId, tag);
  }

  public TagEditor( string photoId, string userId, string tagAuthor, string id, string value ) {
    InitializeComponent();
    LoadTagFields(photoId, userId, tagAuthor, id, value);
  }

  public void AddSavedHandler( SavedHandler handler ) {
    SavedHandler temp = deleteChanged;

    SavedHandler newValue;

    // Retries until CompareExchange swaps in the combined delegate without another thread having
    // changed the field since it was read.
    do {
      temp = deleteChanged;
      newValue = (SavedHandler)Delegate.Combine(temp, handler);
    } while ( temp != System.Threading.Interlocked.CompareExchange(ref deleteChanged, newValue, temp) );
  }

  public void RemoveSavedHandler( SavedHandler handler ) {
    SavedHandler temp = deleteChanged;

    SavedHandler newValue;

    // Uses the same compare-and-swap retry as AddSavedHandler, but removes the handler instead.
    do {
      temp = deleteChanged;
      newValue = (SavedHandler)Delegate.Remove(temp, handler);
    } while ( temp != System.Threading.Interlocked.CompareExchange(ref deleteChanged, newValue, temp) );
  }

  private void HandleDeleteChanged( object sender, EventArgs e ) {
    if ( deleteChanged != null )
      deleteChanged(sender, e);
  }

  public string GetLabelText() {
    return tagLabel.Text;
  }

  public void SetLabelText( string value ) {
    tagLabel.Text = value;
  }

  /// <summary>
  /// Reports the edit permission worked out during loading, which also decides whether the removal
  /// control shows.
  /// </summary>
  public bool CanEdit() {
    return drawClose;
  }

  public bool IsPromptEnabled() {
    return safeToRemove;
  }

  public void SetPromptEnabled( bool safeToRemove ) {
    this.safeToRemove = safeToRemove;
  }

  public void SaveTags() {
    bool deleted = false;
    try {
      if (safeToRemove) {
        DialogResultType res = MsgBox.Show(StringDecryptor.DecryptString(-949626497), StringDecryptor.DecryptString(-949626545), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, this);
        if (res == DialogResultType.No)
          return;
      }
      Cursor = Cursors.WaitCursor;
      // With no tag id there is no remote call, but the tag still counts as deleted below.
      if (!String.IsNullOrEmpty(photoTagId)) {
        PhotoBrowserPanel.Session.GetConnector().Photos_RemoveTag(photoId, photoTagId);
      }
      // Set only after the remote call returns without throwing; the finally block relies on it to
      // disable the editor and notify handlers.
      deleted = true;
    } catch ( Exception ex ) {
      string message = null;
      bool fatal = false;
      if ( ex is FlickrException ) {
        FlickrException fe = ex as FlickrException;
        switch ( fe.Code ) {
          // Error code 1 is fatal: the editor is disabled and handlers are notified just as after
          // a successful removal.
          case 1:
            message = StringDecryptor.DecryptString(-949626562);
            fatal = true;
            break;
          default:
            message = StringDecryptor.DecryptString(-949626385) + fe.Message;
            break;
        }
      } else {
        message = StringDecryptor.DecryptString(-949626385) + ex.Message;
      }
      MsgBox.Show(message, StringDecryptor.DecryptString(-949626417), MessageBoxButtons.OK, MessageBoxIcon.Error, this);
      if ( fatal ) {
        Enabled = false;
        HandleDeleteChanged(this, EventArgs.Empty);
      }
    } finally {
      Cursor = Cursors.Default;
      if ( deleted ) {
        Enabled = false;
        HandleDeleteChanged(this, EventArgs.Empty);
      }
    }
  }

  public void LoadTag( string photoId, string userId, PhotoTag tag ) {
    SetLabelText(tag.Tag);
    this.photoId = photoId;
    this.photoTagId = tag.ID;
    // Permission depends on both the current user and the tag's author.
    drawClose = PhotoBrowserPanel.Session.GetConnector().CanEditMeta(userId, tag.Author);
    SetTagVisible();
  }

  public void LoadTagFields( string photoId, string userId, string tagAuthor, string id, string value ) {
    SetLabelText(value);
    this.photoId = photoId;
    this.photoTagId = id;
    drawClose = PhotoBrowserPanel.Session.GetConnector().CanEditMeta(userId, tagAuthor);
    SetTagVisible();
  }

  void SetTagVisible() {
    tagControl.Visible = drawClose;
  }

  void HandleClick( object sender, EventArgs e ) {
    SaveTags();
  }
}
