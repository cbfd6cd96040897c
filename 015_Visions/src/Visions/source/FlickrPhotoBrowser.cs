using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Dranefen.FlickrServices;
using Dranefen.General.Threading;
using Dranefen.GUI;

/// <summary>
/// The photos of a search, a page at a time: the page is asked of a <see cref="PhotosPageProvider"/> and its
/// thumbnails are downloaded in the background. Its menu views, edits or deletes the selected photos.
/// </summary>
internal sealed class FlickrPhotoBrowser : UserControl
{
    private const long PhotosPerPage = 50;

    private Label headerLabel = new Label();
    private Label emptyLabel = new Label();
    private ImagesFlowPanel imagesPanel = new ImagesFlowPanel();
    private System.Windows.Forms.Panel navigationPanel = new System.Windows.Forms.Panel();
    private Dranefen.GUI.Button previousButton = new Dranefen.GUI.Button();
    private Dranefen.GUI.Button nextButton = new Dranefen.GUI.Button();
    private Label pageLabel = new Label();
    private ContextMenuStrip photoMenu = new ContextMenuStrip();
    private ToolStripMenuItem viewMenuItem = new ToolStripMenuItem("View");
    private ToolStripMenuItem editMenuItem = new ToolStripMenuItem("Edit");
    private ToolStripMenuItem deleteMenuItem = new ToolStripMenuItem("Delete");
    private ToolStripMenuItem moreMenuItem = new ToolStripMenuItem("More");

    private PendingTask search;
    private long currentPage = 1, totalPages = 1;
    private long threadCount = 5;
    private bool loaded;
    private int generation;
    private Thread pageThread;
    private ThreadQueueManager thumbnailQueue = new ThreadQueueManager(5);

    private EventHandler<PhotoMouseEventArgs> imageClicked, imageDoubleClicked;
    private EventHandler<PhotoDetailsEventArgs> photoViewRequested, photoEditRequested, photoDeleted;
    private EventHandler contextMenuOpening, searchStarted, loadingFinished;

    public FlickrPhotoBrowser()
    {
        this.headerLabel.Dock = DockStyle.Top;
        this.headerLabel.Height = 22;
        this.headerLabel.Font = new Font(this.Font, FontStyle.Bold);
        this.headerLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.emptyLabel.Dock = DockStyle.Top;
        this.emptyLabel.Height = 22;
        this.emptyLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.emptyLabel.Visible = false;
        this.imagesPanel.Dock = DockStyle.Fill;
        this.imagesPanel.ImageContextMenu = this.photoMenu;
        this.imagesPanel.ImageMouseClick += (sender, e) => this.Raise(this.imageClicked, e);
        this.imagesPanel.ImageMouseDoubleClick += (sender, e) => this.Raise(this.imageDoubleClicked, e);
        this.imagesPanel.ImageContextShowing += new ImagesFlowPanel.ImageContextMenuShowHandler(this.OnImageContextShowing);
        this.previousButton.Text = "< Previous";
        this.previousButton.Dock = DockStyle.Left;
        this.previousButton.Click += (sender, e) => this.SetCurrentPage(this.currentPage - 1);
        this.nextButton.Text = "Next >";
        this.nextButton.Dock = DockStyle.Right;
        this.nextButton.Click += (sender, e) => this.SetCurrentPage(this.currentPage + 1);
        this.pageLabel.Dock = DockStyle.Fill;
        this.pageLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.navigationPanel.Dock = DockStyle.Bottom;
        this.navigationPanel.Height = 24;
        this.navigationPanel.Visible = false;
        this.navigationPanel.Controls.AddRange(new Control[] { this.pageLabel, this.previousButton, this.nextButton });
        this.viewMenuItem.Click += (sender, e) => this.RaiseForSelection(this.photoViewRequested);
        this.editMenuItem.Click += (sender, e) => this.RaiseForSelection(this.photoEditRequested);
        this.deleteMenuItem.Click += new EventHandler(this.OnDeleteMenuItemClicked);
        this.moreMenuItem.Visible = false;
        this.photoMenu.Items.AddRange(new ToolStripItem[] { this.viewMenuItem, this.editMenuItem, this.deleteMenuItem, this.moreMenuItem });
        this.Controls.AddRange(new Control[] { this.imagesPanel, this.emptyLabel, this.headerLabel, this.navigationPanel });
        this.UpdateNavigation();
    }

    #region Settings

    public void SetHeaderText(string text)
    {
        this.headerLabel.Text = text;
    }

    public void SetEmptyMessage(string text)
    {
        this.emptyLabel.Text = text;
        this.emptyLabel.Visible = !string.IsNullOrEmpty(text);
    }

    /// <summary>How many thumbnails are downloaded at the same time</summary>
    public void SetThreadCount(long count)
    {
        if (count != this.threadCount && count > 0)
        {
            this.StopSearch();
            this.threadCount = count;
            this.thumbnailQueue = new ThreadQueueManager((int)count);
        }
    }

    public void SetImageSize(Size size)
    {
        this.imagesPanel.ImageSize = size;
    }

    public void SetHorizontalSpacing(int spacing)
    {
        this.imagesPanel.HorizontalSpacing = spacing;
    }

    public void SetVerticalSpacing(int spacing)
    {
        this.imagesPanel.VerticalSpacing = spacing;
    }

    public void SetShowImageCaption(bool show)
    {
        this.imagesPanel.ShowImageCaption = show;
    }

    public void SetSelectionEnabled(bool enabled)
    {
        this.imagesPanel.SelectionEnabled = enabled;
    }

    public void SetAllowDragDrop(bool allow)
    {
        this.imagesPanel.AllowDragDrop = allow;
    }

    public void SetShowNavigationButtons(bool show)
    {
        this.navigationPanel.Visible = show;
    }

    /// <summary>Items of the caller shown under "More" in the photos' menu</summary>
    public void SetDropDown(ContextMenuStrip menu)
    {
        this.moreMenuItem.DropDown = menu;
        this.moreMenuItem.Visible = menu != null;
    }

    public void SetTotalPages(long pages)
    {
        this.totalPages = Math.Max(1, pages);
        this.UpdateNavigation();
    }

    /// <summary>Shows a page of the search</summary>
    public void SetCurrentPage(long page)
    {
        page = Math.Max(1, Math.Min(page, this.totalPages));
        if (this.search == null || (page == this.currentPage && this.pageThread != null))
        {
            this.currentPage = page;
            this.UpdateNavigation();
            return;
        }
        this.currentPage = page;
        this.LoadPage();
    }

    #endregion

    #region Searching

    /// <summary>Starts a search and shows its first page (or the current one when <paramref name="firstPage"/> is false)</summary>
    public void StartSearch(PhotosPageProvider provider, bool firstPage, params object[] parameters)
    {
        this.search = new PendingTask(provider, this.headerLabel.Text, firstPage ? 1 : this.currentPage, PhotosPerPage, parameters);
        this.currentPage = this.search.GetStartOffset();
        this.totalPages = 1;
        this.LoadPage();
    }

    public void BeginNewSearch(PhotosPageProvider provider, params object[] parameters)
    {
        this.StartSearch(provider, true, parameters);
    }

    /// <summary>Shows the current page again</summary>
    public void RefreshSearch()
    {
        if (this.search != null)
            this.LoadPage();
    }

    public void StopSearch()
    {
        this.generation++;
        Thread thread = this.pageThread;
        this.pageThread = null;
        if (thread != null)
            thread.Abort();
        this.thumbnailQueue.Abort(AbortMethods.Abort, false);
    }

    public void ResetSearch()
    {
        this.StopSearch();
        this.search = null;
        this.loaded = false;
        this.currentPage = this.totalPages = 1;
        this.imagesPanel.Images.Clear(true);
        this.UpdateNavigation();
    }

    public bool HasLoadedResults()
    {
        return this.loaded;
    }

    public FullPhotoDetails[] GetSelectedPhotos()
    {
        List<FullPhotoDetails> selected = new List<FullPhotoDetails>();
        foreach (GraphicImage image in this.imagesPanel.Selection)
            if (image.Tag is FullPhotoDetails)
                selected.Add((FullPhotoDetails)image.Tag);
        return selected.ToArray();
    }

    private void LoadPage()
    {
        this.StopSearch();
        this.imagesPanel.Images.Clear(true);
        int current = this.generation;
        PendingTask task = this.search;
        long page = this.currentPage;
        this.UpdateNavigation();
        if (this.searchStarted != null)
            this.searchStarted(this, EventArgs.Empty);

        this.pageThread = new Thread(delegate()
        {
            try
            {
                IPhotosPage photos = task.GetOwner()(page, task.GetEndOffset(), task.GetArguments());
                this.BeginInvoke(new MethodInvoker(delegate() { this.ShowPage(current, photos); }));
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception x)
            {
                this.BeginInvoke(new MethodInvoker(delegate() { this.ShowError(current, x); }));
            }
        });
        this.pageThread.IsBackground = true;
        this.pageThread.Start();
    }

    private void ShowPage(int current, IPhotosPage photos)
    {
        if (current != this.generation)
            return;
        this.pageThread = null;
        this.loaded = true;
        IPageDetails details = photos as IPageDetails;
        this.SetTotalPages(details != null ? details.Pages : 1);

        IPhotoID[] ids = photos != null ? photos.PhotoIDCollection : null;
        if (ids == null || ids.Length == 0)
        {
            this.OnLoadingFinished();
            return;
        }
        foreach (IPhotoID id in ids)
        {
            GraphicImage image = new GraphicImage(this.imagesPanel, new Bitmap(this.imagesPanel.ImageSize.Width, this.imagesPanel.ImageSize.Height));
            this.imagesPanel.Images.Add(image, true);
            this.thumbnailQueue.EnqueueThread(new QueuedThreadStart(this.LoadThumbnail), new object[] { current, id.ID, image, ids.Length });
        }
    }

    // downloads the details and the square picture of a photo into its place
    private void LoadThumbnail(QueuedThreadState state)
    {
        object[] parameters = state.Parameters;
        int current = (int)parameters[0];
        GraphicImage image = (GraphicImage)parameters[2];
        FullPhotoDetails details = null;
        Bitmap bitmap = null;
        try
        {
            FlickrConnector connector = PhotoBrowserPanel.Session.GetConnector();
            details = connector.Photos_GetInfo((string)parameters[1]);
            bitmap = FlickrPhotoDownloader.DownloadPhoto(connector, details.ID, FlickrConnector.GetPhotoSourceUrl(connector.Provider, details.Farm, details.Server, details.ID, details.Secret, "square", null));
        }
        catch (ThreadAbortException)
        {
            return;
        }
        catch (Exception)
        {
        }
        this.BeginInvoke(new MethodInvoker(delegate()
        {
            if (current != this.generation)
                return;
            if (details == null)
                this.imagesPanel.Images.Remove(image);
            else
            {
                image.Tag = details;
                image.Caption = Dranefen.General.Text.RemoveTags(details.Title);
                if (bitmap != null)
                    image.UpdateImage(bitmap);
            }
            int done = 0;
            foreach (GraphicImage each in this.imagesPanel.Images)
                if (each.Tag != null)
                    done++;
            if (done == this.imagesPanel.Images.Count)
                this.OnLoadingFinished();
        }));
    }

    private void ShowError(int current, Exception x)
    {
        if (current != this.generation)
            return;
        this.pageThread = null;
        this.OnLoadingFinished();
        MsgBox.Show(string.Format("Unable to load the photos:\n\n{0}", x.Message), "Search", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, this);
    }

    private void OnLoadingFinished()
    {
        if (this.loadingFinished != null)
            this.loadingFinished(this, EventArgs.Empty);
    }

    private void UpdateNavigation()
    {
        this.pageLabel.Text = string.Format("Page {0} of {1}", this.currentPage, this.totalPages);
        this.previousButton.Enabled = this.currentPage > 1;
        this.nextButton.Enabled = this.currentPage < this.totalPages;
    }

    #endregion

    #region Menu

    private void OnImageContextShowing(object sender, ImageContextEventArgs e)
    {
        if (!(e.Image.Tag is FullPhotoDetails))
        {
            e.Cancel = true;
            return;
        }
        if (!this.imagesPanel.Selection.Contains(e.Image))
        {
            this.imagesPanel.DeselectAll();
            e.Image.Select();
        }
        string caller = PhotoBrowserPanel.Session.GetConnector().Caller.ID;
        bool own = true;
        foreach (FullPhotoDetails photo in this.GetSelectedPhotos())
            own &= photo.Owner != null && photo.Owner.NSID == caller;
        this.deleteMenuItem.Enabled = own;
        if (this.contextMenuOpening != null)
            this.contextMenuOpening(this, EventArgs.Empty);
    }

    private void OnDeleteMenuItemClicked(object sender, EventArgs e)
    {
        FullPhotoDetails[] selected = this.GetSelectedPhotos();
        if (selected.Length == 0 || MsgBox.Show(string.Format("Delete {0} photo(s) from {1}?", selected.Length, PhotoBrowserPanel.Session.GetConnector().FriendlyProviderName), "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) != DialogResultType.Yes)
            return;
        foreach (FullPhotoDetails photo in selected)
        {
            try
            {
                PhotoBrowserPanel.Session.GetConnector().Photos_Delete(photo.ID);
            }
            catch (Exception x)
            {
                MsgBox.Show(x.Message, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                continue;
            }
            foreach (GraphicImage image in this.imagesPanel.Images)
                if (image.Tag == photo)
                {
                    this.imagesPanel.Images.Remove(image);
                    break;
                }
            if (this.photoDeleted != null)
                this.photoDeleted(this, new PhotoDetailsEventArgs(photo));
        }
    }

    private void Raise(EventHandler<PhotoMouseEventArgs> handler, ImageMouseEventArgs e)
    {
        FullPhotoDetails photo = e.Image.Tag as FullPhotoDetails;
        if (handler != null && photo != null)
            handler(this, new PhotoMouseEventArgs(photo, e));
    }

    private void RaiseForSelection(EventHandler<PhotoDetailsEventArgs> handler)
    {
        if (handler != null)
            foreach (FullPhotoDetails photo in this.GetSelectedPhotos())
                handler(this, new PhotoDetailsEventArgs(photo));
    }

    #endregion

    #region Events

    public void AddImageClickedHandler(EventHandler<PhotoMouseEventArgs> handler)
    {
        this.imageClicked += handler;
    }

    public void AddImageDoubleClickedHandler(EventHandler<PhotoMouseEventArgs> handler)
    {
        this.imageDoubleClicked += handler;
    }

    public void AddPhotoViewRequestedHandler(EventHandler<PhotoDetailsEventArgs> handler)
    {
        this.photoViewRequested += handler;
    }

    public void AddPhotoEditRequestedHandler(EventHandler<PhotoDetailsEventArgs> handler)
    {
        this.photoEditRequested += handler;
    }

    public void AddPhotoDeletedHandler(EventHandler<PhotoDetailsEventArgs> handler)
    {
        this.photoDeleted += handler;
    }

    public void AddContextMenuOpeningHandler(EventHandler handler)
    {
        this.contextMenuOpening += handler;
    }

    public void AddSearchStartedHandler(EventHandler handler)
    {
        this.searchStarted += handler;
    }

    public void AddLoadingFinishedHandler(EventHandler handler)
    {
        this.loadingFinished += handler;
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            this.StopSearch();
        base.Dispose(disposing);
    }
}
