/*
 * Hosts the photo-service browser inside the application: signing in through the shared static
 * session, listing the user's own, favorite, recently updated and album photos, searching, and
 * opening photos in per-photo viewer pages. Opening a photo is a two-step path: the request is
 * recorded and queued, a worker thread fetches the details and a square thumbnail, and the
 * completion handler moves back to the UI thread to insert the thumbnail and, when asked, build
 * the viewer page. The loaded-photo dictionary, shared with the abort handler under a lock, links
 * each photo id to its thumbnail and page. Session parameter changes and host panel switches
 * decide when the panel re-runs sign-in or drops access, and static helpers prepare upload dialogs
 * for other callers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.General.Imaging;
using Dranefen.General.Threading;
using Dranefen.GUI;
using Dranefen.Global;
using Dranefen.FlickrServices;
using Dranefen.Thumbnails;
using Dranefen.Visions;

/// <summary>
/// Panel built on BaseApplicationPanel that stays subscribed to the static session for its whole
/// life and keeps one queue of background photo loads that must be aborted on disposal.
/// </summary>
public sealed class PhotoBrowserPanel : BaseApplicationPanel
{
    public delegate void PanelEventHandler(object sender, ImageLoadedEventArgs e);

    /// <summary>
    /// Signature used to marshal a failed background load back onto the UI thread with the photo id
    /// and the exception.
    /// </summary>
    private delegate void PhotoFailedHandler(string id, Exception x);

    /// <summary>
    /// Static and shared by every instance and by the static upload helpers, so a token set here by
    /// one caller changes what every panel sees.
    /// </summary>
    public static FlickrConfiguration Session = new FlickrConfiguration();

    /// <summary>
    /// Keyed by photo id; a null value marks a load that has been queued but not finished, a
    /// non-null value holds the thumbnail and, once it has been shown, the viewer page.
    /// </summary>
    private Dictionary<string, PhotoPageState> myLoadedPhotos = new Dictionary<string, PhotoPageState>();

    /// <summary>
    /// Set when a load was requested with selection, so the completion handler shows that photo's
    /// page; cleared once a page is shown.
    /// </summary>
    private bool myShowFileResourcesViewer_State;
    /// <summary>
    /// The photo browser whose context menu opened most recently; the owner, similar and
    /// owner-details menu items read their selection from it.
    /// </summary>
    private FlickrPhotoBrowser myContextBrowser;
    /// <summary>
    /// Queue that runs the background photo loads; its completed, all-completed and all-aborted
    /// events are wired in the constructor.
    /// </summary>
    private ThreadQueueManager myThreadQueue = new ThreadQueueManager(3);
    /// <summary>
    /// Guards the one-time selection of the first registered provider in the constructor.
    /// </summary>
    private bool myFirstSelect;
    /// <summary>
    /// True until the first parent change, so the sign-in step in OnParentChanged runs only once.
    /// </summary>
    private bool myIsForNewPicTab = true;
    /// <summary>
    /// Lock shared by InitNewPictureTab and the abort handler so the pending placeholders are not
    /// changed by both at once.
    /// </summary>
    private object myLockObj = new object();
    /// <summary>
    /// Thumbnail under the mouse when its context menu opened; the close-picture item acts on it
    /// and then clears it.
    /// </summary>
    private GraphicImage myImageForClosing = null;
    /// <summary>
    /// Set when the token changed while another panel was active, so sign-in is repeated the next
    /// time this panel becomes active.
    /// </summary>
    private bool myReseatPanelPending = false;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel myEmptyPanel1;
    private System.Windows.Forms.Panel myFlowHostPanel;
    private System.Windows.Forms.FlowLayoutPanel myFlowLayoutPanel;
    private System.Windows.Forms.Panel myEmptyPanel2;
    private System.Windows.Forms.Panel myEmptyPanel3;
    private System.Windows.Forms.Panel myEmptyPanel4;
    private System.Windows.Forms.Panel myEmptyPanel5;
    private System.Windows.Forms.SplitContainer mySearchSplitContainer;
    private System.Windows.Forms.TextBox mySearchTextBox;
    private Dranefen.GUI.RadioButton myAllPhotosScopeButton;
    private Dranefen.GUI.RadioButton myOwnPhotosScopeButton;
    private Dranefen.GUI.Button mySearchButton;
    private PanelsHost myBaseOperationsPanelHost;
    private HostedPanel myProfileViewerPanel;
    private FlickrPhotoBrowser mySearchResultsBrowser;
    private FlickrPhotoBrowser myProfileBrowser;
    private HostedPanel myFavoritePanel;
    private FlickrPhotoBrowser myFavoritesBrowser;
    private HostedPanel myPopularPanel;
    private FlickrPhotoBrowser myPopularBrowser;
    private System.Windows.Forms.Label myUploadDateLabel;
    private System.Windows.Forms.DateTimePicker myTakenToDatePicker;
    private System.Windows.Forms.DateTimePicker myUploadToDatePicker;
    private System.Windows.Forms.DateTimePicker myTakenFromDatePicker;
    private System.Windows.Forms.DateTimePicker myUploadFromDatePicker;
    private System.Windows.Forms.Label myTakenDateLabel;
    private Dranefen.GUI.RadioButton myFullTextButton;
    private Dranefen.GUI.RadioButton myAllTagsButton;
    private Dranefen.GUI.RadioButton myAnyTagsButton;
    private Dranefen.GUI.CheckBox myTakenToCheckBox;
    private Dranefen.GUI.CheckBox myUploadToCheckBox;
    private Dranefen.GUI.CheckBox myTakenFromCheckBox;
    private Dranefen.GUI.CheckBox myUploadFromCheckBox;
    private System.Windows.Forms.Panel myPopularToolbarPanel;
    private System.Windows.Forms.DateTimePicker myStartDatePicker;
    private System.Windows.Forms.Label myStartDateLabel;
    private Dranefen.GUI.Button myRefreshPopularButton;
    private HostedPanel myGalleriesPanel;
    private FlickrPhotoBrowser myGalleryPhotosViewer;
    private FlickrPhotoBrowser myGalleryViewer;
    private System.Windows.Forms.Panel myGalleryListPanel;
    private Header myGalleryHeader;
    private ImagesFlowPanel myGalleryThumbsViewer;
    private Dranefen.GUI.Menu myGalleryMenu;
    private Dranefen.GUI.MenuItem myGalleryMenuItem;
    private System.Windows.Forms.Panel myGalleryContentPanel;
    private Dranefen.GUI.Panel myGalleryInfoPanel;
    private Dranefen.GUI.Button myGallerySaveButton;
    private System.Windows.Forms.TextBox myGalleryDesTextBox;
    private System.Windows.Forms.Label myGalleryDesLabel;
    private System.Windows.Forms.TextBox myGalleryNameTextBox;
    private System.Windows.Forms.Label myGalleryNameLabel;
    private System.Windows.Forms.ContextMenuStrip myPhotoContextMenu;
    private System.Windows.Forms.ToolStripMenuItem myOwnerPhotosMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mySimilarPhotosMenuItem;
    private TabbedPanelsHost myTabbedPanelsHost;
    private HostedPanel myRecentPicsHost;
    private HostedPanel mySearchPanelHost;
    private SimplePanel myNavigationPanel;
    private IconButton myProfileButton;
    private IconButton myLatestUpdatesButton;
    private IconButton myFavoritesButton;
    private TaskPanelGroup mySearchTaskGroup;
    private TaskPanel mySearchScopeTaskPanel;
    private TaskPanel mySearchTextTaskPanel;
    private TaskPanel mySearchDatesTaskPanel;
    private System.Windows.Forms.Panel mySearchDatesPanel;
    private System.Windows.Forms.Panel mySearchTextPanel;
    private System.Windows.Forms.Panel mySearchScopePanel;
    private System.Windows.Forms.Panel mySearchButtonPanel;
    private HostedPanel myPicsViewerHost;
    private ImagesFlowPanel myRecentPicsScroller;
    private PanelsHost myPicturesViewerTabHost;
    private HostedPanel myEmptyPictureHost;
    private System.Windows.Forms.ContextMenuStrip myPicturesContextMenu;
    private System.Windows.Forms.ToolStripMenuItem myClosePictureMenuItem;
    private System.Windows.Forms.Label myAccountLabel;
    private Dranefen.GUI.Components.ToolTip myToolTip;
    private System.Windows.Forms.ToolStripMenuItem myCloseAllMenuItem;
    private PanelsHost myLeftPanelsHost;
    private HostedPanel myBaseOperationsPanel;
    private HostedPanel myCredentialsHost;
    private Dranefen.GUI.Button myReleaseAccessButton;
    private System.Windows.Forms.Panel myRecentPicsPanel;
    private Dranefen.GUI.Button myStopLoadingButton;
    private IconButton myProfileInfoButton;
    private HostedPanel myProfilePanel;
    private FlickrProfileView myProfileViewer;
    private System.Windows.Forms.ToolStripMenuItem myOwnerDetailsMenuItem;
    private System.Windows.Forms.PictureBox myTargetPictureBox;
    private AuthPanel myAuthPanel;
    private System.Windows.Forms.ToolStripMenuItem myCloseSelectedMenuItem;
    private System.Windows.Forms.PictureBox myLogoPictureBox;
    private System.Windows.Forms.Label myCredentialsLabel;
    private SimplePanel mySearchResultsPanel;
    private IconButton myGalleriesButton;

    /// <summary>
    /// Builds the controls first because every later step touches them; the popular-updates start
    /// date defaults to 30 days before now.
    /// </summary>
    public PhotoBrowserPanel(IApplicationHost h)
        : base(h)
    {
        InitializeComponent();

        myStartDatePicker.Value = DateTime.Now.Subtract(new TimeSpan(30, 0, 0, 0));

        myTabbedPanelsHost.SelectedPanel = myRecentPicsHost;
        UpdateAccountLabel();

        // Each recognised parameter name gets one reaction; a null name or any other name is
        // ignored.
        Session.ParameterChanged += new EventHandler<ParameterChangedEventArgs>(
            delegate(object o, ParameterChangedEventArgs eventArgs)
                {
                    string name = eventArgs.Name;
                    if (name == null)
                    {
                        return;
                    }

                    // This name causes the current download limit to be pushed to the four main
                    // browsers.
                    if (name == StringDecryptor.DecryptString(-949617762))
                    {
                        ApplyDownloadLimit(Session.GetDownloadLimit());
                    }
                    else if (name == StringDecryptor.DecryptString(-949617920))
                    {
                        // This name causes the sign-in panel to rebuild its provider list.
                        myAuthPanel.ReloadProviders();
                    }
                    else if (name == StringDecryptor.DecryptString(-949642659))
                    {
                        // With a token present the panel is reset, then sign-in runs at once if
                        // this panel is visible or there is no host, or is deferred through
                        // myReseatPanelPending; without a token access is released.
                        if (!string.IsNullOrEmpty(Session.GetToken()))
                        {
                            ResetPanel();
                            if (Host == null || Host.ActivePanel == null || Host.ActivePanel == this)
                            {
                                UpdateAccountLabel();
                                SelectFlickrTarget();
                            }
                            else
                            {
                                this.myReseatPanelPending = true;
                            }
                        }
                        else
                        {
                            ReleaseAccess();
                        }
                    }
                });

        // Completion events arrive on worker threads, so each handler below marshals itself to the
        // UI thread.
        this.myThreadQueue.ThreadCompleted += new QueuedThreadHandler(this.OnLoadPicThreadCompleted);
        this.myThreadQueue.AllThreadsCompleted += new EventHandler(this.OnAllLoadPicThreadsCompleted);
        this.myThreadQueue.AllThreadsAborted += new EventHandler(this.OnAllLoadPicThreadsAborted);

        // The host's active-panel event can be wired only once a host exists, so this waits for
        // the host to be assigned.
        this.HostChanged += new EventHandler(this.OnHostChanged);

        // Picks the first registered provider when any exist; SelectProvider switches panels only
        // if this panel is focused.
        if (!this.myFirstSelect)
        {
            this.myFirstSelect = true;
            if (this.myAuthPanel.HasProviders())
            {
                this.SelectProvider(0);
            }
        }
    }

    /// <summary>
    /// Subscribes to the new host's active-panel changes so a deferred sign-in can run when this
    /// panel is shown; a null host is skipped.
    /// </summary>
    void OnHostChanged(object sender, EventArgs e)
    {
        if (this.Host != null)
        {
            this.Host.ActivePanelChanged += new EventHandler<ApplicationPanelEventArgs>(this.OnHostActiveViewChanged);
        }
    }

    /// <summary>
    /// Runs the sign-in step once, on the first parent change, when the panel has been placed in
    /// the window.
    /// </summary>
    protected override void OnParentChanged(EventArgs e)
    {
        base.OnParentChanged(e);
        if (this.myIsForNewPicTab)
        {
            this.myIsForNewPicTab = false;
            this.SelectFlickrTarget();
        }
    }

    /// <summary>
    /// Aborts queued photo loads before the components go, so no completion handler runs against
    /// disposed controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.myThreadQueue != null)
            {
                this.myThreadQueue.Abort(0, false);
            }
        }

        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Without a token, access is released and nothing else happens. Otherwise a modal login dialog
    /// validates the session connector; on success the scope label and provider icon are set, the
    /// operations panel is shown, the profile is loaded once and a fresh own-photos search is
    /// started; on failure the dialog's last exception is shown and access is released.
    /// </summary>
    private void SelectFlickrTarget()
    {
        if (string.IsNullOrEmpty(Session.GetToken()))
        {
            this.ReleaseAccess();
            return;
        }

        LoginDialog d = new LoginDialog(Session.GetConnector());
        DialogResult result = d.ShowDialog(this);

        if (result == DialogResult.OK)
        {
            this.myAllPhotosScopeButton.Text = string.Format("Open {0} in browser", Session.GetConnector().FriendlyProviderName);
            // Only the two listed providers get an icon; any other provider clears the picture
            // box.
            switch (Session.GetConnector().Provider)
            {
                case TargetProvider.Flickr:
                    myTargetPictureBox.Image = ImageResources3.GetBitmap18();
                    break;
                case TargetProvider.SmugMug:
                    myTargetPictureBox.Image = ImageResources3.GetBitmap01();
                    break;
                default:
                    myTargetPictureBox.Image = null;
                    break;
            }

            this.myLeftPanelsHost.SelectedPanel = this.myBaseOperationsPanel;

            // Loads the profile only once per session; ResetPanel clears it so the next sign-in
            // loads it again.
            if (!this.myProfileViewer.IsLoaded())
            {
                this.myProfileViewer.LoadProfile(Session.GetConnector().Caller.ID);
            }

            this.ToggleLeftPanelState(true);
        }
        else
        {
            MsgBox.Show(string.Format("Unable to use {0} at this time\n\n{1}", Session.GetConnector().FriendlyProviderName, d.LastException.Message), "Operation Failed", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, this);
            this.ReleaseAccess();
        }
    }

    /// <summary>
    /// Shows the registry label that belongs to the current token, or a fixed text when no token is
    /// set.
    /// </summary>
    private void UpdateAccountLabel()
    {
        if (!string.IsNullOrEmpty(Session.GetToken()))
        {
            this.myAccountLabel.Text = Session.GetRegistry().GetLabel(Session.GetToken());
        }
        else
        {
            this.myAccountLabel.Text = StringDecryptor.DecryptString(-949627189);
        }
    }

    /// <summary>
    /// Applies the limit to the profile, search, favorites and popular browsers; the two album
    /// browsers keep the value set in InitializeComponent.
    /// </summary>
    private void ApplyDownloadLimit(long limit)
    {
        this.myProfileBrowser.SetThreadCount(limit);
        this.mySearchResultsBrowser.SetThreadCount(limit);
        this.myFavoritesBrowser.SetThreadCount(limit);
        this.myPopularBrowser.SetThreadCount(limit);
    }

    /// <summary>
    /// An id already present with a page state is shown at once, creating its viewer page on first
    /// use; an id present with a null placeholder is still loading, so nothing more happens; a new
    /// id gets a null placeholder and a queued load. The three-slot parameter array holds the id,
    /// then the thumbnail and details the worker fills in.
    /// </summary>
    private void InitNewPictureTab(string flickrId, bool select)
    {
        lock (this.myLockObj)
        {
            if (select)
            {
                // Remembered so the completion handler opens the page once the load ends; it is
                // cleared below when the page is shown right away.
                this.myShowFileResourcesViewer_State = true;
            }

            if (this.myLoadedPhotos.ContainsKey(flickrId))
            {
                PhotoPageState ld = this.myLoadedPhotos[flickrId];

                // A null value means the load is still running, so the request only leaves the
                // selection flag set.
                if (ld != null)
                {
                    if (ld.GetPanel() == null)
                    {
                        ld.SetPanel(this.CreateTabPicPanel(flickrId));
                    }
                    this.myPicturesViewerTabHost.SelectedPanel = ld.GetPanel();

                    this.myTabbedPanelsHost.SelectedPanel = this.myPicsViewerHost;

                    this.myShowFileResourcesViewer_State = false;
                }
            }
            else
            {
                // The null placeholder keeps a second click from queueing the same photo twice
                // before the first load finishes.
                this.myLoadedPhotos.Add(flickrId, null);
                // The close menu stays disabled while loads are running; the all-completed and
                // all-aborted handlers enable it again.
                this.myPicturesContextMenu.Enabled = false;
                this.myStopLoadingButton.Enabled = true;
                this.myStopLoadingButton.Visible = true;

                this.myThreadQueue.EnqueueThread(new QueuedThreadStart(this.BeginPicLoadThread), new object[3] { flickrId, null, null });
            }
        }
    }

    /// <summary>
    /// Removes one photo's thumbnail, page and dictionary entry, then picks what to show next. When
    /// the closed page was selected among more than two hosted pages, the same index is reselected,
    /// falling back to index 1 when it is past the end. For example, with four hosted pages and the
    /// one at index 3 closed, three remain and index 1 is selected; closing index 2 instead selects
    /// the page that moved into index 2.
    /// </summary>
    public void ClosePhotoPage(string id)
    {
        int TabIndex = -1;
        if (this.myLoadedPhotos.ContainsKey(id))
        {
            PhotoPageState ld = this.myLoadedPhotos[id];
            // A null entry is a load still in progress; removing it lets the completion handler's
            // later insert add the photo again.
            if (ld == null)
            {
                this.myLoadedPhotos.Remove(id);
            }
            else
            {
                this.myRecentPicsScroller.Images.Remove(ld.GetThumbnail());

                if (ld.GetPanel() != null)
                {
                    // Controls are detached from the page before it is removed from the tab host.
                    ld.GetPanel().Controls.Clear();

                    if ((this.myPicturesViewerTabHost.HostedPanels.Count > 2) &&
                        (this.myPicturesViewerTabHost.SelectedPanel == ld.GetPanel()))
                    {
                        TabIndex = this.myPicturesViewerTabHost.HostedPanels.IndexOf(ld.GetPanel());
                    }

                    this.myPicturesViewerTabHost.HostedPanels.Remove(ld.GetPanel());
                    this.myLoadedPhotos.Remove(id);
                }
            }
        }

        // With no thumbnails left the viewer tab is hidden and the recent-pictures tab shown;
        // otherwise, when no index was kept, the first remaining thumbnail is opened through
        // InitNewPictureTab.
        if (this.myRecentPicsScroller.Images.Count == 0)
        {
            this.myTabbedPanelsHost.SelectedPanel = this.myRecentPicsHost;
            this.myPicsViewerHost.TabVisible = false;
        }
        else if (this.myPicturesViewerTabHost.HostedPanels.Count > 2 && TabIndex > -1)
        {
            this.myPicturesViewerTabHost.SelectedIndex = (TabIndex > this.myPicturesViewerTabHost.HostedPanels.Count - 1) ? 1 : TabIndex;
        }
        else
        {
            PhotoPageState p = this.myRecentPicsScroller.Images[0].Tag as PhotoPageState;
            this.InitNewPictureTab(p.GetPhotoId(), true);
        }

        // The thumbnail strip is shown only when at least two photos are open.
        this.myRecentPicsPanel.Visible = this.myRecentPicsScroller.Images.Count > 1;
    }

    /// <summary>
    /// Builds a hosted page for one photo, tagged with its id, holding a filled PhotoViewerPanel,
    /// and adds it to the picture tab host. The changing handler keeps the dictionary keyed by
    /// whatever photo the viewer moves to.
    /// </summary>
    private HostedPanel CreateTabPicPanel(string id)
    {
        HostedPanel w = new HostedPanel();
        w.Tag = id;

        PhotoViewerPanel k = new PhotoViewerPanel(this, Session.GetConnector());
        k.ShowPhoto(id);
        k.Dock = DockStyle.Fill;
        w.Controls.Add(k);

        k.AddChangingHandler(new PhotoViewerPanel.ChangingHandler(
            delegate(object sender, PathEventArgs p)
            {
                PhotoViewerPanel x = sender as PhotoViewerPanel;
                // The viewer still reports the old photo id here, so the entry is looked up by the
                // old id and removed before it is re-keyed.
                string oldId = x.GetCurrentPhotoId();
                if (this.myLoadedPhotos.ContainsKey(oldId))
                {
                    PhotoPageState l = this.myLoadedPhotos[oldId];

                    this.myLoadedPhotos.Remove(oldId);

                    // If the new photo already has an entry, this page and its viewer are
                    // disposed, its thumbnail removed, and the existing page for the new photo is
                    // selected instead, creating it if needed.
                    if (this.myLoadedPhotos.ContainsKey(p.GetPath()))
                    {
                        PhotoPageState d = this.myLoadedPhotos[p.GetPath()];

                        this.myPicturesViewerTabHost.Controls.Remove(l.GetPanel());
                        l.GetPanel().Dispose();

                        x.Dispose();

                        this.myRecentPicsScroller.Images.Remove(l.GetThumbnail());
                        // Sets isChecked on the event arguments after this page has been discarded
                        // in favour of the other one.
                        p.isChecked = true;

                        if (d.GetPanel() == null)
                        {
                            d.SetPanel(this.CreateTabPicPanel(p.GetPath()));
                        }

                        this.myPicturesViewerTabHost.SelectedPanel = d.GetPanel();
                    }
                    else
                    {
                        // Otherwise this page is reused: details and a square thumbnail for the
                        // new photo are fetched synchronously in the handler, the thumbnail and
                        // page tag are updated, and the same state object is stored under the new
                        // id.
                        FullPhotoDetails photo = this.GetPhotoInfo(p.GetPath());
                        l.GetThumbnail().UpdateImage(this.GetCentralPhoto(photo));
                        l.GetThumbnail().Caption = Dranefen.General.Text.RemoveTags(photo.Title);
                        x.Parent.Tag = p.GetPath();

                        // The thumbnail gets a new state carrying only the new id; clicks on it
                        // look the id up in the dictionary, which returns the re-keyed state.
                        l.GetThumbnail().Tag = new PhotoPageState(p.GetPath());
                        this.myLoadedPhotos.Add(p.GetPath(), l);
                        photo = null;
                    }
                }
            }));

        this.myPicturesViewerTabHost.HostedPanels.Add(w);
        return w;
    }

    /// <summary>
    /// Runs after the queue is aborted: re-enables the close menu and stop button, hides the stop
    /// button, and drops every null placeholder so those photos can be requested again.
    /// </summary>
    void OnAllLoadPicThreadsAborted(object sender, EventArgs e)
    {
        if (this.myStopLoadingButton.InvokeRequired)
        {
            this.myStopLoadingButton.BeginInvoke(new EventHandler(OnAllLoadPicThreadsAborted), new object[] { sender, e });
            return;
        }
        this.myPicturesContextMenu.Enabled = true;
        this.myStopLoadingButton.Visible = false;
        this.myStopLoadingButton.Enabled = true;

        lock (this.myLockObj)
        {
            // Keys are gathered first because removing from the dictionary while enumerating it
            // would throw.
            List<string> pending = new List<string>();
            foreach (KeyValuePair<string, PhotoPageState> entry in this.myLoadedPhotos)
            {
                if (entry.Value == null)
                {
                    pending.Add(entry.Key);
                }
            }
            foreach (string id in pending)
            {
                this.myLoadedPhotos.Remove(id);
            }
        }
    }

    /// <summary>
    /// Restores the close menu and hides the stop button once every queued load has finished.
    /// </summary>
    void OnAllLoadPicThreadsCompleted(object sender, EventArgs e)
    {
        if (this.myStopLoadingButton.InvokeRequired)
        {
            this.myStopLoadingButton.BeginInvoke(new EventHandler(OnAllLoadPicThreadsCompleted), new object[] { sender, e });
            return;
        }
        this.myPicturesContextMenu.Enabled = true;
        this.myStopLoadingButton.Visible = false;
    }

    /// <summary>
    /// Runs per finished load on the UI thread. A null details slot means the fetch failed or never
    /// ran, since the worker fills it only after both calls succeed, so nothing is inserted.
    /// Otherwise the thumbnail is inserted and, if a selection was pending, that photo's page is
    /// built and shown.
    /// </summary>
    void OnLoadPicThreadCompleted(object sender, QueuedThreadEventArgs e)
    {
        if (this.myPicturesViewerTabHost.InvokeRequired)
        {
            this.myPicturesViewerTabHost.BeginInvoke(new QueuedThreadHandler(this.OnLoadPicThreadCompleted), new object[] { sender, e });
            return;
        }

        Bitmap d = e.Thread.State.Parameters[1] as Bitmap;
        FullPhotoDetails f = e.Thread.State.Parameters[2] as FullPhotoDetails;

        if (f == null)
        {
            return;
        }

        GraphicImage p = this.InsertPic(d, f);

        if (this.myRecentPicsScroller.Images.Count > 0)
        {
            if (this.myShowFileResourcesViewer_State)
            {
                // The state comes from the thumbnail just inserted, so its page is created on
                // first display.
                PhotoPageState ld = p.Tag as PhotoPageState;

                if (ld.GetPanel() == null)
                {
                    ld.SetPanel(this.CreateTabPicPanel(f.ID));
                }

                this.myPicturesViewerTabHost.SelectedPanel = ld.GetPanel();

                this.myShowFileResourcesViewer_State = false;
            }
        }
    }

    /// <summary>
    /// Fetches full photo details through the session's current connector; network errors reach the
    /// caller.
    /// </summary>
    private FullPhotoDetails GetPhotoInfo(string photoId)
    {
        return Session.GetConnector().Photos_GetInfo(photoId);
    }

    /// <summary>
    /// Builds the square-size source address from the farm, server, id and secret in the details
    /// and downloads it as a bitmap.
    /// </summary>
    private Bitmap GetCentralPhoto(FullPhotoDetails f)
    {
        return FlickrPhotoDownloader.DownloadPhoto(Session.GetConnector(), f.ID, FlickrConnector.GetPhotoSourceUrl(Session.GetConnector().Provider, f.Farm, f.Server, f.ID, f.Secret, "square", StringDecryptor.DecryptString(-949627201)));
    }

    /// <summary>
    /// Runs on a queue thread: fills slot 1 with the thumbnail and slot 2 with the details. Slot 2
    /// is written last, so a failure in either call leaves it null for the completion handler.
    /// </summary>
    private void BeginPicLoadThread(QueuedThreadState state)
    {
        string targetId = state.Parameters[0] as string;
        string flickrId = targetId;

        try
        {
            FullPhotoDetails f = this.GetPhotoInfo(flickrId);

            state.Parameters[1] = this.GetCentralPhoto(f);
            state.Parameters[2] = f;
        }
        catch (System.Exception exc)
        {
            // Errors are handed to the UI thread instead of being rethrown, so the queue keeps
            // running other loads.
            this.BeginPicLoadThreadExceptionHandled(flickrId, exc);
        }
    }

    /// <summary>
    /// Called from the worker thread; Invoke waits until the UI thread has removed the pending
    /// entry and shown the error, and then the call returns.
    /// </summary>
    private void BeginPicLoadThreadExceptionHandled(string id, Exception x)
    {
        if (this.InvokeRequired)
        {
            PhotoFailedHandler ps = new PhotoFailedHandler(this.BeginPicLoadThreadExceptionHandled);
            this.Invoke(ps, new object[] { id, x });
            return;
        }
        this.ClosePhotoPage(id);

        MsgBox.Show("Error downloading picture:\n\n" + x.Message, "Connectivity Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, this);
    }

    /// <summary>
    /// Makes the viewer tab visible and selected, wraps the bitmap as a thumbnail captioned with
    /// the tag-stripped title, links thumbnail and state both ways, and stores the state under the
    /// photo id.
    /// </summary>
    private GraphicImage InsertPic(Bitmap image, FullPhotoDetails photoDetails)
    {
        if (!this.myPicsViewerHost.TabVisible)
        {
            this.myPicsViewerHost.TabVisible = true;
        }

        this.myTabbedPanelsHost.SelectedPanel = this.myPicsViewerHost;

        GraphicImage tabPic = new GraphicImage(this.myRecentPicsScroller, image);
        tabPic.Caption = Dranefen.General.Text.RemoveTags(photoDetails.Title);
        PhotoPageState loadPicData = new PhotoPageState(photoDetails.ID);
        tabPic.Tag = loadPicData;
        loadPicData.SetThumbnail(tabPic);

        // Indexer assignment replaces the null placeholder or adds the key, so this works whether
        // or not the placeholder is still there.
        this.myLoadedPhotos[photoDetails.ID] = loadPicData;
        this.myRecentPicsScroller.Images.Add(tabPic, true);

        this.myRecentPicsPanel.Visible = this.myRecentPicsScroller.Images.Count > 1;

        return tabPic;
    }

    private void OnPopularImageDoubleClicked(object sender, PhotoMouseEventArgs e)
    {
    }

    private void OnFavoritesImageDoubleClicked(object sender, PhotoMouseEventArgs e)
    {
    }

    /// <summary>
    /// Closes the photo under the context menu, then removes and disposes its thumbnail and clears
    /// the field so a repeated click does nothing.
    /// </summary>
    private void OnClosePictureButtonClicked(object sender, EventArgs e)
    {
        if (this.myImageForClosing != null)
        {
            this.ClosePhotoPage((this.myImageForClosing.Tag as PhotoPageState).GetPhotoId());
            this.myRecentPicsScroller.Images.Remove(this.myImageForClosing);
            this.myImageForClosing.Dispose();
            this.myImageForClosing = null;
        }
    }

    private void OnCloseSelectedMenuItemClicked(object sender, EventArgs e)
    {
        this.CloseSelectedPictures();
    }

    /// <summary>
    /// Empties the thumbnail strip, disposes every hosted page with its controls, clears the tab
    /// host, hides the viewer tab and forgets every entry, placeholders included.
    /// </summary>
    private void CloseAllPictures()
    {
        this.myRecentPicsScroller.Images.Clear(true);
        foreach (HostedPanel panel in this.myPicturesViewerTabHost.HostedPanels)
        {
            foreach (System.Windows.Forms.Control c in panel.Controls)
            {
                c.Dispose();
            }
            panel.Dispose();
        }
        this.myPicturesViewerTabHost.HostedPanels.Clear();
        this.myPicsViewerHost.TabVisible = false;
        this.myTabbedPanelsHost.SelectedPanel = this.myRecentPicsHost;
        this.myLoadedPhotos.Clear();
    }

    /// <summary>
    /// Closes each selected thumbnail's photo through ClosePhotoPage, then clears the selection.
    /// </summary>
    private void CloseSelectedPictures()
    {
        if (this.myRecentPicsScroller.Selection.Count > 0)
        {
            foreach (GraphicImage p in this.myRecentPicsScroller.Selection)
            {
                this.ClosePhotoPage((p.Tag as PhotoPageState).GetPhotoId());
            }
        }
        this.myRecentPicsScroller.Selection.Clear();
    }

    /// <summary>
    /// A right-click on empty space targets no image, so single close is disabled; closing selected
    /// needs more than one selection.
    /// </summary>
    private void myRecentPicsScroller_GeneralContextShowing(object sender, ContextEventArgs e)
    {
        this.myCloseSelectedMenuItem.Enabled = this.myRecentPicsScroller.Selection.Count > 1;

        this.myClosePictureMenuItem.Enabled = false;
    }

    /// <summary>
    /// Turns the search form into the eight-slot array InitialSearch expects: text, user id, tags,
    /// tag mode and four dates. Full-text mode sends the box as text with no tags; tag modes send
    /// it as tags, matching all or any. A user id is sent only when the own-photos scope is
    /// checked, otherwise null.
    /// </summary>
    private void SearchFlickr()
    {
        string tags;
        string text;
        TagModes mode;
        if (this.myFullTextButton.Checked)
        {
            text = this.mySearchTextBox.Text;
            tags = string.Empty;
            mode = TagModes.MatchAllTags;
        }
        else
        {
            text = string.Empty;
            tags = this.mySearchTextBox.Text;

            if (this.myAllTagsButton.Checked)
            {
                mode = TagModes.AllTagsMatch;
            }
            else
            {
                mode = TagModes.AnyTag;
            }
        }
        // A disabled picker sends DateTime.MinValue, which stands for no bound on that side; the
        // checkboxes below turn the pickers on and off.
        DateTime minDate = this.myUploadFromDatePicker.Enabled ? this.myUploadFromDatePicker.Value : DateTime.MinValue;
        DateTime maxDate = this.myUploadToDatePicker.Enabled ? this.myUploadToDatePicker.Value : DateTime.MinValue;
        DateTime minTakenDate = this.myTakenFromDatePicker.Enabled ? this.myTakenFromDatePicker.Value : DateTime.MinValue;
        DateTime maxTakenDate = this.myTakenToDatePicker.Enabled ? this.myTakenToDatePicker.Value : DateTime.MinValue;

        this.mySearchResultsBrowser.SetHeaderText(string.Format("{0}{1}",
                                                         text,
                                                         (this.myOwnPhotosScopeButton.Checked) ? "All Public Images" : string.Format("{0}'s Images", Session.GetConnector().FriendlyProviderName.ToLower())));

        this.mySearchResultsBrowser.StartSearch(new PhotosPageProvider(this.InitialSearch), true,
                                                new object[] {
                                                          text,
                                                          (this.myOwnPhotosScopeButton.Checked) ? Session.GetConnector().Caller.ID : null,
                                                          tags,
                                                          mode,
                                                          minDate,
                                                          maxDate,
                                                          minTakenDate,
                                                          maxTakenDate });
    }

    /// <summary>
    /// Serves a page for every search-style browser. An array shorter than two elements searches
    /// the signed-in caller; exactly eight elements gives full filters; any other length uses empty
    /// tags and no date bounds. For example, the one-element array { string.Empty } from
    /// ToggleLeftPanelState lists the caller's photos with no text.
    /// </summary>
    private IPhotosPage InitialSearch(long page, long itemsPerPage, object[] parameters)
    {
        string text = (string)parameters[0];
        string flickrId = (parameters.Length < 2) ? Session.GetConnector().Caller.ID : (string)parameters[1];

        string tags;
        TagModes mode;
        DateTime minuploaddate, maxuploaddate, minTakenDate, maxTakenDate;
        if (parameters.Length == 8)
        {
            tags = (string)parameters[2];
            mode = (TagModes)parameters[3];
            minuploaddate = (DateTime)parameters[4];
            maxuploaddate = (DateTime)parameters[5];
            minTakenDate = (DateTime)parameters[6];
            maxTakenDate = (DateTime)parameters[7];
        }
        else
        {
            tags = string.Empty;
            mode = TagModes.MatchAllTags;
            minuploaddate = DateTime.MinValue;
            maxuploaddate = DateTime.MinValue;
            minTakenDate = DateTime.MinValue;
            maxTakenDate = DateTime.MinValue;
        }

        // The fixed null and zero arguments leave the remaining search filters unset; only the
        // page size and page number vary between calls.
        PageOfSimplePhotos pg = Session.GetConnector().Photos_Search(flickrId, tags, mode, text, minuploaddate,
                                           maxuploaddate, minTakenDate, maxTakenDate, null, 0, 0, null, 0, null,
                                           null, itemsPerPage, page);

        return pg;
    }

    /// <summary>
    /// Lists the public photos of the user whose id is in slot 0, one page at a time.
    /// </summary>
    private IPhotosPage InitialGetContactsPhotos(long page, long itemsPerPage, object[] parameters)
    {
        string flickrId = parameters[0] as string;

        return Session.GetConnector().People_GetPublicPhotos(flickrId, "NZD", itemsPerPage, page);
    }

    /// <summary>
    /// Each date checkbox only enables its picker; SearchFlickr reads the Enabled state to decide
    /// whether the date is sent.
    /// </summary>
    private void OnUploadFromCheckedChanged(object sender, EventArgs e)
    {
        this.myUploadFromDatePicker.Enabled = this.myUploadFromCheckBox.Checked;
    }

    private void OnUploadToCheckedChanged(object sender, EventArgs e)
    {
        this.myUploadToDatePicker.Enabled = this.myUploadToCheckBox.Checked;
    }

    private void OnTakenFromCheckedChanged(object sender, EventArgs e)
    {
        this.myTakenFromDatePicker.Enabled = this.myTakenFromCheckBox.Checked;
    }

    private void OnTakenToCheckedChanged(object sender, EventArgs e)
    {
        this.myTakenToDatePicker.Enabled = this.myTakenToCheckBox.Checked;
    }

    /// <summary>
    /// Switches to the search tab and lists the public photos of the first selected photo's owner;
    /// with no browser or no selection nothing is searched.
    /// </summary>
    private void OnOwnerPhotosMenuItemClicked(object sender, EventArgs e)
    {
        if (this.myContextBrowser != null)
        {
            this.myTabbedPanelsHost.SelectedPanel = this.mySearchPanelHost;

            FullPhotoDetails[] selected = this.myContextBrowser.GetSelectedPhotos();

            if (selected != null)
            {
                if (selected.Length > 0)
                {
                    FullPhotoDetails photo = selected[0];
                    this.mySearchResultsBrowser.SetHeaderText(string.Format(StringDecryptor.DecryptString(-949626965), photo.Owner.UserName));
                    this.mySearchResultsBrowser.StartSearch(new PhotosPageProvider(this.InitialGetContactsPhotos), true, new object[] { photo.Owner.NSID });
                }
            }
        }
    }

    /// <summary>
    /// Searches by the first selected photo's tags with any-tag matching; when it has no tags, its
    /// title is used as full text with MatchAllTags instead. The user-id slot is an empty string
    /// rather than null.
    /// </summary>
    private void OnSimilarPhotosMenuItemClicked(object sender, EventArgs e)
    {
        if (this.myContextBrowser != null)
        {
            this.myTabbedPanelsHost.SelectedPanel = this.mySearchPanelHost;

            FullPhotoDetails[] access = this.myContextBrowser.GetSelectedPhotos();

            if (access != null)
            {
                if (access.Length > 0)
                {
                    FullPhotoDetails a = access[0];

                    if (!string.IsNullOrEmpty(a.Title))
                    {
                        this.mySearchResultsBrowser.SetHeaderText(string.Format(StringDecryptor.DecryptString(-949626980), a.Title));
                    }
                    else
                    {
                        this.mySearchResultsBrowser.SetHeaderText(string.Format(StringDecryptor.DecryptString(-949627782), a.TagsCollection.ToString()));
                    }

                    string tags = a.TagsCollection.ToString();
                    TagModes tagMode = TagModes.AnyTag;
                    string text = string.Empty;
                    if (string.IsNullOrEmpty(tags))
                    {
                        text = a.Title;
                        tagMode = TagModes.MatchAllTags;
                    }

                    this.mySearchResultsBrowser.StartSearch(new PhotosPageProvider(this.InitialSearch), true, new object[] { text, string.Empty, tags, tagMode, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue });
                }
            }
        }
    }

    /// <summary>
    /// The caller's array is passed straight to InitialSearch, so it must follow the same slot
    /// layout; the header uses the text in slot 0 or, when empty, the tags in slot 2.
    /// </summary>
    public void ShowTagSearch(object[] p)
    {
        if (!string.IsNullOrEmpty(p[0] as string))
        {
            this.mySearchResultsBrowser.SetHeaderText(string.Format(StringDecryptor.DecryptString(-949626980), p[0] as string));
        }
        else
        {
            this.mySearchResultsBrowser.SetHeaderText(string.Format(StringDecryptor.DecryptString(-949627782), p[2] as string));
        }
        this.myTabbedPanelsHost.SelectedPanel = this.mySearchPanelHost;
        this.mySearchResultsBrowser.StartSearch(new PhotosPageProvider(this.InitialSearch), true, p);
    }

    /// <summary>
    /// A null owner does nothing; otherwise the search tab lists that owner's public photos.
    /// </summary>
    public void ShowOwnerPhotos(PhotoOwner p)
    {
        if (p != null)
        {
            this.mySearchResultsBrowser.SetHeaderText(string.Format(StringDecryptor.DecryptString(-949626965), p.UserName));
            this.myTabbedPanelsHost.SelectedPanel = this.mySearchPanelHost;
            this.mySearchResultsBrowser.StartSearch(new PhotosPageProvider(this.InitialGetContactsPhotos), true, new object[] { p.NSID });
        }
    }

    /// <summary>
    /// Page provider for the signed-in caller's favorites; the array it receives is ignored.
    /// </summary>
    private IPhotosPage InitialGetFavoritesPhotos(long page, long itemsPerPage, object[] parameters)
    {
        return Session.GetConnector().Favorites_GetList(Session.GetConnector().Caller.ID, null, itemsPerPage, page);
    }

    /// <summary>
    /// Shows the popular panel and loads it only when it has no results yet and a connector exists;
    /// the refresh button reloads unconditionally.
    /// </summary>
    private void myPopularButton_Click(object sender, System.EventArgs e)
    {
        this.myBaseOperationsPanelHost.SelectedPanel = this.myPopularPanel;
        if (!this.myPopularBrowser.HasLoadedResults())
        {
            if (Session.GetConnector() != null)
            {
                this.myPopularBrowser.BeginNewSearch(new PhotosPageProvider(this.InitialGetLatestPicUpdates), new object[0]);
            }
        }
    }

    /// <summary>
    /// The picker value is cut to midnight of its day, so 3:40 PM on a date asks for updates since
    /// 0:00 that day.
    /// </summary>
    private IPhotosPage InitialGetLatestPicUpdates(long p, long itemsPerPage, object[] parameters)
    {
        DateTime d = this.myStartDatePicker.Value;
        return Session.GetConnector().Photos_RecentlyUpdated(new DateTime(d.Year, d.Month, d.Day), null, itemsPerPage, p);
    }

    /// <summary>
    /// Shows the albums panel, starts the own-photos strip once, then rebuilds the album list
    /// synchronously: for each album, its primary photo's details are fetched and a square
    /// thumbnail downloaded, two calls per album before the handler returns.
    /// </summary>
    private void myGalleriesButton_Click(object sender, System.EventArgs e)
    {
        this.myTabbedPanelsHost.SelectedPanel = this.myRecentPicsHost;
        this.myBaseOperationsPanelHost.SelectedPanel = this.myGalleriesPanel;
        if (!this.myGalleryViewer.HasLoadedResults())
        {
            this.myGalleryViewer.BeginNewSearch(new PhotosPageProvider(this.InitialSearch), new object[] { string.Empty });
        }

        this.myGalleryThumbsViewer.Images.Clear(true);
        PhotoSets albums = Session.GetConnector().PhotoSets_GetList(Session.GetConnector().Caller.ID);
        // A null album list leaves the strip empty after the clear above.
        if (albums.PhotoSetList != null)
        {
            foreach (FullPhotoSetDetails album in albums.PhotoSetList)
            {
                FullPhotoDetails imageInfo = Session.GetConnector().Photos_GetInfo(album.Primary);
                Bitmap b = FlickrPhotoDownloader.DownloadPhoto(Session.GetConnector(), imageInfo.ID, FlickrConnector.GetPhotoSourceUrl(Session.GetConnector().Provider, imageInfo.Farm, imageInfo.Server, imageInfo.ID, imageInfo.Secret, "square", StringDecryptor.DecryptString(-949627201)));
                GraphicImage photo = new GraphicImage(this.myGalleryThumbsViewer, b);
                photo.Caption = album.Title;
                // The album object is kept as the tag so the double-click handler can read its id,
                // title and description.
                photo.Tag = album;
                this.myGalleryThumbsViewer.Images.Add(photo, true);
            }
        }
    }

    private void OnGalleriesButtonClicked(object sender, EventArgs e)
    {
        this.myGalleriesButton_Click(sender, e);
    }

    /// <summary>
    /// Assumes the tag holds the album set in myGalleriesButton_Click; fills the name and
    /// description boxes and starts listing that album from page 1.
    /// </summary>
    private void myGalleryThumbsViewer_ImageMouseDoubleClick(object sender, ImageMouseEventArgs e)
    {
        FullPhotoSetDetails album = (FullPhotoSetDetails)e.Image.Tag;
        this.myGalleryNameTextBox.Text = album.Title;
        this.myGalleryDesTextBox.Text = album.Description;

        this.myGalleryPhotosViewer.BeginNewSearch(new PhotosPageProvider(this.InitialGetAlbumPhotos), new object[] { album.ID });
        this.myGalleryPhotosViewer.SetCurrentPage(1);
    }

    /// <summary>
    /// Returns the whole album in one call; the page and page-size arguments are not used.
    /// </summary>
    private IPhotosPage InitialGetAlbumPhotos(long p, long itemsPerPage, object[] parameters)
    {
        return Session.GetConnector().PhotoSets_GetPhotos((string)parameters[0]);
    }

    /// <summary>
    /// Closes any open page for a photo deleted from the search results.
    /// </summary>
    private void OnSearchPhotoDeleted(object sender, PhotoDetailsEventArgs e)
    {
        this.ClosePhotoPage(e.GetPhotoId());
    }

    /// <summary>
    /// Downloads the photo to the configured folder through a modal dialog; only on OK is the base
    /// edit request raised with the downloaded file path looked up by photo id, plus the title and
    /// description.
    /// </summary>
    private void OnPhotoEditRequested(object sender, PhotoDetailsEventArgs e)
    {
        FullPhotoDetails[] imagesDetails = new FullPhotoDetails[1] { e.GetPhotoDetails() };
        PhotoDownloadForm win = new PhotoDownloadForm(Session.GetConnector(), imagesDetails, Session.GetDownloadFolder(), 0);
        win.StartPosition = FormStartPosition.CenterParent;
        win.ShowDialog(this);

        if (win.DialogResult == DialogResult.OK)
        {
            base.OnEditRequest(sender,
                new UploadEventArgs(win.GetCache()[e.GetPhotoId()].GetOutputPath(),
                    e.GetPhotoDetails().Title,
                    e.GetPhotoDetails().Description));
        }

        win.Dispose();
        win = null;
    }

    /// <summary>
    /// Opens the photo's page and selects it, loading it first when needed.
    /// </summary>
    private void OnPhotoViewRequested(object sender, PhotoDetailsEventArgs e)
    {
        this.InitNewPictureTab(e.GetPhotoDetails().ID, true);
    }

    private void myTabbedPanelsHost_SelectedPanelChanged(object sender, PanelsHost.HostedPanelEventArgs e)
    {
    }

    /// <summary>
    /// Shows the favorites panel and loads it only when it has no results yet and a connector
    /// exists.
    /// </summary>
    private void OnFavoritesButtonClicked(object sender, EventArgs e)
    {
        this.myBaseOperationsPanelHost.SelectedPanel = this.myFavoritePanel;
        if (!this.myFavoritesBrowser.HasLoadedResults())
        {
            if (Session.GetConnector() != null)
            {
                this.myFavoritesBrowser.BeginNewSearch(new PhotosPageProvider(this.InitialGetFavoritesPhotos), new object[0]);
            }
        }
    }

    private void OnFavoritesImageClicked(object sender, PhotoMouseEventArgs e)
    {
        this.InitNewPictureTab(e.GetPhotoId(), true);
    }

    /// <summary>
    /// Restores the saved download limit on the browsers and refreshes the account label after the
    /// base state is loaded.
    /// </summary>
    public override void LoadPanelState()
    {
        base.LoadPanelState();

        this.ApplyDownloadLimit(Session.GetDownloadLimit());

        this.UpdateAccountLabel();
    }

    public override void SavePanelState()
    {
        base.SavePanelState();
    }

    /// <summary>
    /// Clears the profile, empties the four main browsers and closes every open photo, so nothing
    /// from the previous account remains.
    /// </summary>
    public override void ResetPanel()
    {
        base.ResetPanel();

        this.myProfileViewer.ClearProfile();
        this.myProfileBrowser.ResetSearch();
        this.mySearchResultsBrowser.ResetSearch();
        this.myPopularBrowser.ResetSearch();
        this.myFavoritesBrowser.ResetSearch();

        this.CloseAllPictures();
    }

    /// <summary>
    /// Stops the running searches of the main browsers after the base operations are aborted.
    /// </summary>
    public override void AbortAllOperations()
    {
        base.AbortAllOperations();

        this.myProfileBrowser.StopSearch();
        this.myProfileBrowser.StopSearch();
        this.mySearchResultsBrowser.StopSearch();
        this.myPopularBrowser.StopSearch();
        this.myFavoritesBrowser.StopSearch();
    }

    /// <summary>
    /// Resets the panel before clearing the token, then shows the credentials panel so the user can
    /// sign in again.
    /// </summary>
    private void ReleaseAccess()
    {
        this.ResetPanel();
        Session.SetToken(null);

        this.myLeftPanelsHost.SelectedPanel = this.myCredentialsHost;
    }

    /// <summary>
    /// Negative indexes are ignored. The chosen registry entry's PhotoId becomes the session token;
    /// the operations panel, profile and own-photos search follow only when that token is non-empty
    /// and the panel has focus.
    /// </summary>
    private void SelectProvider(int providerIndex)
    {
        if (providerIndex > -1)
        {
            Session.SetToken(Session.GetRegistry()[providerIndex].PhotoId);

            if (!string.IsNullOrEmpty(Session.GetToken()) && this.Focused)
            {
                this.myLeftPanelsHost.SelectedPanel = this.myBaseOperationsPanel;

                if (!this.myProfileViewer.IsLoaded())
                {
                    this.myProfileViewer.LoadProfile(Session.GetRegistry()[providerIndex].Description);
                }

                this.ToggleLeftPanelState(true);
            }
        }
    }

    /// <summary>
    /// Always shows the own-photos panel and pushes its button; passing true forces a new search,
    /// while false searches only when nothing is loaded yet.
    /// </summary>
    private void ToggleLeftPanelState(bool pushed)
    {
        this.myBaseOperationsPanelHost.SelectedPanel = this.myProfileViewerPanel;

        this.myProfileButton.Pushed = true;

        if (pushed || !this.myProfileBrowser.HasLoadedResults())
        {
            this.myProfileBrowser.StartSearch(new PhotosPageProvider(this.InitialSearch), true, new object[] { string.Empty });
        }
    }

    private void myProfileButton_Click(object sender, System.EventArgs e)
    {
        this.ToggleLeftPanelState(false);
    }

    /// <summary>
    /// Asks for confirmation, naming the current account's label, before releasing access.
    /// </summary>
    private void OnReleaseAccessButtonClicked(object sender, EventArgs e)
    {
        string info = StringDecryptor.DecryptString(-949627833) + Session.GetRegistry().GetLabel(Session.GetToken()) + StringDecryptor.DecryptString(-949627847);
        string caption = "Release Access";
        if (MsgBox.Show(info, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) == DialogResultType.Yes)
        {
            this.ReleaseAccess();
        }
    }

    /// <summary>
    /// Forwards key presses to the visible photo viewer for zooming, only when the viewer tab is
    /// selected and its page holds a PhotoViewerPanel first.
    /// </summary>
    public override void OnKeyDownPreview(KeyEventArgs e)
    {
        base.OnKeyDownPreview(e);
        if (this.myPicturesViewerTabHost.SelectedPanel != null)
        {
            if ((this.myTabbedPanelsHost.SelectedPanel == myPicsViewerHost) && (this.myPicturesViewerTabHost.SelectedPanel.Controls.Count > 0) && (this.myPicturesViewerTabHost.SelectedPanel.Controls[0] is PhotoViewerPanel))
            {
                PhotoViewerPanel b = this.myPicturesViewerTabHost.SelectedPanel.Controls[0] as PhotoViewerPanel;
                b.HandleZoomKey(e);
            }
        }
    }

    /// <summary>
    /// Recorded so the context menu items know which browser's selection to use.
    /// </summary>
    private void OnContextMenuOpening(object sender, EventArgs e)
    {
        this.myContextBrowser = sender as FlickrPhotoBrowser;
    }

    /// <summary>
    /// Opens the options dialog for the owner of the first selected photo; a null or empty
    /// selection does nothing.
    /// </summary>
    private void OnOwnerDetailsMenuItemClicked(object sender, EventArgs e)
    {
        FullPhotoDetails[] selected = this.myContextBrowser.GetSelectedPhotos();
        if (selected != null)
        {
            if (selected.Length > 0)
            {
                ThumbnailOptionsDialog d = new ThumbnailOptionsDialog(selected[0].Owner.NSID);
                d.ShowDialog(this);
            }
        }
    }

    /// <summary>
    /// While the profile search runs, the browser's empty message shows a fixed text; it is cleared
    /// when loading finishes.
    /// </summary>
    private void OnProfileSearchStarted(object sender, EventArgs e)
    {
        this.myProfileBrowser.SetEmptyMessage(StringDecryptor.DecryptString(-949627888));
    }

    private void OnProfileLoadingFinished(object sender, EventArgs e)
    {
        this.myProfileBrowser.SetEmptyMessage(string.Empty);
    }

    private void OnPopularSearchStarted(object sender, EventArgs e)
    {
        this.myPopularBrowser.SetEmptyMessage(StringDecryptor.DecryptString(-949627665));
    }

    private void OnPopularLoadingFinished(object sender, EventArgs e)
    {
        this.myPopularBrowser.SetEmptyMessage(string.Empty);
    }

    /// <summary>
    /// Accepts a copy drop for thumbnail lists, string path lists or Explorer file drops and
    /// refuses anything else.
    /// </summary>
    private void OnProfileBrowserDragEnter(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(typeof(GraphicImagesList)) ||
            e.Data.GetDataPresent(typeof(List<string>)) ||
            e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effect = DragDropEffects.Copy;
        }
        else
        {
            e.Effect = DragDropEffects.None;
        }
    }

    /// <summary>
    /// Collects file paths from whichever of the three formats is present, checked in the order
    /// file drop, thumbnail list, path list. After confirmation, the paths are uploaded to the
    /// signed-in account and the own-photos list is refreshed.
    /// </summary>
    private void OnProfileBrowserDragDrop(object sender, DragEventArgs e)
    {
        string[] files = null;
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files != null)
            {
                List<string> expanded = new List<string>(files.Length);
                // A dropped folder adds only its own top-level files with supported image
                // extensions; plain files are added as they are.
                foreach (string path in files)
                {
                    if (Directory.Exists(path))
                    {
                        expanded.AddRange(Dranefen.General.Files.ListFilesRaw(path, Dranefen.General.Imaging.Extensions.GetSupportedImageFilesExtensions(StringDecryptor.DecryptString(-949648652), null), SearchOption.TopDirectoryOnly));
                    }
                    else
                    {
                        expanded.Add(path);
                    }
                }
                files = new string[expanded.Count];
                expanded.CopyTo(files, 0);
            }
        }
        else if (e.Data.GetDataPresent(typeof(GraphicImagesList)))
        {
            GraphicImagesList images = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;
            if (images != null)
            {
                files = new string[images.Count];
                for (int i = 0; i < images.Count; i++)
                {
                    // Each thumbnail's tag is used as its file path.
                    files[i] = images[i].Tag as string;
                }
            }
        }
        else if (e.Data.GetDataPresent(typeof(List<string>)))
        {
            List<string> paths = e.Data.GetData(typeof(List<string>)) as List<string>;
            if (paths != null)
            {
                files = new string[paths.Count];
                for (int i = 0; i < paths.Count; i++)
                {
                    files[i] = paths[i];
                }
            }
        }

        if (files != null && files.Length > 0)
        {
            try
            {
                // Without a token the drop is ignored and no message is shown.
                if (!string.IsNullOrEmpty(Session.GetToken()))
                {
                    string userName = Session.GetConnector().Caller.UserName;
                    string question = files.Length == 1 ? string.Format(StringDecryptor.DecryptString(-949627776), files[0], userName) : string.Format(StringDecryptor.DecryptString(-949627722), files.Length, userName);
                    // The second button is the default, so pressing Enter declines the upload.
                    DialogResultType answer = MsgBox.Show(question, StringDecryptor.DecryptString(-949627545), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this);
                    if (answer == DialogResultType.Yes)
                    {
                        FileItem[] items = new FileItem[files.Length];
                        for (int i = 0; i < files.Length; i++)
                        {
                            // Each file's name without extension becomes its title, with an empty
                            // description.
                            items[i] = new FileItem(files[i], Path.GetFileNameWithoutExtension(files[i]), string.Empty);
                        }
                        PhotoUploadForm form = new PhotoUploadForm(Session.GetConnector(), items, 3);
                        form.StartPosition = FormStartPosition.CenterParent;
                        form.ShowDialog(this);
                        this.myProfileBrowser.RefreshSearch();
                    }
                }
            }
            catch (Exception)
            {
                MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949627558), Session.GetConnector().FriendlyProviderName));
            }
        }
    }

    private void OnAuthStateChanged(object sender, AuthStateEventArgs e)
    {
    }

    /// <summary>
    /// Runs the deferred sign-in when this panel becomes active after a token change, then clears
    /// the flag so it happens once.
    /// </summary>
    private void OnHostActiveViewChanged(object sender, ApplicationPanelEventArgs e)
    {
        if (e.Panel == this && this.myReseatPanelPending)
        {
            this.UpdateAccountLabel();
            this.SelectFlickrTarget();
            this.myReseatPanelPending = false;
        }
    }

    /// <summary>
    /// Returns false for a null or empty list, when the dialog cannot be prepared, or on an
    /// exception; true means the upload dialog was shown, whatever the user did in it.
    /// </summary>
    public static bool TryUploadPhotos(FileItem[] files, System.Windows.Forms.Control owner)
    {
        if (files == null || files.Length == 0)
        {
            return false;
        }

        try
        {
            PhotoUploadForm form = CreateUploadDialog(files, owner);
            if (form == null)
            {
                return false;
            }
            form.ShowDialog(owner);
            return true;
        }
        catch (Exception x)
        {
            MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949627602), Session.GetConnector().FriendlyProviderName, x.Message), StringDecryptor.DecryptString(-949627483), MessageBoxButtons.OK, owner);
            return false;
        }
    }

    /// <summary>
    /// Returns a ready upload dialog, or null when the user cancels, sign-in fails, or non-public
    /// items need an account flagged as pro. Errors are reported to the user and also give null.
    /// </summary>
    public static PhotoUploadForm CreateUploadDialog(FileItem[] files, System.Windows.Forms.Control owner)
    {
        try
        {
            bool chooseAccount = false;
            // With more than one account and a current token, Yes keeps the current account, No
            // asks for another and Cancel stops.
            if (Session.GetRegistry().Count > 1 && !string.IsNullOrEmpty(Session.GetToken()))
            {
                string label = Session.GetRegistry().GetLabel(Session.GetToken());
                DialogResultType answer = MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949627520), label), StringDecryptor.DecryptString(-949628312), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, owner);
                if (answer == DialogResultType.Cancel)
                {
                    return null;
                }
                if (answer == DialogResultType.No)
                {
                    chooseAccount = true;
                }
            }

            // Sign-in is needed when another account was asked for, the connectors fail
            // validation, or no token is set.
            if (chooseAccount || !Session.ValidateConnectors(false) || string.IsNullOrEmpty(Session.GetToken()))
            {
                DialogResult result = DialogResult.Cancel;
                if (!Session.ValidateConnectors(false))
                {
                    FlickrAuthForm auth = new FlickrAuthForm();
                    result = auth.ShowDialog(owner);
                    if (result == DialogResult.OK)
                    {
                        bool known = false;
                        // A new authorisation is stored only if its user id matches no registry
                        // entry's Description; the registry is saved and the token switched only
                        // in that case.
                        foreach (PhotoMetaData item in Session.GetRegistry())
                        {
                            if (auth.GetAuth().User.NSID == item.Description)
                            {
                                known = true;
                                break;
                            }
                        }
                        if (!known)
                        {
                            Session.GetRegistry().AddProvider(auth.GetTargetProvider(), auth.GetAuth().Token, auth.GetAuth().User.UserName, auth.GetAuth().User.NSID);
                            Session.SaveConnectors();
                            Session.SetToken(auth.GetAuth().Token);
                        }
                    }
                }
                else
                {
                    PluginPickerDialog picker = new PluginPickerDialog();
                    result = picker.ShowDialog(owner);
                }

                // Whatever path was taken, continuing needs an OK result and a non-empty token.
                if (result != DialogResult.OK || string.IsNullOrEmpty(Session.GetToken()))
                {
                    return null;
                }
            }

            bool isPro = Session.GetConnector().AccountDetails.IsPro == 1;

            bool hasNonPublicItems = false;
            // Stops at the first file with a privacy setting; any such file marks the batch as
            // non-public.
            for (int i = 0; i < files.Length && !hasNonPublicItems; i++)
            {
                if (!string.IsNullOrEmpty(files[i].GetPrivacySetting()))
                {
                    hasNonPublicItems = true;
                }
            }

            // Non-public uploads are refused unless the account's IsPro value is exactly 1.
            if (hasNonPublicItems && !isPro)
            {
                MsgBox.Show(string.Format("Non-public items are not supported by current {0} account", Session.GetConnector().FriendlyProviderName), "Invalid Account", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, owner);
                return null;
            }

            PhotoUploadForm form = new PhotoUploadForm(Session.GetConnector(), files, 3);
            form.StartPosition = FormStartPosition.CenterParent;
            return form;
        }
        catch (Exception x)
        {
            MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949627602), Session.GetConnector().FriendlyProviderName, x.Message), StringDecryptor.DecryptString(-949627483), MessageBoxButtons.OK, owner);
            return null;
        }
    }

    /// <summary>
    /// Help requests open the general service topic; the three tab hosts below open their own
    /// topics.
    /// </summary>
    private void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.NetServicesTopicApp);
    }

    private void mySearchPanelHost_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.NetServicesTopicSearch);
    }

    private void myPicsViewerHost_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.NetServicesTopicTab);
    }

    private void myRecentPicsHost_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.NetServicesTopicRecent);
    }

    private void mySearchButton_Click(object sender, EventArgs e)
    {
        SearchFlickr();
    }

    /// <summary>
    /// Enter runs the search; marking it handled keeps the key from reaching the single-line box.
    /// </summary>
    private void OnSearchTextBoxKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            e.Handled = true;

            SearchFlickr();
        }
    }

    /// <summary>
    /// Builds and wires every control. Clicks in the profile and popular browsers and left clicks
    /// in search results open the photo's page; thumbnail clicks reopen a page; the image context
    /// menu records the image to close; the stop button disables itself and aborts the load queue
    /// at once; the refresh button reloads recent updates. The viewer tab starts hidden and the
    /// date pickers start disabled.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.myPhotoContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.myOwnerPhotosMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.mySimilarPhotosMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.myOwnerDetailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.myEmptyPanel3 = new System.Windows.Forms.Panel();
        this.myEmptyPanel4 = new System.Windows.Forms.Panel();
        this.myEmptyPanel5 = new System.Windows.Forms.Panel();
        this.myEmptyPanel1 = new System.Windows.Forms.Panel();
        this.myEmptyPanel2 = new System.Windows.Forms.Panel();
        this.myFlowHostPanel = new System.Windows.Forms.Panel();
        this.myFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.myPicturesContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.myClosePictureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.myCloseSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.myCloseAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.myLeftPanelsHost = new PanelsHost();
        this.myBaseOperationsPanel = new HostedPanel();
        this.myAccountLabel = new System.Windows.Forms.Label();
        this.myTargetPictureBox = new System.Windows.Forms.PictureBox();
        this.myReleaseAccessButton = new Dranefen.GUI.Button();
        this.myTabbedPanelsHost = new TabbedPanelsHost();
        this.myRecentPicsHost = new HostedPanel();
        this.myBaseOperationsPanelHost = new PanelsHost();
        this.myProfileViewerPanel = new HostedPanel();
        this.myProfileBrowser = new FlickrPhotoBrowser();
        this.myFavoritePanel = new HostedPanel();
        this.myFavoritesBrowser = new FlickrPhotoBrowser();
        this.myPopularPanel = new HostedPanel();
        this.myPopularBrowser = new FlickrPhotoBrowser();
        this.myPopularToolbarPanel = new System.Windows.Forms.Panel();
        this.myRefreshPopularButton = new Dranefen.GUI.Button();
        this.myStartDateLabel = new System.Windows.Forms.Label();
        this.myStartDatePicker = new System.Windows.Forms.DateTimePicker();
        this.myGalleriesPanel = new HostedPanel();
        this.myGalleryContentPanel = new System.Windows.Forms.Panel();
        this.myGalleryPhotosViewer = new FlickrPhotoBrowser();
        this.myGalleryInfoPanel = new Dranefen.GUI.Panel();
        this.myGallerySaveButton = new Dranefen.GUI.Button();
        this.myGalleryDesTextBox = new System.Windows.Forms.TextBox();
        this.myGalleryDesLabel = new System.Windows.Forms.Label();
        this.myGalleryNameTextBox = new System.Windows.Forms.TextBox();
        this.myGalleryNameLabel = new System.Windows.Forms.Label();
        this.myGalleryListPanel = new System.Windows.Forms.Panel();
        this.myGalleryThumbsViewer = new ImagesFlowPanel();
        this.myGalleryMenu = new Dranefen.GUI.Menu();
        this.myGalleryMenuItem = new Dranefen.GUI.MenuItem();
        this.myGalleryHeader = new Header();
        this.myGalleryViewer = new FlickrPhotoBrowser();
        this.myProfilePanel = new HostedPanel();
        this.myProfileViewer = new FlickrProfileView();
        this.myNavigationPanel = new SimplePanel();
        this.myGalleriesButton = new IconButton();
        this.myProfileInfoButton = new IconButton();
        this.myLatestUpdatesButton = new IconButton();
        this.myFavoritesButton = new IconButton();
        this.myProfileButton = new IconButton();
        this.mySearchPanelHost = new HostedPanel();
        this.mySearchSplitContainer = new System.Windows.Forms.SplitContainer();
        this.mySearchButtonPanel = new System.Windows.Forms.Panel();
        this.mySearchButton = new Dranefen.GUI.Button();
        this.mySearchTaskGroup = new TaskPanelGroup();
        this.mySearchTextTaskPanel = new TaskPanel();
        this.mySearchTextPanel = new System.Windows.Forms.Panel();
        this.mySearchTextBox = new System.Windows.Forms.TextBox();
        this.myAnyTagsButton = new Dranefen.GUI.RadioButton();
        this.myAllTagsButton = new Dranefen.GUI.RadioButton();
        this.myFullTextButton = new Dranefen.GUI.RadioButton();
        this.mySearchScopeTaskPanel = new TaskPanel();
        this.mySearchScopePanel = new System.Windows.Forms.Panel();
        this.myAllPhotosScopeButton = new Dranefen.GUI.RadioButton();
        this.myOwnPhotosScopeButton = new Dranefen.GUI.RadioButton();
        this.mySearchDatesTaskPanel = new TaskPanel();
        this.mySearchDatesPanel = new System.Windows.Forms.Panel();
        this.myUploadDateLabel = new System.Windows.Forms.Label();
        this.myUploadFromDatePicker = new System.Windows.Forms.DateTimePicker();
        this.myTakenToDatePicker = new System.Windows.Forms.DateTimePicker();
        this.myUploadToDatePicker = new System.Windows.Forms.DateTimePicker();
        this.myTakenToCheckBox = new Dranefen.GUI.CheckBox();
        this.myTakenFromDatePicker = new System.Windows.Forms.DateTimePicker();
        this.myUploadToCheckBox = new Dranefen.GUI.CheckBox();
        this.myUploadFromCheckBox = new Dranefen.GUI.CheckBox();
        this.myTakenFromCheckBox = new Dranefen.GUI.CheckBox();
        this.myTakenDateLabel = new System.Windows.Forms.Label();
        this.mySearchResultsPanel = new SimplePanel();
        this.mySearchResultsBrowser = new FlickrPhotoBrowser();
        this.myPicsViewerHost = new HostedPanel();
        this.myPicturesViewerTabHost = new PanelsHost();
        this.myEmptyPictureHost = new HostedPanel();
        this.myRecentPicsPanel = new System.Windows.Forms.Panel();
        this.myRecentPicsScroller = new ImagesFlowPanel();
        this.myStopLoadingButton = new Dranefen.GUI.Button();
        this.myCredentialsHost = new HostedPanel();
        this.myLogoPictureBox = new System.Windows.Forms.PictureBox();
        this.myAuthPanel = new AuthPanel();
        this.myCredentialsLabel = new System.Windows.Forms.Label();
        this.myToolTip = new Dranefen.GUI.Components.ToolTip();
        this.myPhotoContextMenu.SuspendLayout();
        this.myEmptyPanel3.SuspendLayout();
        this.myFlowHostPanel.SuspendLayout();
        this.myPicturesContextMenu.SuspendLayout();
        this.myLeftPanelsHost.SuspendLayout();
        this.myBaseOperationsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.myTargetPictureBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myTabbedPanelsHost)).BeginInit();
        this.myTabbedPanelsHost.SuspendLayout();
        this.myRecentPicsHost.SuspendLayout();
        this.myBaseOperationsPanelHost.SuspendLayout();
        this.myProfileViewerPanel.SuspendLayout();
        this.myFavoritePanel.SuspendLayout();
        this.myPopularPanel.SuspendLayout();
        this.myPopularToolbarPanel.SuspendLayout();
        this.myGalleriesPanel.SuspendLayout();
        this.myGalleryContentPanel.SuspendLayout();
        this.myGalleryInfoPanel.SuspendLayout();
        this.myGalleryListPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.myGalleryThumbsViewer)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myGalleryMenu)).BeginInit();
        this.myGalleryMenu.SuspendLayout();
        this.myProfilePanel.SuspendLayout();
        this.myNavigationPanel.SuspendLayout();
        this.mySearchPanelHost.SuspendLayout();
        this.mySearchSplitContainer.Panel1.SuspendLayout();
        this.mySearchSplitContainer.Panel2.SuspendLayout();
        this.mySearchSplitContainer.SuspendLayout();
        this.mySearchButtonPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mySearchTaskGroup)).BeginInit();
        this.mySearchTaskGroup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mySearchTextTaskPanel)).BeginInit();
        this.mySearchTextTaskPanel.SuspendLayout();
        this.mySearchTextPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mySearchScopeTaskPanel)).BeginInit();
        this.mySearchScopeTaskPanel.SuspendLayout();
        this.mySearchScopePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mySearchDatesTaskPanel)).BeginInit();
        this.mySearchDatesTaskPanel.SuspendLayout();
        this.mySearchDatesPanel.SuspendLayout();
        this.mySearchResultsPanel.SuspendLayout();
        this.myPicsViewerHost.SuspendLayout();
        this.myPicturesViewerTabHost.SuspendLayout();
        this.myRecentPicsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.myRecentPicsScroller)).BeginInit();
        this.myCredentialsHost.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.myLogoPictureBox)).BeginInit();
        this.SuspendLayout();
        // 
        // myPhotoContextMenu
        // 
        this.myPhotoContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myOwnerPhotosMenuItem,
            this.mySimilarPhotosMenuItem,
            this.myOwnerDetailsMenuItem});
        this.myPhotoContextMenu.Name = StringDecryptor.DecryptString(-949628263);
        this.myPhotoContextMenu.Size = new System.Drawing.Size(179, 70);
        this.myToolTip.SetToolTip(this.myPhotoContextMenu, string.Empty);
        // 
        // myOwnerPhotosMenuItem
        // 
        this.myOwnerPhotosMenuItem.Name = StringDecryptor.DecryptString(-949628039);
        this.myOwnerPhotosMenuItem.Size = new System.Drawing.Size(178, 22);
        this.myOwnerPhotosMenuItem.Text = StringDecryptor.DecryptString(-949628080);
        this.myOwnerPhotosMenuItem.Click += new System.EventHandler(this.OnOwnerPhotosMenuItemClicked);
        // 
        // mySimilarPhotosMenuItem
        // 
        this.mySimilarPhotosMenuItem.Name = StringDecryptor.DecryptString(-949628087);
        this.mySimilarPhotosMenuItem.Size = new System.Drawing.Size(178, 22);
        this.mySimilarPhotosMenuItem.Text = StringDecryptor.DecryptString(-949628126);
        this.mySimilarPhotosMenuItem.Click += new System.EventHandler(this.OnSimilarPhotosMenuItemClicked);
        // 
        // myOwnerDetailsMenuItem
        // 
        this.myOwnerDetailsMenuItem.Name = StringDecryptor.DecryptString(-949628131);
        this.myOwnerDetailsMenuItem.Size = new System.Drawing.Size(178, 22);
        this.myOwnerDetailsMenuItem.Text = StringDecryptor.DecryptString(-949627914);
        this.myOwnerDetailsMenuItem.Click += new System.EventHandler(this.OnOwnerDetailsMenuItemClicked);
        // 
        // myEmptyPanel3
        // 
        this.myEmptyPanel3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myEmptyPanel3.Controls.Add(this.myEmptyPanel4);
        this.myEmptyPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myEmptyPanel3.Location = new System.Drawing.Point(0, 0);
        this.myEmptyPanel3.Name = StringDecryptor.DecryptString(-949644666);
        this.myEmptyPanel3.Size = new System.Drawing.Size(217, 107);
        this.myEmptyPanel3.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myEmptyPanel3, string.Empty);
        // 
        // myEmptyPanel4
        // 
        this.myEmptyPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myEmptyPanel4.Location = new System.Drawing.Point(0, 0);
        this.myEmptyPanel4.Name = StringDecryptor.DecryptString(-949644756);
        this.myEmptyPanel4.Size = new System.Drawing.Size(217, 107);
        this.myEmptyPanel4.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myEmptyPanel4, string.Empty);
        // 
        // myEmptyPanel5
        // 
        this.myEmptyPanel5.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myEmptyPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myEmptyPanel5.Location = new System.Drawing.Point(0, 0);
        this.myEmptyPanel5.Name = StringDecryptor.DecryptString(-949627951);
        this.myEmptyPanel5.Size = new System.Drawing.Size(217, 116);
        this.myEmptyPanel5.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myEmptyPanel5, string.Empty);
        // 
        // myEmptyPanel1
        // 
        this.myEmptyPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myEmptyPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myEmptyPanel1.Location = new System.Drawing.Point(0, 0);
        this.myEmptyPanel1.Name = StringDecryptor.DecryptString(-949635460);
        this.myEmptyPanel1.Size = new System.Drawing.Size(217, 104);
        this.myEmptyPanel1.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myEmptyPanel1, string.Empty);
        // 
        // myEmptyPanel2
        // 
        this.myEmptyPanel2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myEmptyPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myEmptyPanel2.Location = new System.Drawing.Point(0, 0);
        this.myEmptyPanel2.Name = StringDecryptor.DecryptString(-949635903);
        this.myEmptyPanel2.Size = new System.Drawing.Size(217, 112);
        this.myEmptyPanel2.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myEmptyPanel2, string.Empty);
        // 
        // myFlowHostPanel
        // 
        this.myFlowHostPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myFlowHostPanel.Controls.Add(this.myFlowLayoutPanel);
        this.myFlowHostPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myFlowHostPanel.Location = new System.Drawing.Point(0, 0);
        this.myFlowHostPanel.Name = StringDecryptor.DecryptString(-949638830);
        this.myFlowHostPanel.Size = new System.Drawing.Size(164, 196);
        this.myFlowHostPanel.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myFlowHostPanel, string.Empty);
        // 
        // myFlowLayoutPanel
        // 
        this.myFlowLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.myFlowLayoutPanel.AutoScroll = true;
        this.myFlowLayoutPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myFlowLayoutPanel.Location = new System.Drawing.Point(3, 3);
        this.myFlowLayoutPanel.Name = StringDecryptor.DecryptString(-949627937);
        this.myFlowLayoutPanel.Size = new System.Drawing.Size(158, 190);
        this.myFlowLayoutPanel.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myFlowLayoutPanel, string.Empty);
        // 
        // myPicturesContextMenu
        // 
        this.myPicturesContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myClosePictureMenuItem,
            this.myCloseSelectedMenuItem,
            this.myCloseAllMenuItem});
        this.myPicturesContextMenu.Name = StringDecryptor.DecryptString(-949627981);
        this.myPicturesContextMenu.Size = new System.Drawing.Size(165, 70);
        this.myToolTip.SetToolTip(this.myPicturesContextMenu, string.Empty);
        // 
        // myClosePictureMenuItem
        // 
        this.myClosePictureMenuItem.Image = ImageResources3.GetBitmap12();
        this.myClosePictureMenuItem.Name = StringDecryptor.DecryptString(-949627991);
        this.myClosePictureMenuItem.Size = new System.Drawing.Size(164, 22);
        this.myClosePictureMenuItem.Text = StringDecryptor.DecryptString(-949628028);
        this.myClosePictureMenuItem.Click += new System.EventHandler(this.OnClosePictureButtonClicked);
        // 
        // myCloseSelectedMenuItem
        // 
        this.myCloseSelectedMenuItem.Name = StringDecryptor.DecryptString(-949628805);
        this.myCloseSelectedMenuItem.Size = new System.Drawing.Size(164, 22);
        this.myCloseSelectedMenuItem.Text = StringDecryptor.DecryptString(-949628846);
        this.myCloseSelectedMenuItem.Click += new System.EventHandler(this.OnCloseSelectedMenuItemClicked);
        // 
        // myCloseAllMenuItem
        // 
        this.myCloseAllMenuItem.Name = StringDecryptor.DecryptString(-949628856);
        this.myCloseAllMenuItem.Size = new System.Drawing.Size(164, 22);
        this.myCloseAllMenuItem.Text = StringDecryptor.DecryptString(-949628891);
        this.myCloseAllMenuItem.Click += new System.EventHandler((sender, e) => this.CloseAllPictures());
        // 
        // myLeftPanelsHost
        // 
        this.myLeftPanelsHost.BackColor = System.Drawing.Color.White;
        this.myLeftPanelsHost.Controls.Add(this.myBaseOperationsPanel);
        this.myLeftPanelsHost.Controls.Add(this.myCredentialsHost);
        this.myLeftPanelsHost.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myLeftPanelsHost.Location = new System.Drawing.Point(0, 0);
        this.myLeftPanelsHost.Name = StringDecryptor.DecryptString(-949644049);
        this.myLeftPanelsHost.SelectedIndex = 0;
        this.myLeftPanelsHost.SelectedPanel = this.myBaseOperationsPanel;
        this.myLeftPanelsHost.Size = new System.Drawing.Size(780, 500);
        this.myLeftPanelsHost.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myLeftPanelsHost, string.Empty);
        // 
        // myBaseOperationsPanel
        // 
        this.myBaseOperationsPanel.Controls.Add(this.myAccountLabel);
        this.myBaseOperationsPanel.Controls.Add(this.myTargetPictureBox);
        this.myBaseOperationsPanel.Controls.Add(this.myReleaseAccessButton);
        this.myBaseOperationsPanel.Controls.Add(this.myTabbedPanelsHost);
        this.myBaseOperationsPanel.Image = null;
        this.myBaseOperationsPanel.Location = new System.Drawing.Point(0, 0);
        this.myBaseOperationsPanel.Name = StringDecryptor.DecryptString(-949628905);
        this.myBaseOperationsPanel.Size = new System.Drawing.Size(780, 500);
        this.myBaseOperationsPanel.TabFontColor = System.Drawing.Color.Empty;
        this.myBaseOperationsPanel.Text = StringDecryptor.DecryptString(-949635817);
        this.myToolTip.SetToolTip(this.myBaseOperationsPanel, string.Empty);
        // 
        // myAccountLabel
        // 
        this.myAccountLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.myAccountLabel.AutoEllipsis = true;
        this.myAccountLabel.Location = new System.Drawing.Point(590, 13);
        this.myAccountLabel.Name = StringDecryptor.DecryptString(-949628922);
        this.myAccountLabel.Size = new System.Drawing.Size(92, 13);
        this.myAccountLabel.TabIndex = 1;
        this.myAccountLabel.Text = StringDecryptor.DecryptString(-949628678);
        this.myToolTip.SetToolTip(this.myAccountLabel, string.Empty);
        // 
        // myTargetPictureBox
        // 
        this.myTargetPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.myTargetPictureBox.Location = new System.Drawing.Point(535, 3);
        this.myTargetPictureBox.Name = StringDecryptor.DecryptString(-949628690);
        this.myTargetPictureBox.Size = new System.Drawing.Size(50, 30);
        this.myTargetPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.myTargetPictureBox.TabIndex = 1;
        this.myTargetPictureBox.TabStop = false;
        this.myToolTip.SetToolTip(this.myTargetPictureBox, string.Empty);
        // 
        // myReleaseAccessButton
        // 
        this.myReleaseAccessButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.myReleaseAccessButton.Image = null;
        this.myReleaseAccessButton.Location = new System.Drawing.Point(690, 9);
        this.myReleaseAccessButton.Name = StringDecryptor.DecryptString(-949628732);
        this.myReleaseAccessButton.Size = new System.Drawing.Size(80, 22);
        this.myReleaseAccessButton.SkinPath = StringDecryptor.DecryptString(-949639332);
        this.myReleaseAccessButton.TabIndex = 0;
        this.myReleaseAccessButton.Text = "Release Access";
        this.myReleaseAccessButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.myToolTip.SetToolTip(this.myReleaseAccessButton, StringDecryptor.DecryptString(-949628743));
        this.myReleaseAccessButton.Click += new System.EventHandler(this.OnReleaseAccessButtonClicked);
        // 
        // myTabbedPanelsHost
        // 
        this.myTabbedPanelsHost.Controls.Add(this.myRecentPicsHost);
        this.myTabbedPanelsHost.Controls.Add(this.mySearchPanelHost);
        this.myTabbedPanelsHost.Controls.Add(this.myPicsViewerHost);
        this.myTabbedPanelsHost.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myTabbedPanelsHost.ItemSize = new System.Drawing.Size(100, 35);
        this.myTabbedPanelsHost.ItemsSizeMode = TabbedPanelsHost.ItemsSizeModes.FitToText;
        this.myTabbedPanelsHost.ItemTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myTabbedPanelsHost.Location = new System.Drawing.Point(0, 0);
        this.myTabbedPanelsHost.Name = StringDecryptor.DecryptString(-949628777);
        this.myTabbedPanelsHost.Padding = new System.Windows.Forms.Padding(5, 4, 5, 5);
        this.myTabbedPanelsHost.SelectedIndex = 0;
        this.myTabbedPanelsHost.SelectedPanel = this.myRecentPicsHost;
        this.myTabbedPanelsHost.Size = new System.Drawing.Size(780, 500);
        this.myTabbedPanelsHost.TabIndex = 6;
        this.myToolTip.SetToolTip(this.myTabbedPanelsHost, string.Empty);
        this.myTabbedPanelsHost.SelectedPanelChanged += new PanelsHost.SelectedPanelChangedHandler(this.myTabbedPanelsHost_SelectedPanelChanged);
        // 
        // myRecentPicsHost
        // 
        this.myRecentPicsHost.Controls.Add(this.myBaseOperationsPanelHost);
        this.myRecentPicsHost.Controls.Add(this.myNavigationPanel);
        this.myRecentPicsHost.Image = ImageResources3.GetBitmap21();
        this.myRecentPicsHost.Location = new System.Drawing.Point(9, 43);
        this.myRecentPicsHost.Name = StringDecryptor.DecryptString(-949628795);
        this.myRecentPicsHost.Size = new System.Drawing.Size(762, 448);
        this.myRecentPicsHost.TabFontColor = System.Drawing.Color.Empty;
        this.myRecentPicsHost.Text = StringDecryptor.DecryptString(-949628556);
        this.myToolTip.SetToolTip(this.myRecentPicsHost, string.Empty);
        this.myRecentPicsHost.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.myRecentPicsHost_HelpRequested);
        // 
        // myBaseOperationsPanelHost
        // 
        this.myBaseOperationsPanelHost.Controls.Add(this.myProfileViewerPanel);
        this.myBaseOperationsPanelHost.Controls.Add(this.myFavoritePanel);
        this.myBaseOperationsPanelHost.Controls.Add(this.myPopularPanel);
        this.myBaseOperationsPanelHost.Controls.Add(this.myGalleriesPanel);
        this.myBaseOperationsPanelHost.Controls.Add(this.myProfilePanel);
        this.myBaseOperationsPanelHost.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myBaseOperationsPanelHost.Location = new System.Drawing.Point(146, 0);
        this.myBaseOperationsPanelHost.Name = StringDecryptor.DecryptString(-949628569);
        this.myBaseOperationsPanelHost.SelectedIndex = 3;
        this.myBaseOperationsPanelHost.SelectedPanel = this.myGalleriesPanel;
        this.myBaseOperationsPanelHost.Size = new System.Drawing.Size(616, 448);
        this.myBaseOperationsPanelHost.TabIndex = 3;
        this.myToolTip.SetToolTip(this.myBaseOperationsPanelHost, string.Empty);
        // 
        // myProfileViewerPanel
        // 
        this.myProfileViewerPanel.Controls.Add(this.myProfileBrowser);
        this.myProfileViewerPanel.Image = null;
        this.myProfileViewerPanel.Location = new System.Drawing.Point(0, 0);
        this.myProfileViewerPanel.Name = StringDecryptor.DecryptString(-949628582);
        this.myProfileViewerPanel.Size = new System.Drawing.Size(616, 448);
        this.myProfileViewerPanel.TabFontColor = System.Drawing.Color.Empty;
        this.myToolTip.SetToolTip(this.myProfileViewerPanel, string.Empty);
        // 
        // myProfileBrowser
        // 
        this.myProfileBrowser.SetAllowDragDrop(false);
        this.myProfileBrowser.AllowDrop = true;
        this.myProfileBrowser.SetSelectionEnabled(true);
        this.myProfileBrowser.SetHeaderText(StringDecryptor.DecryptString(-949628601));
        this.myProfileBrowser.SetCurrentPage(1L);
        this.myProfileBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myProfileBrowser.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.myProfileBrowser.SetHorizontalSpacing(10);
        this.myProfileBrowser.SetImageSize(new System.Drawing.Size(75, 75));
        this.myProfileBrowser.Location = new System.Drawing.Point(0, 0);
        this.myProfileBrowser.Name = StringDecryptor.DecryptString(-949628617);
        this.myProfileBrowser.SetThreadCount(25L);
        this.myProfileBrowser.SetShowImageCaption(true);
        this.myProfileBrowser.Size = new System.Drawing.Size(616, 448);
        this.myProfileBrowser.TabIndex = 0;
        this.myToolTip.SetToolTip(this.myProfileBrowser, string.Empty);
        this.myProfileBrowser.SetTotalPages(1L);
        this.myProfileBrowser.SetVerticalSpacing(20);
        this.myProfileBrowser.AddImageDoubleClickedHandler(new System.EventHandler<PhotoMouseEventArgs>((sender, e) => { }));
        this.myProfileBrowser.AddImageClickedHandler(new System.EventHandler<PhotoMouseEventArgs>((sender, e) => this.InitNewPictureTab(e.GetPhotoId(), true)));
        this.myProfileBrowser.AddPhotoEditRequestedHandler(new System.EventHandler<PhotoDetailsEventArgs>(this.OnPhotoEditRequested));
        this.myProfileBrowser.AddPhotoViewRequestedHandler(new System.EventHandler<PhotoDetailsEventArgs>(this.OnPhotoViewRequested));
        this.myProfileBrowser.AddPhotoDeletedHandler(new System.EventHandler<PhotoDetailsEventArgs>((sender, e) => this.ClosePhotoPage(e.GetPhotoId())));
        this.myProfileBrowser.AddContextMenuOpeningHandler(new System.EventHandler(this.OnContextMenuOpening));
        this.myProfileBrowser.AddSearchStartedHandler(new System.EventHandler(this.OnProfileSearchStarted));
        this.myProfileBrowser.AddLoadingFinishedHandler(new System.EventHandler(this.OnProfileLoadingFinished));
        this.myProfileBrowser.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnProfileBrowserDragDrop);
        this.myProfileBrowser.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnProfileBrowserDragEnter);
        // 
        // myFavoritePanel
        // 
        this.myFavoritePanel.Controls.Add(this.myFavoritesBrowser);
        this.myFavoritePanel.Image = null;
        this.myFavoritePanel.Location = new System.Drawing.Point(0, 0);
        this.myFavoritePanel.Name = StringDecryptor.DecryptString(-949628630);
        this.myFavoritePanel.Size = new System.Drawing.Size(616, 448);
        this.myFavoritePanel.TabFontColor = System.Drawing.Color.Empty;
        this.myToolTip.SetToolTip(this.myFavoritePanel, string.Empty);
        // 
        // myFavoritesBrowser
        // 
        this.myFavoritesBrowser.SetAllowDragDrop(false);
        this.myFavoritesBrowser.SetSelectionEnabled(true);
        this.myFavoritesBrowser.SetHeaderText(StringDecryptor.DecryptString(-949628644));
        this.myFavoritesBrowser.SetCurrentPage(1L);
        this.myFavoritesBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myFavoritesBrowser.SetDropDown(this.myPhotoContextMenu);
        this.myFavoritesBrowser.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.myFavoritesBrowser.SetHorizontalSpacing(10);
        this.myFavoritesBrowser.SetImageSize(new System.Drawing.Size(75, 75));
        this.myFavoritesBrowser.Location = new System.Drawing.Point(0, 0);
        this.myFavoritesBrowser.Name = StringDecryptor.DecryptString(-949628660);
        this.myFavoritesBrowser.SetThreadCount(25L);
        this.myFavoritesBrowser.SetShowImageCaption(true);
        this.myFavoritesBrowser.Size = new System.Drawing.Size(616, 448);
        this.myFavoritesBrowser.TabIndex = 0;
        this.myToolTip.SetToolTip(this.myFavoritesBrowser, string.Empty);
        this.myFavoritesBrowser.SetTotalPages(1L);
        this.myFavoritesBrowser.SetVerticalSpacing(20);
        this.myFavoritesBrowser.AddImageDoubleClickedHandler(new System.EventHandler<PhotoMouseEventArgs>(this.OnFavoritesImageDoubleClicked));
        this.myFavoritesBrowser.AddImageClickedHandler(new System.EventHandler<PhotoMouseEventArgs>(this.OnFavoritesImageClicked));
        this.myFavoritesBrowser.AddPhotoEditRequestedHandler(new System.EventHandler<PhotoDetailsEventArgs>(this.OnPhotoEditRequested));
        this.myFavoritesBrowser.AddPhotoViewRequestedHandler(new System.EventHandler<PhotoDetailsEventArgs>(this.OnPhotoViewRequested));
        this.myFavoritesBrowser.AddPhotoDeletedHandler(new System.EventHandler<PhotoDetailsEventArgs>((sender, e) => this.ClosePhotoPage(e.GetPhotoId())));
        this.myFavoritesBrowser.AddContextMenuOpeningHandler(new System.EventHandler(this.OnContextMenuOpening));
        this.myFavoritesBrowser.AddSearchStartedHandler(new System.EventHandler((sender, e) => this.myFavoritesBrowser.SetEmptyMessage(StringDecryptor.DecryptString(-949627889))));
        this.myFavoritesBrowser.AddLoadingFinishedHandler(new System.EventHandler((sender, e) => this.myFavoritesBrowser.SetEmptyMessage(string.Empty)));
        // 
        // myPopularPanel
        // 
        this.myPopularPanel.Controls.Add(this.myPopularBrowser);
        this.myPopularPanel.Controls.Add(this.myPopularToolbarPanel);
        this.myPopularPanel.Image = null;
        this.myPopularPanel.Location = new System.Drawing.Point(0, 0);
        this.myPopularPanel.Name = StringDecryptor.DecryptString(-949628446);
        this.myPopularPanel.Size = new System.Drawing.Size(616, 448);
        this.myPopularPanel.TabFontColor = System.Drawing.Color.Empty;
        this.myToolTip.SetToolTip(this.myPopularPanel, string.Empty);
        // 
        // myPopularBrowser
        // 
        this.myPopularBrowser.SetAllowDragDrop(false);
        this.myPopularBrowser.SetSelectionEnabled(true);
        this.myPopularBrowser.SetHeaderText(StringDecryptor.DecryptString(-949628454));
        this.myPopularBrowser.SetCurrentPage(1L);
        this.myPopularBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myPopularBrowser.SetDropDown(this.myPhotoContextMenu);
        this.myPopularBrowser.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.myPopularBrowser.SetHorizontalSpacing(10);
        this.myPopularBrowser.SetImageSize(new System.Drawing.Size(75, 75));
        this.myPopularBrowser.Location = new System.Drawing.Point(0, 30);
        this.myPopularBrowser.Name = StringDecryptor.DecryptString(-949628493);
        this.myPopularBrowser.SetThreadCount(25L);
        this.myPopularBrowser.SetShowImageCaption(true);
        this.myPopularBrowser.Size = new System.Drawing.Size(616, 418);
        this.myPopularBrowser.TabIndex = 0;
        this.myToolTip.SetToolTip(this.myPopularBrowser, string.Empty);
        this.myPopularBrowser.SetTotalPages(1L);
        this.myPopularBrowser.SetVerticalSpacing(20);
        this.myPopularBrowser.AddImageDoubleClickedHandler(new System.EventHandler<PhotoMouseEventArgs>(this.OnPopularImageDoubleClicked));
        this.myPopularBrowser.AddImageClickedHandler(new System.EventHandler<PhotoMouseEventArgs>((sender, e) => this.InitNewPictureTab(e.GetPhotoId(), true)));
        this.myPopularBrowser.AddPhotoEditRequestedHandler(new System.EventHandler<PhotoDetailsEventArgs>(this.OnPhotoEditRequested));
        this.myPopularBrowser.AddPhotoViewRequestedHandler(new System.EventHandler<PhotoDetailsEventArgs>(this.OnPhotoViewRequested));
        this.myPopularBrowser.AddPhotoDeletedHandler(new System.EventHandler<PhotoDetailsEventArgs>((sender, e) => this.ClosePhotoPage(e.GetPhotoId())));
        this.myPopularBrowser.AddContextMenuOpeningHandler(new System.EventHandler(this.OnContextMenuOpening));
        this.myPopularBrowser.AddSearchStartedHandler(new System.EventHandler(this.OnPopularSearchStarted));
        this.myPopularBrowser.AddLoadingFinishedHandler(new System.EventHandler(this.OnPopularLoadingFinished));
        // 
        // myPopularToolbarPanel
        // 
        this.myPopularToolbarPanel.Controls.Add(this.myRefreshPopularButton);
        this.myPopularToolbarPanel.Controls.Add(this.myStartDateLabel);
        this.myPopularToolbarPanel.Controls.Add(this.myStartDatePicker);
        this.myPopularToolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.myPopularToolbarPanel.Location = new System.Drawing.Point(0, 0);
        this.myPopularToolbarPanel.Name = StringDecryptor.DecryptString(-949628497);
        this.myPopularToolbarPanel.Size = new System.Drawing.Size(616, 30);
        this.myPopularToolbarPanel.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myPopularToolbarPanel, string.Empty);
        // 
        // myRefreshPopularButton
        // 
        this.myRefreshPopularButton.Image = null;
        this.myRefreshPopularButton.Location = new System.Drawing.Point(195, 5);
        this.myRefreshPopularButton.Name = StringDecryptor.DecryptString(-949628538);
        this.myRefreshPopularButton.Size = new System.Drawing.Size(70, 22);
        this.myRefreshPopularButton.SkinPath = StringDecryptor.DecryptString(-949639332);
        this.myRefreshPopularButton.TabIndex = 3;
        this.myRefreshPopularButton.Text = StringDecryptor.DecryptString(-949625227);
        this.myRefreshPopularButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.myToolTip.SetToolTip(this.myRefreshPopularButton, string.Empty);
        this.myRefreshPopularButton.Click += new System.EventHandler((sender, e) => this.myPopularBrowser.BeginNewSearch(new PhotosPageProvider(this.InitialGetLatestPicUpdates), new object[0]));
        // 
        // myStartDateLabel
        // 
        this.myStartDateLabel.AutoSize = true;
        this.myStartDateLabel.Location = new System.Drawing.Point(4, 9);
        this.myStartDateLabel.Name = StringDecryptor.DecryptString(-949625217);
        this.myStartDateLabel.Size = new System.Drawing.Size(79, 13);
        this.myStartDateLabel.TabIndex = 2;
        this.myStartDateLabel.Text = StringDecryptor.DecryptString(-949625259);
        this.myToolTip.SetToolTip(this.myStartDateLabel, string.Empty);
        // 
        // myStartDatePicker
        // 
        this.myStartDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.myStartDatePicker.Location = new System.Drawing.Point(89, 5);
        this.myStartDatePicker.Name = StringDecryptor.DecryptString(-949625272);
        this.myStartDatePicker.Size = new System.Drawing.Size(100, 21);
        this.myStartDatePicker.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myStartDatePicker, string.Empty);
        // 
        // myGalleriesPanel
        // 
        this.myGalleriesPanel.Controls.Add(this.myGalleryContentPanel);
        this.myGalleriesPanel.Controls.Add(this.myGalleryListPanel);
        this.myGalleriesPanel.Controls.Add(this.myGalleryViewer);
        this.myGalleriesPanel.Image = null;
        this.myGalleriesPanel.Location = new System.Drawing.Point(0, 0);
        this.myGalleriesPanel.Name = StringDecryptor.DecryptString(-949625311);
        this.myGalleriesPanel.Size = new System.Drawing.Size(616, 448);
        this.myGalleriesPanel.TabFontColor = System.Drawing.Color.Empty;
        this.myToolTip.SetToolTip(this.myGalleriesPanel, string.Empty);
        // 
        // myGalleryContentPanel
        // 
        this.myGalleryContentPanel.Controls.Add(this.myGalleryPhotosViewer);
        this.myGalleryContentPanel.Controls.Add(this.myGalleryInfoPanel);
        this.myGalleryContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myGalleryContentPanel.Location = new System.Drawing.Point(120, 0);
        this.myGalleryContentPanel.Name = StringDecryptor.DecryptString(-949625321);
        this.myGalleryContentPanel.Size = new System.Drawing.Size(496, 328);
        this.myGalleryContentPanel.TabIndex = 3;
        this.myToolTip.SetToolTip(this.myGalleryContentPanel, string.Empty);
        // 
        // myGalleryPhotosViewer
        // 
        this.myGalleryPhotosViewer.SetAllowDragDrop(true);
        this.myGalleryPhotosViewer.SetSelectionEnabled(true);
        this.myGalleryPhotosViewer.BackColor = System.Drawing.Color.WhiteSmoke;
        this.myGalleryPhotosViewer.SetHeaderText(StringDecryptor.DecryptString(-949625339));
        this.myGalleryPhotosViewer.SetCurrentPage(1L);
        this.myGalleryPhotosViewer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myGalleryPhotosViewer.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.myGalleryPhotosViewer.SetHorizontalSpacing(20);
        this.myGalleryPhotosViewer.SetImageSize(new System.Drawing.Size(75, 100));
        this.myGalleryPhotosViewer.Location = new System.Drawing.Point(0, 0);
        this.myGalleryPhotosViewer.Name = StringDecryptor.DecryptString(-949625101);
        this.myGalleryPhotosViewer.SetThreadCount(25L);
        this.myGalleryPhotosViewer.SetShowImageCaption(true);
        this.myGalleryPhotosViewer.Size = new System.Drawing.Size(326, 328);
        this.myGalleryPhotosViewer.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myGalleryPhotosViewer, string.Empty);
        this.myGalleryPhotosViewer.SetTotalPages(1L);
        this.myGalleryPhotosViewer.SetVerticalSpacing(20);
        // 
        // myGalleryInfoPanel
        // 
        this.myGalleryInfoPanel.Controls.Add(this.myGallerySaveButton);
        this.myGalleryInfoPanel.Controls.Add(this.myGalleryDesTextBox);
        this.myGalleryInfoPanel.Controls.Add(this.myGalleryDesLabel);
        this.myGalleryInfoPanel.Controls.Add(this.myGalleryNameTextBox);
        this.myGalleryInfoPanel.Controls.Add(this.myGalleryNameLabel);
        this.myGalleryInfoPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.myGalleryInfoPanel.Location = new System.Drawing.Point(326, 0);
        this.myGalleryInfoPanel.Name = StringDecryptor.DecryptString(-949625112);
        this.myGalleryInfoPanel.Size = new System.Drawing.Size(170, 328);
        this.myGalleryInfoPanel.TabIndex = 2;
        this.myGalleryInfoPanel.TabStop = false;
        this.myGalleryInfoPanel.Text = StringDecryptor.DecryptString(-949625112);
        this.myGalleryInfoPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.myToolTip.SetToolTip(this.myGalleryInfoPanel, string.Empty);
        // 
        // myGallerySaveButton
        // 
        this.myGallerySaveButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.myGallerySaveButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myGallerySaveButton.Image = null;
        this.myGallerySaveButton.Location = new System.Drawing.Point(87, 294);
        this.myGallerySaveButton.Name = StringDecryptor.DecryptString(-949625130);
        this.myGallerySaveButton.Size = new System.Drawing.Size(70, 22);
        this.myGallerySaveButton.SkinPath = StringDecryptor.DecryptString(-949639332);
        this.myGallerySaveButton.TabIndex = 2;
        this.myGallerySaveButton.Text = StringDecryptor.DecryptString(-949625148);
        this.myGallerySaveButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.myToolTip.SetToolTip(this.myGallerySaveButton, string.Empty);
        // 
        // myGalleryDesTextBox
        // 
        this.myGalleryDesTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.myGalleryDesTextBox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myGalleryDesTextBox.Location = new System.Drawing.Point(4, 60);
        this.myGalleryDesTextBox.Multiline = true;
        this.myGalleryDesTextBox.Name = StringDecryptor.DecryptString(-949625163);
        this.myGalleryDesTextBox.Size = new System.Drawing.Size(153, 80);
        this.myGalleryDesTextBox.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myGalleryDesTextBox, string.Empty);
        // 
        // myGalleryDesLabel
        // 
        this.myGalleryDesLabel.AutoSize = true;
        this.myGalleryDesLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myGalleryDesLabel.Location = new System.Drawing.Point(1, 43);
        this.myGalleryDesLabel.Name = StringDecryptor.DecryptString(-949639307);
        this.myGalleryDesLabel.Size = new System.Drawing.Size(64, 13);
        this.myGalleryDesLabel.TabIndex = 0;
        this.myGalleryDesLabel.Text = StringDecryptor.DecryptString(-949621230);
        this.myToolTip.SetToolTip(this.myGalleryDesLabel, string.Empty);
        // 
        // myGalleryNameTextBox
        // 
        this.myGalleryNameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.myGalleryNameTextBox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myGalleryNameTextBox.Location = new System.Drawing.Point(4, 17);
        this.myGalleryNameTextBox.Name = StringDecryptor.DecryptString(-949625199);
        this.myGalleryNameTextBox.Size = new System.Drawing.Size(153, 21);
        this.myGalleryNameTextBox.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myGalleryNameTextBox, string.Empty);
        // 
        // myGalleryNameLabel
        // 
        this.myGalleryNameLabel.AutoSize = true;
        this.myGalleryNameLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myGalleryNameLabel.Location = new System.Drawing.Point(1, 0);
        this.myGalleryNameLabel.Name = StringDecryptor.DecryptString(-949640511);
        this.myGalleryNameLabel.Size = new System.Drawing.Size(31, 13);
        this.myGalleryNameLabel.TabIndex = 0;
        this.myGalleryNameLabel.Text = StringDecryptor.DecryptString(-949634193);
        this.myToolTip.SetToolTip(this.myGalleryNameLabel, string.Empty);
        // 
        // myGalleryListPanel
        // 
        this.myGalleryListPanel.Controls.Add(this.myGalleryThumbsViewer);
        this.myGalleryListPanel.Controls.Add(this.myGalleryMenu);
        this.myGalleryListPanel.Controls.Add(this.myGalleryHeader);
        this.myGalleryListPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.myGalleryListPanel.Location = new System.Drawing.Point(0, 0);
        this.myGalleryListPanel.Name = StringDecryptor.DecryptString(-949635151);
        this.myGalleryListPanel.Size = new System.Drawing.Size(120, 328);
        this.myGalleryListPanel.TabIndex = 2;
        this.myToolTip.SetToolTip(this.myGalleryListPanel, string.Empty);
        // 
        // myGalleryThumbsViewer
        // 
        this.myGalleryThumbsViewer.AllowDragDrop = false;
        this.myGalleryThumbsViewer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myGalleryThumbsViewer.DragStartDistance = new System.Drawing.Size(5, 5);
        this.myGalleryThumbsViewer.ImageCaptionHeight = 25;
        this.myGalleryThumbsViewer.ImageSize = new System.Drawing.Size(75, 100);
        this.myGalleryThumbsViewer.Location = new System.Drawing.Point(0, 28);
        this.myGalleryThumbsViewer.Name = StringDecryptor.DecryptString(-949625209);
        this.myGalleryThumbsViewer.SelectionEnabled = false;
        this.myGalleryThumbsViewer.Size = new System.Drawing.Size(120, 272);
        this.myGalleryThumbsViewer.TabIndex = 1;
        this.myGalleryThumbsViewer.Text = StringDecryptor.DecryptString(-949634949);
        this.myToolTip.SetToolTip(this.myGalleryThumbsViewer, string.Empty);
        this.myGalleryThumbsViewer.ImageMouseDoubleClick += new ImagesFlowPanel.ImageMouseHandler(this.myGalleryThumbsViewer_ImageMouseDoubleClick);
        // 
        // myGalleryMenu
        // 
        this.myGalleryMenu.Controls.Add(this.myGalleryMenuItem);
        this.myGalleryMenu.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.myGalleryMenu.ItemsLayoutStyle = Dranefen.GUI.Menu.LayoutStyles.Left;
        this.myGalleryMenu.Location = new System.Drawing.Point(0, 300);
        this.myGalleryMenu.Name = StringDecryptor.DecryptString(-949624965);
        this.myGalleryMenu.Size = new System.Drawing.Size(120, 28);
        this.myGalleryMenu.SkinPath = StringDecryptor.DecryptString(-949624985);
        this.myGalleryMenu.TabIndex = 2;
        this.myGalleryMenu.TabStop = false;
        this.myGalleryMenu.Text = StringDecryptor.DecryptString(-949624965);
        this.myGalleryMenu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.myToolTip.SetToolTip(this.myGalleryMenu, string.Empty);
        // 
        // myGalleryMenuItem
        // 
        this.myGalleryMenuItem.BackColor = System.Drawing.Color.FromArgb(180, 208, 208, 208);
        this.myGalleryMenuItem.Image = null;
        this.myGalleryMenuItem.ItemsWidth = 200;
        this.myGalleryMenuItem.Location = new System.Drawing.Point(0, 0);
        this.myGalleryMenuItem.Name = StringDecryptor.DecryptString(-949624998);
        this.myGalleryMenuItem.Size = new System.Drawing.Size(70, 24);
        this.myGalleryMenuItem.SkinPath = StringDecryptor.DecryptString(-949625035);
        this.myGalleryMenuItem.SpacingBetween = 1;
        this.myGalleryMenuItem.SpacingRight = 1;
        this.myGalleryMenuItem.TabIndex = 0;
        this.myGalleryMenuItem.Text = StringDecryptor.DecryptString(-949625067);
        this.myGalleryMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myGalleryMenuItem, string.Empty);
        // 
        // myGalleryHeader
        // 
        this.myGalleryHeader.Dock = System.Windows.Forms.DockStyle.Top;
        this.myGalleryHeader.Location = new System.Drawing.Point(0, 0);
        this.myGalleryHeader.Name = StringDecryptor.DecryptString(-949625085);
        this.myGalleryHeader.Pushed = false;
        this.myGalleryHeader.Size = new System.Drawing.Size(120, 28);
        this.myGalleryHeader.SkinPath = StringDecryptor.DecryptString(-949638911);
        this.myGalleryHeader.Style = StringDecryptor.DecryptString(-949624847);
        this.myGalleryHeader.TabIndex = 0;
        this.myGalleryHeader.Text = StringDecryptor.DecryptString(-949624851);
        this.myGalleryHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.myToolTip.SetToolTip(this.myGalleryHeader, string.Empty);
        // 
        // myGalleryViewer
        // 
        this.myGalleryViewer.SetAllowDragDrop(false);
        this.myGalleryViewer.SetSelectionEnabled(true);
        this.myGalleryViewer.BackColor = System.Drawing.Color.WhiteSmoke;
        this.myGalleryViewer.SetHeaderText(StringDecryptor.DecryptString(-949624868));
        this.myGalleryViewer.SetCurrentPage(1L);
        this.myGalleryViewer.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.myGalleryViewer.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.myGalleryViewer.SetHorizontalSpacing(5);
        this.myGalleryViewer.SetImageSize(new System.Drawing.Size(40, 40));
        this.myGalleryViewer.Location = new System.Drawing.Point(0, 328);
        this.myGalleryViewer.Name = StringDecryptor.DecryptString(-949624882);
        this.myGalleryViewer.SetThreadCount(25L);
        this.myGalleryViewer.SetShowImageCaption(false);
        this.myGalleryViewer.Size = new System.Drawing.Size(616, 120);
        this.myGalleryViewer.TabIndex = 0;
        this.myToolTip.SetToolTip(this.myGalleryViewer, string.Empty);
        this.myGalleryViewer.SetTotalPages(1L);
        this.myGalleryViewer.SetVerticalSpacing(5);
        // 
        // myProfilePanel
        // 
        this.myProfilePanel.Controls.Add(this.myProfileViewer);
        this.myProfilePanel.Image = null;
        this.myProfilePanel.Location = new System.Drawing.Point(0, 0);
        this.myProfilePanel.Name = StringDecryptor.DecryptString(-949624918);
        this.myProfilePanel.Size = new System.Drawing.Size(616, 448);
        this.myProfilePanel.TabFontColor = System.Drawing.Color.Empty;
        this.myToolTip.SetToolTip(this.myProfilePanel, string.Empty);
        // 
        // myProfileViewer
        // 
        this.myProfileViewer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.myProfileViewer.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.myProfileViewer.Location = new System.Drawing.Point(0, 0);
        this.myProfileViewer.MinimumSize = new System.Drawing.Size(200, 245);
        this.myProfileViewer.Name = StringDecryptor.DecryptString(-949624932);
        this.myProfileViewer.Size = new System.Drawing.Size(962, 259);
        this.myProfileViewer.TabIndex = 0;
        this.myToolTip.SetToolTip(this.myProfileViewer, string.Empty);
        // 
        // myNavigationPanel
        // 
        this.myNavigationPanel.BottomBorderColor = System.Drawing.Color.Gray;
        this.myNavigationPanel.Controls.Add(this.myGalleriesButton);
        this.myNavigationPanel.Controls.Add(this.myProfileInfoButton);
        this.myNavigationPanel.Controls.Add(this.myLatestUpdatesButton);
        this.myNavigationPanel.Controls.Add(this.myFavoritesButton);
        this.myNavigationPanel.Controls.Add(this.myProfileButton);
        this.myNavigationPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.myNavigationPanel.LeftBorderColor = System.Drawing.Color.Gray;
        this.myNavigationPanel.Location = new System.Drawing.Point(0, 0);
        this.myNavigationPanel.Name = StringDecryptor.DecryptString(-949625741);
        this.myNavigationPanel.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
        this.myNavigationPanel.RightBorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.myNavigationPanel.Size = new System.Drawing.Size(146, 448);
        this.myNavigationPanel.TabIndex = 0;
        this.myToolTip.SetToolTip(this.myNavigationPanel, string.Empty);
        this.myNavigationPanel.TopBorderColor = System.Drawing.Color.Gray;
        // 
        // myGalleriesButton
        // 
        this.myGalleriesButton.BaseColor = System.Drawing.Color.Empty;
        this.myGalleriesButton.ButtonsGroupMember = true;
        this.myGalleriesButton.EnablePushState = true;
        this.myGalleriesButton.Image = ImageResources3.GetBitmap21();
        this.myGalleriesButton.Location = new System.Drawing.Point(9, 144);
        this.myGalleriesButton.Name = StringDecryptor.DecryptString(-949625747);
        this.myGalleriesButton.Pushed = true;
        this.myGalleriesButton.ShadowEnabled = ExpandedBoolean.True;
        this.myGalleriesButton.Size = new System.Drawing.Size(128, 32);
        this.myGalleriesButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.myGalleriesButton.TabIndex = 4;
        this.myGalleriesButton.Text = StringDecryptor.DecryptString(-949625761);
        this.myGalleriesButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myGalleriesButton, StringDecryptor.DecryptString(-949625779));
        this.myGalleriesButton.Click += new System.EventHandler(this.OnGalleriesButtonClicked);
        // 
        // myProfileInfoButton
        // 
        this.myProfileInfoButton.BaseColor = System.Drawing.Color.Empty;
        this.myProfileInfoButton.ButtonsGroupMember = true;
        this.myProfileInfoButton.EnablePushState = true;
        this.myProfileInfoButton.Image = ImageResources3.GetBitmap22();
        this.myProfileInfoButton.Location = new System.Drawing.Point(8, 110);
        this.myProfileInfoButton.Name = StringDecryptor.DecryptString(-949625815);
        this.myProfileInfoButton.ShadowEnabled = ExpandedBoolean.True;
        this.myProfileInfoButton.Size = new System.Drawing.Size(128, 32);
        this.myProfileInfoButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.myProfileInfoButton.TabIndex = 3;
        this.myProfileInfoButton.Text = StringDecryptor.DecryptString(-949625830);
        this.myProfileInfoButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myProfileInfoButton, StringDecryptor.DecryptString(-949625843));
        this.myProfileInfoButton.Click += new System.EventHandler((sender, e) => this.myBaseOperationsPanelHost.SelectedPanel = this.myProfilePanel);
        // 
        // myLatestUpdatesButton
        // 
        this.myLatestUpdatesButton.BaseColor = System.Drawing.Color.Empty;
        this.myLatestUpdatesButton.ButtonsGroupMember = true;
        this.myLatestUpdatesButton.EnablePushState = true;
        this.myLatestUpdatesButton.Image = ImageResources3.GetBitmap31();
        this.myLatestUpdatesButton.Location = new System.Drawing.Point(8, 76);
        this.myLatestUpdatesButton.Name = StringDecryptor.DecryptString(-949625627);
        this.myLatestUpdatesButton.ShadowEnabled = ExpandedBoolean.True;
        this.myLatestUpdatesButton.Size = new System.Drawing.Size(128, 32);
        this.myLatestUpdatesButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.myLatestUpdatesButton.TabIndex = 2;
        this.myLatestUpdatesButton.Text = StringDecryptor.DecryptString(-949628454);
        this.myLatestUpdatesButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myLatestUpdatesButton, StringDecryptor.DecryptString(-949625636));
        this.myLatestUpdatesButton.Click += new System.EventHandler(this.myPopularButton_Click);
        // 
        // myFavoritesButton
        // 
        this.myFavoritesButton.BaseColor = System.Drawing.Color.Empty;
        this.myFavoritesButton.ButtonsGroupMember = true;
        this.myFavoritesButton.EnablePushState = true;
        this.myFavoritesButton.Image = ImageResources3.GetBitmap14();
        this.myFavoritesButton.Location = new System.Drawing.Point(8, 42);
        this.myFavoritesButton.Name = StringDecryptor.DecryptString(-949625692);
        this.myFavoritesButton.ShadowEnabled = ExpandedBoolean.True;
        this.myFavoritesButton.Size = new System.Drawing.Size(128, 32);
        this.myFavoritesButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.myFavoritesButton.TabIndex = 1;
        this.myFavoritesButton.Text = StringDecryptor.DecryptString(-949628644);
        this.myFavoritesButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myFavoritesButton, StringDecryptor.DecryptString(-949625703));
        this.myFavoritesButton.Click += new System.EventHandler(this.OnFavoritesButtonClicked);
        // 
        // myProfileButton
        // 
        this.myProfileButton.BaseColor = System.Drawing.Color.Empty;
        this.myProfileButton.ButtonsGroupMember = true;
        this.myProfileButton.EnablePushState = true;
        this.myProfileButton.Image = ImageResources3.GetBitmap21();
        this.myProfileButton.Location = new System.Drawing.Point(8, 8);
        this.myProfileButton.Name = StringDecryptor.DecryptString(-949625479);
        this.myProfileButton.Pushed = true;
        this.myProfileButton.ShadowEnabled = ExpandedBoolean.True;
        this.myProfileButton.Size = new System.Drawing.Size(128, 32);
        this.myProfileButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.myProfileButton.TabIndex = 0;
        this.myProfileButton.Text = StringDecryptor.DecryptString(-949628601);
        this.myProfileButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myProfileButton, StringDecryptor.DecryptString(-949625779));
        this.myProfileButton.Click += new System.EventHandler(this.myProfileButton_Click);
        // 
        // mySearchPanelHost
        // 
        this.mySearchPanelHost.Controls.Add(this.mySearchSplitContainer);
        this.mySearchPanelHost.Image = ImageResources3.GetBitmap39();
        this.mySearchPanelHost.Location = new System.Drawing.Point(9, 43);
        this.mySearchPanelHost.Name = StringDecryptor.DecryptString(-949625491);
        this.mySearchPanelHost.Size = new System.Drawing.Size(762, 448);
        this.mySearchPanelHost.TabFontColor = System.Drawing.Color.Empty;
        this.mySearchPanelHost.Text = StringDecryptor.DecryptString(-949625510);
        this.myToolTip.SetToolTip(this.mySearchPanelHost, string.Empty);
        this.mySearchPanelHost.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.mySearchPanelHost_HelpRequested);
        // 
        // mySearchSplitContainer
        // 
        this.mySearchSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mySearchSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        this.mySearchSplitContainer.Location = new System.Drawing.Point(0, 0);
        this.mySearchSplitContainer.Name = StringDecryptor.DecryptString(-949625527);
        // 
        // mySearchSplitContainer.Panel1
        // 
        this.mySearchSplitContainer.Panel1.Controls.Add(this.mySearchButtonPanel);
        this.mySearchSplitContainer.Panel1.Controls.Add(this.mySearchTaskGroup);
        this.myToolTip.SetToolTip(this.mySearchSplitContainer.Panel1, string.Empty);
        this.mySearchSplitContainer.Panel1MinSize = 270;
        // 
        // mySearchSplitContainer.Panel2
        // 
        this.mySearchSplitContainer.Panel2.Controls.Add(this.mySearchResultsPanel);
        this.myToolTip.SetToolTip(this.mySearchSplitContainer.Panel2, string.Empty);
        this.mySearchSplitContainer.Size = new System.Drawing.Size(762, 448);
        this.mySearchSplitContainer.SplitterDistance = 270;
        this.mySearchSplitContainer.TabIndex = 0;
        this.myToolTip.SetToolTip(this.mySearchSplitContainer, string.Empty);
        // 
        // mySearchButtonPanel
        // 
        this.mySearchButtonPanel.Controls.Add(this.mySearchButton);
        this.mySearchButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.mySearchButtonPanel.Location = new System.Drawing.Point(0, 5);
        this.mySearchButtonPanel.Name = StringDecryptor.DecryptString(-949625543);
        this.mySearchButtonPanel.Size = new System.Drawing.Size(270, 29);
        this.mySearchButtonPanel.TabIndex = 0;
        this.myToolTip.SetToolTip(this.mySearchButtonPanel, string.Empty);
        // 
        // mySearchButton
        // 
        this.mySearchButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.mySearchButton.Image = null;
        this.mySearchButton.Location = new System.Drawing.Point(194, 0);
        this.mySearchButton.Name = StringDecryptor.DecryptString(-949625559);
        this.mySearchButton.Size = new System.Drawing.Size(70, 22);
        this.mySearchButton.SkinPath = StringDecryptor.DecryptString(-949639332);
        this.mySearchButton.TabIndex = 0;
        this.mySearchButton.Text = StringDecryptor.DecryptString(-949625575);
        this.mySearchButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.myToolTip.SetToolTip(this.mySearchButton, StringDecryptor.DecryptString(-949625593));
        this.mySearchButton.Click += new System.EventHandler(this.mySearchButton_Click);
        // 
        // mySearchTaskGroup
        // 
        this.mySearchTaskGroup.AutoSize = true;
        this.mySearchTaskGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.mySearchTaskGroup.Controls.Add(this.mySearchTextTaskPanel);
        this.mySearchTaskGroup.Controls.Add(this.mySearchScopeTaskPanel);
        this.mySearchTaskGroup.Controls.Add(this.mySearchDatesTaskPanel);
        this.mySearchTaskGroup.Dock = System.Windows.Forms.DockStyle.Top;
        this.mySearchTaskGroup.Location = new System.Drawing.Point(0, 0);
        this.mySearchTaskGroup.Name = StringDecryptor.DecryptString(-949625347);
        this.mySearchTaskGroup.Size = new System.Drawing.Size(270, 5);
        this.mySearchTaskGroup.TabIndex = 6;
        this.myToolTip.SetToolTip(this.mySearchTaskGroup, string.Empty);
        // 
        // mySearchTextTaskPanel
        // 
        this.mySearchTextTaskPanel.Controls.Add(this.mySearchTextPanel);
        this.mySearchTextTaskPanel.EnableStateChange = false;
        this.mySearchTextTaskPanel.Location = new System.Drawing.Point(5, 5);
        this.mySearchTextTaskPanel.MinimumSize = new System.Drawing.Size(51, 34);
        this.mySearchTextTaskPanel.Name = StringDecryptor.DecryptString(-949625363);
        this.mySearchTextTaskPanel.Size = new System.Drawing.Size(260, 80);
        this.mySearchTextTaskPanel.State = TaskPanel.StateTypes.Expanded;
        this.mySearchTextTaskPanel.TabIndex = 0;
        this.mySearchTextTaskPanel.TabStop = false;
        this.mySearchTextTaskPanel.Text = StringDecryptor.DecryptString(-949625407);
        this.myToolTip.SetToolTip(this.mySearchTextTaskPanel, string.Empty);
        // 
        // mySearchTextPanel
        // 
        this.mySearchTextPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.mySearchTextPanel.Controls.Add(this.mySearchTextBox);
        this.mySearchTextPanel.Controls.Add(this.myAnyTagsButton);
        this.mySearchTextPanel.Controls.Add(this.myAllTagsButton);
        this.mySearchTextPanel.Controls.Add(this.myFullTextButton);
        this.mySearchTextPanel.Location = new System.Drawing.Point(0, 2);
        this.mySearchTextPanel.Name = StringDecryptor.DecryptString(-949625421);
        this.mySearchTextPanel.Size = new System.Drawing.Size(245, 45);
        this.mySearchTextPanel.TabIndex = 3;
        this.myToolTip.SetToolTip(this.mySearchTextPanel, string.Empty);
        // 
        // mySearchTextBox
        // 
        this.mySearchTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.mySearchTextBox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.mySearchTextBox.Location = new System.Drawing.Point(3, 3);
        this.mySearchTextBox.Name = StringDecryptor.DecryptString(-949625436);
        this.mySearchTextBox.Size = new System.Drawing.Size(239, 21);
        this.mySearchTextBox.TabIndex = 0;
        this.myToolTip.SetToolTip(this.mySearchTextBox, string.Empty);
        this.mySearchTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnSearchTextBoxKeyPress);
        // 
        // myAnyTagsButton
        // 
        this.myAnyTagsButton.Checked = false;
        this.myAnyTagsButton.Location = new System.Drawing.Point(132, 27);
        this.myAnyTagsButton.Name = StringDecryptor.DecryptString(-949625448);
        this.myAnyTagsButton.Pushed = false;
        this.myAnyTagsButton.Size = new System.Drawing.Size(78, 16);
        this.myAnyTagsButton.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.myAnyTagsButton.TabIndex = 3;
        this.myAnyTagsButton.Text = StringDecryptor.DecryptString(-949625458);
        this.myAnyTagsButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myAnyTagsButton, string.Empty);
        // 
        // myAllTagsButton
        // 
        this.myAllTagsButton.Checked = false;
        this.myAllTagsButton.Location = new System.Drawing.Point(54, 27);
        this.myAllTagsButton.Name = StringDecryptor.DecryptString(-949626271);
        this.myAllTagsButton.Pushed = false;
        this.myAllTagsButton.Size = new System.Drawing.Size(70, 16);
        this.myAllTagsButton.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.myAllTagsButton.TabIndex = 2;
        this.myAllTagsButton.Text = StringDecryptor.DecryptString(-949626281);
        this.myAllTagsButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myAllTagsButton, string.Empty);
        // 
        // myFullTextButton
        // 
        this.myFullTextButton.Checked = true;
        this.myFullTextButton.Location = new System.Drawing.Point(4, 27);
        this.myFullTextButton.Name = StringDecryptor.DecryptString(-949626298);
        this.myFullTextButton.Pushed = false;
        this.myFullTextButton.Size = new System.Drawing.Size(47, 16);
        this.myFullTextButton.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.myFullTextButton.TabIndex = 1;
        this.myFullTextButton.Text = StringDecryptor.DecryptString(-949626309);
        this.myFullTextButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myFullTextButton, string.Empty);
        // 
        // mySearchScopeTaskPanel
        // 
        this.mySearchScopeTaskPanel.Controls.Add(this.mySearchScopePanel);
        this.mySearchScopeTaskPanel.Location = new System.Drawing.Point(5, 90);
        this.mySearchScopeTaskPanel.MinimumSize = new System.Drawing.Size(51, 34);
        this.mySearchScopeTaskPanel.Name = StringDecryptor.DecryptString(-949626332);
        this.mySearchScopeTaskPanel.Size = new System.Drawing.Size(260, 73);
        this.mySearchScopeTaskPanel.State = TaskPanel.StateTypes.Expanded;
        this.mySearchScopeTaskPanel.TabIndex = 1;
        this.mySearchScopeTaskPanel.TabStop = false;
        this.mySearchScopeTaskPanel.Text = StringDecryptor.DecryptString(-949626345);
        this.myToolTip.SetToolTip(this.mySearchScopeTaskPanel, string.Empty);
        // 
        // mySearchScopePanel
        // 
        this.mySearchScopePanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.mySearchScopePanel.Controls.Add(this.myAllPhotosScopeButton);
        this.mySearchScopePanel.Controls.Add(this.myOwnPhotosScopeButton);
        this.mySearchScopePanel.Location = new System.Drawing.Point(0, 2);
        this.mySearchScopePanel.Name = StringDecryptor.DecryptString(-949626364);
        this.mySearchScopePanel.Size = new System.Drawing.Size(231, 38);
        this.mySearchScopePanel.TabIndex = 6;
        this.myToolTip.SetToolTip(this.mySearchScopePanel, string.Empty);
        // 
        // myAllPhotosScopeButton
        // 
        this.myAllPhotosScopeButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myAllPhotosScopeButton.Checked = true;
        this.myAllPhotosScopeButton.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.myAllPhotosScopeButton.Location = new System.Drawing.Point(4, 1);
        this.myAllPhotosScopeButton.Name = StringDecryptor.DecryptString(-949626124);
        this.myAllPhotosScopeButton.Pushed = false;
        this.myAllPhotosScopeButton.Size = new System.Drawing.Size(97, 16);
        this.myAllPhotosScopeButton.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.myAllPhotosScopeButton.TabIndex = 0;
        this.myAllPhotosScopeButton.Text = StringDecryptor.DecryptString(-949626132);
        this.myAllPhotosScopeButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myAllPhotosScopeButton, string.Empty);
        // 
        // myOwnPhotosScopeButton
        // 
        this.myOwnPhotosScopeButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.myOwnPhotosScopeButton.Checked = false;
        this.myOwnPhotosScopeButton.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.myOwnPhotosScopeButton.Location = new System.Drawing.Point(4, 20);
        this.myOwnPhotosScopeButton.Name = StringDecryptor.DecryptString(-949626174);
        this.myOwnPhotosScopeButton.Pushed = false;
        this.myOwnPhotosScopeButton.Size = new System.Drawing.Size(75, 16);
        this.myOwnPhotosScopeButton.SkinPath = StringDecryptor.DecryptString(-949636984);
        this.myOwnPhotosScopeButton.TabIndex = 1;
        this.myOwnPhotosScopeButton.Text = StringDecryptor.DecryptString(-949626177);
        this.myOwnPhotosScopeButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myToolTip.SetToolTip(this.myOwnPhotosScopeButton, string.Empty);
        // 
        // mySearchDatesTaskPanel
        // 
        this.mySearchDatesTaskPanel.Controls.Add(this.mySearchDatesPanel);
        this.mySearchDatesTaskPanel.Location = new System.Drawing.Point(5, 168);
        this.mySearchDatesTaskPanel.MinimumSize = new System.Drawing.Size(51, 34);
        this.mySearchDatesTaskPanel.Name = StringDecryptor.DecryptString(-949626193);
        this.mySearchDatesTaskPanel.Size = new System.Drawing.Size(260, 158);
        this.mySearchDatesTaskPanel.State = TaskPanel.StateTypes.Collapsed;
        this.mySearchDatesTaskPanel.TabIndex = 2;
        this.mySearchDatesTaskPanel.TabStop = false;
        this.mySearchDatesTaskPanel.Text = StringDecryptor.DecryptString(-949626235);
        this.myToolTip.SetToolTip(this.mySearchDatesTaskPanel, string.Empty);
        // 
        // mySearchDatesPanel
        // 
        this.mySearchDatesPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.mySearchDatesPanel.Controls.Add(this.myUploadDateLabel);
        this.mySearchDatesPanel.Controls.Add(this.myUploadFromDatePicker);
        this.mySearchDatesPanel.Controls.Add(this.myTakenToDatePicker);
        this.mySearchDatesPanel.Controls.Add(this.myUploadToDatePicker);
        this.mySearchDatesPanel.Controls.Add(this.myTakenToCheckBox);
        this.mySearchDatesPanel.Controls.Add(this.myTakenFromDatePicker);
        this.mySearchDatesPanel.Controls.Add(this.myUploadToCheckBox);
        this.mySearchDatesPanel.Controls.Add(this.myUploadFromCheckBox);
        this.mySearchDatesPanel.Controls.Add(this.myTakenFromCheckBox);
        this.mySearchDatesPanel.Controls.Add(this.myTakenDateLabel);
        this.mySearchDatesPanel.Location = new System.Drawing.Point(0, 2);
        this.mySearchDatesPanel.Name = StringDecryptor.DecryptString(-949625993);
        this.mySearchDatesPanel.Size = new System.Drawing.Size(231, 123);
        this.mySearchDatesPanel.TabIndex = 6;
        this.myToolTip.SetToolTip(this.mySearchDatesPanel, string.Empty);
        // 
        // myUploadDateLabel
        // 
        this.myUploadDateLabel.Location = new System.Drawing.Point(0, 1);
        this.myUploadDateLabel.Name = StringDecryptor.DecryptString(-949626006);
        this.myUploadDateLabel.Size = new System.Drawing.Size(83, 13);
        this.myUploadDateLabel.TabIndex = 7;
        this.myUploadDateLabel.Text = StringDecryptor.DecryptString(-949626020);
        this.myToolTip.SetToolTip(this.myUploadDateLabel, string.Empty);
        // 
        // myUploadFromDatePicker
        // 
        this.myUploadFromDatePicker.Enabled = false;
        this.myUploadFromDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.myUploadFromDatePicker.Location = new System.Drawing.Point(89, 13);
        this.myUploadFromDatePicker.Name = StringDecryptor.DecryptString(-949626036);
        this.myUploadFromDatePicker.Size = new System.Drawing.Size(99, 21);
        this.myUploadFromDatePicker.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myUploadFromDatePicker, string.Empty);
        // 
        // myTakenToDatePicker
        // 
        this.myTakenToDatePicker.Enabled = false;
        this.myTakenToDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.myTakenToDatePicker.Location = new System.Drawing.Point(88, 97);
        this.myTakenToDatePicker.Name = StringDecryptor.DecryptString(-949626076);
        this.myTakenToDatePicker.Size = new System.Drawing.Size(99, 21);
        this.myTakenToDatePicker.TabIndex = 7;
        this.myToolTip.SetToolTip(this.myTakenToDatePicker, string.Empty);
        // 
        // myUploadToDatePicker
        // 
        this.myUploadToDatePicker.Enabled = false;
        this.myUploadToDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.myUploadToDatePicker.Location = new System.Drawing.Point(89, 35);
        this.myUploadToDatePicker.Name = StringDecryptor.DecryptString(-949626086);
        this.myUploadToDatePicker.Size = new System.Drawing.Size(99, 21);
        this.myUploadToDatePicker.TabIndex = 3;
        this.myToolTip.SetToolTip(this.myUploadToDatePicker, string.Empty);
        // 
        // myTakenToCheckBox
        // 
        this.myTakenToCheckBox.Checked = false;
        this.myTakenToCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.myTakenToCheckBox.Location = new System.Drawing.Point(24, 100);
        this.myTakenToCheckBox.Name = StringDecryptor.DecryptString(-949625867);
        this.myTakenToCheckBox.Pushed = false;
        this.myTakenToCheckBox.Size = new System.Drawing.Size(61, 17);
        this.myTakenToCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
        this.myTakenToCheckBox.TabIndex = 6;
        this.myTakenToCheckBox.Text = StringDecryptor.DecryptString(-949625880);
        this.myTakenToCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myTakenToCheckBox.ThreeState = false;
        this.myToolTip.SetToolTip(this.myTakenToCheckBox, string.Empty);
        this.myTakenToCheckBox.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.OnTakenToCheckedChanged);
        // 
        // myTakenFromDatePicker
        // 
        this.myTakenFromDatePicker.Enabled = false;
        this.myTakenFromDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.myTakenFromDatePicker.Location = new System.Drawing.Point(88, 75);
        this.myTakenFromDatePicker.Name = StringDecryptor.DecryptString(-949625898);
        this.myTakenFromDatePicker.Size = new System.Drawing.Size(99, 21);
        this.myTakenFromDatePicker.TabIndex = 5;
        this.myToolTip.SetToolTip(this.myTakenFromDatePicker, string.Empty);
        // 
        // myUploadToCheckBox
        // 
        this.myUploadToCheckBox.Checked = false;
        this.myUploadToCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.myUploadToCheckBox.Location = new System.Drawing.Point(24, 38);
        this.myUploadToCheckBox.Name = StringDecryptor.DecryptString(-949625907);
        this.myUploadToCheckBox.Pushed = false;
        this.myUploadToCheckBox.Size = new System.Drawing.Size(61, 17);
        this.myUploadToCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
        this.myUploadToCheckBox.TabIndex = 2;
        this.myUploadToCheckBox.Text = StringDecryptor.DecryptString(-949625880);
        this.myUploadToCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myUploadToCheckBox.ThreeState = false;
        this.myToolTip.SetToolTip(this.myUploadToCheckBox, string.Empty);
        this.myUploadToCheckBox.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.OnUploadToCheckedChanged);
        // 
        // myUploadFromCheckBox
        // 
        this.myUploadFromCheckBox.Checked = false;
        this.myUploadFromCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.myUploadFromCheckBox.Location = new System.Drawing.Point(24, 17);
        this.myUploadFromCheckBox.Name = StringDecryptor.DecryptString(-949625947);
        this.myUploadFromCheckBox.Pushed = false;
        this.myUploadFromCheckBox.Size = new System.Drawing.Size(54, 17);
        this.myUploadFromCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
        this.myUploadFromCheckBox.TabIndex = 0;
        this.myUploadFromCheckBox.Text = StringDecryptor.DecryptString(-949625958);
        this.myUploadFromCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myUploadFromCheckBox.ThreeState = false;
        this.myToolTip.SetToolTip(this.myUploadFromCheckBox, string.Empty);
        this.myUploadFromCheckBox.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.OnUploadFromCheckedChanged);
        // 
        // myTakenFromCheckBox
        // 
        this.myTakenFromCheckBox.Checked = false;
        this.myTakenFromCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.myTakenFromCheckBox.Location = new System.Drawing.Point(24, 79);
        this.myTakenFromCheckBox.Name = StringDecryptor.DecryptString(-949625975);
        this.myTakenFromCheckBox.Pushed = false;
        this.myTakenFromCheckBox.Size = new System.Drawing.Size(54, 17);
        this.myTakenFromCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
        this.myTakenFromCheckBox.TabIndex = 4;
        this.myTakenFromCheckBox.Text = StringDecryptor.DecryptString(-949625958);
        this.myTakenFromCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.myTakenFromCheckBox.ThreeState = false;
        this.myToolTip.SetToolTip(this.myTakenFromCheckBox, string.Empty);
        this.myTakenFromCheckBox.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.OnTakenFromCheckedChanged);
        // 
        // myTakenDateLabel
        // 
        this.myTakenDateLabel.Location = new System.Drawing.Point(0, 64);
        this.myTakenDateLabel.Name = StringDecryptor.DecryptString(-949626755);
        this.myTakenDateLabel.Size = new System.Drawing.Size(83, 13);
        this.myTakenDateLabel.TabIndex = 7;
        this.myTakenDateLabel.Text = StringDecryptor.DecryptString(-949626774);
        this.myToolTip.SetToolTip(this.myTakenDateLabel, string.Empty);
        // 
        // mySearchResultsPanel
        // 
        this.mySearchResultsPanel.BottomBorderColor = System.Drawing.Color.Gray;
        this.mySearchResultsPanel.Controls.Add(this.mySearchResultsBrowser);
        this.mySearchResultsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mySearchResultsPanel.LeftBorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.mySearchResultsPanel.Location = new System.Drawing.Point(0, 0);
        this.mySearchResultsPanel.Name = StringDecryptor.DecryptString(-949626791);
        this.mySearchResultsPanel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
        this.mySearchResultsPanel.RightBorderColor = System.Drawing.Color.Gray;
        this.mySearchResultsPanel.Size = new System.Drawing.Size(488, 448);
        this.mySearchResultsPanel.TabIndex = 8;
        this.myToolTip.SetToolTip(this.mySearchResultsPanel, string.Empty);
        this.mySearchResultsPanel.TopBorderColor = System.Drawing.Color.Gray;
        // 
        // mySearchResultsBrowser
        // 
        this.mySearchResultsBrowser.SetAllowDragDrop(false);
        this.mySearchResultsBrowser.SetSelectionEnabled(true);
        this.mySearchResultsBrowser.SetHeaderText(StringDecryptor.DecryptString(-949626808));
        this.mySearchResultsBrowser.SetCurrentPage(1L);
        this.mySearchResultsBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mySearchResultsBrowser.SetDropDown(this.myPhotoContextMenu);
        this.mySearchResultsBrowser.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.mySearchResultsBrowser.SetHorizontalSpacing(10);
        this.mySearchResultsBrowser.SetImageSize(new System.Drawing.Size(75, 75));
        this.mySearchResultsBrowser.Location = new System.Drawing.Point(1, 0);
        this.mySearchResultsBrowser.Name = StringDecryptor.DecryptString(-949626817);
        this.mySearchResultsBrowser.SetThreadCount(25L);
        this.mySearchResultsBrowser.SetShowNavigationButtons(true);
        this.mySearchResultsBrowser.SetShowImageCaption(true);
        this.mySearchResultsBrowser.Size = new System.Drawing.Size(487, 448);
        this.mySearchResultsBrowser.TabIndex = 5;
        this.myToolTip.SetToolTip(this.mySearchResultsBrowser, string.Empty);
        this.mySearchResultsBrowser.SetTotalPages(1L);
        this.mySearchResultsBrowser.SetVerticalSpacing(20);
        this.mySearchResultsBrowser.AddImageDoubleClickedHandler(new System.EventHandler<PhotoMouseEventArgs>((sender, e) => { }));
        this.mySearchResultsBrowser.AddImageClickedHandler(new System.EventHandler<PhotoMouseEventArgs>(
            (sender, e) =>
            {
                if (e.GetMouseArgs().Button == System.Windows.Forms.MouseButtons.Left)
                {
                    this.InitNewPictureTab(e.GetPhotoId(), true);
                }
            }));
        this.mySearchResultsBrowser.AddPhotoEditRequestedHandler(new System.EventHandler<PhotoDetailsEventArgs>(this.OnPhotoEditRequested));
        this.mySearchResultsBrowser.AddPhotoViewRequestedHandler(new System.EventHandler<PhotoDetailsEventArgs>(this.OnPhotoViewRequested));
        this.mySearchResultsBrowser.AddPhotoDeletedHandler(new System.EventHandler<PhotoDetailsEventArgs>(this.OnSearchPhotoDeleted));
        this.mySearchResultsBrowser.AddContextMenuOpeningHandler(new System.EventHandler(this.OnContextMenuOpening));
        // 
        // myPicsViewerHost
        // 
        this.myPicsViewerHost.Controls.Add(this.myPicturesViewerTabHost);
        this.myPicsViewerHost.Controls.Add(this.myRecentPicsPanel);
        this.myPicsViewerHost.Image = ImageResources3.GetBitmap19();
        this.myPicsViewerHost.Location = new System.Drawing.Point(9, 43);
        this.myPicsViewerHost.Name = StringDecryptor.DecryptString(-949626864);
        this.myPicsViewerHost.Size = new System.Drawing.Size(762, 448);
        this.myPicsViewerHost.TabFontColor = System.Drawing.Color.Empty;
        this.myPicsViewerHost.TabVisible = false;
        this.myPicsViewerHost.Text = StringDecryptor.DecryptString(-949626880);
        this.myToolTip.SetToolTip(this.myPicsViewerHost, string.Empty);
        this.myPicsViewerHost.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.myPicsViewerHost_HelpRequested);
        // 
        // myPicturesViewerTabHost
        // 
        this.myPicturesViewerTabHost.Controls.Add(this.myEmptyPictureHost);
        this.myPicturesViewerTabHost.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myPicturesViewerTabHost.Location = new System.Drawing.Point(0, 0);
        this.myPicturesViewerTabHost.Name = StringDecryptor.DecryptString(-949626636);
        this.myPicturesViewerTabHost.SelectedIndex = 0;
        this.myPicturesViewerTabHost.SelectedPanel = this.myEmptyPictureHost;
        this.myPicturesViewerTabHost.Size = new System.Drawing.Size(682, 448);
        this.myPicturesViewerTabHost.TabIndex = 1;
        this.myToolTip.SetToolTip(this.myPicturesViewerTabHost, string.Empty);
        // 
        // myEmptyPictureHost
        // 
        this.myEmptyPictureHost.Image = null;
        this.myEmptyPictureHost.Location = new System.Drawing.Point(0, 0);
        this.myEmptyPictureHost.Name = StringDecryptor.DecryptString(-949641907);
        this.myEmptyPictureHost.Size = new System.Drawing.Size(682, 448);
        this.myEmptyPictureHost.TabFontColor = System.Drawing.Color.Empty;
        this.myEmptyPictureHost.Text = StringDecryptor.DecryptString(-949639065);
        this.myToolTip.SetToolTip(this.myEmptyPictureHost, string.Empty);
        // 
        // myRecentPicsPanel
        // 
        this.myRecentPicsPanel.Controls.Add(this.myRecentPicsScroller);
        this.myRecentPicsPanel.Controls.Add(this.myStopLoadingButton);
        this.myRecentPicsPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.myRecentPicsPanel.Location = new System.Drawing.Point(682, 0);
        this.myRecentPicsPanel.Name = StringDecryptor.DecryptString(-949626645);
        this.myRecentPicsPanel.Size = new System.Drawing.Size(80, 448);
        this.myRecentPicsPanel.TabIndex = 0;
        this.myToolTip.SetToolTip(this.myRecentPicsPanel, string.Empty);
        // 
        // myRecentPicsScroller
        // 
        this.myRecentPicsScroller.AllowDragDrop = false;
        this.myRecentPicsScroller.AllowDragOutside = false;
        this.myRecentPicsScroller.BackColor = System.Drawing.Color.WhiteSmoke;
        this.myRecentPicsScroller.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myRecentPicsScroller.DragStartDistance = new System.Drawing.Size(5, 5);
        this.myRecentPicsScroller.GeneralContextMenu = this.myPicturesContextMenu;
        this.myRecentPicsScroller.HorizontalSpacing = 5;
        this.myRecentPicsScroller.ImageBorderColor = System.Drawing.Color.White;
        this.myRecentPicsScroller.ImageCaptionHeight = 25;
        this.myRecentPicsScroller.ImageContextMenu = this.myPicturesContextMenu;
        this.myRecentPicsScroller.ImageFitType = ThumbnailFitTypes.Crop;
        this.myRecentPicsScroller.ImageSeparatorHeight = 0;
        this.myRecentPicsScroller.ImageSize = new System.Drawing.Size(75, 75);
        this.myRecentPicsScroller.Location = new System.Drawing.Point(0, 0);
        this.myRecentPicsScroller.Name = StringDecryptor.DecryptString(-949626682);
        this.myRecentPicsScroller.Size = new System.Drawing.Size(80, 426);
        this.myRecentPicsScroller.TabIndex = 0;
        this.myRecentPicsScroller.Text = StringDecryptor.DecryptString(-949634949);
        this.myToolTip.SetToolTip(this.myRecentPicsScroller, string.Empty);
        this.myRecentPicsScroller.VerticalSpacing = 10;
        this.myRecentPicsScroller.ImageMouseClick += new ImagesFlowPanel.ImageMouseHandler((sender, e) => this.InitNewPictureTab((e.Image.Tag as PhotoPageState).GetPhotoId(), true));
        this.myRecentPicsScroller.ImageMouseDoubleClick += new ImagesFlowPanel.ImageMouseHandler((sender, e) => { });
        this.myRecentPicsScroller.ImageContextShowing += new ImagesFlowPanel.ImageContextMenuShowHandler(
            (sender, e) =>
            {
                this.myImageForClosing = e.Image;
                this.myClosePictureMenuItem.Enabled = true;
                this.myCloseSelectedMenuItem.Enabled = this.myRecentPicsScroller.Selection.Count > 1;
            });
        this.myRecentPicsScroller.GeneralContextShowing += new ImagesFlowPanel.GeneralContextMenuShowingHandler(this.myRecentPicsScroller_GeneralContextShowing);
        // 
        // myStopLoadingButton
        // 
        this.myStopLoadingButton.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.myStopLoadingButton.Image = null;
        this.myStopLoadingButton.Location = new System.Drawing.Point(0, 426);
        this.myStopLoadingButton.Name = StringDecryptor.DecryptString(-949626692);
        this.myStopLoadingButton.Size = new System.Drawing.Size(80, 22);
        this.myStopLoadingButton.SkinPath = StringDecryptor.DecryptString(-949639332);
        this.myStopLoadingButton.TabIndex = 2;
        this.myStopLoadingButton.Text = StringDecryptor.DecryptString(-949639380);
        this.myStopLoadingButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.myToolTip.SetToolTip(this.myStopLoadingButton, string.Empty);
        this.myStopLoadingButton.Visible = false;
        this.myStopLoadingButton.Click += new System.EventHandler(
            (sender, e) =>
            {
                this.myStopLoadingButton.Enabled = false;
                this.myThreadQueue.Abort(AbortMethods.Immediate, false);
            });
        // 
        // myCredentialsHost
        // 
        this.myCredentialsHost.BackgroundImage = ImageResources3.GetBitmap23();
        this.myCredentialsHost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.myCredentialsHost.Controls.Add(this.myLogoPictureBox);
        this.myCredentialsHost.Controls.Add(this.myAuthPanel);
        this.myCredentialsHost.Controls.Add(this.myCredentialsLabel);
        this.myCredentialsHost.Image = null;
        this.myCredentialsHost.Location = new System.Drawing.Point(0, 0);
        this.myCredentialsHost.Name = StringDecryptor.DecryptString(-949626721);
        this.myCredentialsHost.Size = new System.Drawing.Size(780, 500);
        this.myCredentialsHost.TabFontColor = System.Drawing.Color.Empty;
        this.myCredentialsHost.Text = StringDecryptor.DecryptString(-949639065);
        this.myToolTip.SetToolTip(this.myCredentialsHost, string.Empty);
        this.myCredentialsHost.HelpRequested += new System.Windows.Forms.HelpEventHandler((sender, e) => { });
        // 
        // myLogoPictureBox
        // 
        this.myLogoPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.myLogoPictureBox.BackColor = System.Drawing.Color.Transparent;
        this.myLogoPictureBox.Image = ImageResources3.GetBitmap40();
        this.myLogoPictureBox.Location = new System.Drawing.Point(132, 187);
        this.myLogoPictureBox.Name = StringDecryptor.DecryptString(-949635635);
        this.myLogoPictureBox.Size = new System.Drawing.Size(128, 128);
        this.myLogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.myLogoPictureBox.TabIndex = 8;
        this.myLogoPictureBox.TabStop = false;
        this.myToolTip.SetToolTip(this.myLogoPictureBox, string.Empty);
        // 
        // myAuthPanel
        // 
        this.myAuthPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.myAuthPanel.BackColor = System.Drawing.Color.Transparent;
        this.myAuthPanel.Location = new System.Drawing.Point(265, 73);
        this.myAuthPanel.MinimumSize = new System.Drawing.Size(250, 355);
        this.myAuthPanel.Name = StringDecryptor.DecryptString(-949620070);
        this.myAuthPanel.Size = new System.Drawing.Size(250, 355);
        this.myAuthPanel.TabIndex = 0;
        this.myToolTip.SetToolTip(this.myAuthPanel, string.Empty);
        this.myAuthPanel.AddAuthStateChangedHandler(new System.EventHandler<AuthStateEventArgs>(this.OnAuthStateChanged));
        // 
        // myCredentialsLabel
        // 
        this.myCredentialsLabel.BackColor = System.Drawing.Color.Transparent;
        this.myCredentialsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myCredentialsLabel.Location = new System.Drawing.Point(0, 0);
        this.myCredentialsLabel.Name = StringDecryptor.DecryptString(-949640384);
        this.myCredentialsLabel.Size = new System.Drawing.Size(780, 500);
        this.myCredentialsLabel.TabIndex = 9;
        this.myToolTip.SetToolTip(this.myCredentialsLabel, string.Empty);
        // 
        // PhotoBrowserPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.myLeftPanelsHost);
        this.Font = new System.Drawing.Font(StringDecryptor.DecryptString(-949639828), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.Name = StringDecryptor.DecryptString(-949626739);
        this.Size = new System.Drawing.Size(780, 500);
        this.myToolTip.SetToolTip(this, string.Empty);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
        this.myPhotoContextMenu.ResumeLayout(false);
        this.myEmptyPanel3.ResumeLayout(false);
        this.myFlowHostPanel.ResumeLayout(false);
        this.myPicturesContextMenu.ResumeLayout(false);
        this.myLeftPanelsHost.ResumeLayout(false);
        this.myBaseOperationsPanel.ResumeLayout(false);
        this.myBaseOperationsPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.myTargetPictureBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myTabbedPanelsHost)).EndInit();
        this.myTabbedPanelsHost.ResumeLayout(false);
        this.myTabbedPanelsHost.PerformLayout();
        this.myRecentPicsHost.ResumeLayout(false);
        this.myBaseOperationsPanelHost.ResumeLayout(false);
        this.myProfileViewerPanel.ResumeLayout(false);
        this.myFavoritePanel.ResumeLayout(false);
        this.myPopularPanel.ResumeLayout(false);
        this.myPopularToolbarPanel.ResumeLayout(false);
        this.myPopularToolbarPanel.PerformLayout();
        this.myGalleriesPanel.ResumeLayout(false);
        this.myGalleryContentPanel.ResumeLayout(false);
        this.myGalleryContentPanel.PerformLayout();
        this.myGalleryInfoPanel.ResumeLayout(false);
        this.myGalleryInfoPanel.PerformLayout();
        this.myGalleryListPanel.ResumeLayout(false);
        this.myGalleryListPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.myGalleryThumbsViewer)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myGalleryMenu)).EndInit();
        this.myGalleryMenu.ResumeLayout(false);
        this.myGalleryMenu.PerformLayout();
        this.myProfilePanel.ResumeLayout(false);
        this.myNavigationPanel.ResumeLayout(false);
        this.myNavigationPanel.PerformLayout();
        this.mySearchPanelHost.ResumeLayout(false);
        this.mySearchSplitContainer.Panel1.ResumeLayout(false);
        this.mySearchSplitContainer.Panel1.PerformLayout();
        this.mySearchSplitContainer.Panel2.ResumeLayout(false);
        this.mySearchSplitContainer.ResumeLayout(false);
        this.mySearchButtonPanel.ResumeLayout(false);
        this.mySearchButtonPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mySearchTaskGroup)).EndInit();
        this.mySearchTaskGroup.ResumeLayout(false);
        this.mySearchTaskGroup.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mySearchTextTaskPanel)).EndInit();
        this.mySearchTextTaskPanel.ResumeLayout(false);
        this.mySearchTextPanel.ResumeLayout(false);
        this.mySearchTextPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mySearchScopeTaskPanel)).EndInit();
        this.mySearchScopeTaskPanel.ResumeLayout(false);
        this.mySearchScopePanel.ResumeLayout(false);
        this.mySearchScopePanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mySearchDatesTaskPanel)).EndInit();
        this.mySearchDatesTaskPanel.ResumeLayout(false);
        this.mySearchDatesPanel.ResumeLayout(false);
        this.mySearchDatesPanel.PerformLayout();
        this.mySearchResultsPanel.ResumeLayout(false);
        this.myPicsViewerHost.ResumeLayout(false);
        this.myPicturesViewerTabHost.ResumeLayout(false);
        this.myRecentPicsPanel.ResumeLayout(false);
        this.myRecentPicsPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.myRecentPicsScroller)).EndInit();
        this.myCredentialsHost.ResumeLayout(false);
        this.myCredentialsHost.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.myLogoPictureBox)).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// One open photo: its id, its thumbnail in the strip and its viewer page, linked to each other
    /// through the thumbnail tag and the dictionary.
    /// </summary>
    private sealed class PhotoPageState
    {
        /// <summary>
        /// Null until the photo is first shown; callers check and create it through
        /// CreateTabPicPanel.
        /// </summary>
        private HostedPanel myPanel;
        private string myPhotoId;
        /// <summary>
        /// Set by InsertPic right after construction, so a state made elsewhere may not have one.
        /// </summary>
        private GraphicImage myThumbnail;

        public PhotoPageState(string photoId)
        {
            myPhotoId = photoId;
        }

        public HostedPanel GetPanel()
        {
            return myPanel;
        }

        public void SetPanel(HostedPanel panel)
        {
            myPanel = panel;
        }

        public GraphicImage GetThumbnail()
        {
            return myThumbnail;
        }

        public void SetThumbnail(GraphicImage thumbnail)
        {
            myThumbnail = thumbnail;
        }

        public string GetPhotoId()
        {
            return myPhotoId;
        }
    }
}
