/*
 * Manages a set of boards, each linked through boardMap to one or more keys: a full folder path,
 * an Album or a SearchSession. It draws a text-and-icon overlay at the top of each board. Folders
 * and albums load either at once or through threadQueue; background loads collect in loadedBoards
 * and are added to Boards together when the queue completes, with progress reported against
 * pendingBoardCount. Album and search events keep board thumbnails in step with their sources,
 * except while syncSuppressed is set during this control's own edits. Drops and clipboard pastes
 * become DragOperation objects that either reorder a board or copy and move files and album
 * entries on a worker thread behind a modal progress form.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.IO;
using Dranefen;
using Dranefen.General;
using Dranefen.General.Threading;
using Dranefen.General.Imaging;
using static Dranefen.General.Files;
using Dranefen.GUI;
using Dranefen.Showroom;
using Dranefen.Showroom.Albums;
using static Dranefen.Showroom.BoardCollection;
using Dranefen.PluginsInterface.Searching;
using BoardItemIndexing;



/// <summary>
/// Runs only after OnCreateControl has called Initialize, because the timer, update list, fonts and
/// extension list are created there.
/// </summary>
internal sealed class ShowroomControl :
    InputShowroom {

    /// <summary>
    /// Chooses the icon in GetOverlayIcon and whether DrawSearchProgress draws anything;
    /// RefreshOverlay picks Other for a board that has no folder, album or search key.
    /// </summary>
    private enum OverlayKind {
        Folder,
        Album,
        Search,
        Other
    }

    /// <summary>
    /// A MsgBox result compared against dialog answers: CanCreateBoard turns the memory warning off
    /// when it is returned, and ShowAlreadyPresentNotice stops further notices for the current
    /// transfer.
    /// </summary>
    private const DialogResultType OkAndDisableResult = (DialogResultType)2;

    /// <summary>
    /// Applied to Boards once, when ShowLoadedBoards adds the first batch of background-loaded
    /// boards.
    /// </summary>
    public FormationTypes Formation;

    /// <summary>
    /// memoryWarningShown limits the low-memory dialog to one showing per control; isDisposing and
    /// isDisposed are set by Dispose and checked by DrawOverlay so no overlay is drawn with fonts
    /// that are being released.
    /// </summary>
    private bool
        isFirstLoad = true,
        memoryWarningShown,
        isDisposed,
        isDisposing;

    /// <summary>
    /// Number of boards queued for background loading since the last ResetLoadState; a change from
    /// 0 to 1 raises work-started, and the value is the denominator of loadingProgress.
    /// </summary>
    private int
        pendingBoardCount;

    /// <summary>
    /// loadedBoards.Count divided by pendingBoardCount, so 3 finished out of 4 queued gives 0.75.
    /// </summary>
    private float
        loadingProgress;

    /// <summary>
    /// File extensions taken in Initialize and passed to LoadFromFileList so that folder boards
    /// list only matching files.
    /// </summary>
    private string[]
        supportedExtensions;

    /// <summary>
    /// Overlay text colours, reset by every call to CreateDrawingResources.
    /// </summary>
    private Color
        titleColor, subtitleColor, infoColor;

    /// <summary>
    /// Sizes derive from the canvas height, so SetCanvasSize rebuilds these.
    /// </summary>
    private Font
        titleFont, infoFont;

    private StringFormat
        titleFormat, infoFormat;

    /// <summary>
    /// Worker created for each folder or album transfer; the UI thread joins it after the progress
    /// dialog closes.
    /// </summary>
    private Thread
        transferThread;

    /// <summary>
    /// One progress dialog reused for every transfer, created on the first drop by
    /// CreateProgressForm.
    /// </summary>
    private ProgressForm
        progressForm;

    /// <summary>
    /// Maps each board to its list of keys; the IsFolderBoard, IsAlbumBoard and IsSearchBoard tests
    /// scan that list, and GetFolderPath, GetAlbum and GetSearch return its first key.
    /// </summary>
    private BoardMultiMap
        boardMap = new BoardMultiMap();

    /// <summary>
    /// Runs LoadFolderThread and LoadAlbumThread for background loads; its completion, abort and
    /// exception events are wired up in AttachQueueHandlers.
    /// </summary>
    private ThreadQueueManager
        threadQueue = new ThreadQueueManager(1);

    /// <summary>
    /// Boards that finished loading in the background but are not yet in Boards; they are held so
    /// the whole batch appears at once.
    /// </summary>
    private List<Board>
        loadedBoards = new List<Board>();

    /// <summary>
    /// Reference size for every relative coordinate in the overlay; with 512 by 512,
    /// RelativePoint(0.5f, 0.035f) is (256, 17).
    /// </summary>
    private Size
        canvasSize = new Size(512, 512);

    /// <summary>
    /// Boards whose overlay must be redrawn; OnIdleUpdate redraws each one, so many quick changes
    /// lead to deferred redraws instead of immediate ones.
    /// </summary>
    private OnIdleUpdateList<Board>
        updateList;

    /// <summary>
    /// While a search runs, redraws the current search overlay every refreshInterval milliseconds;
    /// its Elapsed handler runs on a thread-pool thread because no synchronizing object is set.
    /// </summary>
    private System.Timers.Timer
        searchTimer;

    /// <summary>
    /// Interval in milliseconds for searchTimer.
    /// </summary>
    private int
        refreshInterval = 100;

    /// <summary>
    /// The board last shown by ShowSearch; the search result, progress and finish handlers all
    /// write to it, whichever session raised the event.
    /// </summary>
    private Board
        currentBoard;

    /// <summary>
    /// Fraction of the search done, from 0 to 1; the progress bar is drawn only while it lies
    /// strictly between 0 and 1, so setting it to 1 on finish hides the bar.
    /// </summary>
    private float
        searchProgress;

    /// <summary>
    /// loadingCancelled is set by CancelWork and stops OnQueueAborted from raising work-completed;
    /// transferCancelled is set from the progress form's cancel event, polled by the transfer loops
    /// and cleared by EndTransfer; syncSuppressed makes the album handlers ignore changes this
    /// control makes itself.
    /// </summary>
    private bool
        loadingCancelled, progressFormCreated, transferCancelled, syncSuppressed;

    /// <summary>
    /// Handler lists for this control's events; they are changed only through the lock-free Add and
    /// Remove methods further down.
    /// </summary>
    private EventHandler
        workStarted;

    private ProgressEventHandler
        progressChanged;

    private EventHandler
        workCompleted, selectionChanged;

    /// <summary>
    /// Thumbnails stored by StoreSelection for a later paste; isCopyOperation chooses between
    /// copying and moving them.
    /// </summary>
    private ReferencedThumbnailCollection
        clipboard = new ReferencedThumbnailCollection();

    private bool
        isCopyOperation = true;



    public ShowroomControl() : base() {

    }


    /// <summary>
    /// Initialize must run after the base control is created; until then the timer, update list and
    /// fonts are null.
    /// </summary>
    protected override void OnCreateControl() {
        base.OnCreateControl();
        Initialize();
    }

    /// <summary>
    /// The order matters: CreateDrawingResources reads canvasSize, and the search timer takes its
    /// interval from refreshInterval.
    /// </summary>
    private void Initialize() {
        supportedExtensions = Extensions.GetSupportedImageFilesExtensions(
            StringDecryptor.DecryptString(-949648652), string.Empty);
        AttachQueueHandlers();
        CreateDrawingResources();
        CreateUpdateList();
        CreateSearchTimer();
    }

    /// <summary>
    /// Returns the value last computed by AddPendingBoard; ResetLoadState does not clear it, so it
    /// keeps the last batch's figure.
    /// </summary>
    public float GetProgress() {
        return loadingProgress;
    }

    public Board GetCurrentBoard() {
        return currentBoard;
    }

    public bool IsDisposing() {
        return isDisposing;
    }

    /// <summary>
    /// Hides the base IsDisposed with a flag that Dispose sets only after base.Dispose has
    /// returned.
    /// </summary>
    public new bool IsDisposed() {
        return isDisposed;
    }

    public Size GetCanvasSize() {
        return canvasSize;
    }

    /// <summary>
    /// Rebuilds fonts because their sizes are fractions of the canvas height; overlays already
    /// drawn keep their old text until they are redrawn.
    /// </summary>
    public void SetCanvasSize(Size size) {
        canvasSize = size;
        CreateDrawingResources();
    }

    /// <summary>
    /// When enabled, CanCreateBoard refuses new boards while texture memory is below
    /// GetMemoryThreshold; the flag is stored in ImageBrowserPanel.folderSettings, not in this
    /// control.
    /// </summary>
    public bool IsMemoryWarningEnabled() {
        return ImageBrowserPanel.folderSettings.GetBoolSetting02();
    }

    public void SetMemoryWarningEnabled(bool enabled) {
        ImageBrowserPanel.folderSettings.SetBoolSetting02(enabled);
    }

    /// <summary>
    /// The value is stored in ImageBrowserPanel.folderSettings.
    /// </summary>
    public bool IsThumbnailCacheEnabled() {
        return ImageBrowserPanel.folderSettings.GetBoolSetting05();
    }

    public void SetThumbnailCacheEnabled(bool enabled) {
        ImageBrowserPanel.folderSettings.SetBoolSetting05(enabled);
    }

    /// <summary>
    /// The value is stored in ImageBrowserPanel.folderSettings.
    /// </summary>
    public int GetMaxCacheSize() {
        return ImageBrowserPanel.folderSettings.GetIntSetting07();
    }

    public void SetMaxCacheSize(int size) {
        ImageBrowserPanel.folderSettings.SetIntSetting07(size);
    }

    /// <summary>
    /// CanCreateBoard compares this value with Device.AvailableTextureMemory.
    /// </summary>
    public int GetMemoryThreshold() {
        return ImageBrowserPanel.folderSettings.GetIntSetting04();
    }

    public void SetMemoryThreshold(int threshold) {
        ImageBrowserPanel.folderSettings.SetIntSetting04(threshold);
    }

    public int GetRefreshInterval() {
        return refreshInterval;
    }

    /// <summary>
    /// Also changes a timer that is already running; before Initialize the value is only stored and
    /// is picked up when CreateSearchTimer runs.
    /// </summary>
    public void SetRefreshInterval(int interval) {
        refreshInterval = interval;
        if (searchTimer != null) {
            searchTimer.Interval = interval;
        }
    }

    /// <summary>
    /// Font sizes are the canvas height divided by 25.6 for titles and by 51.2 for info, so a 512
    /// canvas gives 20 and 10; this also sets Fontexer's shared default shadow to black at alpha
    /// 128.
    /// </summary>
    private void CreateDrawingResources() {
        titleColor = Color.White;
        subtitleColor = Color.White;

        infoColor = Color.FromArgb(150, 150, 150);

        Fontexer.DefaultShadowColor =
            Color.FromArgb(128, Color.Black);

        titleFont = new Font(StringDecryptor.DecryptString(-949655397),
            (int)(GetCanvasSize().Height / 25.6), FontStyle.Bold | FontStyle.Italic);
        infoFont = new Font(StringDecryptor.DecryptString(-949655397),
            (int)(GetCanvasSize().Height / 51.2), FontStyle.Bold);

        titleFormat = new StringFormat() {
            LineAlignment = StringAlignment.Near
        };
        infoFormat = new StringFormat() {

        };
    }

    /// <summary>
    /// Connects the queue's events to the handlers that show, discard or ignore background-loaded
    /// boards.
    /// </summary>
    private void AttachQueueHandlers() {
        threadQueue.AllThreadsAborted += OnQueueAborted;
        threadQueue.AllThreadsCompleted += OnQueueCompleted;
        threadQueue.ThreadThrewException += OnQueueException;
    }

    /// <summary>
    /// Folder keys are stored as DirectoryInfo.FullName, so the path is normalised first; a
    /// relative path is resolved against the current directory.
    /// </summary>
    public bool IsFolderOpened(string path) {
        DirectoryInfo directory = new DirectoryInfo(path);
        return boardMap.ContainsItem(directory.FullName);
    }

    public bool IsAlbumOpened(Album album) {
        return boardMap.ContainsItem(album);
    }

    public bool IsSearchOpened(SearchSession search) {
        return boardMap.ContainsItem(search);
    }

    public bool IsBoardTracked(Board board) {
        return boardMap.ContainsBoard(board);
    }

    /// <summary>
    /// Throws for a board that is not in the map; returns null when the board's first key is not a
    /// string.
    /// </summary>
    public string GetFolderPath(Board board) {
        if (!IsBoardTracked(board)) {
            throw new Exception(StringDecryptor.DecryptString(-949675054));
        }
        return boardMap.GetFirstItem(board) as string;
    }

    public Album GetAlbum(Board board) {
        if (!IsBoardTracked(board)) {
            throw new Exception(StringDecryptor.DecryptString(-949675054));
        }
        return boardMap.GetFirstItem(board) as Album;
    }

    public SearchSession GetSearch(Board board) {
        if (!IsBoardTracked(board)) {
            throw new Exception(StringDecryptor.DecryptString(-949675054));
        }
        return boardMap.GetFirstItem(board) as SearchSession;
    }

    /// <summary>
    /// The key is looked up exactly as given, so folder paths must be in the full form the map
    /// stores.
    /// </summary>
    public Board GetBoardByKey(object key) {
        return boardMap.GetBoard(key);
    }

    public void OpenFolder(string path) {
        LoadFolder(path, true);
    }

    /// <summary>
    /// Does nothing if the folder does not exist. Focuses an existing board for the same full path,
    /// or stops if CanCreateBoard refuses. Otherwise it registers a new board before filling it, so
    /// a repeated request finds it already open.
    /// </summary>
    public void LoadFolder(string path, bool inBackground) {
        if (!Directory.Exists(path)) {
            return;
        }
        DirectoryInfo directory = new DirectoryInfo(path);
        if (boardMap.ContainsItem(directory.FullName)) {
            boardMap.GetBoard(path).Focus();
            return;
        }
        if (!CanCreateBoard()) {
            return;
        }
        // PrepareFolderBoard later finds this board by the same full-path key.
        Board board = new Board(this);
        boardMap.AddItem(board, directory.FullName);
        if (inBackground) {
            // Work-started is raised only for the first board of a batch; later boards just add to
            // the count that progress is measured against.
            if (pendingBoardCount == 0) {
                OnWorkStarted(this, EventArgs.Empty);
            }
            pendingBoardCount++;
            threadQueue.EnqueueThread(LoadFolderThread, new object[] { directory.FullName });
        } else {
            PrepareFolderBoard(directory.FullName, false);
        }
        directory = null;
    }

    public void OpenAlbum(Album album) {
        LoadAlbum(album, true);
    }

    /// <summary>
    /// Works like LoadFolder; album handlers are attached before loading so later album edits reach
    /// the board.
    /// </summary>
    public void LoadAlbum(Album album, bool inBackground) {
        if (boardMap.ContainsItem(album)) {
            boardMap.GetBoard(album).Focus();
            return;
        }
        if (!CanCreateBoard()) {
            return;
        }
        Board board = new Board(this);
        boardMap.AddItem(board, album);
        AttachAlbumHandlers(album);
        if (inBackground) {
            if (pendingBoardCount == 0) {
                OnWorkStarted(this, EventArgs.Empty);
            }
            pendingBoardCount++;
            threadQueue.EnqueueThread(LoadAlbumThread, new object[] { album });
            return;
        }
        PrepareAlbumBoard(album, false);
    }

    /// <summary>
    /// A null session throws. With reuseBoard and an existing board, that board is cleared and
    /// reused. Otherwise any old mapping is dropped and a fresh board is added to Boards straight
    /// away, because searches do not go through the queue.
    /// </summary>
    public void ShowSearch(SearchSession search, bool reuseBoard, string subtitle) {
        if (search == null) {
            throw new Exception(StringDecryptor.DecryptString(-949655410));
        }
        Board board = null;
        if (reuseBoard && boardMap.ContainsItem(search)) {
            board = boardMap.GetBoard(search);
            board.Thumbnails.Clear();
        } else {
            // A session that is already mapped keeps its handlers, so they are attached only the
            // first time it is shown and never twice.
            if (boardMap.ContainsItem(search)) {
                boardMap.RemoveItem(search);
            } else {
                AttachSearchHandlers(search);
            }
            board = new Board(this);
            boardMap.AddItem(board, search);
            Boards.Add(board);
        }
        // Makes this the board that search events write to, then draws the overlay and starts
        // periodic redraws until the search finishes or is cancelled.
        board.Title = StringDecryptor.DecryptString(-949626808);
        board.Subtitle = subtitle;
        currentBoard = board;
        currentBoard.Focus();
        DrawOverlay(board, OverlayKind.Search);
        searchTimer.Start();
    }


    /// <summary>
    /// Reloads the folder's thumbnails from disk and throws if no board has this exact key.
    /// </summary>
    public void FocusFolder(string path) {
        if (boardMap.ContainsItem(path)) {
            Board board = boardMap.GetBoard(path);
            ReloadFolder(board);
        } else {
            throw new Exception(StringDecryptor.DecryptString(-949655213));
        }
    }

    /// <summary>
    /// Does nothing for non-folder boards; otherwise clears the thumbnails and lists the directory
    /// again.
    /// </summary>
    public void ReloadFolder(Board board) {
        if (IsFolderBoard(board)) {
            board.Thumbnails.Clear();
            FillFolderBoard(GetFolderPath(board), board);
        }
    }

    /// <summary>
    /// Normalises the path the same way LoadFolder stores it, then throws if no board has that key.
    /// </summary>
    public void RemoveFolderByPath(string path) {
        DirectoryInfo directory = new DirectoryInfo(path);
        string fullName = directory.FullName;
        if (!boardMap.ContainsItem(fullName)) {
            throw new Exception(StringDecryptor.DecryptString(-949655213));
        }
        RemoveBoard(boardMap.GetBoard(fullName));
    }

    public void RemoveAlbum(Album album) {
        if (!boardMap.ContainsItem(album)) {
            throw new Exception(StringDecryptor.DecryptString(-949655237));
        }
        RemoveBoard(boardMap.GetBoard(album));
    }

    public void RemoveSearch(SearchSession search) {
        if (!boardMap.ContainsItem(search)) {
            throw new Exception(StringDecryptor.DecryptString(-949655265));
        }
        RemoveBoard(boardMap.GetBoard(search));
    }

    /// <summary>
    /// A search is cancelled and its results cleared first. ReleaseBoard then unmaps the board, so
    /// a later OnBoardRemoved call for it finds nothing left to release. Afterwards the clipboard
    /// drops thumbnails whose boards are gone.
    /// </summary>
    public void RemoveBoard(Board board) {
        if (IsSearchBoard(board)) {
            SearchSession search = GetSearch(board);
            search.CancelSearch(false);
            search.ClearResults(false);
        }
        ReleaseBoard(board);
        if (Boards.Contains(board)) {
            Boards.Remove(board);
        }
        PurgeClipboard();
    }

    /// <summary>
    /// Stops the queue taking new work and waits for running loads, then disposes every mapped
    /// board, including loaded ones not yet shown, and empties the map.
    /// </summary>
    public void ClearAllBoards() {
        threadQueue.Abort(AbortMethods.DisableNewThreads);
        threadQueue.WaitUntilAllThreadsCompleted();
        Boards.Clear();
        foreach (KeyValuePair<Board, List<object>> entry in boardMap) {
            entry.Key.Dispose();
        }
        boardMap.Clear();

    }

    public void AbortWork() {
        AbortWorkWith(AbortMethods.DisableNewThreads);
    }

    public void AbortWorkWith(AbortMethods method) {
        threadQueue.Abort(method);
    }

    /// <summary>
    /// The flag is set before the forced abort so that OnQueueAborted, reacting to it, skips the
    /// work-completed notice.
    /// </summary>
    internal void CancelWork() {
        loadingCancelled = true;
        AbortWorkWith(AbortMethods.Force);
    }

    /// <summary>
    /// The path must match the stored full-path key exactly.
    /// </summary>
    public void UpdateFolderOverlay(string path) {
        Board board = boardMap.GetBoard(path);
        DrawOverlay(board, OverlayKind.Folder);
    }

    public void UpdateAlbumOverlay(Album album) {
        Board board = boardMap.GetBoard(album);
        DrawOverlay(board, OverlayKind.Album);
    }

    public void UpdateBoardOverlay(Board board) {
        RefreshOverlay(board);
    }

    /// <summary>
    /// IsFolderOpened normalises oldPath, but GetBoardByKey and ReplaceItem use it unchanged, so
    /// callers pass the full form. The board's path and key are updated, and its overlay is queued
    /// for redraw.
    /// </summary>
    public void RenameFolder(string oldPath, string newPath) {
        if (!IsFolderOpened(oldPath)) {
            return;
        }
        DirectoryInfo directory = new DirectoryInfo(newPath);
        Board board = GetBoardByKey(oldPath);
        board.UpdatePath(directory, false);
        boardMap.ReplaceItem(oldPath, newPath);
        updateList.Add(board);
    }

    /// <summary>
    /// Queue entry point; Parameters[0] is the full folder path placed there by LoadFolder.
    /// </summary>
    private void LoadFolderThread(QueuedThreadState state) {
        string path;
        PrepareFolderBoard(path = state.Parameters[0] as string, true);
    }

    /// <summary>
    /// Queue entry point; Parameters[0] is the Album placed there by LoadAlbum.
    /// </summary>
    private void LoadAlbumThread(QueuedThreadState state) {
        Album album;
        PrepareAlbumBoard(album = state.Parameters[0] as Album, true);
    }

    /// <summary>
    /// Drops the batch. Loaded boards are unmapped and disposed first; then any mapped board still
    /// missing from Boards, meaning it was queued but never finished, is released and disposed.
    /// Work-completed is raised unless CancelWork started the abort.
    /// </summary>
    private void OnQueueAborted(object sender, EventArgs e) {
        DisposeLoadedBoards();
        List<Board> unloaded = new List<Board>();
        foreach (KeyValuePair<Board, List<object>> entry in boardMap) {
            if (!Boards.Contains(entry.Key)) {
                unloaded.Add(entry.Key);
            }
        }
        foreach (Board board in unloaded) {
            ReleaseBoard(board);
            Memory.DisposeObject(board);
        }
        ResetLoadState();
        if (!loadingCancelled) {
            OnWorkCompleted(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// ShowLoadedBoards already raises work-completed, so listeners are notified once there and
    /// once again here.
    /// </summary>
    private void OnQueueCompleted(object sender, EventArgs e) {
        ShowLoadedBoards();
        OnWorkCompleted(this, EventArgs.Empty);
    }

    private void OnQueueException(object sender, QueuedThreadExceptionEventArgs e) {

    }

    /// <summary>
    /// Throws if the folder disappeared between queuing and running. Boards loaded in the
    /// background are only staged in loadedBoards; boards loaded at once join Boards directly.
    /// </summary>
    private void PrepareFolderBoard(string path, bool inBackground) {
        if (!Directory.Exists(path)) {
            throw new Exception(StringDecryptor.DecryptString(-949655064));
        }
        Board board = boardMap.GetBoard(path);
        board.Alpha = 0;
        FillFolderBoard(path, board);
        if (inBackground) {
            AddPendingBoard(board);
        } else {
            Boards.Add(board);
        }
    }

    /// <summary>
    /// album.Images.RemoveMissing runs before thumbnails are built, so thumbnails are created only
    /// from the entries it leaves. The album's Index becomes the board identifier, the same value
    /// GetSessionState saves.
    /// </summary>
    private void PrepareAlbumBoard(Album album, bool inBackground) {
        if (album == null) {
            throw new Exception(StringDecryptor.DecryptString(-949655103));
        }
        Board board = boardMap.GetBoard(album);
        board.Title = album.Title;
        board.Subtitle = album.Description;
        board.Alpha = 0;
        board.Identifier = album.Index;
        album.Images.RemoveMissing();
        foreach (string image in album.Images) {
            board.Thumbnails.Add(new Thumbnail(board.Thumbnails, image));
        }
        board.Thumbnails.RepositionWithoutAnimation();
        DrawOverlay(board, OverlayKind.Album);
        if (inBackground) {
            AddPendingBoard(board);
        } else {
            Boards.Add(board);
        }
    }

    /// <summary>
    /// Example: with 5 boards queued, the second to finish sets progress to 2 / 5 = 0.4 and raises
    /// the progress event.
    /// </summary>
    private void AddPendingBoard(Board board) {
        loadedBoards.Add(board);
        loadingProgress = (float)loadedBoards.Count / (float)pendingBoardCount;
        OnProgressChanged(this, new ProgressEventArgs(loadingProgress));
    }

    /// <summary>
    /// focusFirst is worked out before the boards are added; it is true only for a single-board
    /// batch while Boards has focus. The shared Formation is applied on the first batch only.
    /// </summary>
    private void ShowLoadedBoards() {
        bool focusFirst = loadedBoards.Count == 1 && Boards.Focused;
        foreach (Board board in loadedBoards) {
            Boards.Add(board);
        }
        if (isFirstLoad) {
            isFirstLoad = false;
            Boards.Formation = Formation;
        }
        if (focusFirst)
            loadedBoards[0].Focus();
        ResetLoadState();
        OnWorkCompleted(this, EventArgs.Empty);
    }

    /// <summary>
    /// Removing each board from the map here keeps OnQueueAborted's later scan from releasing it a
    /// second time.
    /// </summary>
    private void DisposeLoadedBoards() {
        foreach (Board board in loadedBoards) {
            boardMap.RemoveBoard(board);
            Memory.DisposeObject(board);
        }
    }

    /// <summary>
    /// Starts a new batch; loadingProgress keeps its last value.
    /// </summary>
    private void ResetLoadState() {
        loadedBoards.Clear();
        pendingBoardCount = 0;
    }

    /// <summary>
    /// Must run while the board is still mapped, because GetAlbum and GetSearch need its key.
    /// Called twice, the second call does nothing, since all three type tests and ContainsBoard
    /// fail once the board is unmapped.
    /// </summary>
    private void ReleaseBoard(Board board) {
        if (IsAlbumBoard(board)) {
            DetachAlbumHandlers(GetAlbum(board));
        } else if (IsSearchBoard(board)) {
            SearchSession search = GetSearch(board);
            search.ClearAll();
            DetachSearchHandlers(search);
        }
        if (boardMap.ContainsBoard(board)) {
            boardMap.RemoveBoard(board);
        }
    }

    /// <summary>
    /// Releases and disposes the board before the base handler runs.
    /// </summary>
    protected internal override void OnBoardRemoved(object sender, BoardEventArgs e) {
        ReleaseBoard(e.Board);
        e.Board.Dispose();

        base.OnBoardRemoved(sender, e);
    }

    /// <summary>
    /// Without a device no board is created. When the warning is on and available texture memory is
    /// below the threshold (for example 80 against 100), the request is refused; the dialog appears
    /// only once, and the disable answer turns the check off for later calls.
    /// </summary>
    private bool CanCreateBoard() {
        if (Device == null)
            return false;
        if (IsMemoryWarningEnabled() &&
            Device.AvailableTextureMemory < GetMemoryThreshold()) {
            if (memoryWarningShown == false) {
                if (MsgBox.Show(StringDecryptor.DecryptString(-949655107),
                    StringDecryptor.DecryptString(-949651852),
                    MessageBoxButtons.OK,
                    StringDecryptor.DecryptString(-949651858),
                    false, true, null,
                    MessageBoxIcon.Exclamation, this) == OkAndDisableResult) {
                    SetMemoryWarningEnabled(false);
                }
                memoryWarningShown = true;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Title is the folder name; subtitle and identifier are the full path. Only files matching
    /// supportedExtensions are listed, then laid out without animation before the overlay is drawn.
    /// </summary>
    private void FillFolderBoard(string path, Board board) {
        DirectoryInfo directory = new DirectoryInfo(path);
        board.Title = directory.Name;
        board.Subtitle = directory.FullName;
        board.Identifier = directory.FullName;
        board.Thumbnails.LoadFromFileList(directory.FullName, supportedExtensions);
        board.Thumbnails.RepositionWithoutAnimation();
        DrawOverlay(board, OverlayKind.Folder);
    }

    /// <summary>
    /// A board can hold several keys; any string key makes it a folder board. Callers test folder
    /// before album before search, so that order decides for a board with mixed keys.
    /// </summary>
    public bool IsFolderBoard(Board board) {
        if (boardMap.ContainsBoard(board)) {
            List<object> items = boardMap.GetItems(board);
            foreach (object item in items) {
                if (item is string) {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsAlbumBoard(Board board) {
        if (boardMap.ContainsBoard(board)) {
            List<object> items = boardMap.GetItems(board);
            foreach (object item in items) {
                if (item is Album) {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsSearchBoard(Board board) {
        if (boardMap.ContainsBoard(board)) {
            List<object> items = boardMap.GetItems(board);
            foreach (object item in items) {
                if (item is SearchSession) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Each Add here is matched by a Remove in DetachAlbumHandlers, which ReleaseBoard calls.
    /// </summary>
    private void AttachAlbumHandlers(Album album) {

        album.AddInfoChangedHandler(OnAlbumInfoChanged);
        album.AddImagesClearedHandler(OnAlbumImagesCleared);
        album.AddImageAddedHandler(OnAlbumImageAdded);
        album.AddImageRemovedHandler(OnAlbumImageRemoved);

    }

    private void DetachAlbumHandlers(Album album) {

        album.RemoveInfoChangedHandler(OnAlbumInfoChanged);
        album.RemoveImagesClearedHandler(OnAlbumImagesCleared);
        album.RemoveImageAddedHandler(OnAlbumImageAdded);
        album.RemoveImageRemovedHandler(OnAlbumImageRemoved);

    }

    /// <summary>
    /// GetThumbnail returns thumbnails for this image on every board; only those on the album's own
    /// board are removed. The index steps back after a removal so the element that moves into slot
    /// i is checked too.
    /// </summary>
    private void OnAlbumImageRemoved(object sender, AlbumImageEventArgs e) {
        if (syncSuppressed) {
            return;
        }
        List<Thumbnail> thumbnails = Thumbnail.AllThumbnails.
            GetThumbnail(e.GetImageName());
        Board board = boardMap.GetBoard(sender);
        if (thumbnails != null) {
            for (int i = 0; i < thumbnails.Count; i++) {
                Thumbnail thumbnail = thumbnails[i];
                if (thumbnail.Board == board) {
                    board.Thumbnails.Remove(thumbnail);
                    thumbnail.Dispose();
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// The new thumbnail is appended to the end of the board, whatever the image's place in the
    /// album.
    /// </summary>
    private void OnAlbumImageAdded(object sender, AlbumImageEventArgs e) {
        if (syncSuppressed) {
            return;
        }
        Board board = boardMap.GetBoard(sender);
        board.Thumbnails.Add(new Thumbnail(board.Thumbnails, e.GetImageName()));
    }

    /// <summary>
    /// Clears the board and queues its overlay for an idle redraw.
    /// </summary>
    private void OnAlbumImagesCleared(object sender, EventArgs e) {
        if (syncSuppressed) {
            return;
        }
        boardMap.GetBoard(sender).Thumbnails.Clear();
        updateList.Add(boardMap.GetBoard(sender));
    }

    /// <summary>
    /// Copies the album's title and description to the board; the overlay is redrawn later from
    /// updateList.
    /// </summary>
    private void OnAlbumInfoChanged(object sender, EventArgs e) {
        if (syncSuppressed) {
            return;
        }
        Album album = sender as Album;
        Board board = boardMap.GetBoard(sender);
        board.Title = album.Title;
        board.Subtitle = album.Description;
        updateList.Add(board);
    }

    /// <summary>
    /// Attached only once per session in ShowSearch; ReleaseBoard detaches them.
    /// </summary>
    private void AttachSearchHandlers(SearchSession search) {
        search.AddFoundMatchHandler(OnSearchResult);
        search.AddFileAnalyzedHandler(OnSearchProgress);
        search.AddSearchCancelledHandler(OnSearchStopped);
        search.AddFailedToAnalyzeHandler(OnSearchFailed);
        search.AddSearchCompletedHandler(OnSearchCompleted);
    }

    private void DetachSearchHandlers(SearchSession search) {
        search.RemoveFoundMatchHandler(OnSearchResult);
        search.RemoveFileAnalyzedHandler(OnSearchProgress);
        search.RemoveSearchCancelledHandler(OnSearchStopped);
        search.RemoveFailedToAnalyzeHandler(OnSearchFailed);
        search.RemoveSearchCompletedHandler(OnSearchCompleted);
    }

    /// <summary>
    /// Search events can arrive off the UI thread, so the call is sent to the UI thread; Invoke
    /// blocks the caller until the error box has been dismissed.
    /// </summary>
    private void OnSearchFailed(object sender, FailedSearchEventArgs e) {
        if (InvokeRequired) {
            this.Invoke((EventHandler<FailedSearchEventArgs>)
                OnSearchFailed, new object[] { sender, e });
            return;
        }
        MsgBox.Show(
            string.Format(
            StringDecryptor.DecryptString(-949651896), e.Exception.Message),
            StringDecryptor.DecryptString(-949651939),
            MessageBoxButtons.OK,
            MessageBoxIcon.Stop, TopLevelControl);
    }

    /// <summary>
    /// Setting progress to 1 hides the bar, stopping the timer ends periodic redraws, and the final
    /// title is drawn once.
    /// </summary>
    private void OnSearchCompleted(object sender, EventArgs e) {
        searchProgress = 1;
        searchTimer.Stop();
        SetSearchTitle(StringDecryptor.DecryptString(-949626808));
    }

    private void OnSearchStopped(object sender, EventArgs e) {
        searchProgress = 1;
        searchTimer.Stop();
        SetSearchTitle(StringDecryptor.DecryptString(-949626808));
    }

    /// <summary>
    /// Results always go to currentBoard, not to the board mapped to the sender.
    /// </summary>
    private void OnSearchResult(object sender, SearchResultEventArgs e) {
        currentBoard.Thumbnails.Add(new Thumbnail(
            currentBoard.Thumbnails, e.CurrentFile.Filename.FullName),
            false, false, -1, false);
    }

    /// <summary>
    /// The title shows a whole percentage, truncated: progress 0.429 gives 42. The overlay picks up
    /// the new title on the next timer tick.
    /// </summary>
    private void OnSearchProgress(object sender, SearchProgressEventArgs e) {
        searchProgress = e.Progress;
        currentBoard.Title = string.Format(StringDecryptor.DecryptString(-949651727),
            (int)(e.Progress * 100));
    }

    /// <summary>
    /// Each tick redraws whatever board is current; DrawOverlay returns early once that board is
    /// unmapped or the control is being disposed.
    /// </summary>
    private void CreateSearchTimer() {
        searchTimer = new System.Timers.Timer();
        searchTimer.Interval = refreshInterval;
        searchTimer.Elapsed +=
            (object sender, System.Timers.ElapsedEventArgs e) => {
                DrawOverlay(currentBoard, OverlayKind.Search);
            };
    }

    private void SetSearchTitle(string title) {
        currentBoard.Title = title;
        DrawOverlay(currentBoard, OverlayKind.Search);
    }

    /// <summary>
    /// Truncates toward zero: 512 × 0.95703125 gives exactly 490, and 512 × 0.04 = 20.48 gives 20.
    /// </summary>
    private int ScaleValue(int value, float factor) {
        return (int)((float)value * factor);
    }

    private Point ScalePoint(Size size, PointF factor) {
        return new Point(
            ScaleValue(size.Width, factor.X),
            ScaleValue(size.Height, factor.Y)
            );
    }

    private Size ScaleSize(Size size, PointF factor) {
        return new Size(
            ScaleValue(size.Width, factor.X),
            ScaleValue(size.Height, factor.Y)
            );
    }

    /// <summary>
    /// Turns fractions of canvasSize into pixels; RelativePoint(0.0390625f, 0.01953125f) on 512 by
    /// 512 gives (20, 10).
    /// </summary>
    private Point RelativePoint(float x, float y) {
        return ScalePoint(canvasSize, new PointF(x, y));
    }

    /// <summary>
    /// RelativeSize(0.0625f, 0.0625f) on 512 by 512 gives 32 by 32.
    /// </summary>
    private Size RelativeSize(float width, float height) {
        return ScaleSize(canvasSize, new PointF(width, height));
    }

    /// <summary>
    /// Tests are made in the order folder, album, search, so that order decides for a board with
    /// mixed keys; unmapped boards fall through to Other, and DrawOverlay then skips them.
    /// </summary>
    private void RefreshOverlay(Board board) {
        if (IsFolderBoard(board)) {
            DrawOverlay(board, OverlayKind.Folder);
            return;
        }
        if (IsAlbumBoard(board)) {
            DrawOverlay(board, OverlayKind.Album);
            return;
        }
        if (IsSearchBoard(board)) {
            DrawOverlay(board, OverlayKind.Search);
            return;
        }
        DrawOverlay(board, OverlayKind.Other);
    }

    /// <summary>
    /// Skips drawing while disposing or for unmapped boards. Builds title, subtitle and info texts
    /// in canvas-relative boxes and renders them into a strip whose height is the canvas height
    /// times ThumbsArea.Top, so Top 0.15 on 512 gives 76 pixels. It then adds the kind icon and any
    /// search bar and hands the bitmap to the board.
    /// </summary>
    private void DrawOverlay(Board board, OverlayKind kind) {
        if (IsDisposing() || IsDisposed()) {
            return;
        }

        if (!boardMap.ContainsBoard(board)) {
            return;
        }

        Fontexer fontexer = new Fontexer();
        int firstIndex = 0, lastIndex = 0, levelCount = 0;
        string title, subtitle;

        #region Creating texts to draw

        GetLevelRange(board, out firstIndex, out lastIndex, out levelCount);
        GetBoardTexts(board, out title, out subtitle);

        fontexer.Texts.Add(new Fontexer.TextProperties(title, titleFont, titleColor,
            new RectangleF(RelativePoint(0.0390625f, 0.01953125f),
                RelativeSize(0.95703125f, 0.068359375f)), titleFormat));
        // The subtitle starts at x 60 on a 512 canvas, indented past the icon drawn at x 25 with a
        // width of 32.
        fontexer.Texts.Add(new Fontexer.TextProperties(subtitle, infoFont, subtitleColor,
            new RectangleF(RelativePoint(0.1171875f, 0.07421875f),
                RelativeSize(0.8496094f, 0.038f))));

        string info = string.Empty;
        // Levels are shown one-based: count 30 on level 0 of 3 levels displays 1 of 3.
        if (board.Thumbnails.Count != 0) {
            info = string.Format(StringDecryptor.DecryptString(-949651735),
                board.Thumbnails.Count, board.ThumbnailsLevel + 1,
                board.MaxThumbnailsLevel + 1);
        } else {
            info = string.Format(StringDecryptor.DecryptString(-949651766));
        }
        fontexer.Texts.Add(new Fontexer.TextProperties(info, infoFont, infoColor,
            new RectangleF(RelativePoint(0.1171875f, 0.1015625f),
                RelativeSize(0.9765625f, 0.0390625f))));

        #endregion

        // Width is the full canvas; height covers only the area above the thumbnails.
        Size imageSize = new Size(GetCanvasSize().Width,
            (int)(GetCanvasSize().Height * board.ThumbsArea.Top));
        Bitmap image = fontexer.GetTextImage(imageSize);

        using (Graphics graphics = Graphics.FromImage(image)) {
            Bitmap icon = GetOverlayIcon(kind);
            graphics.DrawImage(icon, new Rectangle(
                RelativePoint(0.048828125f, 0.078125f),
                RelativeSize(0.0625f, 0.0625f)
                ));
            DrawSearchProgress(graphics, board, kind);
        }
        // UpdateTextTexture must take what it needs from TextImage before the bitmap is disposed
        // on the next line.
        board.TextImage = image;
        board.UpdateTextTexture();
        fontexer = null; image.Dispose(); image = null;
    }

    /// <summary>
    /// Any kind other than Folder, Album or Search, including Other, gets OtherBoardOverlay.
    /// </summary>
    private Bitmap GetOverlayIcon(OverlayKind kind) {
        switch (kind) {
            case OverlayKind.Folder:
                return ButtonIcons.FolderOverlay();
            case OverlayKind.Album:
                return ButtonIcons.AlbumOverlay();
            case OverlayKind.Search:
                return ButtonIcons.SearchOverlay();
            default:
                break;
        }
        return ButtonIcons.OtherBoardOverlay();
    }

    /// <summary>
    /// On a 512 canvas the frame sits at (256, 17) and is 204 by 20; at progress 0.5 the filled bar
    /// is 102 pixels wide.
    /// </summary>
    private void DrawSearchProgress(Graphics graphics, Board board, OverlayKind kind) {
        if (kind != OverlayKind.Search) {
            return;
        }
        if (searchProgress < 1 &&
            searchProgress > 0) {
            Rectangle frame = new Rectangle(
                RelativePoint(0.5f, 0.035f),
                RelativeSize(0.4f, 0.04f));
            Rectangle bar = new Rectangle(frame.Location,
                new Size((int)(frame.Width * searchProgress), frame.Height));

            graphics.FillRectangle(new SolidBrush(
                Color.FromArgb(50, Color.White)), bar);
            graphics.DrawRectangle(new Pen(
                Color.FromArgb(100, Color.White), 3), frame);
        }
    }

    /// <summary>
    /// Folder boards take their texts from the stored path and album boards from the album, not
    /// from board.Title; every other board, including searches with their percentage title, uses
    /// the board's own texts.
    /// </summary>
    private void GetBoardTexts(Board board, out string title, out string subtitle) {
        if (IsFolderBoard(board)) {
            DirectoryInfo directory = new DirectoryInfo(GetFolderPath(board));
            title = directory.Name;
            subtitle = directory.FullName;
            return;
        }
        if (IsAlbumBoard(board)) {
            Album album = GetAlbum(board);
            title = album.Title;
            subtitle = album.Description;
            return;
        }
        title = board.Title;
        subtitle = board.Subtitle;
    }

    /// <summary>
    /// levelCount is thumbnails per level, and the indices are one-based. With a 4 by 3 grid on
    /// level 2 of a 30-thumbnail board, first is 25, last is 36, clipped to 30, and levelCount
    /// becomes 30 − 24 = 6.
    /// </summary>
    private void GetLevelRange(Board board, out int firstIndex, out int lastIndex,
        out int levelCount) {
        levelCount = board.Columns * board.Rows;
        firstIndex = board.ThumbnailsLevel * levelCount + 1;
        lastIndex = (board.ThumbnailsLevel + 1) * levelCount;
        if (lastIndex > board.Thumbnails.Count) {
            lastIndex = board.Thumbnails.Count;
            levelCount = lastIndex - (levelCount * board.ThumbnailsLevel);
        }
    }

    /// <summary>
    /// isDisposing is set before the fonts are released, so a timer tick on another thread skips
    /// drawing instead of using them.
    /// </summary>
    protected override void Dispose(bool disposing) {
        isDisposing = true;
        Memory.DisposeObject(titleFont);
        Memory.DisposeObject(infoFont);
        Memory.DisposeObject(titleFormat);
        Memory.DisposeObject(infoFormat);
        base.Dispose(disposing);
        isDisposed = true; isDisposing = false;
    }

    /// <summary>
    /// A count change is redrawn later through updateList, while a level change below is redrawn at
    /// once.
    /// </summary>
    protected internal override void OnThumbnailsCountChanged(
        object sender, BoardEventArgs e) {
        base.OnThumbnailsCountChanged(sender, e);
        updateList.Add(e.Board);
    }

    protected internal override void OnThumbnailsLevelChanged(object sender,
        BoardEventArgs e) {
        base.OnThumbnailsLevelChanged(sender, e);
        RefreshOverlay(e.Board);
    }

    protected internal override void OnThumbnailsInLevelCountChanged(
        object sender, BoardEventArgs e) {
        base.OnThumbnailsInLevelCountChanged(sender, e);
        updateList.Add(e.Board);
    }

    /// <summary>
    /// Dragging wins over lassoing, and both win over the hover cursor.
    /// </summary>
    public void UpdateCursor() {
        if (IsDragging) {
            UpdateDragCursor();
            return;
        }
        if (IsLassoing) {
            Cursor = CustomCursors.Cross;
            return;
        }
        UpdateHoverCursor();
    }

    /// <summary>
    /// Camera mode comes first; the Shift test needs Shift alone, so Shift with Ctrl falls through
    /// to the board or thumbnail cursor.
    /// </summary>
    private void UpdateHoverCursor() {
        if (CameraControlMode == true) {
            Cursor = CustomCursors.CameraOffset;
            return;
        }
        if (CurrentHoverItem != null) {
            bool shiftPressed = ModifierKeys == Keys.Shift;
            if (shiftPressed == true) {
                Cursor = CustomCursors.RotateThumbnailsLevel;
                return;
            }
            if (CurrentHoverItem is Board) {
                Cursor = CustomCursors.OnBoard;
                return;
            }
            Cursor = CustomCursors.OnThumbnail;
            return;
        }
        Cursor = CustomCursors.Default;
    }

    /// <summary>
    /// The target is the hovered board or the board of the hovered thumbnail. Folder boards show
    /// copy or move according to CopyMode, album boards show add, and other boards, such as
    /// searches, show can't-move.
    /// </summary>
    private void UpdateDragCursor() {
        if (CurrentHoverItem == null) {
            Cursor = CustomCursors.CantMove;
            return;
        }
        Board target = null;
        if (CurrentHoverItem is Board) {
            target = CurrentHoverItem as Board;
        } else {
            Thumbnail thumbnail = CurrentHoverItem as Thumbnail;
            target = thumbnail.Board;
        }
        if (IsFolderBoard(target)) {
            Cursor = CopyMode ?
                CustomCursors.CopyToDirectory :
                CustomCursors.MoveToDirectory;
        } else if (IsAlbumBoard(target)) {
            Cursor = CustomCursors.AddToAlbum;
        } else {
            Cursor = CustomCursors.CantMove;
        }
    }

    /// <summary>
    /// The form's cancel event only sets transferCancelled; the transfer loops check it before each
    /// item.
    /// </summary>
    private void CreateProgressForm() {
        progressForm = new ProgressForm();
        progressForm.AddCancelled(OnTransferCancelled);
        progressFormCreated = true;
    }

    /// <summary>
    /// Index stays -1 when items are dropped on the board rather than on a thumbnail.
    /// </summary>
    protected override void OnThumbnailsDropped(
        object sender, ThumbnailsDropEventArgs e) {
        base.OnThumbnailsDropped(sender, e);
        int index = -1;
        if (e.DestinationThumbnail != null) {
            index = e.DestinationThumbnail.Index;
        }
        DragOperation operation = new DragOperation(e.DraggedItems, e.DestinationBoard,
            index, CopyMode);
        PerformDrop(operation);
    }

    /// <summary>
    /// Suspends the folder watcher and album syncing for the whole drop, including the modal
    /// transfer dialog, and restores both in finally. A move within one board is a reorder;
    /// otherwise the destination type chooses a folder or album transfer, and any other destination
    /// does nothing.
    /// </summary>
    private void PerformDrop(DragOperation operation) {
        ImageBrowserPanel.isWatcherSuspended = true;
        syncSuppressed = true;
        try {
            if (progressFormCreated == false) {
                CreateProgressForm();
            }
            if (operation.GetDestinationBoard() == null) {
                return;
            }
            Board sourceBoard = GetCommonBoard(operation.GetDraggedItems());
            if (operation.IsCopy() == false &&
                sourceBoard != null &&
                sourceBoard == operation.GetDestinationBoard()) {
                ReorderOnBoard(operation);
            } else {
                if (IsFolderBoard(operation.GetDestinationBoard())) {
                    TransferToFolder(operation);
                } else if (IsAlbumBoard(operation.GetDestinationBoard())) {
                    TransferToAlbum(operation);
                }
            }
        } finally {
            ImageBrowserPanel.isWatcherSuspended = false;
            syncSuppressed = false;
        }
    }

    /// <summary>
    /// Repositioning is paused so the board lays out once, with animation, after all items have
    /// moved.
    /// </summary>
    private void ReorderOnBoard(DragOperation operation) {
        operation.GetDestinationBoard().Thumbnails.SuspendReposition();
        if (IsFolderBoard(operation.GetDestinationBoard())) {
            ReorderInFolder(operation);
        } else if (IsAlbumBoard(operation.GetDestinationBoard())) {
            ReorderInAlbum(operation);
        }
        operation.GetDestinationBoard().Thumbnails.ResumeReposition(true);
    }

    /// <summary>
    /// A drop on empty board space (index -1) changes nothing. Only thumbnail order changes; the
    /// files on disk are not touched.
    /// </summary>
    private void ReorderInFolder(DragOperation operation) {
        if (operation.GetDestinationIndex() == -1) {
            return;
        }
        GetFolderPath(operation.GetDestinationBoard());
        int count = operation.GetDraggedItems().Count;
        for (int i = 0; i < count; i++) {
            Thumbnail thumbnail = operation.GetDraggedItems()[i];
            thumbnail.MoveToBoard(operation.GetDestinationBoard(), operation.GetDestinationIndex());
        }
    }

    /// <summary>
    /// The path is removed and then inserted at the target index in the album list, and the
    /// thumbnail is moved to match; sync is suppressed around each step so the album's own events
    /// do not change the board a second time.
    /// </summary>
    private void ReorderInAlbum(DragOperation operation) {
        if (operation.GetDestinationIndex() == -1) {
            return;
        }
        Album album = GetAlbum(operation.GetDestinationBoard());
        int count = operation.GetDraggedItems().Count;
        for (int i = 0; i < count; i++) {
            Thumbnail thumbnail = operation.GetDraggedItems()[i];
            string path = thumbnail.Info.FullName;
            BeginSuppressSync();
            album.Images.IndexOf(path);
            album.Images.Remove(path);
            album.Images.Insert(operation.GetDestinationIndex(), path);
            thumbnail.MoveToBoard(operation.GetDestinationBoard(), operation.GetDestinationIndex());
            EndSuppressSync();
        }
    }

    /// <summary>
    /// After confirmation, a worker copies or moves each file while the UI thread shows the
    /// progress dialog modally and then joins the worker. Copies can ask about overwriting; moves
    /// run only when the target name is free.
    /// </summary>
    private void TransferToFolder(DragOperation operation) {
        string destinationPath = GetFolderPath(operation.GetDestinationBoard());
        Thumbnail first = operation.GetDraggedItems()[0];
        string itemsText = operation.GetDraggedItems().Count == 1 ? first.Info.Name
            : operation.GetDraggedItems().Count + StringDecryptor.DecryptString(-949651786);
        operation.SetTitle(operation.IsCopy() ? StringDecryptor.DecryptString(-949651823)
            : StringDecryptor.DecryptString(-949651804));
        operation.SetLabel(operation.IsCopy() ? StringDecryptor.DecryptString(-949651831)
            : StringDecryptor.DecryptString(-949651814));
        if (ConfirmTransfer(operation.GetTitle(), itemsText, destinationPath) == false) {
            return;
        }
        transferThread = new Thread(
            (object parameter) => {
                // The worker starts before ShowDialog, so it waits until the form exists before it
                // sets status or closes it.
                while (!progressForm.Created) {
                    Thread.Sleep(10);
                }
                DragOperation transfer = parameter as DragOperation;
                BeginTransfer(transfer);
                string folderPath = GetFolderPath(transfer.GetDestinationBoard());
                DirectoryInfo folder = new DirectoryInfo(folderPath);
                int processed = 0;
                bool overwrite = false, rememberChoice = false;
                bool showNotice = true;
                foreach (Thumbnail thumbnail in transfer.GetDraggedItems()) {
                    if (transferCancelled == true) {
                        break;
                    }
                    FileInfo target = new FileInfo(
                        Path.Combine(folder.FullName, thumbnail.Info.Name));

                    // Skips an item whose target is the same file, such as copying into the folder
                    // it already lives in.
                    if (thumbnail.Info.FullName == target.FullName) {
                        continue;
                    }

                    progressForm.SetStatus(string.Format(
                        StringDecryptor.DecryptString(-949651679), transfer.GetLabel(),
                        thumbnail.Info.Name, folder.FullName));
                    if (transfer.IsCopy()) {
                        // After a Yes-to-all or No-to-all answer, rememberChoice keeps the last
                        // overwrite decision for the rest of the items without asking again.
                        if (target.Exists == true &&
                            rememberChoice == false) {
                            AskOverwrite(target, out overwrite, out rememberChoice);
                        }
                        if (target.Exists == true &&
                            overwrite == false) {
                            continue;
                        }
                        // Whether the target existed is recorded before File.Copy creates it. A
                        // new file gets a thumbnail copy on the destination board; an overwritten
                        // file instead makes other thumbnails of that path drop their textures.
                        bool targetExisted = target.Exists;
                        try {
                            File.Copy(thumbnail.Info.FullName,
                                target.FullName, true);
                            if (!targetExisted) {
                                Thumbnail copy =
                                    thumbnail.CopyToBoard(transfer.GetDestinationBoard(),
                                    transfer.GetDestinationIndex());
                                copy.Info = new FileInfo(
                                    target.FullName);
                            } else {
                                List<Thumbnail> existing = Thumbnail.AllThumbnails
                                    .GetThumbnail(target.FullName);
                                foreach (Thumbnail other in existing) {
                                    if (other != thumbnail) {
                                        other.RemoveTexture();
                                    }
                                }
                            }
                        } catch (Exception ex) {
                            ShowTransferError(ex, thumbnail.Info.FullName);
                        }
                    } else if (target.Exists == false) {
                        try {
                            File.Move(thumbnail.Info.FullName, target.FullName);
                            thumbnail.MoveToBoard(transfer.GetDestinationBoard(),
                                transfer.GetDestinationIndex());
                            // Read after MoveToBoard but before Info is replaced, so this still
                            // holds the source path.
                            string oldPath = thumbnail.Info.FullName;
                            thumbnail.Info = new FileInfo(target.FullName);
                            // Thumbnails still pointing at the old path are removed from their
                            // collections and disposed, and the path is removed from any album
                            // that held it. The index steps back after each removal.
                            List<Thumbnail> stale =
                                Thumbnail.AllThumbnails.GetThumbnail(oldPath);
                            if (stale != null) {
                                for (int i = 0; i < stale.Count; i++) {
                                    Thumbnail staleThumbnail = stale[i];
                                    if (IsAlbumBoard(staleThumbnail.Board)) {
                                        Album album = GetAlbum(staleThumbnail.Board);
                                        if (album.Images.Contains(oldPath)) {
                                            album.Images.Remove(oldPath);
                                        }
                                    }
                                    if (staleThumbnail.ThumbnailCollection.Contains(staleThumbnail)) {
                                        staleThumbnail.ThumbnailCollection.Remove(staleThumbnail);
                                        staleThumbnail.Dispose();
                                        i--;
                                    }
                                }
                            }
                        } catch (Exception ex) {
                            ShowTransferError(ex, thumbnail.Info.FullName);
                        }
                    } else if (showNotice) {
                        ShowAlreadyPresentNotice(thumbnail.Info.Name, target.DirectoryName,
                            out showNotice);
                    }
                    // Example: after 3 of 8 items, progress is 3 / 8 = 0.375.
                    processed++;
                    progressForm.SetProgress((float)processed /
                        (float)transfer.GetDraggedItems().Count);
                }
                // Closing the form ends ShowDialog on the UI thread, which then joins this worker.
                EndTransfer(transfer);
            });
        transferThread.Start(operation);
        // The caption is set after Start; the worker does not begin until ShowDialog has created
        // the form.
        progressForm.Text = string.Format(StringDecryptor.DecryptString(-949651593),
            operation.GetLabel(), itemsText,
            StringDecryptor.DecryptString(-949651602) + destinationPath +
            StringDecryptor.DecryptString(-949651602));
        progressForm.ShowDialog(this);
        transferThread.Join();
    }

    /// <summary>
    /// Adds paths to the destination album on a worker thread. Items already on the destination
    /// board are skipped but still counted. Paths already in the album produce a notice. A move
    /// from another album removes the path there; copies, and items coming from folder or search
    /// boards, leave their source untouched.
    /// </summary>
    private void TransferToAlbum(DragOperation operation) {
        Album destinationAlbum = GetAlbum(operation.GetDestinationBoard());
        Thumbnail first = operation.GetDraggedItems()[0];
        string itemsText = operation.GetDraggedItems().Count == 1 ? first.Info.Name
            : operation.GetDraggedItems().Count + StringDecryptor.DecryptString(-949651786);
        operation.SetTitle(StringDecryptor.DecryptString(-949672291));
        operation.SetLabel(StringDecryptor.DecryptString(-949651626));
        if (ConfirmTransfer(operation.GetTitle(), itemsText, destinationAlbum.Title) == false) {
            return;
        }
        transferThread = new Thread(
            (object parameter) => {
                while (!progressForm.Created) {
                    Thread.Sleep(10);
                }
                DragOperation transfer = parameter as DragOperation;
                BeginTransfer(transfer);
                Album album = GetAlbum(transfer.GetDestinationBoard());
                bool showNotice = true;
                int processed = 0;
                foreach (Thumbnail thumbnail in transfer.GetDraggedItems()) {
                    if (transferCancelled == true) {
                        break;
                    }
                    if (thumbnail.Board != transfer.GetDestinationBoard()) {
                        progressForm.SetStatus(string.Format(
                            StringDecryptor.DecryptString(-949651679), transfer.GetLabel(),
                            thumbnail.Info.Name, album.Title));
                        if (!album.Images.Contains(thumbnail.Info.FullName)) {
                            if (!transfer.IsCopy() && IsAlbumBoard(thumbnail.Board)) {
                                Album sourceAlbum = GetAlbum(thumbnail.Board);
                                // Sync is suppressed so the two album list changes do not also add
                                // or remove thumbnails through the album event handlers.
                                BeginSuppressSync();
                                album.Images.Add(thumbnail.Info.FullName);
                                sourceAlbum.Images.Remove(thumbnail.Info.FullName);
                                thumbnail.MoveToBoard(transfer.GetDestinationBoard(),
                                    transfer.GetDestinationIndex());
                                EndSuppressSync();
                            } else {
                                album.Images.Add(thumbnail.Info.FullName);
                                thumbnail.CopyToBoard(transfer.GetDestinationBoard(),
                                    transfer.GetDestinationIndex());
                            }
                        } else if (showNotice) {
                            ShowAlreadyPresentNotice(thumbnail.Info.Name, album.Title,
                                out showNotice);
                        }
                    }
                    processed++;
                    progressForm.SetProgress((float)processed /
                        (float)transfer.GetDraggedItems().Count);
                }
                EndTransfer(transfer);

            });
        transferThread.Start(operation);
        progressForm.Text = string.Format(
            StringDecryptor.DecryptString(-949651643), itemsText, destinationAlbum.Title);
        progressForm.ShowDialog(this);
        transferThread.Join();
    }

    /// <summary>
    /// Paired with EndTransfer; repositioning stays paused for the whole transfer.
    /// </summary>
    private void BeginTransfer(DragOperation operation) {
        operation.GetDestinationBoard().Thumbnails.SuspendReposition();
    }

    /// <summary>
    /// The form is closed through InvokeManager because this runs on the worker thread; the cancel
    /// flag is cleared so the next transfer starts uncancelled.
    /// </summary>
    private void EndTransfer(DragOperation operation) {
        operation.GetDestinationBoard().Thumbnails.ResumeReposition(true);
        InvokeManager.CloseForm(progressForm);
        transferCancelled = false;
    }

    private void OnTransferCancelled(object sender, EventArgs e) {
        transferCancelled = true;
    }


    /// <summary>
    /// With the confirmation setting off, this returns true without asking. A Yes-to-all or
    /// No-to-all answer turns the setting off for later transfers; only Yes and Yes-to-all allow
    /// this one.
    /// </summary>
    private bool ConfirmTransfer(string title, string items, string destination) {
        if (!ImageBrowserPanel.folderSettings.GetBoolSetting62()) {
            return true;
        }
        string message = string.Format(
            StringDecryptor.DecryptString(-949651690), title, items, destination);

        DialogResultType result = MsgBox.Show(
            message, title,
            MessageBoxButtons.YesNo,
            StringDecryptor.DecryptString(-949651698), false,
            ImageBrowserPanel.folderSettings.GetBoolSetting62(), null,
            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, this);
        if (result == DialogResultType.YesToAll ||
            result == DialogResultType.NoToAll) {
            ImageBrowserPanel.folderSettings.SetBoolSetting62(false);
        }
        return result == DialogResultType.Yes ||
            result == DialogResultType.YesToAll;
    }

    /// <summary>
    /// Both outputs start false, so any result not listed, such as closing the box, means do not
    /// overwrite and ask again next time.
    /// </summary>
    private void AskOverwrite(FileInfo file, out bool overwrite, out bool rememberChoice) {
        overwrite = false; rememberChoice = false;
        DialogResultType result = MsgBox.Show(
            string.Format(StringDecryptor.DecryptString(-949651479), file.Name,
            file.Directory.FullName),
            StringDecryptor.DecryptString(-949651581),
            MessageBoxButtons.YesNo, StringDecryptor.DecryptString(-949652365), false, true,
            null, MessageBoxIcon.Question,
            MessageBoxDefaultButton.Button1,
            this);
        switch (result) {
            case DialogResultType.Yes:
                overwrite = true;
                break;
            case DialogResultType.YesToAll:
                overwrite = true;
                rememberChoice = true;
                break;
            case DialogResultType.No:
                overwrite = false;
                break;
            case DialogResultType.NoToAll:
                overwrite = false;
                rememberChoice = true;
                break;
            default:
                break;
        }
        return;
    }

    private void ShowTransferError(Exception exception,
        string path) {
        MsgBox.Show(
            string.Format(
                StringDecryptor.DecryptString(-949652377), path, exception.Message),
            StringDecryptor.DecryptString(-949666950),
            MessageBoxButtons.OK,
            MessageBoxIcon.Hand,
            this);
    }

    /// <summary>
    /// showAgain becomes false only when the disable answer is chosen; the caller then skips
    /// notices for the rest of the transfer.
    /// </summary>
    private void ShowAlreadyPresentNotice(string name, string destination, out bool showAgain) {
        showAgain = MsgBox.Show(
            string.Format(StringDecryptor.DecryptString(-949652445), name, destination),
            StringDecryptor.DecryptString(-949652476),
            MessageBoxButtons.OK,
            StringDecryptor.DecryptString(-949652234),
            false, true, null,
            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
            this) != OkAndDisableResult;
    }

    /// <summary>
    /// Returns null for an empty collection or for items from more than one board; for example, two
    /// thumbnails from A and one from B give null, which sends the drop down the transfer path
    /// instead of reordering.
    /// </summary>
    private Board GetCommonBoard(ReferencedThumbnailCollection thumbnails) {
        Board board = null;
        foreach (Thumbnail thumbnail in thumbnails) {
            if (board != null &&
                board != thumbnail.Board) {
                return null;
            }
            board = thumbnail.Board;
        }
        return board;
    }


    private void CreateUpdateList() {
        updateList = new OnIdleUpdateList<Board>();
        updateList.Update += OnIdleUpdate;
    }

    /// <summary>
    /// Redraws each queued board through RefreshOverlay, so each one gets the overlay for its
    /// current type.
    /// </summary>
    private void OnIdleUpdate(object sender, EventArgs e) {
        foreach (Board board in updateList) {
            RefreshOverlay(board);
        }
    }

    /// <summary>
    /// The cursor is updated before the base handles movement, and after it for button presses, so
    /// presses show the state the base has just set.
    /// </summary>
    protected override void OnMouseMove(object sender, ItemEventArgs e) {
        UpdateCursor();
        base.OnMouseMove(sender, e);
    }

    protected override void OnMouseUp(object sender, ItemEventArgs e) {
        base.OnMouseUp(sender, e);
        UpdateCursor();
    }

    protected override void OnMouseDown(object sender, ItemEventArgs e) {
        base.OnMouseDown(sender, e);
        UpdateCursor();
    }

    public void OpenSessionPaths(string[] items) {
        OpenSessionItems(items, null);
    }

    /// <summary>
    /// Items are flat pairs of kind tag and value, and an odd length makes items[i + 1] throw.
    /// Folder entries that no longer exist are skipped. Album entries are indices into albums and
    /// are ignored when albums is null or the index is out of range. Both open in the background.
    /// </summary>
    public void OpenSessionItems(string[] items, AlbumsList albums) {
        if (items == null) {
            return;
        }
        for (int i = 0; i < items.Length; i += 2) {
            string kind = items[i];
            string value = items[i + 1];
            if (kind == StringDecryptor.DecryptString(-949621660)) {
                if (Directory.Exists(value) == false) {
                    continue;
                }
                OpenFolder(value);
            } else if (kind == StringDecryptor.DecryptString(-949646479)) {
                if (albums != null) {
                    int index = -1;
                    int.TryParse(value, out index);
                    if (index != -1 &&
                        index < albums.Count) {
                        Album album = albums[index];
                        if (album != null) {
                            OpenAlbum(album);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes the same pair format OpenSessionItems reads, in Boards order; search boards, and
    /// boards still loading outside Boards, are left out. Albums are saved by Index.
    /// </summary>
    public string[] GetSessionState() {
        List<string> items = new List<string>();
        foreach (Board board in Boards) {
            if (IsFolderBoard(board)) {
                items.Add(StringDecryptor.DecryptString(-949621660));
                items.Add(GetFolderPath(board));
            } else if (IsAlbumBoard(board)) {
                items.Add(StringDecryptor.DecryptString(-949646479));
                items.Add(GetAlbum(board).Index.ToString());
            }
        }
        string[] result = new string[items.Count];
        items.CopyTo(result);
        return result;
    }

    /// <summary>
    /// Only folder boards already in Boards are included, in their board order.
    /// </summary>
    public string[] GetFolderPaths() {
        List<string> paths = new List<string>();
        foreach (Board board in Boards) {
            if (IsFolderBoard(board)) {
                paths.Add(GetFolderPath(board));
            }
        }
        string[] result = new string[paths.Count];
        paths.CopyTo(result);
        return result;
    }

    /// <summary>
    /// Lock-free add: combine with the value read, swap it in only if the field still holds that
    /// value, and retry if another thread changed it in between.
    /// </summary>
    public void AddWorkStartedHandler(EventHandler handler) {
        EventHandler current, previous;
        current = workStarted;
        do {
            previous = current;
            EventHandler combined = (EventHandler)
                Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.
                CompareExchange(ref workStarted, combined, previous);
        } while (current != previous);
    }

    /// <summary>
    /// Same retry loop as the add, using Delegate.Remove.
    /// </summary>
    public void RemoveWorkStartedHandler(EventHandler handler) {
        EventHandler current, previous;
        current = workStarted;
        do {
            previous = current;
            EventHandler combined = (EventHandler)
                Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.
                CompareExchange(ref workStarted, combined, previous);
        } while (current != previous);
    }

    public void AddProgressChangedHandler(ProgressEventHandler handler) {
        ProgressEventHandler current, previous;
        current = progressChanged;
        do {
            previous = current;
            ProgressEventHandler combined = (ProgressEventHandler)
                Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.
                CompareExchange(ref progressChanged, combined, previous);
        } while (current != previous);
    }

    public void RemoveProgressChangedHandler(ProgressEventHandler handler) {
        ProgressEventHandler current, previous;
        current = progressChanged;
        do {
            previous = current;
            ProgressEventHandler combined = (ProgressEventHandler)
                Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.
                CompareExchange(ref progressChanged, combined, previous);
        } while (current != previous);
    }

    public void AddWorkCompletedHandler(EventHandler handler) {
        EventHandler current, previous;
        current = workCompleted;
        do {
            previous = current;
            EventHandler combined = (EventHandler)
                Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.
                CompareExchange(ref workCompleted, combined, previous);
        } while (current != previous);
    }

    public void RemoveWorkCompletedHandler(EventHandler handler) {
        EventHandler current, previous;
        current = workCompleted;
        do {
            previous = current;
            EventHandler combined = (EventHandler)
                Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.
                CompareExchange(ref workCompleted, combined, previous);
        } while (current != previous);
    }

    public void AddSelectionChangedHandler(EventHandler handler) {
        EventHandler current, previous;
        current = selectionChanged;
        do {
            previous = current;
            EventHandler combined = (EventHandler)
                Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.
                CompareExchange(ref selectionChanged, combined, previous);
        } while (current != previous);
    }

    public void RemoveSelectionChangedHandler(EventHandler handler) {
        EventHandler current, previous;
        current = selectionChanged;
        do {
            previous = current;
            EventHandler combined = (EventHandler)
                Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.
                CompareExchange(ref selectionChanged, combined, previous);
        } while (current != previous);
    }

    /// <summary>
    /// Always passes this control as sender, ignoring the sender argument.
    /// </summary>
    private void OnWorkStarted(object sender, EventArgs e) {
        if (workStarted != null) {
            workStarted(this, e);
        }
    }

    private void OnProgressChanged(object sender, ProgressEventArgs e) {
        if (progressChanged != null) {
            progressChanged(this, e);
        }
    }

    private void OnWorkCompleted(object sender, EventArgs e) {
        if (workCompleted != null) {
            workCompleted(this, e);
        }
    }

    private void OnSelectionChanged(object sender, EventArgs e) {
        if (selectionChanged != null) {
            selectionChanged(this, e);
        }
    }

    public bool GetIsCopyOperation() {
        return isCopyOperation;
    }

    public bool IsClipboardEmpty() {
        return clipboard.Count == 0;
    }

    /// <summary>
    /// Pastes with index -1, so the items go to the board's default position.
    /// </summary>
    public void DropOnBoard(Board board) {
        DropOnThumbnail(board, null);
    }

    /// <summary>
    /// Does nothing without a board or with an empty clipboard. Cut marks are cleared before the
    /// drop, and the clipboard is emptied afterwards even for a copy, so each stored selection can
    /// be pasted once.
    /// </summary>
    public void DropOnThumbnail(Board board, Thumbnail thumbnail) {
        if (board == null || clipboard.Count == 0) {
            return;
        }
        DragOperation operation = new DragOperation(clipboard, board,
            thumbnail == null ? -1 : thumbnail.Index, isCopyOperation);
        SetCutMarks(false);
        PerformDrop(operation);
        ClearSelection();
    }

    /// <summary>
    /// Resets without a notice so that only one selection-changed event is raised, at the end. It
    /// keeps a snapshot of the selected thumbnails and marks them as cut when moving.
    /// </summary>
    public void StoreSelection(bool copy) {
        ResetClipboard(false);
        isCopyOperation = copy;
        clipboard = new ReferencedThumbnailCollection(SelectedThumbnails);
        SetCutMarks(!copy);
        UpdateScene();
        OnSelectionChanged(this, EventArgs.Empty);
    }

    public void ClearSelection() {
        ResetClipboard(true);
    }

    /// <summary>
    /// Does nothing, and raises nothing, when already empty; otherwise it clears the cut marks and
    /// the items and returns to copy mode.
    /// </summary>
    private void ResetClipboard(bool notify) {
        if (clipboard.Count == 0) {
            return;
        }
        SetCutMarks(false);
        clipboard.Clear();
        isCopyOperation = true;

        UpdateScene();
        if (notify)
            OnSelectionChanged(this, EventArgs.Empty);
    }

    private void SetCutMarks(bool marked) {
        foreach (Thumbnail thumbnail in clipboard) {
            thumbnail.MarkCut = marked;
        }
    }

    /// <summary>
    /// i moves on only when the item is kept, because Remove shifts the next item into slot i.
    /// </summary>
    private void PurgeClipboard() {
        for (int i = 0; i < clipboard.Count;) {
            if (!Boards.Contains(clipboard[i].Board)) {
                Thumbnail thumbnail = clipboard[i];
                clipboard.Remove(ref thumbnail);
            } else {
                i++;
            }
        }
    }



    /// <summary>
    /// Null is ignored. On an album board only the album entry and thumbnail are removed; the file
    /// stays. Otherwise an existing file goes to the recycle bin and every thumbnail of that path,
    /// on any board, is removed; a file already gone changes nothing. The watcher and sync flags
    /// are restored at the end.
    /// </summary>
    public void DeleteThumbnail(Thumbnail thumbnail, bool ask) {
        if (thumbnail == null) {
            return;
        }
        ImageBrowserPanel.isWatcherSuspended = true;
        syncSuppressed = true;
        Board board = thumbnail.Board;
        string caption = IsAlbumBoard(board) ? StringDecryptor.DecryptString(-949635908)
            : StringDecryptor.DecryptString(-949679972);
        if (ask == false ||
            MsgBox.Show(
            string.Format(StringDecryptor.DecryptString(-949652272), caption, thumbnail.Info.Name),
            caption,
            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
            this) == DialogResultType.Yes) {
            if (IsAlbumBoard(board)) {
                Album album = GetAlbum(board);
                try {
                    album.Images.Remove(thumbnail.Info.FullName);
                    board.Thumbnails.Remove(thumbnail);
                    thumbnail.Dispose();
                } catch (Exception ex) {
                    ShowDeleteError(ex, thumbnail.Info.FullName);
                }
            } else {
                try {
                    string path = thumbnail.Info.FullName;
                    if (File.Exists(path)) {
                        RecycleBin.Send(path);
                        if (Thumbnail.AllThumbnails.ContainsPath(path)) {
                            List<Thumbnail> thumbnails =
                                Thumbnail.AllThumbnails.GetThumbnail(path);
                            if (thumbnails != null) {
                                for (int i = 0; i < thumbnails.Count; i++) {
                                    Thumbnail other = thumbnails[i];
                                    if (other.ThumbnailCollection.Contains(other)) {
                                        other.ThumbnailCollection.Remove(other);
                                        other.Dispose();
                                        i--;
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception ex) {
                    ShowDeleteError(ex, thumbnail.Info.FullName);
                }
            }
        }
        ImageBrowserPanel.isWatcherSuspended = false;
        syncSuppressed = false;
    }

    public void RequestDeleteThumbnail(Thumbnail thumbnail) {
        DeleteThumbnail(thumbnail, true);
    }

    /// <summary>
    /// Scans the boards: a search thumbnail clears both flags, a folder thumbnail clears
    /// allInAlbums, and any other clears allInFolders; the scan stops once both are false. Since
    /// the list is not empty, at least one flag is false, so the note is added exactly when
    /// allInAlbums is false, such as with one folder and one album thumbnail.
    /// </summary>
    public void DeleteThumbnails(ReferencedThumbnailCollection thumbnails) {
        if (thumbnails == null || thumbnails.Count == 0) {
            return;
        }
        bool allInAlbums = true;
        bool allInFolders = true;
        string note = string.Empty;
        string caption = string.Empty;
        foreach (Thumbnail thumbnail in thumbnails) {
            if (IsSearchBoard(thumbnail.Board)) {
                allInAlbums = false; allInFolders = false;
            } else if (IsFolderBoard(thumbnail.Board)) {
                allInAlbums = false;
            } else {
                allInFolders = false;
            }
            if (!allInAlbums && !allInFolders) {
                break;
            }
        }
        if (allInAlbums) {
            caption = StringDecryptor.DecryptString(-949635908);
        } else if (allInFolders) {
            caption = StringDecryptor.DecryptString(-949679972);
        } else {
            caption = StringDecryptor.DecryptString(-949652287);
        }
        if (!allInAlbums && !allInFolders || allInFolders) {
            note = StringDecryptor.DecryptString(-949652299);
        }
        if (MsgBox.Show(
            string.Format(
            StringDecryptor.DecryptString(-949652128), thumbnails.Count, note, caption),
            caption,
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question,
            this) == DialogResultType.Yes) {
            // Iterates over a copy because DeleteThumbnail removes thumbnails from collections
            // that the caller's list may share.
            ReferencedThumbnailCollection toDelete =
                new ReferencedThumbnailCollection(thumbnails);
            foreach (Thumbnail thumbnail in toDelete) {
                DeleteThumbnail(thumbnail, false);
            }
        }
    }

    private void ShowDeleteError(Exception exception, string path) {
        MsgBox.Show(
            string.Format(
                StringDecryptor.DecryptString(-949652131), path, exception.Message),
            StringDecryptor.DecryptString(-949666950),
            MessageBoxButtons.OK,
            MessageBoxIcon.Hand,
            this);
    }

    /// <summary>
    /// Not nested: a single EndSuppressSync clears the flag however many Begin calls came before.
    /// </summary>
    public void BeginSuppressSync() {
        syncSuppressed = true;
    }

    public void EndSuppressSync() {
        syncSuppressed = false;
    }

    /// <summary>
    /// Holds one drop or paste: the items, the destination board and index, and the copy flag. The
    /// transfer methods fill in title and label later.
    /// </summary>
    private sealed class DragOperation {

        private ReferencedThumbnailCollection
            draggedItems;

        private Board
            destinationBoard;

        private int
            destinationIndex;

        private bool
            isCopy;

        private string
            label = string.Empty,
            title = string.Empty;

        /// <summary>
        /// Copies the items into a new collection so that later changes to the clipboard or
        /// selection do not alter this operation; isCopy stays false with this constructor.
        /// </summary>
        public DragOperation(ReferencedThumbnailCollection items, Board destination, int index) {
            draggedItems = new ReferencedThumbnailCollection(items);
            destinationBoard = destination;
            destinationIndex = index;
        }

        public DragOperation(string title, string label, ReferencedThumbnailCollection items,
            Board destination, int index) : this(items, destination, index) {
            this.title = title;
            this.label = label;
        }

        public DragOperation(string title, string label, ReferencedThumbnailCollection items,
            Board destination, int index, bool copy) : this(title, label, items, destination, index) {
            isCopy = copy;
        }

        public DragOperation(ReferencedThumbnailCollection items, Board destination, int index,
            bool copy) : this(items, destination, index) {
            isCopy = copy;
        }

        public string GetLabel() {
            return label;
        }

        public void SetLabel(string value) {
            label = value;
        }

        public string GetTitle() {
            return title;
        }

        public void SetTitle(string value) {
            title = value;
        }

        public Board GetDestinationBoard() {
            return destinationBoard;
        }

        public ReferencedThumbnailCollection GetDraggedItems() {
            return draggedItems;
        }

        public int GetDestinationIndex() {
            return destinationIndex;
        }

        public bool IsCopy() {
            return isCopy;
        }
    }
}
