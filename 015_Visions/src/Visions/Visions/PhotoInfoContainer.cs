/*
 * Shows one Flickr photo in a panel: the zoomable image, a tabbed sidebar (info, meta, tags,
 * comments, notes, dates, permissions), and thumbnails of the previous and next photos. ShowPhoto
 * is the entry point. On the UI thread it aborts queued work, lets Changing subscribers veto a
 * switch, shows every loading panel and enqueues LoadPhoto on a thread queue. LoadPhoto runs on a
 * worker: it fetches the details, starts the image download, enqueues LoadComments and
 * LoadContext, reads EXIF data and then fills the sidebar. Every method that touches controls
 * first re-posts itself to the UI thread. Workers write the PhotoDetails, comments, exif and
 * context fields and UI methods read them, while the isOwner, canComment and canAddMeta flags
 * decide which editors are enabled and which link texts are used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Dranefen.General.Threading;
using Dranefen.FlickrServices;
using LinkStyle = Dranefen.GUI.LinkStyle;
using Dranefen.Visions;

/// <summary>
/// Kept out of the designer toolbox; the panel is built in code and needs the browser panel and
/// connector passed to its constructor.
/// </summary>
[ToolboxItem(false)]
internal sealed class PhotoViewerPanel : UserControl
{
    /// <summary>
    /// Subscribers added through AddInfoChangedHandler; OnInfoChanged raises them.
    /// </summary>
    private InfoChangedHandler infoChanged;
    /// <summary>
    /// Subscribers consulted by ShowPhoto before it switches to a different photo; one that sets
    /// isChecked on the PathEventArgs cancels the switch.
    /// </summary>
    private ChangingHandler changing;
    private FlickrConnector FlickrUser;
    /// <summary>
    /// The note editor whose rectangle is shown as the viewer's selection; null when no note is
    /// selected, after a new photo starts loading and whenever a tab other than notes is shown.
    /// </summary>
    private NoteEditor selectedNote;
    /// <summary>
    /// Details of the photo on screen. LoadPhoto replaces it on a worker thread and
    /// RefreshPhotoInfo replaces it on the UI thread. Almost every handler dereferences it, so they
    /// assume a load has completed.
    /// </summary>
    private FullPhotoDetails PhotoDetails;
    /// <summary>
    /// Filled by LoadComments on a worker and read by ShowComments on the UI thread.
    /// </summary>
    private PhotoCommentsList comments;
    /// <summary>
    /// Full-size image set when the download finishes; it is shown in the viewer and passed to the
    /// print dialog.
    /// </summary>
    private Bitmap photoBitmap;
    /// <summary>
    /// Neighbour thumbnails; null when there is no neighbour or fetching it failed, and
    /// ShowContextPhotos then disables the matching box.
    /// </summary>
    private Bitmap _NextPhoto;
    private Bitmap _PrevPhoto;
    private ExifProperties exif;
    /// <summary>
    /// Result of Photos_GetContext; the next and previous click handlers read photo IDs from it.
    /// </summary>
    private ContextPhotos _ContextPhotos;
    /// <summary>
    /// Computed in LoadPhoto from the photo's editability and the connector's permission level (2
    /// or above); these flags choose between editable and read-only link texts and enable the add
    /// buttons.
    /// </summary>
    private bool canComment;
    private bool canAddMeta;
    /// <summary>
    /// True when the photo's owner NSID equals the caller's ID; only then do visibility links get a
    /// clickable area.
    /// </summary>
    private bool isOwner;
    private PhotoBrowserPanel browserPanel;
    /// <summary>
    /// Set by ShowPhoto and cleared by ShowError under lock(this), so at most one error prompt
    /// appears per ShowPhoto call even when several queued loads fail.
    /// </summary>
    private bool awaitingLoad;
    private IContainer components;
    private Panel viewerPanel;
    private Dranefen.GUI.PanelsHost viewerHost;
    private Dranefen.GUI.HostedPanel imagePanel;
    private SelectionPictureBox VisionsImageViewer;
    private Label descriptionLabel;
    private Dranefen.GUI.Header titleHeader;
    private Dranefen.GUI.IconButton favoriteButton;
    private Dranefen.GUI.HostedPanel loadingImagePanel;
    private Label loadingImageLabel;
    private Dranefen.GUI.ProgressBar progressBar;
    private Dranefen.GUI.Controls.ControlHider sidebarHider;
    private Dranefen.GUI.PanelsHost infoHost;
    private Dranefen.GUI.HostedPanel infoPanel;
    private Dranefen.GUI.ControlsList infoList;
    private LinkLabelPanel visibilityLink;
    private LinkLabelPanel cameraLink;
    private LinkLabelPanel resolutionLink;
    private LinkLabelPanel takenLink;
    private LinkLabelPanel postedLink;
    private LinkLabelPanel ownerLink;
    private LinkLabelPanel viewsLink;
    private LinkLabelPanel commentsLink;
    private LinkLabelPanel notesLink;
    private LinkLabelPanel tagsLink;
    private Dranefen.GUI.HostedPanel infoLoadingPanel;
    private Label infoLoadingLabel;
    private Dranefen.GUI.PanelsHost detailsHost;
    private Dranefen.GUI.HostedPanel detailsPanel;
    private Dranefen.GUI.TabbedPanelsHost tabsHost;
    private Dranefen.GUI.HostedPanel tagsPanel;
    private Dranefen.GUI.ControlsList tagsList;
    private Label noTagsLabel;
    private Panel addTagPanel;
    private Dranefen.GUI.IconButton addTagButton;
    private TextBox tagTextBox;
    private Dranefen.GUI.HostedPanel commentsPanel;
    private Dranefen.GUI.ControlsList commentsList;
    private Label noCommentsLabel;
    private Panel addCommentPanel;
    private Dranefen.GUI.IconButton addCommentButton;
    private Dranefen.GUI.HostedPanel notesPanel;
    private Dranefen.GUI.ControlsList notesList;
    private Label noNotesLabel;
    private Panel notesButtonsPanel;
    private Dranefen.GUI.IconButton addNoteButton;
    private Dranefen.GUI.HostedPanel metaPanel;
    private PhotoMetaPanel photoMetaPanel;
    private Dranefen.GUI.HostedPanel datesPanel;
    private DateRangePicker dateRangePicker;
    private Dranefen.GUI.HostedPanel permissionsPanel;
    private Panel permissionsScrollPanel;
    private Label addMetaPermLabel;
    private Label commentPermLabel;
    private Label visibilityLabel;
    private Panel visibilityOptionsPanel;
    private Dranefen.GUI.RadioButton publicRadio;
    private Dranefen.GUI.RadioButton friendsFamilyRadio;
    private Dranefen.GUI.RadioButton friendsRadio;
    private Dranefen.GUI.RadioButton familyRadio;
    private Dranefen.GUI.RadioButton privateRadio;
    private Panel commentPermPanel;
    private Dranefen.GUI.RadioButton commentEveryoneRadio;
    private Dranefen.GUI.RadioButton commentContactsRadio;
    private Dranefen.GUI.RadioButton commentFriendsFamilyRadio;
    private Dranefen.GUI.RadioButton commentNobodyRadio;
    private Panel addMetaPermPanel;
    private Dranefen.GUI.RadioButton addMetaEveryoneRadio;
    private Dranefen.GUI.RadioButton addMetaContactsRadio;
    private Dranefen.GUI.RadioButton addMetaFriendsFamilyRadio;
    private Dranefen.GUI.RadioButton addMetaNobodyRadio;
    private Panel permissionsButtonsPanel;
    private Dranefen.GUI.IconButton savePermissionsButton;
    private Dranefen.GUI.HostedPanel detailsLoadingPanel;
    private Label detailsLoadingLabel;
    private Dranefen.GUI.PanelsHost navigationHost;
    private Dranefen.GUI.HostedPanel navigationPanel;
    private Dranefen.GUI.PictureBox nextPhotoBox;
    private Dranefen.GUI.PictureBox prevPhotoBox;
    private Dranefen.GUI.HostedPanel navigationLoadingPanel;
    private Label navigationLoadingLabel;
    private Dranefen.GUI.HostedPanel infoTabPanel;
    private Panel sidebarPanel;
    private Dranefen.GUI.Components.ToolTip toolTip;
    private Dranefen.GUI.IconButton revertNotesButton;
    private Dranefen.GUI.IconButton saveNotesButton;
    private ContextMenuStrip imageContextMenu;
    private ToolStripMenuItem similarMenuItem;
    private ToolStripMenuItem deleteMenuItem;
    private ToolStripMenuItem favoriteMenuItem;
    private ToolStripSeparator closeSeparator;
    private ToolStripMenuItem closeMenuItem;
    private ToolStripMenuItem ownerPhotosMenuItem;
    private ToolStripMenuItem thumbnailsMenuItem;
    private ToolStripSeparator actionsSeparator;
    private Dranefen.GUI.IconButton similarButton;
    private Dranefen.GUI.IconButton deleteButton;
    private Dranefen.GUI.IconButton thumbnailsButton;
    private Dranefen.GUI.IconButton ownerPhotosButton;
    private Dranefen.GUI.IconButton closeButton;
    private Dranefen.GUI.Separator buttonsSeparator;
    private Dranefen.GUI.IconButton printButton;
    private Panel headerPanel;
    private Panel headerButtonsPanel;
    private ToolStripMenuItem printMenuItem;
    private Panel hiderPanel;
    private Dranefen.GUI.ZoomControlBox zoomBox;
    /// <summary>
    /// ID of the photo requested last; starts empty, so the first ShowPhoto always consults the
    /// changing handlers.
    /// </summary>
    private string currentPhotoId = string.Empty;
    /// <summary>
    /// Runs LoadPhoto, LoadComments and LoadContext off the UI thread; ShowPhoto aborts it before
    /// queuing a new load.
    /// </summary>
    private ThreadQueueManager ApplicationQueue = new ThreadQueueManager(5, 10);

    /// <summary>
    /// InitializeComponent has to run first because it creates zoomBox and the viewer that the next
    /// line links together. The queue's exception event is subscribed here once for the panel's
    /// lifetime.
    /// </summary>
    public PhotoViewerPanel(PhotoBrowserPanel browser, FlickrConnector flickr)
    {
        InitializeComponent();
        zoomBox.ZoomableControl = VisionsImageViewer;
        browserPanel = browser;
        FlickrUser = flickr;
        ApplicationQueue.ThreadThrewException += new QueuedThreadExceptionHandler(OnApplicationQueueThreadException);
    }

    /// <summary>
    /// Public add/remove pairs wrap the private delegate fields so callers never invoke them
    /// directly.
    /// </summary>
    public void AddInfoChangedHandler(InfoChangedHandler handler)
    {
        infoChanged += handler;
    }

    public void RemoveInfoChangedHandler(InfoChangedHandler handler)
    {
        infoChanged -= handler;
    }

    public void AddChangingHandler(ChangingHandler handler)
    {
        changing += handler;
    }

    public void RemoveChangingHandler(ChangingHandler handler)
    {
        changing -= handler;
    }

    /// <summary>
    /// Copies nothing; it just skips the call when no subscriber is attached, because invoking a
    /// null delegate throws.
    /// </summary>
    private void OnInfoChanged(object sender, ImageLoadedEventArgs e)
    {
        if (infoChanged != null)
            infoChanged(sender, e);
    }

    private void OnChanging(object sender, PathEventArgs e)
    {
        if (changing != null)
            changing(sender, e);
    }

    private void OnApplicationQueueThreadException(object sender, QueuedThreadExceptionEventArgs e)
    {
    }

    /// <summary>
    /// Can be reached from worker threads (LoadPhoto, LoadComments, LoadContext) and from
    /// DisplayPhotoDetails, so it first re-posts itself to the UI thread with BeginInvoke.
    /// </summary>
    private void ShowError(Exception exception)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new ExceptionHandler(ShowError), new object[] { exception });
            return;
        }

        // Test-and-clear of awaitingLoad under the lock decides which caller shows the prompt;
        // every later failure for the same load returns silently.
        bool showMessage = false;
        lock (this)
        {
            if (awaitingLoad)
            {
                awaitingLoad = false;
                showMessage = true;
            }
        }

        if (!showMessage)
            return;

        // The message is assembled from fixed text resources plus exception.Message; a
        // WebException adds one extra piece of text before the message.
        string message = StringDecryptor.DecryptString(-949672375);
        if (exception is System.Net.WebException)
            message += StringDecryptor.DecryptString(-949672410);
        message = message + StringDecryptor.DecryptString(-949672219) + exception.Message + StringDecryptor.DecryptString(-949672235);

        Dranefen.GUI.DialogResultType result = Dranefen.GUI.MsgBox.Show(message, StringDecryptor.DecryptString(-949627022), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, this);
        // Yes reloads the same photo through ShowPhoto, which sets awaitingLoad again; since the
        // ID is unchanged, the changing handlers are not consulted for the retry.
        switch (result)
        {
            case Dranefen.GUI.DialogResultType.Yes:
                ShowPhoto(currentPhotoId);
                break;
            case Dranefen.GUI.DialogResultType.Cancel:
                ClosePhoto();
                break;
        }
    }

    /// <summary>
    /// The queue is aborted before the designer components are released, so queued loads stop ahead
    /// of the controls they marshal into.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (ApplicationQueue != null)
                ApplicationQueue.Abort(AbortMethods.CurrentThreadNow, false);
        }

        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Uses synchronous Invoke, so a caller on another thread returns only after the loading state
    /// is set up and LoadPhoto is queued.
    /// </summary>
    public void ShowPhoto(string photoId)
    {
        if (InvokeRequired)
        {
            Invoke(new PhotoIdHandler(ShowPhoto), new object[] { photoId });
            return;
        }

        // Stops whatever load is still running for the previous photo before any shared field is
        // reset.
        ApplicationQueue.Abort(AbortMethods.CurrentThreadNow, true);
        // Only a change of ID is offered to the changing handlers; reloading the current photo
        // cannot be vetoed.
        if (photoId != currentPhotoId)
        {
            PathEventArgs args = new PathEventArgs(photoId);
            OnChanging(this, args);
            if (args.isChecked)
                return;
        }

        // The ID, awaitingLoad and the cleared note selection are all set before LoadPhoto is
        // queued, so the worker and any error it raises see the new state.
        currentPhotoId = photoId;
        awaitingLoad = true;
        ShowLoadingPanels();
        selectedNote = null;
        VisionsImageViewer.SetSelected(null);
        VisionsImageViewer.Selection.MakeEmpty();
        VisionsImageViewer.SetControlList(null);
        VisionsImageViewer.Invalidate();
        // The photo ID is the only parameter; LoadPhoto reads it back from state.Parameters[0].
        ApplicationQueue.EnqueueThread(new QueuedThreadStart(LoadPhoto), new object[] { photoId });
    }

    /// <summary>
    /// Shows the loading page in all four hosts and disables the context menu so its actions cannot
    /// run against the previous photo's details while the new ones load.
    /// </summary>
    private void ShowLoadingPanels()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new RefreshHandler(ShowLoadingPanels));
            return;
        }

        imageContextMenu.Enabled = false;
        detailsHost.SelectedPanel = detailsLoadingPanel;
        navigationHost.SelectedPanel = navigationLoadingPanel;
        infoHost.SelectedPanel = infoLoadingPanel;
        viewerHost.SelectedPanel = loadingImagePanel;
    }

    /// <summary>
    /// Called from LoadPhoto on a worker thread and re-posts itself to the UI thread. It fills
    /// every sidebar section from PhotoDetails, then swaps the details and info hosts from their
    /// loading pages to the real panels. Any exception is handed to ShowError.
    /// </summary>
    private void DisplayPhotoDetails()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new RefreshHandler(DisplayPhotoDetails));
            return;
        }

        try
        {
            UpdateInfoLinks();
            LoadDates(PhotoDetails);
            // Dates and permissions tabs are shown only when the caller owns the photo.
            if (PhotoDetails.Owner.NSID == FlickrUser.Caller.ID)
            {
                permissionsPanel.TabVisible = true;
                datesPanel.TabVisible = true;
                LoadPermissions();
            }
            else
            {
                // If the permissions tab is open when a non-owner's photo arrives, the tags tab is
                // selected first so a hidden tab is never left selected.
                if (tabsHost.SelectedPanel == permissionsPanel)
                    SelectTab(tagsPanel, StringDecryptor.DecryptString(-949672268));
                permissionsPanel.TabVisible = false;
                datesPanel.TabVisible = false;
            }

            LoadTags(PhotoDetails);
            LoadNotes(PhotoDetails);

            if (PhotoDetails.Owner.NSID == FlickrUser.Caller.ID)
            {
                // For the owner, delete needs application permission level 3 or above, and
                // favouriting is always disabled.
                deleteMenuItem.Enabled = (int)FlickrUser.ApplicationPermissoions >= 3;
                favoriteButton.Enabled = false;
                favoriteMenuItem.Enabled = false;
            }
            else
            {
                deleteMenuItem.Enabled = false;
                // For other users, favouriting needs level 2 or above. The button image and texts
                // follow IsFavorite, where 1 means already a favourite.
                bool canWrite = (int)FlickrUser.ApplicationPermissoions >= 2;
                favoriteButton.Enabled = canWrite;
                favoriteMenuItem.Enabled = canWrite;
                if (PhotoDetails.IsFavorite == 1)
                {
                    favoriteButton.Image = ImageResources3.GetBitmap16();
                    favoriteButton.Text = StringDecryptor.DecryptString(-949635908);
                    favoriteMenuItem.Text = StringDecryptor.DecryptString(-949672287);
                    toolTip.SetToolTip(favoriteButton, StringDecryptor.DecryptString(-949672287));
                }
                else
                {
                    favoriteButton.Image = ImageResources3.GetBitmap15();
                    favoriteButton.Text = StringDecryptor.DecryptString(-949672291);
                    favoriteMenuItem.Text = StringDecryptor.DecryptString(-949672313);
                    toolTip.SetToolTip(favoriteButton, StringDecryptor.DecryptString(-949672313));
                }
            }

            LoadMetaPanel(PhotoDetails);
            titleHeader.Text = Dranefen.General.Text.RemoveTags(PhotoDetails.Title);
            descriptionLabel.Text = Dranefen.General.Text.RemoveTags(PhotoDetails.Description);
            detailsHost.SelectedPanel = detailsPanel;
            infoHost.SelectedPanel = infoPanel;
            imageContextMenu.Enabled = true;
        }
        catch (Exception ex)
        {
            ShowError(ex);
        }
    }

    /// <summary>
    /// Triggered from OnDownloadFinished, which may run on the downloader's thread, so the call is
    /// re-posted to the UI thread.
    /// </summary>
    private void ShowPhotoImage()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new RefreshHandler(ShowPhotoImage));
            return;
        }

        VisionsImageViewer.Image = photoBitmap;
        // Fit with FitTypes.None is applied each time a new bitmap is assigned.
        VisionsImageViewer.Fit(Dranefen.GUI.AdvancedPictureBox.FitTypes.None);
        viewerHost.SelectedPanel = imagePanel;
    }

    /// <summary>
    /// Rebuilds every row of the info list from PhotoDetails and exif. Layout is suspended for the
    /// batch and resumed once at the end.
    /// </summary>
    private void UpdateInfoLinks()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new RefreshHandler(UpdateInfoLinks));
            return;
        }

        infoList.SuspendLayout();
        SetVisibility(PhotoDetails.Visibility);
        SetTakenDate(PhotoDetails.Dates.Taken, PhotoDetails.Dates.TakenGranularity);
        SetPostedInfo(PhotoDetails.Dates.Posted, PhotoDetails.Owner.UserName);
        SetViews(PhotoDetails.Views);
        SetCommentsCount(PhotoDetails.Comments);
        // A null notes collection or notes array counts as zero notes.
        int notesCount = PhotoDetails.NotesCollection != null && PhotoDetails.NotesCollection.Notes != null ? PhotoDetails.NotesCollection.Notes.Length : 0;
        SetNotesCount(notesCount);
        PhotoTag[] tags = PhotoDetails.TagsCollection != null && PhotoDetails.TagsCollection.Tags != null ? PhotoDetails.TagsCollection.Tags : null;
        SetTagsText(tags);

        string camera = null;
        string width = null;
        string height = null;
        // Only three EXIF tags are read, taking the Raw text as is: 40962 as the width, 40963 as
        // the height and 272 as the camera. A repeated tag overwrites the earlier value, and a
        // null exif (fetch failed in LoadPhoto) leaves all three null.
        if (exif != null && exif.Properties != null)
        {
            foreach (ExifProperty property in exif.Properties)
            {
                switch (property.Tag)
                {
                    case 40962:
                        width = property.Raw;
                        break;
                    case 40963:
                        height = property.Raw;
                        break;
                    case 272:
                        camera = property.Raw;
                        break;
                }
            }
        }

        // Resolution is shown only when both dimensions were found; a width with no height hides
        // the row.
        if (width != null && height != null)
        {
            resolutionLink.Visible = true;
            SetResolution(width, height);
        }
        else
            resolutionLink.Visible = false;

        if (camera != null)
        {
            cameraLink.Visible = true;
            SetCamera(camera);
        }
        else
            cameraLink.Visible = false;

        infoList.ResumeLayout(true);
    }

    /// <summary>
    /// Sets the visibility radios with public taking priority. For example, IsPublic with IsFamily
    /// checks public, and IsFamily with IsFriend checks the combined option. Private is checked
    /// only when all three flags are false.
    /// </summary>
    private void LoadPermissions()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new RefreshHandler(LoadPermissions));
            return;
        }

        if (PhotoDetails.Visibility.IsPublic)
            publicRadio.Checked = true;
        else if (PhotoDetails.Visibility.IsFamily && PhotoDetails.Visibility.IsFriend)
            friendsFamilyRadio.Checked = true;
        else if (PhotoDetails.Visibility.IsFamily)
            familyRadio.Checked = true;
        else if (PhotoDetails.Visibility.IsFriend)
            friendsRadio.Checked = true;
        else
            privateRadio.Checked = true;

        // With Permissions present, the comment and add-meta radios follow PermComment and
        // PermAddMeta. Values outside the four cases leave whichever radio was checked before.
        if (PhotoDetails.Permissions != null)
        {
            visibilityOptionsPanel.Enabled = true;
            commentPermLabel.Visible = true;
            addMetaPermLabel.Visible = true;
            commentPermPanel.Visible = true;
            addMetaPermPanel.Visible = true;

            switch (PhotoDetails.Permissions.PermComment)
            {
                case PermissionGroups.Nobody:
                    commentNobodyRadio.Checked = true;
                    break;
                case PermissionGroups.FriendsAndFamily:
                    commentFriendsFamilyRadio.Checked = true;
                    break;
                case PermissionGroups.Contacts:
                    commentContactsRadio.Checked = true;
                    break;
                case PermissionGroups.Everybody:
                    commentEveryoneRadio.Checked = true;
                    break;
            }

            switch (PhotoDetails.Permissions.PermAddMeta)
            {
                case PermissionGroups.Nobody:
                    addMetaNobodyRadio.Checked = true;
                    break;
                case PermissionGroups.FriendsAndFamily:
                    addMetaFriendsFamilyRadio.Checked = true;
                    break;
                case PermissionGroups.Contacts:
                    addMetaContactsRadio.Checked = true;
                    break;
                case PermissionGroups.Everybody:
                    addMetaEveryoneRadio.Checked = true;
                    break;
            }

            savePermissionsButton.Enabled = true;
            return;
        }

        // Without Permissions, the visibility options are disabled, the other two groups are
        // hidden and saving is turned off.
        commentPermLabel.Visible = false;
        addMetaPermLabel.Visible = false;
        visibilityOptionsPanel.Enabled = false;
        commentPermPanel.Visible = false;
        addMetaPermPanel.Visible = false;
        savePermissionsButton.Enabled = false;
    }

    /// <summary>
    /// Clearing the list also removes noCommentsLabel. UpdateNoCommentsLabel adds it back only when
    /// no comment editor was added, so the label doubles as the empty-list marker.
    /// </summary>
    private void ShowComments()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new RefreshHandler(ShowComments));
            return;
        }

        commentsList.Controls.Clear();
        if (comments.CommentsList != null)
        {
            foreach (CommentDetails comment in comments.CommentsList)
                AddCommentEditor(new CommentEditor(PhotoDetails.ID, PhotoDetails.Owner.NSID, comment));
        }
        addCommentButton.Enabled = canComment;
        UpdateNoCommentsLabel();
    }

    /// <summary>
    /// Runs on the UI thread through DisplayPhotoDetails. Each note is wrapped in an editor bound
    /// to the photo and owner IDs, and the notes list is handed to the viewer so it can draw the
    /// notes over the image.
    /// </summary>
    private void LoadNotes(FullPhotoDetails details)
    {
        notesList.Controls.Clear();
        if (details.NotesCollection != null && details.NotesCollection.Notes != null)
        {
            foreach (PhotoNote note in details.NotesCollection.Notes)
                AddNoteEditor(new NoteEditor(details.ID, details.Owner.NSID, note));
        }
        saveNotesButton.Enabled = addNoteButton.Enabled = canAddMeta;
        VisionsImageViewer.SetControlList(notesList);
        UpdateNoNotesLabel();
    }

    /// <summary>
    /// The details parameter is ignored; the fields are read from PhotoDetails, which is the same
    /// object when called from DisplayPhotoDetails.
    /// </summary>
    private void LoadMetaPanel(FullPhotoDetails details)
    {
        photoMetaPanel.LoadPhoto(PhotoDetails.Owner.NSID, PhotoDetails.ID, PhotoDetails.Title, PhotoDetails.Description);
    }

    /// <summary>
    /// Each TagEditor reports back through OnTagEditorSaved, which removes it and refetches the
    /// details.
    /// </summary>
    private void LoadTags(FullPhotoDetails details)
    {
        tagsList.Controls.Clear();
        if (details.TagsCollection != null && details.TagsCollection.Tags != null)
        {
            foreach (PhotoTag tag in details.TagsCollection.Tags)
            {
                TagEditor editor = new TagEditor(details.ID, PhotoDetails.Owner.NSID, tag);
                editor.AddSavedHandler(new TagEditor.SavedHandler(OnTagEditorSaved));
                AddTagEditor(editor);
            }
        }
        // Without add-meta rights the tag text box is hidden and the add button disabled.
        tagTextBox.Visible = addTagButton.Enabled = canAddMeta;
        UpdateNoTagsLabel();
    }

    private void LoadDates(FullPhotoDetails details)
    {
        dateRangePicker.LoadDates(details.Owner.NSID, details.ID, details.Dates.Taken, details.Dates.TakenGranularity, details.Dates.Posted);
    }

    /// <summary>
    /// A null thumbnail disables its box and shows fixed text. Otherwise the box shows the bitmap,
    /// a tooltip formatted with the owner's name, and the neighbour's title with tags removed.
    /// </summary>
    private void ShowContextPhotos()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new RefreshHandler(ShowContextPhotos));
            return;
        }

        if (_NextPhoto == null)
        {
            nextPhotoBox.Image = null;
            nextPhotoBox.Enabled = false;
            nextPhotoBox.Text = StringDecryptor.DecryptString(-949672068);
        }
        else
        {
            nextPhotoBox.Image = _NextPhoto;
            nextPhotoBox.Enabled = true;
            toolTip.SetToolTip(nextPhotoBox, string.Format(StringDecryptor.DecryptString(-949672087), PhotoDetails.Owner.UserName));
            nextPhotoBox.Text = Dranefen.General.Text.RemoveTags(_ContextPhotos.NextPhoto.Title);
        }

        if (_PrevPhoto == null)
        {
            prevPhotoBox.Image = null;
            prevPhotoBox.Enabled = false;
            prevPhotoBox.Text = StringDecryptor.DecryptString(-949672068);
        }
        else
        {
            prevPhotoBox.Image = _PrevPhoto;
            prevPhotoBox.Enabled = true;
            toolTip.SetToolTip(prevPhotoBox, string.Format(StringDecryptor.DecryptString(-949672098), PhotoDetails.Owner.UserName));
            prevPhotoBox.Text = Dranefen.General.Text.RemoveTags(_ContextPhotos.PrevPhoto.Title);
        }

        navigationHost.SelectedPanel = navigationPanel;
    }

    /// <summary>
    /// Runs on a worker inside LoadContext. A neighbour is treated as present only when its ID
    /// differs from a fixed text value. For each present neighbour, its details are fetched first
    /// because the source URL is built from them, and then its image is downloaded.
    /// </summary>
    private void LoadPrevNextPhotos()
    {
        try
        {
            FullPhotoDetails PrevPhotoDetails = null;
            _ContextPhotos = FlickrUser.Photos_GetContext(PhotoDetails.ID);

            if (_ContextPhotos.PrevPhoto.ID != StringDecryptor.DecryptString(-949621660))
            {
                PrevPhotoDetails = FlickrUser.Photos_GetInfo(_ContextPhotos.PrevPhoto.ID, _ContextPhotos.PrevPhoto.Secret);

                _PrevPhoto = FlickrPhotoDownloader.DownloadPhoto(FlickrUser, _ContextPhotos.PrevPhoto.ID,
                    FlickrConnector.GetPhotoSourceUrl(FlickrUser.Provider, PrevPhotoDetails, StringDecryptor.DecryptString(-949627201)));
            }
            else
                _PrevPhoto = null;

            if (_ContextPhotos.NextPhoto.ID != StringDecryptor.DecryptString(-949621660))
            {
                PrevPhotoDetails = FlickrUser.Photos_GetInfo(_ContextPhotos.NextPhoto.ID, _ContextPhotos.NextPhoto.Secret);

                _NextPhoto = FlickrPhotoDownloader.DownloadPhoto(FlickrUser, _ContextPhotos.NextPhoto.ID,
                    FlickrConnector.GetPhotoSourceUrl(FlickrUser.Provider, PrevPhotoDetails, StringDecryptor.DecryptString(-949627201)));
            }
            else
                _NextPhoto = null;
        }
        catch
        {
            // Any failure clears both thumbnails, so one bad neighbour hides both; _ContextPhotos
            // keeps whatever value was assigned before the failure.
            _PrevPhoto = _NextPhoto = null;
        }
    }

    /// <summary>
    /// Picks the visibility text in the same priority as LoadPermissions. The hard-coded link areas
    /// mark the clickable span inside each fixed text and must be kept in step with those texts.
    /// </summary>
    private void UpdateVisibilityLink(bool isPublic, bool isFamily, bool isFriend)
    {
        if (isPublic)
        {
            visibilityLink.SetText(StringDecryptor.DecryptString(-949672133));
            if (isOwner)
                visibilityLink.SetLinkArea(new LinkArea(0, 6));
        }
        else if (isFamily && isFriend)
        {
            visibilityLink.SetText(StringDecryptor.DecryptString(-949672165));
            if (isOwner)
                visibilityLink.SetLinkArea(new LinkArea(5, 18));
        }
        else if (isFriend)
        {
            visibilityLink.SetText(StringDecryptor.DecryptString(-949671958));
            if (isOwner)
                visibilityLink.SetLinkArea(new LinkArea(5, 7));
        }
        else if (isFamily)
        {
            visibilityLink.SetText(StringDecryptor.DecryptString(-949672016));
            if (isOwner)
                visibilityLink.SetLinkArea(new LinkArea(5, 6));
        }
        else
        {
            visibilityLink.SetText(StringDecryptor.DecryptString(-949672041));
            if (isOwner)
                visibilityLink.SetLinkArea(new LinkArea(5, 3));
        }

        // Non-owners always end with an empty (0, 0) area, overriding nothing since the owner
        // branches were skipped.
        if (!isOwner)
            visibilityLink.SetLinkArea(new LinkArea(0, 0));
    }

    private void SetVisibility(PhotoVisibility visibility)
    {
        UpdateVisibilityLink(visibility.IsPublic, visibility.IsFamily, visibility.IsFriend);
    }

    /// <summary>
    /// Builds the taken-date line from a fixed prefix plus the date. For Year granularity, 2008
    /// gives "2008", and the link covers 4 characters starting at offset 18. Month uses a fixed
    /// format with the invariant culture and the same prefix. Any other granularity uses the
    /// current culture's short date after a different prefix, with the link starting at offset 9.
    /// </summary>
    private void SetTakenDate(DateTime taken, Granularity granularity)
    {
        string text = null;
        switch (granularity)
        {
            case Granularity.Year:
                text = taken.Year.ToString();
                takenLink.SetText(StringDecryptor.DecryptString(-949672839) + text);
                takenLink.SetLinkArea(new LinkArea(18, text.Length));
                return;
            case Granularity.Month:
                text = taken.ToString(StringDecryptor.DecryptString(-949672880), DateTimeFormatInfo.InvariantInfo);
                takenLink.SetText(StringDecryptor.DecryptString(-949672839) + text);
                takenLink.SetLinkArea(new LinkArea(18, text.Length));
                return;
            default:
                text = taken.ToShortDateString();
                takenLink.SetText(StringDecryptor.DecryptString(-949672896) + text);
                takenLink.SetLinkArea(new LinkArea(9, text.Length));
                return;
        }
    }

    /// <summary>
    /// Both lines put their link at offset 12 covering the date or the owner name; the offset
    /// depends on the length of each fixed prefix.
    /// </summary>
    private void SetPostedInfo(DateTime posted, string owner)
    {
        string date = posted.ToShortDateString();
        postedLink.SetText(StringDecryptor.DecryptString(-949672912) + date);
        postedLink.SetLinkArea(new LinkArea(12, date.Length));
        ownerLink.SetText(StringDecryptor.DecryptString(-949672923) + owner);
        ownerLink.SetLinkArea(new LinkArea(12, owner.Length));
    }

    /// <summary>
    /// Views are never clickable; zero or negative counts use a separate fixed text instead of the
    /// formatted count.
    /// </summary>
    private void SetViews(int views)
    {
        if (views > 0)
        {
            viewsLink.SetText(string.Format(StringDecryptor.DecryptString(-949672938), views.ToString()));
            viewsLink.SetLinkArea(new LinkArea(0, 0));
            return;
        }

        viewsLink.SetText(StringDecryptor.DecryptString(-949672719));
        viewsLink.SetLinkArea(new LinkArea(0, 0));
    }

    /// <summary>
    /// With comments, the link starts just past the number. For 12 comments, "12" has length 2, so
    /// the area starts at 3 and covers 10 characters. With none, the text depends on canComment;
    /// only the commentable variant has a link, at offset 13.
    /// </summary>
    private void SetCommentsCount(int count)
    {
        if (count > 0)
        {
            string text = count.ToString();
            commentsLink.SetText(string.Format(StringDecryptor.DecryptString(-949672734), text));
            commentsLink.SetLinkArea(new LinkArea(text.Length + 1, 10));
            return;
        }

        if (canComment)
        {
            commentsLink.SetText(StringDecryptor.DecryptString(-949672743));
            commentsLink.SetLinkArea(new LinkArea(13, 10));
            return;
        }

        commentsLink.SetText(StringDecryptor.DecryptString(-949672777));
        commentsLink.SetLinkArea(new LinkArea(0, 0));
    }

    /// <summary>
    /// Same scheme as comments. For 5 notes, the area starts at 2 and covers 7 characters. The
    /// empty variant is clickable only with add-meta rights.
    /// </summary>
    private void SetNotesCount(int count)
    {
        if (count > 0)
        {
            string text = count.ToString();
            notesLink.SetText(string.Format(StringDecryptor.DecryptString(-949672791), text));
            notesLink.SetLinkArea(new LinkArea(text.Length + 1, 7));
            return;
        }

        if (canAddMeta)
        {
            notesLink.SetText(StringDecryptor.DecryptString(-949672805));
            notesLink.SetLinkArea(new LinkArea(10, 10));
            return;
        }

        notesLink.SetText(StringDecryptor.DecryptString(-949672588));
        notesLink.SetLinkArea(new LinkArea(0, 0));
    }

    /// <summary>
    /// Appends a separator after every tag, then drops the last two characters to remove the tail
    /// left after the final tag. The link covers the joined text starting at offset 10.
    /// </summary>
    private void SetTagsText(PhotoTag[] tags)
    {
        if (tags != null && tags.Length > 0)
        {
            string text = null;
            foreach (PhotoTag tag in tags)
                text = text + tag.Tag + StringDecryptor.DecryptString(-949672603);
            if (!string.IsNullOrEmpty(text))
                text = text.Remove(text.Length - 2, 2);
            tagsLink.SetText(string.Format(StringDecryptor.DecryptString(-949672596), text));
            tagsLink.SetLinkArea(new LinkArea(10, text.Length));
            return;
        }

        if (canAddMeta)
        {
            tagsLink.SetText(StringDecryptor.DecryptString(-949672640));
            tagsLink.SetLinkArea(new LinkArea(9, 7));
            return;
        }

        tagsLink.SetText(StringDecryptor.DecryptString(-949672647));
        tagsLink.SetLinkArea(new LinkArea(0, 0));
    }

    private void SetResolution(string width, string height)
    {
        resolutionLink.SetText(string.Format(StringDecryptor.DecryptString(-949672665), width, height));
        resolutionLink.SetLinkArea(new LinkArea(0, 0));
    }

    /// <summary>
    /// The link area covers exactly the camera name after an 11-character offset;
    /// OnCameraLinkClicked reads the name back out through this area.
    /// </summary>
    private void SetCamera(string camera)
    {
        cameraLink.SetText(string.Format(StringDecryptor.DecryptString(-949672700), camera));
        cameraLink.SetLinkArea(new LinkArea(11, camera.Length));
    }

    private void OnVisibilityLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        SelectTab(permissionsPanel, StringDecryptor.DecryptString(-949672453));
    }

    private void OnDatesLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        SelectTab(datesPanel, StringDecryptor.DecryptString(-949672471));
    }

    private void OnTagsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        SelectTab(tagsPanel, StringDecryptor.DecryptString(-949672268));
    }

    /// <summary>
    /// Recovers the camera name from the link area rather than a field, so SetCamera's offset must
    /// stay exact. Spaces become '+' before the name is placed into a URL template.
    /// </summary>
    private void OnCameraLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        LinkArea area = cameraLink.GetLinkArea();
        string camera = cameraLink.GetText().Substring(area.Start, area.Length);
        camera = camera.Replace(' ', '+');
        Dranefen.Global.MainApplication.OpenLink(string.Format(StringDecryptor.DecryptString(-949672498), camera), this);
    }

    /// <summary>
    /// The profile URL is fetched synchronously on the UI thread each time the owner link is
    /// clicked.
    /// </summary>
    private void OnOwnerLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        FlickrUrl url = FlickrUser.Urls_GetUserProfile(PhotoDetails.Owner.NSID);
        Dranefen.Global.MainApplication.OpenLink(url.Url, this);
    }

    /// <summary>
    /// When the list holds only the empty-list label, the click also starts a new comment; the
    /// notes link behaves the same way.
    /// </summary>
    private void OnCommentsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        SelectTab(commentsPanel, StringDecryptor.DecryptString(-949672491));
        if (commentsList.Controls.Contains(noCommentsLabel))
            OnAddCommentClicked(sender, e);
    }

    private void OnNotesLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        SelectTab(notesPanel, StringDecryptor.DecryptString(-949672510));
        if (notesList.Controls.Contains(noNotesLabel))
            OnAddNoteClicked(sender, e);
    }

    private void AddTagEditor(TagEditor editor)
    {
        tagsList.Controls.Add(editor);
    }

    /// <summary>
    /// The deleted handler is attached here, so every comment editor, loaded or new, reports
    /// removal to OnCommentDeleted.
    /// </summary>
    private void AddCommentEditor(CommentEditor editor)
    {
        editor.AddDeletedHandler(new CommentEditor.DeletedHandler(OnCommentDeleted));
        commentsList.Controls.Add(editor);
    }

    /// <summary>
    /// Entering an editor and cancelling one both route to OnNoteSelected, so the viewer's
    /// selection always follows the note that last had focus.
    /// </summary>
    private void AddNoteEditor(NoteEditor editor)
    {
        editor.Enter += new EventHandler(OnNoteSelected);
        editor.AddDeleted(new NoteEditor.DeletedHandler(OnNoteDeleted));
        editor.AddCancelled(new NoteEditor.CancelledHandler(OnNoteSelected));
        notesList.Controls.Add(editor);
    }

    /// <summary>
    /// Adds the placeholder only when the list is empty. The extra invitation text is appended when
    /// canAddMeta is set, and the rebuilt text replaces any earlier one.
    /// </summary>
    private void UpdateNoNotesLabel()
    {
        if (notesList.Controls.Count == 0)
        {
            notesList.Controls.Add(noNotesLabel);
            noNotesLabel.Text = StringDecryptor.DecryptString(-949673355);
            if (canAddMeta)
                noNotesLabel.Text += StringDecryptor.DecryptString(-949673384);
        }
    }

    private void UpdateNoCommentsLabel()
    {
        if (commentsList.Controls.Count == 0)
        {
            commentsList.Controls.Add(noCommentsLabel);
            noCommentsLabel.Text = StringDecryptor.DecryptString(-949673450);
            if (canComment)
                noCommentsLabel.Text += StringDecryptor.DecryptString(-949673218);
        }
    }

    private void UpdateNoTagsLabel()
    {
        if (tagsList.Controls.Count == 0)
        {
            tagsList.Controls.Add(noTagsLabel);
            noTagsLabel.Text = StringDecryptor.DecryptString(-949673310);
            if (canAddMeta)
                noTagsLabel.Text += StringDecryptor.DecryptString(-949673338);
        }
    }

    /// <summary>
    /// The new count comes from the list's remaining controls, which at this point are all comment
    /// editors.
    /// </summary>
    private void OnCommentDeleted(object sender, EventArgs e)
    {
        commentsList.Controls.Remove((CommentEditor)sender);
        SetCommentsCount(commentsList.Controls.Count);
        UpdateNoCommentsLabel();
    }

    /// <summary>
    /// UpdateNoNotesLabel must run before SelectFirstNote. SelectFirstNote detects an empty list by
    /// the label's presence and would otherwise index Controls[0] of an empty collection.
    /// </summary>
    private void OnNoteDeleted(object sender, EventArgs e)
    {
        notesList.Controls.Remove((NoteEditor)sender);
        SetNotesCount(notesList.Controls.Count);
        VisionsImageViewer.Selection = new Region();
        VisionsImageViewer.Invalidate();
        UpdateNoNotesLabel();
        SelectFirstNote();
    }

    /// <summary>
    /// The note's stored rectangle is converted to display coordinates for the current image size
    /// and becomes the viewer's selection region.
    /// </summary>
    private void OnNoteSelected(object sender, EventArgs e)
    {
        NoteEditor note = (NoteEditor)sender;
        VisionsImageViewer.SetSelected(note);
        selectedNote = note;
        VisionsImageViewer.Selection = new Region(selectedNote.ToDisplayRectangle(VisionsImageViewer.ImageSize));
    }

    /// <summary>
    /// Removes the saved editor, then refetches the details synchronously so the tags line reflects
    /// the server state. It reads TagsCollection.Tags without a null check.
    /// </summary>
    private void OnTagEditorSaved(object sender, EventArgs e)
    {
        tagsList.Controls.Remove((TagEditor)sender);
        RefreshPhotoInfo();
        SetTagsText(PhotoDetails.TagsCollection.Tags);
        UpdateNoTagsLabel();
    }

    /// <summary>
    /// Also wired to the notes panel's Click. It removes the placeholder, turns on viewer selection
    /// so the user can draw the note's area, and focuses the new editor. The count includes it, so
    /// 2 existing notes plus this one show 3.
    /// </summary>
    private void OnAddNoteClicked(object sender, EventArgs e)
    {
        if (notesList.Controls.Contains(noNotesLabel))
            notesList.Controls.Remove(noNotesLabel);

        VisionsImageViewer.AllowSelection = true;
        NoteEditor note = new NoteEditor(PhotoDetails.ID);
        AddNoteEditor(note);
        notesList.ScrollControlIntoView(note);
        note.Select();
        SetNotesCount(notesList.Controls.Count);
    }

    /// <summary>
    /// The new editor is created with only the photo ID. The count taken after adding includes it,
    /// so the info line updates before anything is posted.
    /// </summary>
    private void OnAddCommentClicked(object sender, EventArgs e)
    {
        if (commentsList.Controls.Contains(noCommentsLabel))
            commentsList.Controls.Remove(noCommentsLabel);

        CommentEditor comment = new CommentEditor(PhotoDetails.ID);
        AddCommentEditor(comment);
        commentsList.ScrollControlIntoView(comment);
        comment.Select();
        SetCommentsCount(commentsList.Controls.Count);
    }

    /// <summary>
    /// An empty text box only shows a warning. Otherwise the tags are added and the details and tag
    /// editors rebuilt, all synchronously on the UI thread behind a wait cursor, which finally
    /// always restores.
    /// </summary>
    private void OnAddTagClicked(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(tagTextBox.Text))
        {
            Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949673151), StringDecryptor.DecryptString(-949673199), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, this);
            return;
        }

        try
        {
            tagsPanel.Cursor = Cursors.WaitCursor;
            FlickrUser.Photos_AddTags(PhotoDetails.ID, tagTextBox.Text);
            RefreshPhotoInfo();
            LoadTags(PhotoDetails);
        }
        catch (Exception ex)
        {
            Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949673209) + ex.Message, StringDecryptor.DecryptString(-949672977), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
        }
        finally
        {
            tagsPanel.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// The "as" cast skips the empty-list label, so save and revert reach only real note editors.
    /// </summary>
    private void OnSaveNotesClicked(object sender, EventArgs e)
    {
        foreach (Control control in notesList.Controls)
        {
            NoteEditor note = control as NoteEditor;
            if (note != null)
                note.SaveNote();
        }
    }

    private void OnRevertNotesClicked(object sender, EventArgs e)
    {
        foreach (Control control in notesList.Controls)
        {
            NoteEditor note = control as NoteEditor;
            if (note != null)
                note.RevertNote();
        }
    }

    /// <summary>
    /// Wired to all five visibility radios. Choosing private forces both permission groups to
    /// nobody and disables their other options. Choosing any other visibility re-enables them
    /// without changing which one is checked.
    /// </summary>
    private void OnPrivateClicked(object sender, EventArgs e)
    {
        if (privateRadio.Checked)
        {
            commentNobodyRadio.Checked = true;
            addMetaNobodyRadio.Checked = true;
            commentEveryoneRadio.Enabled = false;
            commentContactsRadio.Enabled = false;
            commentFriendsFamilyRadio.Enabled = false;
            addMetaFriendsFamilyRadio.Enabled = addMetaContactsRadio.Enabled = addMetaEveryoneRadio.Enabled = false;
        }
        else
        {
            commentEveryoneRadio.Enabled = commentContactsRadio.Enabled = commentFriendsFamilyRadio.Enabled = true;
            addMetaFriendsFamilyRadio.Enabled = addMetaContactsRadio.Enabled = addMetaEveryoneRadio.Enabled = true;
        }
    }

    /// <summary>
    /// Only acts while the selected note is editable. The first selection rectangle is truncated to
    /// integers, e.g. X 10.7 becomes 10, and written to the note in display terms. The note is then
    /// overwritten with the result of ToStoredRectangle for the current image size.
    /// </summary>
    private void OnSelectionChanged(object sender, EventArgs e)
    {
        if (selectedNote != null && selectedNote.GetCanEdit())
        {
            RectangleF[] rectangles = VisionsImageViewer.SelectionRectangles;
            if (rectangles.Length > 0)
            {
                RectangleF rectangle = rectangles[0];
                Point location = new Point((int)rectangle.Location.X, (int)rectangle.Location.Y);
                Size size = new Size((int)rectangle.Size.Width, (int)rectangle.Size.Height);
                selectedNote.SetNoteLocation(location);
                selectedNote.SetNoteSize(size);
                Rectangle stored = selectedNote.ToStoredRectangle(VisionsImageViewer.ImageSize);
                selectedNote.SetNoteLocation(stored.Location);
                selectedNote.SetNoteSize(stored.Size);
            }
        }
    }

    /// <summary>
    /// Handles the viewer picking a note itself: its rectangle becomes the selection, and a null
    /// pick empties the region.
    /// </summary>
    private void OnSelectedNoteChanged(object sender, EventArgs e)
    {
        selectedNote = VisionsImageViewer.GetSelected();
        if (selectedNote != null)
        {
            VisionsImageViewer.Selection = new Region(selectedNote.ToDisplayRectangle(VisionsImageViewer.ImageSize));
            return;
        }
        VisionsImageViewer.Selection.MakeEmpty();
    }

    /// <summary>
    /// Refetches the details on the calling thread and redraws the info links; the cursor is not
    /// restored if the call throws.
    /// </summary>
    private void RefreshPhotoInfo()
    {
        infoPanel.Cursor = Cursors.WaitCursor;
        PhotoDetails = FlickrUser.Photos_GetInfo(PhotoDetails.ID);
        UpdateInfoLinks();
        infoPanel.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Worker-thread entry point queued by ShowPhoto. PhotoDetails and the permission flags are set
    /// first because everything after reads them. The download starts in the background and reports
    /// through its events. Comments and context are queued as separate jobs.
    /// </summary>
    private void LoadPhoto(QueuedThreadState state)
    {
        try
        {
            string photoId = (string)state.Parameters[0];
            PhotoDetails = FlickrUser.Photos_GetInfo(photoId);
            isOwner = PhotoDetails.Owner.NSID == FlickrUser.Caller.ID;
            canComment = PhotoDetails.Editability.CanComment && (int)FlickrUser.ApplicationPermissoions >= 2;
            canAddMeta = PhotoDetails.Editability.CanAddMeta && (int)FlickrUser.ApplicationPermissoions >= 2;

            FlickrPhotoDownloader downloader = new FlickrPhotoDownloader(FlickrUser, PhotoDetails.ID, FlickrConnector.GetPhotoSourceUrl(FlickrUser.Provider, PhotoDetails, StringDecryptor.DecryptString(-949673009)));
            downloader.DownloadStarted += new TransferStartedHandler(OnDownloadStarted);
            downloader.DownloadProgress += new TransferProgressHandler(OnDownloadProgress);
            downloader.DownloadFinished += new TransferFinishedHandler(OnDownloadFinished);
            downloader.BeginPhotoDownload();

            ApplicationQueue.EnqueueThread(new QueuedThreadStart(LoadComments), null);
            ApplicationQueue.EnqueueThread(new QueuedThreadStart(LoadContext), null);

            // EXIF failure is not fatal: exif becomes null and UpdateInfoLinks hides the camera
            // and resolution rows.
            try
            {
                exif = FlickrUser.Photos_GetExif(PhotoDetails.ID);
            }
            catch
            {
                exif = null;
            }

            // Runs last so the info links see the EXIF result; any exception before it goes to
            // ShowError instead.
            DisplayPhotoDetails();
        }
        catch (Exception ex)
        {
            ShowError(ex);
        }
    }

    /// <summary>
    /// Stores the bitmap before ShowPhotoImage re-posts to the UI thread, so that call reads the
    /// new value.
    /// </summary>
    private void OnDownloadFinished(object sender, FlickrPhotoEventArgs e)
    {
        photoBitmap = (sender as FlickrPhotoDownloader).DownloadedPhoto;
        ShowPhotoImage();
    }

    /// <summary>
    /// Queued by LoadPhoto and reads the PhotoDetails it set; failures go through ShowError like
    /// any other load error.
    /// </summary>
    private void LoadComments(QueuedThreadState state)
    {
        try
        {
            comments = FlickrUser.Photos_Comments_GetList(PhotoDetails.ID);
            ShowComments();
        }
        catch (Exception ex)
        {
            ShowError(ex);
        }
    }

    /// <summary>
    /// Marshals to the progress bar's thread, then resets the bar to zero and shows it.
    /// </summary>
    private void OnDownloadStarted(object sender, FlickrPhotoEventArgs e)
    {
        if (progressBar.InvokeRequired)
        {
            progressBar.BeginInvoke(new TransferStartedHandler(OnDownloadStarted), new object[] { sender, e });
            return;
        }

        progressBar.Value = 0;
        progressBar.Visible = true;
    }

    private void OnDownloadProgress(object sender, TransferProgressEventArgs e)
    {
        if (progressBar.InvokeRequired)
        {
            progressBar.BeginInvoke(new TransferProgressHandler(OnDownloadProgress), new object[] { sender, e });
            return;
        }

        // The percentage is truncated, e.g. 42.7 becomes 42.
        progressBar.Value = (int)e.ProgressPercents;
    }

    /// <summary>
    /// Worker job: fetch neighbours, then display them. LoadPrevNextPhotos swallows its own errors,
    /// so ShowError here only sees failures from the display step.
    /// </summary>
    private void LoadContext(QueuedThreadState state)
    {
        try
        {
            LoadPrevNextPhotos();
            ShowContextPhotos();
        }
        catch (Exception ex)
        {
            ShowError(ex);
        }
    }

    private void SelectTab(Dranefen.GUI.HostedPanel panel, string title)
    {
        tabsHost.SelectedPanel = panel;
    }

    /// <summary>
    /// Leaving the notes tab clears the note selection and disables drawing on the image. Entering
    /// it enables selection and picks the first note.
    /// </summary>
    private void OnTabChanged(object sender, Dranefen.GUI.PanelsHost.HostedPanelEventArgs e)
    {
        if (e.SelectedPanel != notesPanel)
        {
            VisionsImageViewer.SetSelected(null);
            selectedNote = null;
            VisionsImageViewer.SetShowSelection(false);
            VisionsImageViewer.Selection = new Region();
            VisionsImageViewer.AllowSelection = false;
            return;
        }

        VisionsImageViewer.AllowSelection = true;
        VisionsImageViewer.SetShowSelection(true);
        SelectFirstNote();
    }

    /// <summary>
    /// The empty-list label marks that there are no notes, and selection is then disabled.
    /// Otherwise the first control is taken as the current note.
    /// </summary>
    private void SelectFirstNote()
    {
        if (notesList.Controls.Contains(noNotesLabel))
        {
            VisionsImageViewer.AllowSelection = false;
            return;
        }

        selectedNote = notesList.Controls[0] as NoteEditor;
        VisionsImageViewer.Selection = new Region(selectedNote.ToDisplayRectangle(VisionsImageViewer.ImageSize));
        VisionsImageViewer.SetSelected(selectedNote);
    }

    /// <summary>
    /// Adding a favourite happens at once; removing asks first, with No as the default button. Only
    /// FlickrException is caught. IsFavorite is updated locally rather than refetched, so later
    /// toggles rely on it.
    /// </summary>
    private void ToggleFavorite()
    {
        if (PhotoDetails.IsFavorite == 0)
        {
            try
            {
                FlickrUser.Favorites_Add(PhotoDetails.ID);
                favoriteButton.Image = ImageResources3.GetBitmap16();
                favoriteButton.Text = StringDecryptor.DecryptString(-949635908);
                favoriteMenuItem.Text = StringDecryptor.DecryptString(-949672287);
                toolTip.SetToolTip(favoriteButton, StringDecryptor.DecryptString(-949672287));
                favoriteMenuItem.Image = ImageResources3.GetBitmap16();
                PhotoDetails.IsFavorite = 1;
                Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949673033), StringDecryptor.DecryptString(-949673086), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
            }
            catch (FlickrException ex)
            {
                Dranefen.GUI.MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949673859), ex.Error), StringDecryptor.DecryptString(-949673924), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
            }
            return;
        }

        Dranefen.GUI.DialogResultType result = Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949673983), StringDecryptor.DecryptString(-949673747), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this);
        if (result == Dranefen.GUI.DialogResultType.Yes)
        {
            try
            {
                FlickrUser.Favorites_Remove(PhotoDetails.ID);
                PhotoDetails.IsFavorite = 0;
                favoriteButton.Image = ImageResources3.GetBitmap15();
                favoriteButton.Text = StringDecryptor.DecryptString(-949672291);
                favoriteMenuItem.Text = StringDecryptor.DecryptString(-949672313);
                toolTip.SetToolTip(favoriteButton, StringDecryptor.DecryptString(-949672313));
                favoriteMenuItem.Image = ImageResources3.GetBitmap15();
                Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949673783), StringDecryptor.DecryptString(-949673747), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
            }
            catch (FlickrException ex)
            {
                Dranefen.GUI.MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949673826), ex.Error), StringDecryptor.DecryptString(-949673660), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
            }
        }
    }

    /// <summary>
    /// Public alias with the same behaviour as ShowPhoto.
    /// </summary>
    public void ShowPhotoById(string photoId)
    {
        ShowPhoto(photoId);
    }

    public void Initialize()
    {
    }

    /// <summary>
    /// Turns the radios into the flags sent to Photos_SetPerms. For example, the friends-and-family
    /// choice gives isFamily 1, isFriend 1 and isPublic 0, and private leaves all three at 0.
    /// Unchecked permission groups default to Nobody. On success only the visibility link is
    /// redrawn from the sent values.
    /// </summary>
    private void OnSavePermissionsClicked(object sender, EventArgs e)
    {
        try
        {
            permissionsPanel.Cursor = Cursors.WaitCursor;
            int isPublic = 0;
            int isFriend = 0;
            int isFamily = 0;
            PermissionGroups commentPermission = PermissionGroups.Nobody;
            PermissionGroups addMetaPermission = PermissionGroups.Nobody;

            if (familyRadio.Checked)
                isFamily = 1;
            else if (friendsRadio.Checked)
                isFriend = 1;
            else if (friendsFamilyRadio.Checked)
            {
                isFamily = 1;
                isFriend = 1;
            }
            else if (publicRadio.Checked)
                isPublic = 1;

            if (commentFriendsFamilyRadio.Checked)
                commentPermission = PermissionGroups.FriendsAndFamily;
            else if (commentContactsRadio.Checked)
                commentPermission = PermissionGroups.Contacts;
            else if (commentEveryoneRadio.Checked)
                commentPermission = PermissionGroups.Everybody;

            if (addMetaFriendsFamilyRadio.Checked)
                addMetaPermission = PermissionGroups.FriendsAndFamily;
            else if (addMetaContactsRadio.Checked)
                addMetaPermission = PermissionGroups.Contacts;
            else if (addMetaEveryoneRadio.Checked)
                addMetaPermission = PermissionGroups.Everybody;

            FlickrUser.Photos_SetPerms(PhotoDetails.ID, isPublic, isFriend, isFamily, commentPermission, addMetaPermission);
            UpdateVisibilityLink(isPublic == 1, isFamily == 1, isFriend == 1);
        }
        catch (Exception ex)
        {
            Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949673684) + ex.Message, StringDecryptor.DecryptString(-949673483), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
        }
        finally
        {
            permissionsPanel.Cursor = Cursors.Default;
        }
    }

    public string GetCurrentPhotoId()
    {
        return currentPhotoId;
    }

    /// <summary>
    /// Searches by the photo's tags with Any mode. If the tags collection's text is null, it
    /// searches by title with All mode instead. The values go to ShowTagSearch as a positional
    /// array, so their order must match what it expects.
    /// </summary>
    private void OnSimilarClicked(object sender, EventArgs e)
    {
        FullPhotoDetails details = PhotoDetails;
        string tags = details.TagsCollection.ToString();
        TagModes mode = TagModes.Any;
        string text = string.Empty;
        if (tags == null)
        {
            text = details.Title;
            mode = TagModes.All;
        }

        browserPanel.ShowTagSearch(new object[]
        {
            text,
            string.Empty,
            tags,
            mode,
            DateTime.MinValue,
            DateTime.MinValue,
            DateTime.MinValue,
            DateTime.MinValue
        });
    }

    /// <summary>
    /// Deletion needs confirmation, with No as the default. On success the page for this photo is
    /// closed through the browser panel. Any exception is reported and the page stays open.
    /// </summary>
    private void OnDeleteClicked(object sender, EventArgs e)
    {
        Dranefen.GUI.DialogResultType result = Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949673520), StringDecryptor.DecryptString(-949673566), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, this);
        if (result == Dranefen.GUI.DialogResultType.Yes)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                FlickrUser.Photos_Delete(PhotoDetails.ID);
                Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949673577), StringDecryptor.DecryptString(-949670304), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
                browserPanel.ClosePhotoPage(PhotoDetails.ID);
            }
            catch (Exception ex)
            {
                Dranefen.GUI.MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949670316), ex.Message), StringDecryptor.DecryptString(-949670338), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }

    private void OnCloseClicked(object sender, EventArgs e)
    {
        ClosePhoto();
    }

    /// <summary>
    /// Uses synchronous Invoke so a worker-thread caller returns only after the browser has closed
    /// the page.
    /// </summary>
    private void ClosePhoto()
    {
        if (InvokeRequired)
        {
            Invoke(new RefreshHandler(ClosePhoto));
            return;
        }

        browserPanel.ClosePhotoPage(currentPhotoId);
    }

    private void OnFavoriteClicked(object sender, EventArgs e)
    {
        ToggleFavorite();
    }

    private void OnOwnerPhotosClicked(object sender, EventArgs e)
    {
        browserPanel.ShowOwnerPhotos(PhotoDetails.Owner);
    }

    /// <summary>
    /// Opens the thumbnail options for the photo owner as a modal dialog.
    /// </summary>
    private void OnThumbnailOptionsClicked(object sender, EventArgs e)
    {
        ThumbnailOptionsDialog dialog = new ThumbnailOptionsDialog(PhotoDetails.Owner.NSID);
        dialog.ShowDialog(this);
    }

    private void PrintPhoto()
    {
        Dranefen.Global.MainApplication.ShowPrintDialog(photoBitmap, PhotoDetails.Title, this);
    }

    private void OnPrintClicked(object sender, EventArgs e)
    {
        PrintPhoto();
    }

    /// <summary>
    /// Reads IDs from _ContextPhotos; the boxes are clickable only after ShowContextPhotos has
    /// enabled them for a loaded neighbour.
    /// </summary>
    private void OnNextPhotoClicked(object sender, EventArgs e)
    {
        ShowPhoto(_ContextPhotos.NextPhoto.ID);
    }

    private void OnPrevPhotoClicked(object sender, EventArgs e)
    {
        ShowPhoto(_ContextPhotos.PrevPhoto.ID);
    }

    /// <summary>
    /// The header is updated from the values the meta panel just saved, without refetching details.
    /// </summary>
    private void OnMetaSaved(object sender, EventArgs e)
    {
        PhotoMetaPanel panel = (PhotoMetaPanel)sender;
        titleHeader.Text = panel.GetTitle();
        descriptionLabel.Text = panel.GetDescription();
    }

    /// <summary>
    /// The picker's start date becomes the taken date and its end date the posted date, redrawn
    /// with the owner name from PhotoDetails.
    /// </summary>
    private void OnDatesSaved(object sender, EventArgs e)
    {
        SetTakenDate(dateRangePicker.GetStartDate(), dateRangePicker.GetGranularity());
        SetPostedInfo(dateRangePicker.GetEndDate(), PhotoDetails.Owner.UserName);
    }

    /// <summary>
    /// Reacts only when Control is the sole modifier; Ctrl+Shift does not match. Each press doubles
    /// or halves the zoom, e.g. 1 becomes 2 or 0.5.
    /// </summary>
    public void HandleZoomKey(KeyEventArgs e)
    {
        if (e.Modifiers == Keys.Control)
        {
            switch (e.KeyCode)
            {
                case Keys.Add:
                case Keys.Oemplus:
                    VisionsImageViewer.Zoom = VisionsImageViewer.Zoom * 2f;
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    VisionsImageViewer.Zoom = VisionsImageViewer.Zoom / 2f;
                    break;
            }
        }
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        Region selectionRegion = new Region();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(PhotoViewerPanel));
        this.viewerPanel = new Panel();
        this.viewerHost = new Dranefen.GUI.PanelsHost();
        this.imagePanel = new Dranefen.GUI.HostedPanel();
        this.imageContextMenu = new ContextMenuStrip(this.components);
        this.favoriteMenuItem = new ToolStripMenuItem();
        this.printMenuItem = new ToolStripMenuItem();
        this.deleteMenuItem = new ToolStripMenuItem();
        this.actionsSeparator = new ToolStripSeparator();
        this.similarMenuItem = new ToolStripMenuItem();
        this.ownerPhotosMenuItem = new ToolStripMenuItem();
        this.thumbnailsMenuItem = new ToolStripMenuItem();
        this.closeSeparator = new ToolStripSeparator();
        this.closeMenuItem = new ToolStripMenuItem();
        this.headerPanel = new Panel();
        this.descriptionLabel = new Label();
        this.titleHeader = new Dranefen.GUI.Header();
        this.headerButtonsPanel = new Panel();
        this.closeButton = new Dranefen.GUI.IconButton();
        this.loadingImagePanel = new Dranefen.GUI.HostedPanel();
        this.progressBar = new Dranefen.GUI.ProgressBar();
        this.loadingImageLabel = new Label();
        this.sidebarHider = new Dranefen.GUI.Controls.ControlHider();
        this.sidebarPanel = new Panel();
        this.detailsHost = new Dranefen.GUI.PanelsHost();
        this.detailsPanel = new Dranefen.GUI.HostedPanel();
        this.tabsHost = new Dranefen.GUI.TabbedPanelsHost();
        this.infoTabPanel = new Dranefen.GUI.HostedPanel();
        this.infoHost = new Dranefen.GUI.PanelsHost();
        this.infoPanel = new Dranefen.GUI.HostedPanel();
        this.infoList = new Dranefen.GUI.ControlsList();
        this.infoLoadingPanel = new Dranefen.GUI.HostedPanel();
        this.infoLoadingLabel = new Label();
        this.metaPanel = new Dranefen.GUI.HostedPanel();
        this.tagsPanel = new Dranefen.GUI.HostedPanel();
        this.tagsList = new Dranefen.GUI.ControlsList();
        this.noTagsLabel = new Label();
        this.addTagPanel = new Panel();
        this.addTagButton = new Dranefen.GUI.IconButton();
        this.tagTextBox = new TextBox();
        this.commentsPanel = new Dranefen.GUI.HostedPanel();
        this.commentsList = new Dranefen.GUI.ControlsList();
        this.noCommentsLabel = new Label();
        this.addCommentPanel = new Panel();
        this.addCommentButton = new Dranefen.GUI.IconButton();
        this.notesPanel = new Dranefen.GUI.HostedPanel();
        this.notesList = new Dranefen.GUI.ControlsList();
        this.noNotesLabel = new Label();
        this.notesButtonsPanel = new Panel();
        this.saveNotesButton = new Dranefen.GUI.IconButton();
        this.revertNotesButton = new Dranefen.GUI.IconButton();
        this.addNoteButton = new Dranefen.GUI.IconButton();
        this.datesPanel = new Dranefen.GUI.HostedPanel();
        this.permissionsPanel = new Dranefen.GUI.HostedPanel();
        this.permissionsScrollPanel = new Panel();
        this.addMetaPermLabel = new Label();
        this.commentPermLabel = new Label();
        this.visibilityLabel = new Label();
        this.visibilityOptionsPanel = new Panel();
        this.publicRadio = new Dranefen.GUI.RadioButton();
        this.friendsFamilyRadio = new Dranefen.GUI.RadioButton();
        this.friendsRadio = new Dranefen.GUI.RadioButton();
        this.familyRadio = new Dranefen.GUI.RadioButton();
        this.privateRadio = new Dranefen.GUI.RadioButton();
        this.commentPermPanel = new Panel();
        this.commentEveryoneRadio = new Dranefen.GUI.RadioButton();
        this.commentContactsRadio = new Dranefen.GUI.RadioButton();
        this.commentFriendsFamilyRadio = new Dranefen.GUI.RadioButton();
        this.commentNobodyRadio = new Dranefen.GUI.RadioButton();
        this.addMetaPermPanel = new Panel();
        this.addMetaEveryoneRadio = new Dranefen.GUI.RadioButton();
        this.addMetaContactsRadio = new Dranefen.GUI.RadioButton();
        this.addMetaFriendsFamilyRadio = new Dranefen.GUI.RadioButton();
        this.addMetaNobodyRadio = new Dranefen.GUI.RadioButton();
        this.permissionsButtonsPanel = new Panel();
        this.savePermissionsButton = new Dranefen.GUI.IconButton();
        this.detailsLoadingPanel = new Dranefen.GUI.HostedPanel();
        this.detailsLoadingLabel = new Label();
        this.navigationHost = new Dranefen.GUI.PanelsHost();
        this.navigationPanel = new Dranefen.GUI.HostedPanel();
        this.printButton = new Dranefen.GUI.IconButton();
        this.buttonsSeparator = new Dranefen.GUI.Separator();
        this.deleteButton = new Dranefen.GUI.IconButton();
        this.thumbnailsButton = new Dranefen.GUI.IconButton();
        this.ownerPhotosButton = new Dranefen.GUI.IconButton();
        this.similarButton = new Dranefen.GUI.IconButton();
        this.favoriteButton = new Dranefen.GUI.IconButton();
        this.nextPhotoBox = new Dranefen.GUI.PictureBox();
        this.prevPhotoBox = new Dranefen.GUI.PictureBox();
        this.navigationLoadingPanel = new Dranefen.GUI.HostedPanel();
        this.navigationLoadingLabel = new Label();
        this.toolTip = new Dranefen.GUI.Components.ToolTip();
        this.hiderPanel = new Panel();
        this.VisionsImageViewer = new SelectionPictureBox();
        this.zoomBox = new Dranefen.GUI.ZoomControlBox();
        this.visibilityLink = new LinkLabelPanel();
        this.cameraLink = new LinkLabelPanel();
        this.resolutionLink = new LinkLabelPanel();
        this.takenLink = new LinkLabelPanel();
        this.postedLink = new LinkLabelPanel();
        this.ownerLink = new LinkLabelPanel();
        this.viewsLink = new LinkLabelPanel();
        this.commentsLink = new LinkLabelPanel();
        this.notesLink = new LinkLabelPanel();
        this.tagsLink = new LinkLabelPanel();
        this.photoMetaPanel = new PhotoMetaPanel();
        this.dateRangePicker = new DateRangePicker();
        this.viewerPanel.SuspendLayout();
        this.viewerHost.SuspendLayout();
        this.imagePanel.SuspendLayout();
        this.imageContextMenu.SuspendLayout();
        this.headerPanel.SuspendLayout();
        this.headerButtonsPanel.SuspendLayout();
        this.loadingImagePanel.SuspendLayout();
        this.sidebarPanel.SuspendLayout();
        this.detailsHost.SuspendLayout();
        this.detailsPanel.SuspendLayout();
        ((ISupportInitialize)this.tabsHost).BeginInit();
        this.tabsHost.SuspendLayout();
        this.infoTabPanel.SuspendLayout();
        this.infoHost.SuspendLayout();
        this.infoPanel.SuspendLayout();
        this.infoList.SuspendLayout();
        this.infoLoadingPanel.SuspendLayout();
        this.metaPanel.SuspendLayout();
        this.tagsPanel.SuspendLayout();
        this.tagsList.SuspendLayout();
        this.addTagPanel.SuspendLayout();
        this.commentsPanel.SuspendLayout();
        this.commentsList.SuspendLayout();
        this.addCommentPanel.SuspendLayout();
        this.notesPanel.SuspendLayout();
        this.notesList.SuspendLayout();
        this.notesButtonsPanel.SuspendLayout();
        this.datesPanel.SuspendLayout();
        this.permissionsPanel.SuspendLayout();
        this.permissionsScrollPanel.SuspendLayout();
        this.visibilityOptionsPanel.SuspendLayout();
        this.commentPermPanel.SuspendLayout();
        this.addMetaPermPanel.SuspendLayout();
        this.permissionsButtonsPanel.SuspendLayout();
        this.detailsLoadingPanel.SuspendLayout();
        this.navigationHost.SuspendLayout();
        this.navigationPanel.SuspendLayout();
        this.navigationLoadingPanel.SuspendLayout();
        this.hiderPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // viewerPanel
        // 
        this.viewerPanel.Controls.Add(this.viewerHost);
        this.viewerPanel.Dock = DockStyle.Fill;
        this.viewerPanel.Location = new Point(392, 0);
        this.viewerPanel.Name = StringDecryptor.DecryptString(-949670376);
        this.viewerPanel.Size = new Size(408, 500);
        this.viewerPanel.TabIndex = 1;
        this.toolTip.SetToolTip(this.viewerPanel, string.Empty);
        // 
        // viewerHost
        // 
        this.viewerHost.Controls.Add(this.imagePanel);
        this.viewerHost.Controls.Add(this.loadingImagePanel);
        this.viewerHost.Dock = DockStyle.Fill;
        this.viewerHost.Location = new Point(0, 0);
        this.viewerHost.Name = StringDecryptor.DecryptString(-949670391);
        this.viewerHost.SelectedIndex = 0;
        this.viewerHost.SelectedPanel = this.imagePanel;
        this.viewerHost.Size = new Size(408, 500);
        this.viewerHost.TabIndex = 1;
        this.toolTip.SetToolTip(this.viewerHost, string.Empty);
        // 
        // imagePanel
        // 
        this.imagePanel.Controls.Add(this.VisionsImageViewer);
        this.imagePanel.Controls.Add(this.headerPanel);
        this.imagePanel.Image = null;
        this.imagePanel.Location = new Point(0, 0);
        this.imagePanel.Name = StringDecryptor.DecryptString(-949670150);
        this.imagePanel.Size = new Size(408, 500);
        this.imagePanel.TabFontColor = Color.Empty;
        this.imagePanel.Text = StringDecryptor.DecryptString(-949635817);
        this.toolTip.SetToolTip(this.imagePanel, string.Empty);
        // 
        // imageContextMenu
        // 
        this.imageContextMenu.Items.AddRange(new ToolStripItem[] {
            this.favoriteMenuItem,
            this.printMenuItem,
            this.deleteMenuItem,
            this.actionsSeparator,
            this.similarMenuItem,
            this.ownerPhotosMenuItem,
            this.thumbnailsMenuItem,
            this.closeSeparator,
            this.closeMenuItem});
        this.imageContextMenu.Name = StringDecryptor.DecryptString(-949670163);
        this.imageContextMenu.Size = new Size(189, 170);
        this.toolTip.SetToolTip(this.imageContextMenu, string.Empty);
        // 
        // favoriteMenuItem
        // 
        this.favoriteMenuItem.Image = ImageResources3.GetBitmap15();
        this.favoriteMenuItem.Name = StringDecryptor.DecryptString(-949670205);
        this.favoriteMenuItem.Size = new Size(188, 22);
        this.favoriteMenuItem.Text = StringDecryptor.DecryptString(-949670214);
        this.favoriteMenuItem.Click += new EventHandler(this.OnFavoriteClicked);
        // 
        // printMenuItem
        // 
        this.printMenuItem.Image = ImageResources3.GetBitmap26();
        this.printMenuItem.Name = StringDecryptor.DecryptString(-949670254);
        this.printMenuItem.Size = new Size(188, 22);
        this.printMenuItem.Text = StringDecryptor.DecryptString(-949670263);
        this.printMenuItem.Click += new EventHandler(this.OnPrintClicked);
        // 
        // deleteMenuItem
        // 
        this.deleteMenuItem.Image = ImageResources3.GetBitmap12();
        this.deleteMenuItem.Name = StringDecryptor.DecryptString(-949670028);
        this.deleteMenuItem.Size = new Size(188, 22);
        this.deleteMenuItem.Text = StringDecryptor.DecryptString(-949670038);
        this.deleteMenuItem.Click += new EventHandler(this.OnDeleteClicked);
        // 
        // actionsSeparator
        // 
        this.actionsSeparator.Name = StringDecryptor.DecryptString(-949638431);
        this.actionsSeparator.Size = new Size(185, 6);
        // 
        // similarMenuItem
        // 
        this.similarMenuItem.Image = ImageResources3.GetBitmap38();
        this.similarMenuItem.Name = StringDecryptor.DecryptString(-949670056);
        this.similarMenuItem.Size = new Size(188, 22);
        this.similarMenuItem.Text = StringDecryptor.DecryptString(-949670096);
        this.similarMenuItem.Click += new EventHandler(this.OnSimilarClicked);
        // 
        // ownerPhotosMenuItem
        // 
        this.ownerPhotosMenuItem.Image = ImageResources3.GetBitmap29();
        this.ownerPhotosMenuItem.Name = StringDecryptor.DecryptString(-949670097);
        this.ownerPhotosMenuItem.Size = new Size(188, 22);
        this.ownerPhotosMenuItem.Text = StringDecryptor.DecryptString(-949670138);
        this.ownerPhotosMenuItem.Click += new EventHandler(this.OnOwnerPhotosClicked);
        // 
        // thumbnailsMenuItem
        // 
        this.thumbnailsMenuItem.Image = ImageResources3.GetBitmap28();
        this.thumbnailsMenuItem.Name = StringDecryptor.DecryptString(-949628131);
        this.thumbnailsMenuItem.Size = new Size(188, 22);
        this.thumbnailsMenuItem.Text = StringDecryptor.DecryptString(-949669890);
        this.thumbnailsMenuItem.Click += new EventHandler(this.OnThumbnailOptionsClicked);
        // 
        // closeSeparator
        // 
        this.closeSeparator.Name = StringDecryptor.DecryptString(-949638325);
        this.closeSeparator.Size = new Size(185, 6);
        // 
        // closeMenuItem
        // 
        this.closeMenuItem.Image = ImageResources3.GetBitmap07();
        this.closeMenuItem.Name = StringDecryptor.DecryptString(-949669928);
        this.closeMenuItem.Size = new Size(188, 22);
        this.closeMenuItem.Text = StringDecryptor.DecryptString(-949669944);
        this.closeMenuItem.Click += new EventHandler(this.OnCloseClicked);
        // 
        // headerPanel
        // 
        this.headerPanel.Controls.Add(this.descriptionLabel);
        this.headerPanel.Controls.Add(this.titleHeader);
        this.headerPanel.Controls.Add(this.headerButtonsPanel);
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Location = new Point(0, 0);
        this.headerPanel.Name = StringDecryptor.DecryptString(-949635086);
        this.headerPanel.Size = new Size(408, 52);
        this.headerPanel.TabIndex = 12;
        this.toolTip.SetToolTip(this.headerPanel, string.Empty);
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.AutoEllipsis = true;
        this.descriptionLabel.Dock = DockStyle.Fill;
        this.descriptionLabel.Location = new Point(0, 18);
        this.descriptionLabel.Name = StringDecryptor.DecryptString(-949669956);
        this.descriptionLabel.Size = new Size(207, 34);
        this.descriptionLabel.TabIndex = 11;
        this.descriptionLabel.Text = StringDecryptor.DecryptString(-949649297);
        this.toolTip.SetToolTip(this.descriptionLabel, string.Empty);
        // 
        // titleHeader
        // 
        this.titleHeader.BaseColor = Color.FromArgb(64, 64, 64);
        this.titleHeader.BaseColorType = Dranefen.GUI.SkinType.Custom;
        this.titleHeader.Dock = DockStyle.Top;
        this.titleHeader.Location = new Point(0, 0);
        this.titleHeader.Name = StringDecryptor.DecryptString(-949669994);
        this.titleHeader.Pushed = false;
        this.titleHeader.Size = new Size(207, 18);
        this.titleHeader.SkinPath = StringDecryptor.DecryptString(-949638911);
        this.titleHeader.Style = StringDecryptor.DecryptString(-949638666);
        this.titleHeader.TabIndex = 10;
        this.titleHeader.Text = StringDecryptor.DecryptString(-949670006);
        this.titleHeader.TextAlign = ContentAlignment.BottomLeft;
        this.toolTip.SetToolTip(this.titleHeader, string.Empty);
        // 
        // headerButtonsPanel
        // 
        this.headerButtonsPanel.Controls.Add(this.zoomBox);
        this.headerButtonsPanel.Controls.Add(this.closeButton);
        this.headerButtonsPanel.Dock = DockStyle.Right;
        this.headerButtonsPanel.Location = new Point(207, 0);
        this.headerButtonsPanel.Name = StringDecryptor.DecryptString(-949635460);
        this.headerButtonsPanel.Size = new Size(201, 52);
        this.headerButtonsPanel.TabIndex = 0;
        this.toolTip.SetToolTip(this.headerButtonsPanel, string.Empty);
        // 
        // closeButton
        // 
        this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.closeButton.BaseColor = Color.Empty;
        this.closeButton.Image = ImageResources3.GetBitmap07();
        this.closeButton.ImageAlignment = StringAlignment.Center;
        this.closeButton.Location = new Point(164, 6);
        this.closeButton.Name = StringDecryptor.DecryptString(-949644710);
        this.closeButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.closeButton.Size = new Size(24, 24);
        this.closeButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.closeButton.TabIndex = 0;
        this.closeButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.closeButton, StringDecryptor.DecryptString(-949670789));
        this.closeButton.Click += new EventHandler(this.OnCloseClicked);
        // 
        // loadingImagePanel
        // 
        this.loadingImagePanel.Controls.Add(this.progressBar);
        this.loadingImagePanel.Controls.Add(this.loadingImageLabel);
        this.loadingImagePanel.Cursor = Cursors.AppStarting;
        this.loadingImagePanel.Image = null;
        this.loadingImagePanel.Location = new Point(0, 0);
        this.loadingImagePanel.Name = StringDecryptor.DecryptString(-949670804);
        this.loadingImagePanel.Size = new Size(408, 500);
        this.loadingImagePanel.TabFontColor = Color.Empty;
        this.loadingImagePanel.Text = StringDecryptor.DecryptString(-949639065);
        this.toolTip.SetToolTip(this.loadingImagePanel, string.Empty);
        // 
        // progressBar
        // 
        this.progressBar.Dock = DockStyle.Bottom;
        this.progressBar.Location = new Point(0, 486);
        this.progressBar.Name = StringDecryptor.DecryptString(-949670818);
        this.progressBar.ProgressWrap = Dranefen.GUI.TextureWrapMode.Tile;
        this.progressBar.Pushed = false;
        this.progressBar.Size = new Size(408, 14);
        this.progressBar.TabIndex = 1;
        this.progressBar.TabStop = false;
        this.progressBar.Text = StringDecryptor.DecryptString(-949639004);
        this.progressBar.TextAlign = ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.progressBar, string.Empty);
        this.progressBar.TweenType = Dranefen.General.Tween.TweenType.EaseOut;
        this.progressBar.Value = 0;
        this.progressBar.ValueFormat = StringDecryptor.DecryptString(-949638993);
        this.progressBar.Visible = false;
        // 
        // loadingImageLabel
        // 
        this.loadingImageLabel.Dock = DockStyle.Fill;
        this.loadingImageLabel.Location = new Point(0, 0);
        this.loadingImageLabel.Name = StringDecryptor.DecryptString(-949670864);
        this.loadingImageLabel.Size = new Size(408, 500);
        this.loadingImageLabel.TabIndex = 0;
        this.loadingImageLabel.Text = StringDecryptor.DecryptString(-949670874);
        this.loadingImageLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.loadingImageLabel, string.Empty);
        // 
        // sidebarHider
        // 
        this.sidebarHider.Anchor = AnchorStyles.None;
        this.sidebarHider.BaseColor = Color.Empty;
        this.sidebarHider.Control = this.sidebarPanel;
        this.sidebarHider.Image = (Image)resources.GetObject(StringDecryptor.DecryptString(-949670902));
        this.sidebarHider.ImageAlignment = StringAlignment.Center;
        this.sidebarHider.Location = new Point(2, 220);
        this.sidebarHider.Name = StringDecryptor.DecryptString(-949670658);
        this.sidebarHider.Size = new Size(9, 60);
        this.sidebarHider.SkinPath = StringDecryptor.DecryptString(-949641332);
        this.sidebarHider.TabIndex = 3;
        this.sidebarHider.Text = string.Empty;
        this.sidebarHider.TextAlign = ContentAlignment.MiddleCenter;
        this.sidebarHider.TextTrimming = StringTrimming.None;
        this.toolTip.SetToolTip(this.sidebarHider, string.Empty);
        // 
        // sidebarPanel
        // 
        this.sidebarPanel.Controls.Add(this.detailsHost);
        this.sidebarPanel.Controls.Add(this.navigationHost);
        this.sidebarPanel.Dock = DockStyle.Left;
        this.sidebarPanel.Location = new Point(0, 0);
        this.sidebarPanel.Name = StringDecryptor.DecryptString(-949643973);
        this.sidebarPanel.Size = new Size(376, 500);
        this.sidebarPanel.TabIndex = 0;
        this.toolTip.SetToolTip(this.sidebarPanel, string.Empty);
        // 
        // detailsHost
        // 
        this.detailsHost.Controls.Add(this.detailsPanel);
        this.detailsHost.Controls.Add(this.detailsLoadingPanel);
        this.detailsHost.Dock = DockStyle.Fill;
        this.detailsHost.Location = new Point(0, 0);
        this.detailsHost.Name = StringDecryptor.DecryptString(-949670676);
        this.detailsHost.SelectedIndex = 0;
        this.detailsHost.SelectedPanel = this.detailsPanel;
        this.detailsHost.Size = new Size(376, 392);
        this.detailsHost.TabIndex = 7;
        this.toolTip.SetToolTip(this.detailsHost, string.Empty);
        // 
        // detailsPanel
        // 
        this.detailsPanel.Controls.Add(this.tabsHost);
        this.detailsPanel.Image = null;
        this.detailsPanel.Location = new Point(0, 0);
        this.detailsPanel.Name = StringDecryptor.DecryptString(-949670690);
        this.detailsPanel.Size = new Size(376, 392);
        this.detailsPanel.TabFontColor = Color.Empty;
        this.detailsPanel.Text = StringDecryptor.DecryptString(-949635817);
        this.toolTip.SetToolTip(this.detailsPanel, string.Empty);
        // 
        // tabsHost
        // 
        this.tabsHost.Controls.Add(this.infoTabPanel);
        this.tabsHost.Controls.Add(this.metaPanel);
        this.tabsHost.Controls.Add(this.tagsPanel);
        this.tabsHost.Controls.Add(this.commentsPanel);
        this.tabsHost.Controls.Add(this.notesPanel);
        this.tabsHost.Controls.Add(this.datesPanel);
        this.tabsHost.Controls.Add(this.permissionsPanel);
        this.tabsHost.Dock = DockStyle.Fill;
        this.tabsHost.ItemsSizeMode = Dranefen.GUI.TabbedPanelsHost.ItemsSizeModes.Fill;
        this.tabsHost.Location = new Point(0, 0);
        this.tabsHost.Name = StringDecryptor.DecryptString(-949670735);
        this.tabsHost.Padding = new Padding(4, 2, 4, 2);
        this.tabsHost.SelectedIndex = 0;
        this.tabsHost.SelectedPanel = this.infoTabPanel;
        this.tabsHost.Size = new Size(376, 392);
        this.tabsHost.TabIndex = 2;
        this.toolTip.SetToolTip(this.tabsHost, string.Empty);
        this.tabsHost.SelectedPanelChanged += new Dranefen.GUI.PanelsHost.SelectedPanelChangedHandler(this.OnTabChanged);
        // 
        // infoTabPanel
        // 
        this.infoTabPanel.Controls.Add(this.infoHost);
        this.infoTabPanel.Image = null;
        this.infoTabPanel.Location = new Point(8, 36);
        this.infoTabPanel.Name = StringDecryptor.DecryptString(-949670721);
        this.infoTabPanel.Size = new Size(360, 350);
        this.infoTabPanel.TabFontColor = Color.Empty;
        this.infoTabPanel.Text = StringDecryptor.DecryptString(-949670737);
        this.toolTip.SetToolTip(this.infoTabPanel, string.Empty);
        // 
        // infoHost
        // 
        this.infoHost.Controls.Add(this.infoPanel);
        this.infoHost.Controls.Add(this.infoLoadingPanel);
        this.infoHost.Dock = DockStyle.Fill;
        this.infoHost.Location = new Point(0, 0);
        this.infoHost.Name = StringDecryptor.DecryptString(-949670755);
        this.infoHost.SelectedIndex = 0;
        this.infoHost.SelectedPanel = this.infoPanel;
        this.infoHost.Size = new Size(360, 350);
        this.infoHost.TabIndex = 8;
        this.toolTip.SetToolTip(this.infoHost, string.Empty);
        // 
        // infoPanel
        // 
        this.infoPanel.Controls.Add(this.infoList);
        this.infoPanel.Image = null;
        this.infoPanel.Location = new Point(0, 0);
        this.infoPanel.Name = StringDecryptor.DecryptString(-949670539);
        this.infoPanel.Size = new Size(360, 350);
        this.infoPanel.TabFontColor = Color.Empty;
        this.infoPanel.Text = StringDecryptor.DecryptString(-949635817);
        this.toolTip.SetToolTip(this.infoPanel, string.Empty);
        // 
        // infoList
        // 
        this.infoList.AutoScroll = true;
        this.infoList.Controls.Add(this.visibilityLink);
        this.infoList.Controls.Add(this.cameraLink);
        this.infoList.Controls.Add(this.resolutionLink);
        this.infoList.Controls.Add(this.takenLink);
        this.infoList.Controls.Add(this.postedLink);
        this.infoList.Controls.Add(this.ownerLink);
        this.infoList.Controls.Add(this.viewsLink);
        this.infoList.Controls.Add(this.commentsLink);
        this.infoList.Controls.Add(this.notesLink);
        this.infoList.Controls.Add(this.tagsLink);
        this.infoList.Dock = DockStyle.Fill;
        this.infoList.Location = new Point(0, 0);
        this.infoList.MouseWheelOn = true;
        this.infoList.Name = StringDecryptor.DecryptString(-949670552);
        this.infoList.Size = new Size(360, 350);
        this.infoList.TabIndex = 0;
        this.toolTip.SetToolTip(this.infoList, string.Empty);
        this.infoList.VerticalSpacing = 2;
        // 
        // infoLoadingPanel
        // 
        this.infoLoadingPanel.Controls.Add(this.infoLoadingLabel);
        this.infoLoadingPanel.Cursor = Cursors.AppStarting;
        this.infoLoadingPanel.Image = null;
        this.infoLoadingPanel.Location = new Point(0, 0);
        this.infoLoadingPanel.Name = StringDecryptor.DecryptString(-949670562);
        this.infoLoadingPanel.Size = new Size(360, 350);
        this.infoLoadingPanel.TabFontColor = Color.Empty;
        this.infoLoadingPanel.Text = StringDecryptor.DecryptString(-949639065);
        this.toolTip.SetToolTip(this.infoLoadingPanel, string.Empty);
        // 
        // infoLoadingLabel
        // 
        this.infoLoadingLabel.Dock = DockStyle.Fill;
        this.infoLoadingLabel.Location = new Point(0, 0);
        this.infoLoadingLabel.Name = StringDecryptor.DecryptString(-949670604);
        this.infoLoadingLabel.Size = new Size(360, 350);
        this.infoLoadingLabel.TabIndex = 0;
        this.infoLoadingLabel.Text = StringDecryptor.DecryptString(-949670621);
        this.infoLoadingLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.infoLoadingLabel, string.Empty);
        // 
        // metaPanel
        // 
        this.metaPanel.Controls.Add(this.photoMetaPanel);
        this.metaPanel.Image = null;
        this.metaPanel.Location = new Point(8, 36);
        this.metaPanel.Name = StringDecryptor.DecryptString(-949670647);
        this.metaPanel.Size = new Size(360, 350);
        this.metaPanel.TabFontColor = Color.Empty;
        this.metaPanel.TabWidth = 120;
        this.metaPanel.Text = StringDecryptor.DecryptString(-949639682);
        this.toolTip.SetToolTip(this.metaPanel, string.Empty);
        // 
        // tagsPanel
        // 
        this.tagsPanel.Controls.Add(this.tagsList);
        this.tagsPanel.Controls.Add(this.addTagPanel);
        this.tagsPanel.Image = null;
        this.tagsPanel.Location = new Point(8, 36);
        this.tagsPanel.Name = StringDecryptor.DecryptString(-949670408);
        this.tagsPanel.Size = new Size(360, 350);
        this.tagsPanel.TabFontColor = Color.Empty;
        this.tagsPanel.Text = StringDecryptor.DecryptString(-949672268);
        this.toolTip.SetToolTip(this.tagsPanel, string.Empty);
        // 
        // tagsList
        // 
        this.tagsList.AutoScroll = true;
        this.tagsList.Controls.Add(this.noTagsLabel);
        this.tagsList.Dock = DockStyle.Fill;
        this.tagsList.Location = new Point(0, 0);
        this.tagsList.MouseWheelOn = true;
        this.tagsList.Name = StringDecryptor.DecryptString(-949670421);
        this.tagsList.Padding = new Padding(3);
        this.tagsList.Size = new Size(360, 314);
        this.tagsList.TabIndex = 0;
        this.toolTip.SetToolTip(this.tagsList, string.Empty);
        this.tagsList.VerticalSpacing = 0;
        // 
        // noTagsLabel
        // 
        this.noTagsLabel.BackColor = Color.FromArgb(255, 255, 255);
        this.noTagsLabel.Dock = DockStyle.Fill;
        this.noTagsLabel.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.noTagsLabel.Location = new Point(3, 3);
        this.noTagsLabel.Margin = new Padding(0);
        this.noTagsLabel.Name = StringDecryptor.DecryptString(-949670433);
        this.noTagsLabel.Size = new Size(354, 308);
        this.noTagsLabel.TabIndex = 2;
        this.noTagsLabel.Text = StringDecryptor.DecryptString(-949670477);
        this.noTagsLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.noTagsLabel, string.Empty);
        // 
        // addTagPanel
        // 
        this.addTagPanel.Controls.Add(this.addTagButton);
        this.addTagPanel.Controls.Add(this.tagTextBox);
        this.addTagPanel.Dock = DockStyle.Bottom;
        this.addTagPanel.Location = new Point(0, 314);
        this.addTagPanel.Name = StringDecryptor.DecryptString(-949671319);
        this.addTagPanel.Size = new Size(360, 36);
        this.addTagPanel.TabIndex = 10;
        this.toolTip.SetToolTip(this.addTagPanel, string.Empty);
        // 
        // addTagButton
        // 
        this.addTagButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.addTagButton.BaseColor = Color.Empty;
        this.addTagButton.Image = ImageResources3.GetBitmap02();
        this.addTagButton.Location = new Point(326, 2);
        this.addTagButton.Name = StringDecryptor.DecryptString(-949671337);
        this.addTagButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.addTagButton.Size = new Size(32, 32);
        this.addTagButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.addTagButton.TabIndex = 1;
        this.addTagButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.addTagButton, StringDecryptor.DecryptString(-949671354));
        this.addTagButton.Click += new EventHandler(this.OnAddTagClicked);
        // 
        // tagTextBox
        // 
        this.tagTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.tagTextBox.Location = new Point(7, 9);
        this.tagTextBox.Name = StringDecryptor.DecryptString(-949671368);
        this.tagTextBox.Size = new Size(192, 20);
        this.tagTextBox.TabIndex = 0;
        this.tagTextBox.Text = StringDecryptor.DecryptString(-949671381);
        this.toolTip.SetToolTip(this.tagTextBox, string.Empty);
        // 
        // commentsPanel
        // 
        this.commentsPanel.Controls.Add(this.commentsList);
        this.commentsPanel.Controls.Add(this.addCommentPanel);
        this.commentsPanel.Image = null;
        this.commentsPanel.Location = new Point(8, 36);
        this.commentsPanel.Name = StringDecryptor.DecryptString(-949671394);
        this.commentsPanel.Size = new Size(360, 350);
        this.commentsPanel.TabFontColor = Color.Empty;
        this.commentsPanel.Text = StringDecryptor.DecryptString(-949672491);
        this.toolTip.SetToolTip(this.commentsPanel, string.Empty);
        // 
        // commentsList
        // 
        this.commentsList.AutoScroll = true;
        this.commentsList.Controls.Add(this.noCommentsLabel);
        this.commentsList.Dock = DockStyle.Fill;
        this.commentsList.Location = new Point(0, 0);
        this.commentsList.MouseWheelOn = true;
        this.commentsList.Name = StringDecryptor.DecryptString(-949671179);
        this.commentsList.Padding = new Padding(3);
        this.commentsList.Size = new Size(360, 314);
        this.commentsList.TabIndex = 7;
        this.toolTip.SetToolTip(this.commentsList, string.Empty);
        this.commentsList.VerticalSpacing = 0;
        // 
        // noCommentsLabel
        // 
        this.noCommentsLabel.BackColor = Color.FromArgb(255, 255, 255);
        this.noCommentsLabel.Dock = DockStyle.Fill;
        this.noCommentsLabel.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.noCommentsLabel.Location = new Point(3, 3);
        this.noCommentsLabel.Margin = new Padding(0);
        this.noCommentsLabel.Name = StringDecryptor.DecryptString(-949671187);
        this.noCommentsLabel.Size = new Size(354, 308);
        this.noCommentsLabel.TabIndex = 0;
        this.noCommentsLabel.Text = StringDecryptor.DecryptString(-949671225);
        this.noCommentsLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.noCommentsLabel, string.Empty);
        // 
        // addCommentPanel
        // 
        this.addCommentPanel.Controls.Add(this.addCommentButton);
        this.addCommentPanel.Dock = DockStyle.Bottom;
        this.addCommentPanel.Location = new Point(0, 314);
        this.addCommentPanel.Name = StringDecryptor.DecryptString(-949671062);
        this.addCommentPanel.Size = new Size(360, 36);
        this.addCommentPanel.TabIndex = 8;
        this.toolTip.SetToolTip(this.addCommentPanel, string.Empty);
        // 
        // addCommentButton
        // 
        this.addCommentButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.addCommentButton.BaseColor = Color.Empty;
        this.addCommentButton.Image = ImageResources3.GetBitmap02();
        this.addCommentButton.Location = new Point(326, 2);
        this.addCommentButton.Name = StringDecryptor.DecryptString(-949671080);
        this.addCommentButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.addCommentButton.Size = new Size(32, 32);
        this.addCommentButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.addCommentButton.TabIndex = 4;
        this.addCommentButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.addCommentButton, StringDecryptor.DecryptString(-949671092));
        this.addCommentButton.Click += new EventHandler(this.OnAddCommentClicked);
        // 
        // notesPanel
        // 
        this.notesPanel.Controls.Add(this.notesList);
        this.notesPanel.Controls.Add(this.notesButtonsPanel);
        this.notesPanel.Image = null;
        this.notesPanel.Location = new Point(8, 36);
        this.notesPanel.Name = StringDecryptor.DecryptString(-949671134);
        this.notesPanel.Size = new Size(360, 350);
        this.notesPanel.TabFontColor = Color.Empty;
        this.notesPanel.Text = StringDecryptor.DecryptString(-949672510);
        this.toolTip.SetToolTip(this.notesPanel, StringDecryptor.DecryptString(-949671148));
        this.notesPanel.Click += new EventHandler(this.OnAddNoteClicked);
        // 
        // notesList
        // 
        this.notesList.AutoScroll = true;
        this.notesList.Controls.Add(this.noNotesLabel);
        this.notesList.Dock = DockStyle.Fill;
        this.notesList.Location = new Point(0, 0);
        this.notesList.MouseWheelOn = true;
        this.notesList.Name = StringDecryptor.DecryptString(-949671160);
        this.notesList.Padding = new Padding(3);
        this.notesList.Size = new Size(360, 314);
        this.notesList.TabIndex = 8;
        this.toolTip.SetToolTip(this.notesList, string.Empty);
        this.notesList.VerticalSpacing = 0;
        // 
        // noNotesLabel
        // 
        this.noNotesLabel.BackColor = Color.FromArgb(255, 255, 255);
        this.noNotesLabel.Dock = DockStyle.Fill;
        this.noNotesLabel.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.noNotesLabel.Location = new Point(3, 3);
        this.noNotesLabel.Margin = new Padding(0);
        this.noNotesLabel.Name = StringDecryptor.DecryptString(-949670913);
        this.noNotesLabel.Size = new Size(354, 308);
        this.noNotesLabel.TabIndex = 0;
        this.noNotesLabel.Text = StringDecryptor.DecryptString(-949670956);
        this.noNotesLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.noNotesLabel, string.Empty);
        // 
        // notesButtonsPanel
        // 
        this.notesButtonsPanel.Controls.Add(this.saveNotesButton);
        this.notesButtonsPanel.Controls.Add(this.revertNotesButton);
        this.notesButtonsPanel.Controls.Add(this.addNoteButton);
        this.notesButtonsPanel.Dock = DockStyle.Bottom;
        this.notesButtonsPanel.Location = new Point(0, 314);
        this.notesButtonsPanel.Name = StringDecryptor.DecryptString(-949671824);
        this.notesButtonsPanel.Size = new Size(360, 36);
        this.notesButtonsPanel.TabIndex = 9;
        this.toolTip.SetToolTip(this.notesButtonsPanel, string.Empty);
        // 
        // saveNotesButton
        // 
        this.saveNotesButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.saveNotesButton.BaseColor = Color.Empty;
        this.saveNotesButton.Image = ImageResources3.GetBitmap35();
        this.saveNotesButton.Location = new Point(326, 2);
        this.saveNotesButton.Name = StringDecryptor.DecryptString(-949671810);
        this.saveNotesButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.saveNotesButton.Size = new Size(32, 32);
        this.saveNotesButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.saveNotesButton.TabIndex = 0;
        this.saveNotesButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.saveNotesButton, StringDecryptor.DecryptString(-949671852));
        this.saveNotesButton.Click += new EventHandler(this.OnSaveNotesClicked);
        // 
        // revertNotesButton
        // 
        this.revertNotesButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.revertNotesButton.BaseColor = Color.Empty;
        this.revertNotesButton.Image = ImageResources3.GetBitmap33();
        this.revertNotesButton.Location = new Point(293, 2);
        this.revertNotesButton.Name = StringDecryptor.DecryptString(-949671865);
        this.revertNotesButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.revertNotesButton.Size = new Size(32, 32);
        this.revertNotesButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.revertNotesButton.TabIndex = 1;
        this.revertNotesButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.revertNotesButton, StringDecryptor.DecryptString(-949671873));
        this.revertNotesButton.Click += new EventHandler(this.OnRevertNotesClicked);
        // 
        // addNoteButton
        // 
        this.addNoteButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.addNoteButton.BaseColor = Color.Empty;
        this.addNoteButton.Image = ImageResources3.GetBitmap02();
        this.addNoteButton.Location = new Point(260, 2);
        this.addNoteButton.Name = StringDecryptor.DecryptString(-949671917);
        this.addNoteButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.addNoteButton.Size = new Size(32, 32);
        this.addNoteButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.addNoteButton.TabIndex = 2;
        this.addNoteButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.addNoteButton, StringDecryptor.DecryptString(-949671934));
        this.addNoteButton.Click += new EventHandler(this.OnAddNoteClicked);
        // 
        // datesPanel
        // 
        this.datesPanel.Controls.Add(this.dateRangePicker);
        this.datesPanel.Image = null;
        this.datesPanel.Location = new Point(8, 36);
        this.datesPanel.Name = StringDecryptor.DecryptString(-949671689);
        this.datesPanel.Size = new Size(360, 350);
        this.datesPanel.TabFontColor = Color.Empty;
        this.datesPanel.Text = StringDecryptor.DecryptString(-949672471);
        this.toolTip.SetToolTip(this.datesPanel, string.Empty);
        // 
        // permissionsPanel
        // 
        this.permissionsPanel.Controls.Add(this.permissionsScrollPanel);
        this.permissionsPanel.Controls.Add(this.permissionsButtonsPanel);
        this.permissionsPanel.Image = null;
        this.permissionsPanel.Location = new Point(8, 36);
        this.permissionsPanel.Name = StringDecryptor.DecryptString(-949671703);
        this.permissionsPanel.Size = new Size(360, 350);
        this.permissionsPanel.TabFontColor = Color.Empty;
        this.permissionsPanel.Text = StringDecryptor.DecryptString(-949672453);
        this.toolTip.SetToolTip(this.permissionsPanel, string.Empty);
        // 
        // permissionsScrollPanel
        // 
        this.permissionsScrollPanel.AutoScroll = true;
        this.permissionsScrollPanel.Controls.Add(this.addMetaPermLabel);
        this.permissionsScrollPanel.Controls.Add(this.commentPermLabel);
        this.permissionsScrollPanel.Controls.Add(this.visibilityLabel);
        this.permissionsScrollPanel.Controls.Add(this.visibilityOptionsPanel);
        this.permissionsScrollPanel.Controls.Add(this.commentPermPanel);
        this.permissionsScrollPanel.Controls.Add(this.addMetaPermPanel);
        this.permissionsScrollPanel.Dock = DockStyle.Fill;
        this.permissionsScrollPanel.Location = new Point(0, 0);
        this.permissionsScrollPanel.Name = StringDecryptor.DecryptString(-949671715);
        this.permissionsScrollPanel.Size = new Size(360, 314);
        this.permissionsScrollPanel.TabIndex = 16;
        this.toolTip.SetToolTip(this.permissionsScrollPanel, string.Empty);
        // 
        // addMetaPermLabel
        // 
        this.addMetaPermLabel.AutoSize = true;
        this.addMetaPermLabel.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
        this.addMetaPermLabel.Location = new Point(0, 203);
        this.addMetaPermLabel.Name = StringDecryptor.DecryptString(-949671733);
        this.addMetaPermLabel.Size = new Size(172, 13);
        this.addMetaPermLabel.TabIndex = 7;
        this.addMetaPermLabel.Text = StringDecryptor.DecryptString(-949671746);
        this.toolTip.SetToolTip(this.addMetaPermLabel, string.Empty);
        // 
        // commentPermLabel
        // 
        this.commentPermLabel.AutoSize = true;
        this.commentPermLabel.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
        this.commentPermLabel.Location = new Point(0, 112);
        this.commentPermLabel.Name = StringDecryptor.DecryptString(-949671808);
        this.commentPermLabel.Size = new Size(118, 13);
        this.commentPermLabel.TabIndex = 5;
        this.commentPermLabel.Text = StringDecryptor.DecryptString(-949671560);
        this.toolTip.SetToolTip(this.commentPermLabel, string.Empty);
        // 
        // visibilityLabel
        // 
        this.visibilityLabel.AutoSize = true;
        this.visibilityLabel.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
        this.visibilityLabel.Location = new Point(0, 4);
        this.visibilityLabel.Name = StringDecryptor.DecryptString(-949671599);
        this.visibilityLabel.Size = new Size(151, 13);
        this.visibilityLabel.TabIndex = 3;
        this.visibilityLabel.Text = StringDecryptor.DecryptString(-949671606);
        this.toolTip.SetToolTip(this.visibilityLabel, string.Empty);
        // 
        // visibilityOptionsPanel
        // 
        this.visibilityOptionsPanel.Controls.Add(this.publicRadio);
        this.visibilityOptionsPanel.Controls.Add(this.friendsFamilyRadio);
        this.visibilityOptionsPanel.Controls.Add(this.friendsRadio);
        this.visibilityOptionsPanel.Controls.Add(this.familyRadio);
        this.visibilityOptionsPanel.Controls.Add(this.privateRadio);
        this.visibilityOptionsPanel.Location = new Point(0, 17);
        this.visibilityOptionsPanel.Name = StringDecryptor.DecryptString(-949671638);
        this.visibilityOptionsPanel.Size = new Size(241, 95);
        this.visibilityOptionsPanel.TabIndex = 0;
        this.toolTip.SetToolTip(this.visibilityOptionsPanel, string.Empty);
        // 
        // publicRadio
        // 
        this.publicRadio.Checked = true;
        this.publicRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.publicRadio.Location = new Point(4, 76);
        this.publicRadio.Name = StringDecryptor.DecryptString(-949671673);
        this.publicRadio.Pushed = false;
        this.publicRadio.Size = new Size(71, 16);
        this.publicRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.publicRadio.TabIndex = 4;
        this.publicRadio.Text = StringDecryptor.DecryptString(-949671429);
        this.publicRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.publicRadio, string.Empty);
        this.publicRadio.Click += new EventHandler(this.OnPrivateClicked);
        // 
        // friendsFamilyRadio
        // 
        this.friendsFamilyRadio.Checked = false;
        this.friendsFamilyRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.friendsFamilyRadio.Location = new Point(4, 58);
        this.friendsFamilyRadio.Name = StringDecryptor.DecryptString(-949671448);
        this.friendsFamilyRadio.Pushed = false;
        this.friendsFamilyRadio.Size = new Size(165, 16);
        this.friendsFamilyRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.friendsFamilyRadio.TabIndex = 3;
        this.friendsFamilyRadio.Text = StringDecryptor.DecryptString(-949671483);
        this.friendsFamilyRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.friendsFamilyRadio, string.Empty);
        this.friendsFamilyRadio.Click += new EventHandler(this.OnPrivateClicked);
        // 
        // friendsRadio
        // 
        this.friendsRadio.Checked = false;
        this.friendsRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.friendsRadio.Location = new Point(4, 40);
        this.friendsRadio.Name = StringDecryptor.DecryptString(-949671514);
        this.friendsRadio.Pushed = false;
        this.friendsRadio.Size = new Size(113, 16);
        this.friendsRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.friendsRadio.TabIndex = 2;
        this.friendsRadio.Text = StringDecryptor.DecryptString(-949671523);
        this.friendsRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.friendsRadio, string.Empty);
        this.friendsRadio.Click += new EventHandler(this.OnPrivateClicked);
        // 
        // familyRadio
        // 
        this.familyRadio.Checked = false;
        this.familyRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.familyRadio.Location = new Point(4, 22);
        this.familyRadio.Name = StringDecryptor.DecryptString(-949668235);
        this.familyRadio.Pushed = false;
        this.familyRadio.Size = new Size(108, 16);
        this.familyRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.familyRadio.TabIndex = 1;
        this.familyRadio.Text = StringDecryptor.DecryptString(-949668247);
        this.familyRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.familyRadio, string.Empty);
        this.familyRadio.Click += new EventHandler(this.OnPrivateClicked);
        // 
        // privateRadio
        // 
        this.privateRadio.Checked = false;
        this.privateRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.privateRadio.Location = new Point(4, 4);
        this.privateRadio.Name = StringDecryptor.DecryptString(-949668258);
        this.privateRadio.Pushed = false;
        this.privateRadio.Size = new Size(64, 16);
        this.privateRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.privateRadio.TabIndex = 0;
        this.privateRadio.Text = StringDecryptor.DecryptString(-949668276);
        this.privateRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.privateRadio, string.Empty);
        this.privateRadio.Click += new EventHandler(this.OnPrivateClicked);
        // 
        // commentPermPanel
        // 
        this.commentPermPanel.Controls.Add(this.commentEveryoneRadio);
        this.commentPermPanel.Controls.Add(this.commentContactsRadio);
        this.commentPermPanel.Controls.Add(this.commentFriendsFamilyRadio);
        this.commentPermPanel.Controls.Add(this.commentNobodyRadio);
        this.commentPermPanel.Location = new Point(0, 125);
        this.commentPermPanel.Name = StringDecryptor.DecryptString(-949668294);
        this.commentPermPanel.Size = new Size(241, 78);
        this.commentPermPanel.TabIndex = 1;
        this.toolTip.SetToolTip(this.commentPermPanel, string.Empty);
        // 
        // commentEveryoneRadio
        // 
        this.commentEveryoneRadio.Checked = true;
        this.commentEveryoneRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.commentEveryoneRadio.Location = new Point(4, 58);
        this.commentEveryoneRadio.Name = StringDecryptor.DecryptString(-949668330);
        this.commentEveryoneRadio.Pushed = false;
        this.commentEveryoneRadio.Size = new Size(152, 16);
        this.commentEveryoneRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.commentEveryoneRadio.TabIndex = 3;
        this.commentEveryoneRadio.Text = StringDecryptor.DecryptString(-949668338);
        this.commentEveryoneRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.commentEveryoneRadio, string.Empty);
        // 
        // commentContactsRadio
        // 
        this.commentContactsRadio.Checked = false;
        this.commentContactsRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.commentContactsRadio.Location = new Point(4, 40);
        this.commentContactsRadio.Name = StringDecryptor.DecryptString(-949668115);
        this.commentContactsRadio.Pushed = false;
        this.commentContactsRadio.Size = new Size(121, 16);
        this.commentContactsRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.commentContactsRadio.TabIndex = 2;
        this.commentContactsRadio.Text = StringDecryptor.DecryptString(-949668153);
        this.commentContactsRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.commentContactsRadio, string.Empty);
        // 
        // commentFriendsFamilyRadio
        // 
        this.commentFriendsFamilyRadio.Checked = false;
        this.commentFriendsFamilyRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.commentFriendsFamilyRadio.Location = new Point(4, 22);
        this.commentFriendsFamilyRadio.Name = StringDecryptor.DecryptString(-949668162);
        this.commentFriendsFamilyRadio.Pushed = false;
        this.commentFriendsFamilyRadio.Size = new Size(165, 16);
        this.commentFriendsFamilyRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.commentFriendsFamilyRadio.TabIndex = 1;
        this.commentFriendsFamilyRadio.Text = StringDecryptor.DecryptString(-949671483);
        this.commentFriendsFamilyRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.commentFriendsFamilyRadio, string.Empty);
        // 
        // commentNobodyRadio
        // 
        this.commentNobodyRadio.Checked = false;
        this.commentNobodyRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.commentNobodyRadio.Location = new Point(4, 4);
        this.commentNobodyRadio.Name = StringDecryptor.DecryptString(-949668193);
        this.commentNobodyRadio.Pushed = false;
        this.commentNobodyRadio.Size = new Size(64, 16);
        this.commentNobodyRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.commentNobodyRadio.TabIndex = 0;
        this.commentNobodyRadio.Text = StringDecryptor.DecryptString(-949668276);
        this.commentNobodyRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.commentNobodyRadio, string.Empty);
        // 
        // addMetaPermPanel
        // 
        this.addMetaPermPanel.Controls.Add(this.addMetaEveryoneRadio);
        this.addMetaPermPanel.Controls.Add(this.addMetaContactsRadio);
        this.addMetaPermPanel.Controls.Add(this.addMetaFriendsFamilyRadio);
        this.addMetaPermPanel.Controls.Add(this.addMetaNobodyRadio);
        this.addMetaPermPanel.Location = new Point(3, 216);
        this.addMetaPermPanel.Name = StringDecryptor.DecryptString(-949667983);
        this.addMetaPermPanel.Size = new Size(241, 80);
        this.addMetaPermPanel.TabIndex = 2;
        this.toolTip.SetToolTip(this.addMetaPermPanel, string.Empty);
        // 
        // addMetaEveryoneRadio
        // 
        this.addMetaEveryoneRadio.Checked = false;
        this.addMetaEveryoneRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.addMetaEveryoneRadio.Location = new Point(4, 58);
        this.addMetaEveryoneRadio.Name = StringDecryptor.DecryptString(-949667992);
        this.addMetaEveryoneRadio.Pushed = false;
        this.addMetaEveryoneRadio.Size = new Size(71, 16);
        this.addMetaEveryoneRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.addMetaEveryoneRadio.TabIndex = 3;
        this.addMetaEveryoneRadio.Text = StringDecryptor.DecryptString(-949671429);
        this.addMetaEveryoneRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.addMetaEveryoneRadio, string.Empty);
        // 
        // addMetaContactsRadio
        // 
        this.addMetaContactsRadio.Checked = true;
        this.addMetaContactsRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.addMetaContactsRadio.Location = new Point(4, 40);
        this.addMetaContactsRadio.Name = StringDecryptor.DecryptString(-949668001);
        this.addMetaContactsRadio.Pushed = false;
        this.addMetaContactsRadio.Size = new Size(202, 16);
        this.addMetaContactsRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.addMetaContactsRadio.TabIndex = 2;
        this.addMetaContactsRadio.Text = StringDecryptor.DecryptString(-949668044);
        this.addMetaContactsRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.addMetaContactsRadio, string.Empty);
        // 
        // addMetaFriendsFamilyRadio
        // 
        this.addMetaFriendsFamilyRadio.Checked = false;
        this.addMetaFriendsFamilyRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.addMetaFriendsFamilyRadio.Location = new Point(4, 22);
        this.addMetaFriendsFamilyRadio.Name = StringDecryptor.DecryptString(-949668067);
        this.addMetaFriendsFamilyRadio.Pushed = false;
        this.addMetaFriendsFamilyRadio.Size = new Size(165, 16);
        this.addMetaFriendsFamilyRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.addMetaFriendsFamilyRadio.TabIndex = 1;
        this.addMetaFriendsFamilyRadio.Text = StringDecryptor.DecryptString(-949671483);
        this.addMetaFriendsFamilyRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.addMetaFriendsFamilyRadio, string.Empty);
        // 
        // addMetaNobodyRadio
        // 
        this.addMetaNobodyRadio.Checked = false;
        this.addMetaNobodyRadio.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.addMetaNobodyRadio.Location = new Point(4, 4);
        this.addMetaNobodyRadio.Name = StringDecryptor.DecryptString(-949667847);
        this.addMetaNobodyRadio.Pushed = false;
        this.addMetaNobodyRadio.Size = new Size(64, 16);
        this.addMetaNobodyRadio.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.addMetaNobodyRadio.TabIndex = 0;
        this.addMetaNobodyRadio.Text = StringDecryptor.DecryptString(-949668276);
        this.addMetaNobodyRadio.TextAlign = ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.addMetaNobodyRadio, string.Empty);
        // 
        // permissionsButtonsPanel
        // 
        this.permissionsButtonsPanel.Controls.Add(this.savePermissionsButton);
        this.permissionsButtonsPanel.Dock = DockStyle.Bottom;
        this.permissionsButtonsPanel.Location = new Point(0, 314);
        this.permissionsButtonsPanel.Name = StringDecryptor.DecryptString(-949667866);
        this.permissionsButtonsPanel.Size = new Size(360, 36);
        this.permissionsButtonsPanel.TabIndex = 0;
        this.toolTip.SetToolTip(this.permissionsButtonsPanel, string.Empty);
        // 
        // savePermissionsButton
        // 
        this.savePermissionsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.savePermissionsButton.BaseColor = Color.Empty;
        this.savePermissionsButton.Image = ImageResources3.GetBitmap35();
        this.savePermissionsButton.Location = new Point(326, 2);
        this.savePermissionsButton.Name = StringDecryptor.DecryptString(-949667899);
        this.savePermissionsButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.savePermissionsButton.Size = new Size(32, 32);
        this.savePermissionsButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.savePermissionsButton.TabIndex = 0;
        this.savePermissionsButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.savePermissionsButton, StringDecryptor.DecryptString(-949667912));
        this.savePermissionsButton.Click += new EventHandler(this.OnSavePermissionsClicked);
        // 
        // detailsLoadingPanel
        // 
        this.detailsLoadingPanel.Controls.Add(this.detailsLoadingLabel);
        this.detailsLoadingPanel.Cursor = Cursors.AppStarting;
        this.detailsLoadingPanel.Image = null;
        this.detailsLoadingPanel.Location = new Point(0, 0);
        this.detailsLoadingPanel.Name = StringDecryptor.DecryptString(-949667948);
        this.detailsLoadingPanel.Size = new Size(376, 392);
        this.detailsLoadingPanel.TabFontColor = Color.Empty;
        this.detailsLoadingPanel.Text = StringDecryptor.DecryptString(-949639065);
        this.toolTip.SetToolTip(this.detailsLoadingPanel, string.Empty);
        // 
        // detailsLoadingLabel
        // 
        this.detailsLoadingLabel.Dock = DockStyle.Fill;
        this.detailsLoadingLabel.Location = new Point(0, 0);
        this.detailsLoadingLabel.Name = StringDecryptor.DecryptString(-949667962);
        this.detailsLoadingLabel.Size = new Size(376, 392);
        this.detailsLoadingLabel.TabIndex = 0;
        this.detailsLoadingLabel.Text = StringDecryptor.DecryptString(-949668738);
        this.detailsLoadingLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.detailsLoadingLabel, string.Empty);
        // 
        // navigationHost
        // 
        this.navigationHost.Controls.Add(this.navigationPanel);
        this.navigationHost.Controls.Add(this.navigationLoadingPanel);
        this.navigationHost.Dock = DockStyle.Bottom;
        this.navigationHost.Location = new Point(0, 392);
        this.navigationHost.Name = StringDecryptor.DecryptString(-949668787);
        this.navigationHost.SelectedIndex = 0;
        this.navigationHost.SelectedPanel = this.navigationPanel;
        this.navigationHost.Size = new Size(376, 108);
        this.navigationHost.TabIndex = 9;
        this.toolTip.SetToolTip(this.navigationHost, string.Empty);
        // 
        // navigationPanel
        // 
        this.navigationPanel.Controls.Add(this.printButton);
        this.navigationPanel.Controls.Add(this.buttonsSeparator);
        this.navigationPanel.Controls.Add(this.deleteButton);
        this.navigationPanel.Controls.Add(this.thumbnailsButton);
        this.navigationPanel.Controls.Add(this.ownerPhotosButton);
        this.navigationPanel.Controls.Add(this.similarButton);
        this.navigationPanel.Controls.Add(this.favoriteButton);
        this.navigationPanel.Controls.Add(this.nextPhotoBox);
        this.navigationPanel.Controls.Add(this.prevPhotoBox);
        this.navigationPanel.Image = null;
        this.navigationPanel.Location = new Point(0, 0);
        this.navigationPanel.Name = StringDecryptor.DecryptString(-949668832);
        this.navigationPanel.Size = new Size(376, 108);
        this.navigationPanel.TabFontColor = Color.Empty;
        this.navigationPanel.Text = StringDecryptor.DecryptString(-949635817);
        this.toolTip.SetToolTip(this.navigationPanel, string.Empty);
        // 
        // printButton
        // 
        this.printButton.BaseColor = Color.Empty;
        this.printButton.Image = ImageResources3.GetBitmap27();
        this.printButton.ImageAlignment = StringAlignment.Center;
        this.printButton.Location = new Point(156, 18);
        this.printButton.Name = StringDecryptor.DecryptString(-949635223);
        this.printButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.printButton.Size = new Size(32, 32);
        this.printButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.printButton.TabIndex = 1;
        this.printButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.printButton, StringDecryptor.DecryptString(-949668845));
        this.printButton.Click += new EventHandler(this.OnPrintClicked);
        // 
        // buttonsSeparator
        // 
        this.buttonsSeparator.Angle = 90F;
        this.buttonsSeparator.FarColor = Color.DarkGray;
        this.buttonsSeparator.Location = new Point(118, 53);
        this.buttonsSeparator.Name = StringDecryptor.DecryptString(-949639080);
        this.buttonsSeparator.NearColor = Color.White;
        this.buttonsSeparator.Size = new Size(140, 2);
        this.buttonsSeparator.TabIndex = 3;
        this.buttonsSeparator.Text = StringDecryptor.DecryptString(-949639080);
        this.toolTip.SetToolTip(this.buttonsSeparator, string.Empty);
        // 
        // deleteButton
        // 
        this.deleteButton.BaseColor = Color.Empty;
        this.deleteButton.Image = ImageResources3.GetBitmap13();
        this.deleteButton.ImageAlignment = StringAlignment.Center;
        this.deleteButton.Location = new Point(222, 18);
        this.deleteButton.Name = StringDecryptor.DecryptString(-949617396);
        this.deleteButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.deleteButton.Size = new Size(32, 32);
        this.deleteButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.deleteButton.TabIndex = 2;
        this.deleteButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.deleteButton, StringDecryptor.DecryptString(-949673566));
        this.deleteButton.Click += new EventHandler(this.OnDeleteClicked);
        // 
        // thumbnailsButton
        // 
        this.thumbnailsButton.BaseColor = Color.Empty;
        this.thumbnailsButton.Image = ImageResources3.GetBitmap22();
        this.thumbnailsButton.ImageAlignment = StringAlignment.Center;
        this.thumbnailsButton.Location = new Point(156, 56);
        this.thumbnailsButton.Name = StringDecryptor.DecryptString(-949668859);
        this.thumbnailsButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.thumbnailsButton.Size = new Size(32, 32);
        this.thumbnailsButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.thumbnailsButton.TabIndex = 4;
        this.thumbnailsButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.thumbnailsButton, StringDecryptor.DecryptString(-949627914));
        this.thumbnailsButton.Click += new EventHandler(this.OnThumbnailOptionsClicked);
        // 
        // ownerPhotosButton
        // 
        this.ownerPhotosButton.BaseColor = Color.Empty;
        this.ownerPhotosButton.Image = ImageResources3.GetBitmap30();
        this.ownerPhotosButton.ImageAlignment = StringAlignment.Center;
        this.ownerPhotosButton.Location = new Point(189, 56);
        this.ownerPhotosButton.Name = StringDecryptor.DecryptString(-949668622);
        this.ownerPhotosButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.ownerPhotosButton.Size = new Size(32, 32);
        this.ownerPhotosButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.ownerPhotosButton.TabIndex = 5;
        this.ownerPhotosButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.ownerPhotosButton, StringDecryptor.DecryptString(-949628080));
        this.ownerPhotosButton.Click += new EventHandler(this.OnOwnerPhotosClicked);
        // 
        // similarButton
        // 
        this.similarButton.BaseColor = Color.Empty;
        this.similarButton.Image = ImageResources3.GetBitmap39();
        this.similarButton.ImageAlignment = StringAlignment.Center;
        this.similarButton.Location = new Point(189, 18);
        this.similarButton.Name = StringDecryptor.DecryptString(-949668629);
        this.similarButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.similarButton.Size = new Size(32, 32);
        this.similarButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.similarButton.TabIndex = 4;
        this.similarButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.similarButton, StringDecryptor.DecryptString(-949668669));
        this.similarButton.Click += new EventHandler(this.OnSimilarClicked);
        // 
        // favoriteButton
        // 
        this.favoriteButton.BaseColor = Color.Empty;
        this.favoriteButton.Image = ImageResources3.GetBitmap15();
        this.favoriteButton.ImageAlignment = StringAlignment.Center;
        this.favoriteButton.Location = new Point(123, 18);
        this.favoriteButton.Name = StringDecryptor.DecryptString(-949668673);
        this.favoriteButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.favoriteButton.Size = new Size(32, 32);
        this.favoriteButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.favoriteButton.TabIndex = 0;
        this.favoriteButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.favoriteButton, StringDecryptor.DecryptString(-949672313));
        this.favoriteButton.Click += new EventHandler(this.OnFavoriteClicked);
        // 
        // nextPhotoBox
        // 
        this.nextPhotoBox.BackColor = Color.Transparent;
        this.nextPhotoBox.Cursor = Cursors.Hand;
        this.nextPhotoBox.Font = new Font(StringDecryptor.DecryptString(-949639828), 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.nextPhotoBox.Image = (Bitmap)resources.GetObject(StringDecryptor.DecryptString(-949668719));
        this.nextPhotoBox.Location = new Point(282, 0);
        this.nextPhotoBox.Name = StringDecryptor.DecryptString(-949668730);
        this.nextPhotoBox.PictureHorizontalAlignment = Dranefen.Thumbnails.HorizontalAlignmentTypes.Center;
        this.nextPhotoBox.PictureVerticalAlignment = Dranefen.Thumbnails.VerticalAlignmentTypes.Center;
        this.nextPhotoBox.PictureWrap = Dranefen.GUI.PictureBox.ImageFitTypes.Fit;
        this.nextPhotoBox.Pushed = false;
        this.nextPhotoBox.SeparatorHeight = 3;
        this.nextPhotoBox.Size = new Size(91, 104);
        this.nextPhotoBox.TabIndex = 6;
        this.nextPhotoBox.Text = StringDecryptor.DecryptString(-949668487);
        this.nextPhotoBox.TextAlign = ContentAlignment.MiddleCenter;
        this.nextPhotoBox.TextBoxSize = new Size(75, 11);
        this.nextPhotoBox.TextTrimming = StringTrimming.EllipsisCharacter;
        this.toolTip.SetToolTip(this.nextPhotoBox, StringDecryptor.DecryptString(-949668510));
        this.nextPhotoBox.TransparentBackground = true;
        this.nextPhotoBox.Click += new EventHandler(this.OnNextPhotoClicked);
        // 
        // prevPhotoBox
        // 
        this.prevPhotoBox.BackColor = Color.Transparent;
        this.prevPhotoBox.Cursor = Cursors.Hand;
        this.prevPhotoBox.Font = new Font(StringDecryptor.DecryptString(-949639828), 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.prevPhotoBox.Image = (Bitmap)resources.GetObject(StringDecryptor.DecryptString(-949668515));
        this.prevPhotoBox.Location = new Point(0, 0);
        this.prevPhotoBox.Name = StringDecryptor.DecryptString(-949668554);
        this.prevPhotoBox.PictureHorizontalAlignment = Dranefen.Thumbnails.HorizontalAlignmentTypes.Center;
        this.prevPhotoBox.PictureVerticalAlignment = Dranefen.Thumbnails.VerticalAlignmentTypes.Center;
        this.prevPhotoBox.PictureWrap = Dranefen.GUI.PictureBox.ImageFitTypes.Fit;
        this.prevPhotoBox.Pushed = false;
        this.prevPhotoBox.SeparatorHeight = 2;
        this.prevPhotoBox.Size = new Size(91, 104);
        this.prevPhotoBox.TabIndex = 7;
        this.prevPhotoBox.Text = StringDecryptor.DecryptString(-949668563);
        this.prevPhotoBox.TextAlign = ContentAlignment.MiddleCenter;
        this.prevPhotoBox.TextBoxSize = new Size(75, 11);
        this.prevPhotoBox.TextTrimming = StringTrimming.EllipsisCharacter;
        this.toolTip.SetToolTip(this.prevPhotoBox, StringDecryptor.DecryptString(-949668582));
        this.prevPhotoBox.TransparentBackground = true;
        this.prevPhotoBox.Click += new EventHandler(this.OnPrevPhotoClicked);
        // 
        // navigationLoadingPanel
        // 
        this.navigationLoadingPanel.Controls.Add(this.navigationLoadingLabel);
        this.navigationLoadingPanel.Cursor = Cursors.AppStarting;
        this.navigationLoadingPanel.Image = null;
        this.navigationLoadingPanel.Location = new Point(0, 0);
        this.navigationLoadingPanel.Name = StringDecryptor.DecryptString(-949668359);
        this.navigationLoadingPanel.Size = new Size(376, 108);
        this.navigationLoadingPanel.TabFontColor = Color.Empty;
        this.navigationLoadingPanel.Text = StringDecryptor.DecryptString(-949639065);
        this.toolTip.SetToolTip(this.navigationLoadingPanel, string.Empty);
        // 
        // navigationLoadingLabel
        // 
        this.navigationLoadingLabel.Dock = DockStyle.Fill;
        this.navigationLoadingLabel.Location = new Point(0, 0);
        this.navigationLoadingLabel.Name = StringDecryptor.DecryptString(-949668373);
        this.navigationLoadingLabel.Size = new Size(376, 108);
        this.navigationLoadingLabel.TabIndex = 1;
        this.navigationLoadingLabel.Text = StringDecryptor.DecryptString(-949668413);
        this.navigationLoadingLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.navigationLoadingLabel, string.Empty);
        // 
        // hiderPanel
        // 
        this.hiderPanel.Controls.Add(this.sidebarHider);
        this.hiderPanel.Dock = DockStyle.Left;
        this.hiderPanel.Location = new Point(376, 0);
        this.hiderPanel.Name = StringDecryptor.DecryptString(-949668439);
        this.hiderPanel.Size = new Size(16, 500);
        this.hiderPanel.TabIndex = 2;
        this.toolTip.SetToolTip(this.hiderPanel, string.Empty);
        // 
        // VisionsImageViewer
        // 
        this.VisionsImageViewer.AllowComplexSelection = false;
        this.VisionsImageViewer.AllowSelection = false;
        this.VisionsImageViewer.AllowSelectionTransform = true;
        this.VisionsImageViewer.AnimateSelection = false;
        this.VisionsImageViewer.Cursor = Cursors.Default;
        this.VisionsImageViewer.Dock = DockStyle.Fill;
        this.VisionsImageViewer.DrawSelection = false;
        this.VisionsImageViewer.ImageContextMenu = this.imageContextMenu;
        this.VisionsImageViewer.Location = new Point(0, 52);
        this.VisionsImageViewer.MaximumZoom = 4F;
        this.VisionsImageViewer.Name = StringDecryptor.DecryptString(-949668449);
        this.VisionsImageViewer.SetControlList(null);
        this.VisionsImageViewer.PageShadowOffset = 10;
        this.VisionsImageViewer.SetSelected(null);
        this.VisionsImageViewer.Selection = selectionRegion;
        this.VisionsImageViewer.ShowImageTracker = false;
        this.VisionsImageViewer.Size = new Size(408, 448);
        this.VisionsImageViewer.TabIndex = 0;
        this.toolTip.SetToolTip(this.VisionsImageViewer, string.Empty);
        this.VisionsImageViewer.ZoomEnabled = true;
        this.VisionsImageViewer.ZoomSteps = 0.25F;
        this.VisionsImageViewer.AddSelectionChanged(new EventHandler(this.OnSelectedNoteChanged));
        this.VisionsImageViewer.SelectionChanged += new EventHandler(this.OnSelectionChanged);
        // 
        // zoomBox
        // 
        this.zoomBox.Location = new Point(3, 3);
        this.zoomBox.Name = StringDecryptor.DecryptString(-949668465);
        this.zoomBox.Size = new Size(161, 30);
        this.zoomBox.TabIndex = 1;
        this.toolTip.SetToolTip(this.zoomBox, string.Empty);
        this.zoomBox.ZoomableControl = this.VisionsImageViewer;
        // 
        // visibilityLink
        // 
        this.visibilityLink.SetIcon((Image)resources.GetObject(StringDecryptor.DecryptString(-949669280)));
        this.visibilityLink.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.visibilityLink.SetText(StringDecryptor.DecryptString(-949672453));
        this.visibilityLink.SetLinkArea(new LinkArea(0, 16));
        this.visibilityLink.Location = new Point(0, 0);
        this.visibilityLink.MinimumSize = new Size(100, 16);
        this.visibilityLink.Name = StringDecryptor.DecryptString(-949669305);
        this.visibilityLink.Size = new Size(359, 16);
        this.visibilityLink.SetTextMode(LinkStyle.SingleLine);
        this.visibilityLink.TabIndex = 0;
        this.toolTip.SetToolTip(this.visibilityLink, string.Empty);
        this.visibilityLink.AddLinkClickedHandler(new LinkLabelPanel.LinkClickedHandler(this.OnVisibilityLinkClicked));
        // 
        // cameraLink
        // 
        this.cameraLink.SetIcon((Image)resources.GetObject(StringDecryptor.DecryptString(-949669314)));
        this.cameraLink.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.cameraLink.SetText(StringDecryptor.DecryptString(-949669346));
        this.cameraLink.SetLinkArea(new LinkArea(0, 10));
        this.cameraLink.Location = new Point(0, 18);
        this.cameraLink.MinimumSize = new Size(100, 16);
        this.cameraLink.Name = StringDecryptor.DecryptString(-949669135);
        this.cameraLink.Size = new Size(359, 16);
        this.cameraLink.SetTextMode(LinkStyle.SingleLine);
        this.cameraLink.TabIndex = 1;
        this.toolTip.SetToolTip(this.cameraLink, string.Empty);
        this.cameraLink.AddLinkClickedHandler(new LinkLabelPanel.LinkClickedHandler(this.OnCameraLinkClicked));
        // 
        // resolutionLink
        // 
        this.resolutionLink.SetIcon((Image)resources.GetObject(StringDecryptor.DecryptString(-949669147)));
        this.resolutionLink.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.resolutionLink.SetText(StringDecryptor.DecryptString(-949669179));
        this.resolutionLink.SetLinkArea(new LinkArea(0, 4));
        this.resolutionLink.Location = new Point(0, 36);
        this.resolutionLink.MinimumSize = new Size(100, 16);
        this.resolutionLink.Name = StringDecryptor.DecryptString(-949669170);
        this.resolutionLink.Size = new Size(359, 16);
        this.resolutionLink.SetTextMode(LinkStyle.SingleLine);
        this.resolutionLink.TabIndex = 2;
        this.toolTip.SetToolTip(this.resolutionLink, string.Empty);
        // 
        // takenLink
        // 
        this.takenLink.SetIcon((Image)resources.GetObject(StringDecryptor.DecryptString(-949669214)));
        this.takenLink.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.takenLink.SetText(StringDecryptor.DecryptString(-949630226));
        this.takenLink.SetLinkArea(new LinkArea(0, 16));
        this.takenLink.Location = new Point(0, 54);
        this.takenLink.MinimumSize = new Size(100, 16);
        this.takenLink.Name = StringDecryptor.DecryptString(-949669237);
        this.takenLink.Size = new Size(359, 16);
        this.takenLink.SetTextMode(LinkStyle.SingleLine);
        this.takenLink.TabIndex = 3;
        this.toolTip.SetToolTip(this.takenLink, string.Empty);
        this.takenLink.AddLinkClickedHandler(new LinkLabelPanel.LinkClickedHandler(this.OnDatesLinkClicked));
        // 
        // postedLink
        // 
        this.postedLink.SetIcon((Image)resources.GetObject(StringDecryptor.DecryptString(-949669020)));
        this.postedLink.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.postedLink.SetText(StringDecryptor.DecryptString(-949669042));
        this.postedLink.SetLinkArea(new LinkArea(0, 16));
        this.postedLink.Location = new Point(0, 72);
        this.postedLink.MinimumSize = new Size(100, 16);
        this.postedLink.Name = StringDecryptor.DecryptString(-949669088);
        this.postedLink.Size = new Size(359, 16);
        this.postedLink.SetTextMode(LinkStyle.SingleLine);
        this.postedLink.TabIndex = 4;
        this.toolTip.SetToolTip(this.postedLink, string.Empty);
        this.postedLink.AddLinkClickedHandler(new LinkLabelPanel.LinkClickedHandler(this.OnDatesLinkClicked));
        // 
        // ownerLink
        // 
        this.ownerLink.SetIcon((Image)resources.GetObject(StringDecryptor.DecryptString(-949669090)));
        this.ownerLink.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.ownerLink.SetText(StringDecryptor.DecryptString(-949668890));
        this.ownerLink.SetLinkArea(new LinkArea(0, 16));
        this.ownerLink.Location = new Point(0, 90);
        this.ownerLink.MinimumSize = new Size(100, 16);
        this.ownerLink.Name = StringDecryptor.DecryptString(-949668904);
        this.ownerLink.Size = new Size(359, 16);
        this.ownerLink.SetTextMode(LinkStyle.SingleLine);
        this.ownerLink.TabIndex = 5;
        this.toolTip.SetToolTip(this.ownerLink, string.Empty);
        this.ownerLink.AddLinkClickedHandler(new LinkLabelPanel.LinkClickedHandler(this.OnOwnerLinkClicked));
        // 
        // viewsLink
        // 
        this.viewsLink.SetIcon((Image)resources.GetObject(StringDecryptor.DecryptString(-949668940)));
        this.viewsLink.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.viewsLink.SetText(StringDecryptor.DecryptString(-949668968));
        this.viewsLink.SetLinkArea(new LinkArea(0, 16));
        this.viewsLink.Location = new Point(0, 108);
        this.viewsLink.MinimumSize = new Size(100, 16);
        this.viewsLink.Name = StringDecryptor.DecryptString(-949668985);
        this.viewsLink.Size = new Size(359, 16);
        this.viewsLink.SetTextMode(LinkStyle.SingleLine);
        this.viewsLink.TabIndex = 6;
        this.toolTip.SetToolTip(this.viewsLink, string.Empty);
        // 
        // commentsLink
        // 
        this.commentsLink.SetIcon((Image)resources.GetObject(StringDecryptor.DecryptString(-949669761)));
        this.commentsLink.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.commentsLink.SetText(StringDecryptor.DecryptString(-949672491));
        this.commentsLink.SetLinkArea(new LinkArea(0, 16));
        this.commentsLink.Location = new Point(0, 126);
        this.commentsLink.MinimumSize = new Size(100, 16);
        this.commentsLink.Name = StringDecryptor.DecryptString(-949669819);
        this.commentsLink.Size = new Size(359, 16);
        this.commentsLink.SetTextMode(LinkStyle.SingleLine);
        this.commentsLink.TabIndex = 7;
        this.toolTip.SetToolTip(this.commentsLink, string.Empty);
        this.commentsLink.AddLinkClickedHandler(new LinkLabelPanel.LinkClickedHandler(this.OnCommentsLinkClicked));
        // 
        // notesLink
        // 
        this.notesLink.SetIcon((Image)resources.GetObject(StringDecryptor.DecryptString(-949669825)));
        this.notesLink.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.notesLink.SetText(StringDecryptor.DecryptString(-949672510));
        this.notesLink.SetLinkArea(new LinkArea(0, 16));
        this.notesLink.Location = new Point(0, 144);
        this.notesLink.MinimumSize = new Size(100, 16);
        this.notesLink.Name = StringDecryptor.DecryptString(-949669888);
        this.notesLink.Size = new Size(359, 16);
        this.notesLink.SetTextMode(LinkStyle.SingleLine);
        this.notesLink.TabIndex = 8;
        this.toolTip.SetToolTip(this.notesLink, string.Empty);
        this.notesLink.AddLinkClickedHandler(new LinkLabelPanel.LinkClickedHandler(this.OnNotesLinkClicked));
        // 
        // tagsLink
        // 
        this.tagsLink.SetIcon((Image)resources.GetObject(StringDecryptor.DecryptString(-949669639)));
        this.tagsLink.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.tagsLink.SetText(StringDecryptor.DecryptString(-949672268));
        this.tagsLink.SetLinkArea(new LinkArea(0, 16));
        this.tagsLink.Location = new Point(0, 162);
        this.tagsLink.MinimumSize = new Size(100, 16);
        this.tagsLink.Name = StringDecryptor.DecryptString(-949669669);
        this.tagsLink.Size = new Size(359, 16);
        this.tagsLink.SetTextMode(LinkStyle.MultiLine);
        this.tagsLink.TabIndex = 9;
        this.tagsLink.Tag = string.Empty;
        this.toolTip.SetToolTip(this.tagsLink, string.Empty);
        this.tagsLink.AddLinkClickedHandler(new LinkLabelPanel.LinkClickedHandler(this.OnTagsLinkClicked));
        // 
        // photoMetaPanel
        // 
        this.photoMetaPanel.BackColor = Color.FromArgb(255, 255, 255);
        this.photoMetaPanel.Dock = DockStyle.Fill;
        this.photoMetaPanel.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.photoMetaPanel.Location = new Point(0, 0);
        this.photoMetaPanel.MinimumSize = new Size(167, 105);
        this.photoMetaPanel.Name = StringDecryptor.DecryptString(-949669711);
        this.photoMetaPanel.Size = new Size(360, 350);
        this.photoMetaPanel.TabIndex = 0;
        this.toolTip.SetToolTip(this.photoMetaPanel, string.Empty);
        this.photoMetaPanel.AddSavedHandler(new PhotoMetaPanel.SavedEventHandler(this.OnMetaSaved));
        // 
        // dateRangePicker
        // 
        this.dateRangePicker.Dock = DockStyle.Fill;
        this.dateRangePicker.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.dateRangePicker.Location = new Point(0, 0);
        this.dateRangePicker.Name = StringDecryptor.DecryptString(-949669721);
        this.dateRangePicker.Size = new Size(360, 350);
        this.dateRangePicker.TabIndex = 0;
        this.toolTip.SetToolTip(this.dateRangePicker, string.Empty);
        this.dateRangePicker.AddDatesSavedHandler(new DateRangePicker.DatesSavedHandler(this.OnDatesSaved));
        // 
        // PhotoViewerPanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.Controls.Add(this.viewerPanel);
        this.Controls.Add(this.hiderPanel);
        this.Controls.Add(this.sidebarPanel);
        this.Name = StringDecryptor.DecryptString(-949669732);
        this.Size = new Size(800, 500);
        this.toolTip.SetToolTip(this, string.Empty);
        this.viewerPanel.ResumeLayout(false);
        this.viewerHost.ResumeLayout(false);
        this.imagePanel.ResumeLayout(false);
        this.imageContextMenu.ResumeLayout(false);
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        this.headerButtonsPanel.ResumeLayout(false);
        this.headerButtonsPanel.PerformLayout();
        this.loadingImagePanel.ResumeLayout(false);
        this.loadingImagePanel.PerformLayout();
        this.sidebarPanel.ResumeLayout(false);
        this.detailsHost.ResumeLayout(false);
        this.detailsPanel.ResumeLayout(false);
        ((ISupportInitialize)this.tabsHost).EndInit();
        this.tabsHost.ResumeLayout(false);
        this.tabsHost.PerformLayout();
        this.infoTabPanel.ResumeLayout(false);
        this.infoHost.ResumeLayout(false);
        this.infoPanel.ResumeLayout(false);
        this.infoList.ResumeLayout(false);
        this.infoLoadingPanel.ResumeLayout(false);
        this.metaPanel.ResumeLayout(false);
        this.tagsPanel.ResumeLayout(false);
        this.tagsList.ResumeLayout(false);
        this.addTagPanel.ResumeLayout(false);
        this.addTagPanel.PerformLayout();
        this.commentsPanel.ResumeLayout(false);
        this.commentsList.ResumeLayout(false);
        this.addCommentPanel.ResumeLayout(false);
        this.addCommentPanel.PerformLayout();
        this.notesPanel.ResumeLayout(false);
        this.notesList.ResumeLayout(false);
        this.notesButtonsPanel.ResumeLayout(false);
        this.notesButtonsPanel.PerformLayout();
        this.datesPanel.ResumeLayout(false);
        this.permissionsPanel.ResumeLayout(false);
        this.permissionsScrollPanel.ResumeLayout(false);
        this.permissionsScrollPanel.PerformLayout();
        this.visibilityOptionsPanel.ResumeLayout(false);
        this.visibilityOptionsPanel.PerformLayout();
        this.commentPermPanel.ResumeLayout(false);
        this.commentPermPanel.PerformLayout();
        this.addMetaPermPanel.ResumeLayout(false);
        this.addMetaPermPanel.PerformLayout();
        this.permissionsButtonsPanel.ResumeLayout(false);
        this.permissionsButtonsPanel.PerformLayout();
        this.detailsLoadingPanel.ResumeLayout(false);
        this.navigationHost.ResumeLayout(false);
        this.navigationPanel.ResumeLayout(false);
        this.navigationPanel.PerformLayout();
        this.navigationLoadingPanel.ResumeLayout(false);
        this.hiderPanel.ResumeLayout(false);
        this.hiderPanel.PerformLayout();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Signature ShowError uses to re-post itself to the UI thread.
    /// </summary>
    private delegate void ExceptionHandler(Exception exception);

    /// <summary>
    /// Parameterless signature for the methods that re-post themselves to the UI thread.
    /// </summary>
    private delegate void RefreshHandler();

    /// <summary>
    /// Public signature for subscribers added through AddInfoChangedHandler.
    /// </summary>
    public delegate void InfoChangedHandler(object sender, ImageLoadedEventArgs e);

    /// <summary>
    /// Signature ShowPhoto uses with Invoke when called off the UI thread.
    /// </summary>
    private delegate void PhotoIdHandler(string photoId);

    /// <summary>
    /// Public signature for changing subscribers; setting isChecked on the args cancels the switch.
    /// </summary>
    public delegate void ChangingHandler(object sender, PathEventArgs e);
}
