/*
 * The main application window hosts four tabs: editor, upload, tool and history. Each tab's
 * content panel is created lazily on first use, and the form relays file events, key presses and
 * drive notifications between those panels. The constructor optionally shows a splash screen,
 * builds the designer controls, loads shared settings and selects the startup tab. OnLoad then
 * starts the update check and drive detection, and OnShown handles the first-run folder reload and
 * the tips dialog. A user-initiated close asks for confirmation, lets the upload and tool panels
 * veto it, stops the update thread and then saves each created panel's state plus all shared
 * configuration.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using Dranefen.Global;
using Dranefen.Update;
using Dranefen.General;
using Dranefen.General.Web;
using Dranefen.GUI;
using Dranefen.GUI.Components;
using Dranefen.GUI.Dialogs;
using Dranefen.PluginServices;
using Dranefen.FlickrServices;
using Dranefen.BoxNetServices;
using Dranefen.Thumbnails;

/// <summary>
/// Hosted panels are constructed with this form as their IApplicationHost, so they can call back
/// into it for the other panels and for preferences.
/// </summary>
internal sealed class MainForm : SkinnedForm, IApplicationHost {
    /// <summary>
    /// One-shot flag: the first OnLoad clears it and activates the window if it lacks focus; later
    /// loads do nothing here.
    /// </summary>
    private bool m_AutoApplySkin = true;
    /// <summary>
    /// One-shot flag so the tips dialog is considered only on the first Shown event, and then only
    /// if the user has not switched tips off.
    /// </summary>
    private bool m_DisplayTipsOnNextLoad = true;
    /// <summary>
    /// Stays false until InitializeForm has applied the stored window metrics. Resizes raised while
    /// the layout is being built therefore never overwrite the saved width and height.
    /// </summary>
    private bool m_IsFirstLoadPreferences = false;
    /// <summary>
    /// Tab caption colours: UpdateActivePanel gives the selected tab m_ActiveTabFont and every
    /// other tab this grey.
    /// </summary>
    private Color m_DefaultTabFont = Color.FromArgb(100, 100, 100);
    private Color m_ActiveTabFont = Color.Black;

    private string m_ResourcesPath = string.Empty;

    /// <summary>
    /// Created in OnLoad. WndProc receives messages before then, so it forwards to the detector
    /// only once this is non-null.
    /// </summary>
    private DriveDetector m_HwndSrc;

    /// <summary>
    /// When set, this thread is aborted and joined during a user close before settings are saved.
    /// </summary>
    private Thread m_UpdatesCheckerThread;
    private Splash m_SplashForm;
    /// <summary>
    /// Startup tab and its argument are read once by InitializeForm; the argument reaches only the
    /// upload and tool panels.
    /// </summary>
    private ApplicationPanels m_StartupPanel;
    private string m_StartupParameter;

    /// <summary>
    /// The four content panels stay null until their tab is first selected, shown or requested
    /// through a Get method.
    /// </summary>
    private AutoDesignerPanel m_PhotosTool;
    private BasePreviewPanel m_UploadPhotosPanel;
    private ImageBrowserPanel m_EditorPanel;
    /// <summary>
    /// Ensures the editor panel is constructed at most once. If that attempt throws, m_EditorPanel
    /// stays null for the rest of the session.
    /// </summary>
    private bool m_EditorPanelLoadTried;
    private PhotoBrowserPanel m_HistoryPanel;
    /// <summary>
    /// The first child control of the selected hosted panel, refreshed by UpdateActivePanel.
    /// </summary>
    private BaseApplicationPanel m_ActivePanel;

    /// <summary>
    /// Last window state other than Minimized, saved on close so a minimized window is never stored
    /// as the startup state.
    /// </summary>
    private FormWindowState m_FormWindowState;

    private System.ComponentModel.IContainer components;
    private Dranefen.GUI.TabbedPanelsHost m_PhotosPanel;
    private Dranefen.GUI.HostedPanel m_PhotosHostedPanel;
    private Dranefen.GUI.HostedPanel m_UploadHostedPanel;
    private Dranefen.GUI.HostedPanel m_ToolHostedPanel;
    private Dranefen.GUI.HostedPanel m_HistoryHostedPanel;
    private Dranefen.GUI.Components.ToolTip m_Tooltip;
    private Dranefen.GUI.IconButton m_AddToolPanelButton;
    private Dranefen.GUI.IconButton m_HelpCenterButton;
    private System.Windows.Forms.ContextMenuStrip m_ContextMenuAddToolPanelButton;
    private System.Windows.Forms.ToolStripMenuItem m_menuOptionPreferences;
    private System.Windows.Forms.ToolStripMenuItem m_menuOptionUpdates;
    private System.Windows.Forms.ToolStripMenuItem m_menuOptionAbout;
    private System.Windows.Forms.ContextMenuStrip m_ContextMenuHelpCenterButton;
    private System.Windows.Forms.ToolStripMenuItem m_menuOptionCustomHelp;
    private System.Windows.Forms.ToolStripMenuItem m_menuOptionHelpOfTheDay;
    private System.Windows.Forms.ToolStripMenuItem m_menuOptionOpenHelp;
    private System.Windows.Forms.ToolStripMenuItem m_menuOptionMinimalExperience;
    private System.Windows.Forms.ToolStripMenuItem m_menuOptionHelpTutorials;
    private System.Windows.Forms.PictureBox m_LabelUpgradeLabel;
    private Dranefen.GUI.Controls.VisionsSharer m_VisionsSharer;

    public event EventHandler<ApplicationPanelEventArgs> ActivePanelChanged;

    /// <summary>
    /// The splash is shown before InitializeComponent so it is visible while controls are built.
    /// The startup fields must be assigned before InitializeHostedPanels, because that method
    /// reaches InitializeForm, which reads them.
    /// </summary>
    public MainForm(
        bool showSplashScreen,
        ApplicationPanels startupPanel,
        string startupParameter
    ) {
        if(showSplashScreen) {
            InitializeSplash();
        }

        m_StartupPanel = startupPanel;
        m_StartupParameter = startupParameter;

        InitializeComponent();
        InitializeHostedPanels();
    }

    public static string GetFullVersionText() {
        ReleaseStage releaseStage = UpdateUtils.StageFromString(MainApplication.ApplicationStage);
        return string.Format(
            "{0}{1}",
            Application.ProductVersion.ToString(),
            releaseStage != ReleaseStage.Final ? " " + releaseStage.ToString().ToLower() : string.Empty
        );
    }

    public static string GetMajorMinorVersionText() {
        ReleaseStage releaseStage = UpdateUtils.StageFromString(MainApplication.ApplicationStage);
        Version productVersion = new Version(Application.ProductVersion);
        return string.Format(
            "{0}.{1}{2}",
            productVersion.Major,
            productVersion.Minor,
            releaseStage != ReleaseStage.Final ? " " + releaseStage.ToString().ToLower() : string.Empty
        );
    }

    public BaseApplicationPanel ActivePanel {
        get {
            return m_ActivePanel;
        }
    }

    /// <summary>
    /// Creates the editor panel on demand. It can still return null, because InitEditorPanel
    /// swallows construction errors and never retries after a failure.
    /// </summary>
    public ImageBrowserPanel GetLocalPanel() {
        if(m_EditorPanel == null) {
            InitEditorPanel();
        }

        return m_EditorPanel;
    }

    /// <summary>
    /// Creates the upload panel on demand; the result is never null, since InitUploadPanel does not
    /// catch errors.
    /// </summary>
    public BasePreviewPanel GetFlickrPanel() {
        if(m_UploadPhotosPanel == null) {
            InitUploadPanel();
        }

        return m_UploadPhotosPanel;
    }

    /// <summary>
    /// Creates the history panel on demand, without a startup argument.
    /// </summary>
    public PhotoBrowserPanel GetImageBrowserPanel() {
        if(m_HistoryPanel == null) {
            InitHistoryPanel();
        }

        return m_HistoryPanel;
    }

    /// <summary>
    /// On the first run, folders are reloaded once the window is visible. Clearing FirstTime
    /// afterwards stops this step and the folder wizard in InitializeHostedPanels from running
    /// again. The null check covers a failed editor construction.
    /// </summary>
    protected override void OnShown(EventArgs e) {
        base.OnShown(e);

        if(MainApplication.Configuration.FirstTime) {
            if(GetLocalPanel() != null) {
                GetLocalPanel().ReloadFolders();
            }

            MainApplication.Configuration.FirstTime = false;
        }

        if(m_DisplayTipsOnNextLoad) {
            m_DisplayTipsOnNextLoad = false;

            if(!MainApplication.Configuration.DontShowTipsOnStartup) {
                TipsDialog dykForm = new TipsDialog();
                dykForm.ShowDialog(this);
            }
        }

        MainApplication.NotifyLaunch(this);
    }

    /// <summary>
    /// Runs the update check and then starts drive detection. The skin flag is consumed the first
    /// time so activation happens only once.
    /// </summary>
    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);

        if(m_AutoApplySkin) {
            m_AutoApplySkin = false;

            if(!this.Focused) {
                Activate();
            }
        }

        UpdateUtils.CheckForUpdates(this);
        InitDrivesDetection();
    }

    /// <summary>
    /// Width and height are stored only in the Normal state after initial setup, so maximized
    /// bounds never replace the restored size. The remembered state ignores Minimized.
    /// </summary>
    protected override void OnResize(EventArgs e) {
        if(m_IsFirstLoadPreferences && WindowState == FormWindowState.Normal) {
            MainApplication.Configuration.MainFormWindowWidth = Width;
            MainApplication.Configuration.MainFormWindowHeight = Height;
        }
        if(this.WindowState != FormWindowState.Minimized) {
            this.m_FormWindowState = this.WindowState;
        }
        base.OnResize(e);
    }

    /// <summary>
    /// Only closes with reason UserClosing get the confirmation, the panel vetoes and the save; any
    /// other close reason goes straight to the base handler without saving. Each later step checks
    /// e.Cancel, so the first veto skips everything after it.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e) {
        if(e.CloseReason == CloseReason.UserClosing) {
            if(MainApplication.Configuration.ApproveExitApplication) {
                DialogResultType result = MsgBox.Show(
                    "Do you want to exit the application?",
                    "Exit Application",
                    MessageBoxButtons.YesNo,
                    "Do not ask again",
                    false, true, null,
                    MessageBoxIcon.Question,
                    this
                );
                // NoToAll (No with "Do not ask again" ticked) cancels and stops future prompts;
                // YesToAll closes and stops them. Plain Yes leaves Cancel false and carries on.
                switch(result) {
                    case DialogResultType.NoToAll:
                        MainApplication.Configuration.ApproveExitApplication = false;
                        e.Cancel = true;
                        break;

                    case DialogResultType.No:
                        e.Cancel = true;
                        break;

                    case DialogResultType.YesToAll:
                        MainApplication.Configuration.ApproveExitApplication = false;
                        break;
                }
            }

            // Upload operations are aborted first. CloseImage(false) returning false keeps the
            // window open.
            if(!e.Cancel && (m_UploadPhotosPanel != null)) {
                m_UploadPhotosPanel.AbortAllOperations();

                bool cleaningOfWebCompleted = m_UploadPhotosPanel.CloseImage(false);
                if(!cleaningOfWebCompleted) {
                    e.Cancel = true;
                }
            }

            // The tool panel can refuse the close when TryCloseTemplate reports work still in
            // progress.
            if(!e.Cancel && (m_PhotosTool != null)) {
                m_PhotosTool.AbortAllOperations();

                bool noOpusInProgress = m_PhotosTool.TryCloseTemplate();
                if(!noOpusInProgress) {
                    e.Cancel = true;
                }
            }

            // The update thread is stopped and joined before saving, so it no longer runs while
            // configuration is written.
            if(!e.Cancel && (m_UpdatesCheckerThread != null)) {
                m_UpdatesCheckerThread.Abort();
                m_UpdatesCheckerThread.Join();

                m_UpdatesCheckerThread = null;
            }

            if(!e.Cancel) {
                SaveEditorAndPreferencesFormConfig();
            }
        }

        base.OnFormClosing(e);
    }

    protected override void OnFormClosed(FormClosedEventArgs e) {
        base.OnFormClosed(e);
    }

    /// <summary>
    /// The base handler runs first. Device messages go to the drive detector only while the
    /// insert/remove hook option is on.
    /// </summary>
    protected override void WndProc(ref Message m) {
        base.WndProc(ref m);

        if(ImageBrowserPanel.folderSettings.HookInsertRemove()) {
            if(null != this.m_HwndSrc) {
                this.m_HwndSrc.WndProc(ref m);
            }
        }
    }

    /// <summary>
    /// Each created panel is aborted and then saves its own state before its shared settings object
    /// is written; panels never created contribute only their settings. The window location is
    /// saved only in the Normal state. Plugins are disposed last.
    /// </summary>
    private void SaveEditorAndPreferencesFormConfig() {
        try {
            ImageBrowserPanel.folderSettings.LeaveFullscreen();

            if(m_EditorPanel != null) {
                m_EditorPanel.AbortAllOperations();
                m_EditorPanel.SavePanelState();
            }

            ImageBrowserPanel.folderSettings.SaveConfiguration();

            if(m_UploadPhotosPanel != null) {
                m_UploadPhotosPanel.AbortAllOperations();
                m_UploadPhotosPanel.SavePanelState();
            }

            BasePreviewPanel.Settings.SaveConfiguration();

            if(m_PhotosTool != null) {
                m_PhotosTool.AbortAllOperations();
                m_PhotosTool.SavePanelState();
            }

            AutoDesignerPanel.Options.SaveConfiguration();

            if(m_HistoryPanel != null) {
                m_HistoryPanel.AbortAllOperations();
                m_HistoryPanel.SavePanelState();
            }

            PhotoBrowserPanel.Session.SaveConfiguration();
            FlickrConnector.SaveCacheState();
            ThumbnailsManager.SaveThumbnailsData();

            MainApplication.Configuration.ThumbnailsQuality = ThumbnailsManager.ThumbnailsQuality;
            MainApplication.Configuration.MainFormWindowState = m_FormWindowState;

            MainApplication.Configuration.UserColors = Dranefen.GUI.Dialogs.ColorDialog.GlobalCustomColors;
            MainApplication.Configuration.TypedAddresses.Save(GlobalConfiguration.GetTypedAddressesFilename());

            Dranefen.Global.Mail.ImageMailer.ClearResizedImages();

            if(WindowState == FormWindowState.Normal) {
                MainApplication.Configuration.MainFormWindowLocationX = Location.X;
                MainApplication.Configuration.MainFormWindowLocationY = Location.Y;
            }

            MainApplication.Configuration.SaveConfiguration();

            PluginsManager.DisposeAllPlugins();
        } catch(Exception ex) {
            // Yes closes without finishing the save. No restarts the whole save from the top, so a
            // persistent error shows this dialog again on every attempt.
            DialogResultType result = Dranefen.GUI.MsgBox.Show(
                string.Format(
                    "Oops. The application failed to save some settings for this session.\n\nThe error is: {0}\n\nPlease send the developer an email with a few screenshots or files described in the error message. Do you want to close now without saving?",
                    ex.Message
                ),
                "Error while closing application",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Error,
                this
            );

            if(result == DialogResultType.No) {
                SaveEditorAndPreferencesFormConfig();
            }
        }
    }

    private void OnPhotosPanelTabSelectionChanged(object sender, Dranefen.GUI.PanelsHost.HostedPanelEventArgs e) {
        this.UpdateActivePanel();
    }

    /// <summary>
    /// Makes sure the selected tab has its content panel, recolours all tab captions, and then
    /// records and announces the active panel. If the selected hosted panel has no children, for
    /// example after a failed editor construction, m_ActivePanel keeps its old value and no event
    /// is raised.
    /// </summary>
    private void UpdateActivePanel() {
        if(m_PhotosPanel.SelectedPanel == m_PhotosHostedPanel) {
            InitEditorPanel();
        } else if(m_PhotosPanel.SelectedPanel == m_UploadHostedPanel) {
            InitUploadPanel();
        } else if(m_PhotosPanel.SelectedPanel == m_ToolHostedPanel) {
            InitPhotosToolPanel();
        } else if(m_PhotosPanel.SelectedPanel == m_HistoryHostedPanel) {
            InitHistoryPanel();
        }

        // m_ActiveHostedPanels is read directly from the host; only the selected tab receives the
        // active colour.
        foreach(HostedPanel panel in m_PhotosPanel.m_ActiveHostedPanels) {
            if(m_PhotosPanel.SelectedPanel == panel) {
                panel.TabFontColor = m_ActiveTabFont;
            } else {
                panel.TabFontColor = m_DefaultTabFont;
            }
        }

        // The content panel is always the hosted panel's first control because each Init method
        // adds exactly one. The as-cast gives null if that control is not a BaseApplicationPanel.
        if(m_PhotosPanel.SelectedPanel.Controls.Count > 0) {
            m_ActivePanel = m_PhotosPanel.SelectedPanel.Controls[0] as BaseApplicationPanel;
            this.OnActivePanelChanged(this, new ApplicationPanelEventArgs(m_ActivePanel));
        }
    }

    /// <summary>
    /// Draws "Version " plus the major.minor text onto the splash bitmap. The text is centred in a
    /// strip 19 pixels high starting at y = 228 and spanning the full image width.
    /// </summary>
    private void InitializeSplash() {
        Bitmap splashImage = ImageResources.GetBitmap49();

        using(Graphics gr = Graphics.FromImage(splashImage)) {
            string text = "Version " + GetMajorMinorVersionText();
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            // If creating the Segoe UI font throws, a generic sans-serif font at 7.25 points is
            // used instead.
            Font fr = null;
            try {
                fr = new Font("Segoe UI", 8.0F);
            } catch {
                fr = new Font(FontFamily.GenericSansSerif, 7.25F);
            }
            gr.DrawString(text, fr, new SolidBrush(Color.FromArgb(50, 50, 50)), new Rectangle(0, 228, splashImage.Width, 19), stringFormat);
        }

        m_SplashForm = new Splash(this);
        m_SplashForm.SplashImage = splashImage;
        m_SplashForm.Show();
    }

    /// <summary>
    /// Tab captions set here override the designer text; the tool tab, for example, changes from
    /// "Connection" to "Tool". On the first run the splash is closed before the folder-scan wizard
    /// is shown modally.
    /// </summary>
    private void InitializeHostedPanels() {
        m_menuOptionMinimalExperience.Visible = false;
        m_PhotosHostedPanel.Text = "Editor";
        m_UploadHostedPanel.Text = "Upload";
        m_ToolHostedPanel.Text = "Tool";
        m_HistoryHostedPanel.Text = "History";

        if(MainApplication.Configuration.FirstTime) {
            if(m_SplashForm != null) {
                m_SplashForm.Close();
            }
            FolderScanWizard helpForm = new FolderScanWizard();
            helpForm.ShowDialog(this);
        }

        // Folder settings are initialized before any panel exists. Colours and thumbnail quality
        // are pushed into the shared statics before thumbnail data is loaded.
        ImageBrowserPanel.folderSettings.InitializeConfiguration();

        Dranefen.GUI.Dialogs.ColorDialog.GlobalCustomColors = MainApplication.Configuration.UserColors;
        ThumbnailsManager.ThumbnailsQuality = MainApplication.Configuration.ThumbnailsQuality;
        ThumbnailsManager.LoadThumbnailsData();

        InitializeForm();
    }

    /// <summary>
    /// Layout stays suspended while the skin colour, title, stored metrics and startup tab are
    /// applied, then resumes in one pass.
    /// </summary>
    private void InitializeForm() {
        SuspendLayout();

        SkinDesign.ApplyColorToAll(MainApplication.Configuration.SkinBaseColor);

        this.InitializeMainFormTitle();
        MainApplication.LoadMainFormMetrics(this, true);

        m_IsFirstLoadPreferences = true;

        // Each startup panel is created with its argument before its tab is selected. Any later
        // Init call from UpdateActivePanel then finds it non-null and does nothing, so the
        // argument is not replaced by null. Any other value leaves the designer's editor tab
        // selected.
        if(!this.DesignMode) {
            switch(m_StartupPanel) {
                case ApplicationPanels.Editor:
                    InitEditorPanel();
                    m_PhotosPanel.SelectedPanel = m_PhotosHostedPanel;
                    break;

                case ApplicationPanels.UploadPhotos:
                    InitUploadPanel(m_StartupParameter);
                    m_PhotosPanel.SelectedPanel = m_UploadHostedPanel;
                    break;

                case ApplicationPanels.Tools:
                    InitPhotosToolPanel(m_StartupParameter);
                    m_PhotosPanel.SelectedPanel = m_ToolHostedPanel;
                    break;

                case ApplicationPanels.History:
                    InitHistoryPanel();
                    m_PhotosPanel.SelectedPanel = m_HistoryHostedPanel;
                    break;

                default:
                    break;
            }
        }

        // Runs regardless of the startup choice, so the editor panel is created here when the
        // default case left it as the selected tab.
        UpdateActivePanel();
        ResumeLayout(true);
    }

    /// <summary>
    /// Builds a modal preferences dialog with seven pages, each bound to its shared settings
    /// object, then opens it at the requested page. Default, Application and any unlisted value
    /// open the application page. The dialog is disposed once it closes.
    /// </summary>
    public void LaunchPreferencesPanel(ApplicationPreferencesPanels page) {
        ApplicationPreferences preferences = new ApplicationPreferences();
        preferences.AddConfigPanel(PluginsManager.Configuration, "Plugins", ImageResources.GetBitmap03());

        preferences.AddConfigPanel(BoxNetConfiguration.Instance, "Box.net", ImageResources.GetBitmap08());

        preferences.AddConfigPanel(PhotoBrowserPanel.Session, "History", ImageResources.GetBitmap31());
        preferences.AddConfigPanel(AutoDesignerPanel.Options, "Connection", ImageResources.GetBitmap11());
        preferences.AddConfigPanel(BasePreviewPanel.Settings, "Upload", ImageResources.GetBitmap14());
        preferences.AddConfigPanel(ImageBrowserPanel.folderSettings, "Editor", ImageResources.GetBitmap46());
        preferences.AddConfigPanel(MainApplication.Configuration, "Application", ImageResources.GetBitmap19());

        switch(page) {
            case ApplicationPreferencesPanels.Editor:
                preferences.SetConfigPanel(ImageBrowserPanel.folderSettings);
                break;
            case ApplicationPreferencesPanels.History:
                preferences.SetConfigPanel(PhotoBrowserPanel.Session);
                break;
            case ApplicationPreferencesPanels.Upload:
                preferences.SetConfigPanel(BasePreviewPanel.Settings);
                break;
            case ApplicationPreferencesPanels.Connection:
                preferences.SetConfigPanel(AutoDesignerPanel.Options);
                break;
            case ApplicationPreferencesPanels.Application:
            default:
                preferences.SetConfigPanel(MainApplication.Configuration);
                break;
            case ApplicationPreferencesPanels.Plugins:
                preferences.SetConfigPanel(PluginsManager.Configuration);
                break;
            case ApplicationPreferencesPanels.Box:
                preferences.SetConfigPanel(BoxNetConfiguration.Instance);
                break;
        }

        preferences.ShowDialog(this);

        preferences.Dispose();
        preferences = null;
    }

    /// <summary>
    /// Treats every key as an input key, so arrow and tab keys reach OnKeyDown instead of being
    /// used for focus navigation.
    /// </summary>
    protected override bool IsInputKey(Keys keyData) {
        return true;
    }

    /// <summary>
    /// With KeyPreview on, the form sees keys first and passes them to each created, visible panel
    /// in a fixed order before the base handler runs.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e) {
        InvokeOnKeyDownPreview(m_EditorPanel, e);
        InvokeOnKeyDownPreview(m_PhotosTool, e);
        InvokeOnKeyDownPreview(m_HistoryPanel, e);
        InvokeOnKeyDownPreview(m_UploadPhotosPanel, e);

        base.OnKeyDown(e);
    }

    protected override void OnKeyUp(KeyEventArgs e) {
        InvokeOnKeyUpPreview(m_EditorPanel, e);
        InvokeOnKeyUpPreview(m_PhotosTool, e);
        InvokeOnKeyUpPreview(m_HistoryPanel, e);
        InvokeOnKeyUpPreview(m_UploadPhotosPanel, e);

        base.OnKeyUp(e);
    }

    /// <summary>
    /// Skips panels that were never created or are hidden, so only the shown tab's panel normally
    /// reacts.
    /// </summary>
    private void InvokeOnKeyDownPreview(BaseApplicationPanel applicationPanel, KeyEventArgs e) {
        if((applicationPanel != null) && (applicationPanel.Visible)) {
            applicationPanel.OnKeyDownPreview(e);
        }
    }

    private void InvokeOnKeyUpPreview(BaseApplicationPanel applicationPanel, KeyEventArgs e) {
        if((applicationPanel != null) && (applicationPanel.Visible)) {
            applicationPanel.OnKeyUpPreview(e);
        }
    }

    /// <summary>
    /// Wired to the history panel's edit request. Only UploadEventArgs are handled: the image loads
    /// into the upload panel under its file name without extension ("C:\p\a.jpg" gives "a") with
    /// its remote photo id, and the upload tab is then selected.
    /// </summary>
    private void OnUploadPanelRequestEdit(object sender, BitmapEventArgs e) {
        UploadEventArgs ue = e as UploadEventArgs;
        if(ue != null) {
            this.GetFlickrPanel().RunImageLoader(
                ue.SourcePath, Path.GetFileNameWithoutExtension(ue.SourcePath),
                ue.FlickrPhotoID
            );

            m_PhotosPanel.SelectedPanel = m_UploadHostedPanel;
        }
    }

    /// <summary>
    /// Wired to the editor's edit request: the file opens in the upload panel (created if needed),
    /// and the upload tab is then shown.
    /// </summary>
    private void OnOpenFile(object sender, BitmapEventArgs e) {
        this.GetFlickrPanel().OpenFile(e.SourcePath);
        m_PhotosPanel.SelectedPanel = m_UploadHostedPanel;
    }

    /// <summary>
    /// Passes a file event from one panel to every other created panel among the editor, upload and
    /// history panels. The sender is excluded so it does not process its own event twice.
    /// </summary>
    private void OnHostedPanelsFileEvent(object sender, FileEventArgs e) {
        BaseApplicationPanel sourcePanel = sender as BaseApplicationPanel;

        if((m_EditorPanel != null) && (m_EditorPanel != sourcePanel)) {
            m_EditorPanel.OnHostReportsFileEvent(sourcePanel, e);
        }

        if((m_UploadPhotosPanel != null) && (m_UploadPhotosPanel != sourcePanel)) {
            m_UploadPhotosPanel.OnHostReportsFileEvent(sourcePanel, e);
        }

        if((m_HistoryPanel != null) && (m_HistoryPanel != sourcePanel)) {
            m_HistoryPanel.OnHostReportsFileEvent(sourcePanel, e);
        }
    }

    private void InitPhotosToolPanel() {
        InitPhotosToolPanel(null);
    }

    /// <summary>
    /// Runs only on first creation, so a later startup argument is ignored. State is loaded before
    /// the panel joins its tab, and the template opens only after it has been added.
    /// </summary>
    private void InitPhotosToolPanel(string startupParameter) {
        if(m_PhotosTool == null) {
            m_PhotosTool = new AutoDesignerPanel(this);

            m_PhotosTool.BackColor = Color.FromArgb(255, 255, 255);
            m_PhotosTool.Dock = DockStyle.Fill;
            m_PhotosTool.Location = new Point(0, 0);
            m_PhotosTool.Name = "m_PhotosTool";
            m_PhotosTool.Size = new System.Drawing.Size(869, 440);
            m_PhotosTool.TabIndex = 3;

            m_PhotosTool.LoadPanelState();

            m_ToolHostedPanel.Controls.Add(m_PhotosTool);
            m_PhotosTool.OpenTemplateFile(startupParameter);
        }
    }

    /// <summary>
    /// The tried flag is set before construction, so a throwing constructor or setup leaves the
    /// editor null with no retry. GetLocalPanel callers must therefore handle null.
    /// </summary>
    private void InitEditorPanel() {
        if((m_EditorPanel == null) && !m_EditorPanelLoadTried) {
            try {
                m_EditorPanelLoadTried = true;
                m_EditorPanel = new ImageBrowserPanel(this);

                m_EditorPanel.BackColor = Color.FromArgb(255, 255, 255);
                m_EditorPanel.Dock = DockStyle.Fill;
                m_EditorPanel.Location = new Point(0, 0);
                m_EditorPanel.Name = "m_EditorPanel";
                m_EditorPanel.Size = new System.Drawing.Size(869, 440);
                m_EditorPanel.TabIndex = 2;

                m_EditorPanel.EditRequest += OnOpenFile;
                m_EditorPanel.FileEventOccured += OnHostedPanelsFileEvent;
                m_EditorPanel.LoadPanelState();

                m_PhotosHostedPanel.Controls.Add(m_EditorPanel);
            } catch(Exception) {
                m_EditorPanel = null;
            }
        }
    }

    private void InitUploadPanel() {
        InitUploadPanel(null);
    }

    /// <summary>
    /// The startup argument goes to the constructor. The file-event handler is attached after state
    /// loading, so that step raises nothing through the host.
    /// </summary>
    private void InitUploadPanel(string startupParameter) {
        if(m_UploadPhotosPanel == null) {
            m_UploadPhotosPanel = new BasePreviewPanel(this, startupParameter);

            m_UploadPhotosPanel.Dock = DockStyle.Fill;
            m_UploadPhotosPanel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            m_UploadPhotosPanel.Location = new Point(0, 0);
            m_UploadPhotosPanel.Name = "m_UploadPhotosPanel";
            m_UploadPhotosPanel.Size = new System.Drawing.Size(900, 500);
            m_UploadPhotosPanel.TabIndex = 0;

            m_UploadPhotosPanel.LoadPanelState();
            m_UploadPhotosPanel.FileEventOccured += OnHostedPanelsFileEvent;

            m_UploadHostedPanel.Controls.Add(m_UploadPhotosPanel);
        }
    }

    /// <summary>
    /// The history panel's edit requests go to OnUploadPanelRequestEdit, which sends images to the
    /// upload tab.
    /// </summary>
    private void InitHistoryPanel() {
        if(m_HistoryPanel == null) {
            m_HistoryPanel = new PhotoBrowserPanel(this);

            m_HistoryPanel.Dock = DockStyle.Fill;
            m_HistoryPanel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            m_HistoryPanel.Location = new Point(0, 0);
            m_HistoryPanel.Name = "m_HistoryPanel";
            m_HistoryPanel.Size = new System.Drawing.Size(900, 500);
            m_HistoryPanel.TabIndex = 0;

            m_HistoryPanel.LoadPanelState();
            m_HistoryPanel.EditRequest += OnUploadPanelRequestEdit;
            m_HistoryPanel.FileEventOccured += OnHostedPanelsFileEvent;

            m_HistoryHostedPanel.Controls.Add(m_HistoryPanel);
        }
    }

    /// <summary>
    /// Values other than the four listed panels are ignored.
    /// </summary>
    public void SwitchPanel(ApplicationPanels panel) {
        switch(panel) {
            case ApplicationPanels.Editor:
                ShowEditorPanel();
                break;
            case ApplicationPanels.Tools:
                ShowToolPanel();
                break;
            case ApplicationPanels.UploadPhotos:
                ShowUploadPanel();
                break;
            case ApplicationPanels.History:
                ShowHistoryPanel();
                break;
        }
    }

    /// <summary>
    /// Selects the editor tab even if construction failed, in which case the tab is empty.
    /// </summary>
    private void ShowEditorPanel() {
        if(m_EditorPanel == null) {
            InitEditorPanel();
        }

        if(m_PhotosPanel.SelectedPanel != m_PhotosHostedPanel) {
            m_PhotosPanel.SelectedPanel = m_PhotosHostedPanel;
        }
    }

    private void ShowUploadPanel() {
        if(m_UploadPhotosPanel == null) {
            InitUploadPanel();
        }

        if(m_PhotosPanel.SelectedPanel != m_UploadHostedPanel) {
            m_PhotosPanel.SelectedPanel = m_UploadHostedPanel;
        }
    }

    /// <summary>
    /// The history panel is focused before its tab is selected, and only when switching from
    /// another tab.
    /// </summary>
    private void ShowHistoryPanel() {
        if(m_HistoryPanel == null) {
            InitHistoryPanel();
        }

        if(m_PhotosPanel.SelectedPanel != m_HistoryHostedPanel) {
            m_HistoryPanel.Focus();
            m_PhotosPanel.SelectedPanel = m_HistoryHostedPanel;
        }
    }

    private void ShowToolPanel() {
        if(m_PhotosTool == null) {
            InitPhotosToolPanel();
        }

        if(m_PhotosPanel.SelectedPanel != m_ToolHostedPanel) {
            m_PhotosPanel.SelectedPanel = m_ToolHostedPanel;
        }
    }

    private void OnShowEditorClick(object sender, EventArgs e) {
        ShowEditorPanel();
    }

    private void OnShowUploadClick(object sender, EventArgs e) {
        ShowUploadPanel();
    }

    private void OnShowHistoryClick(object sender, EventArgs e) {
        ShowHistoryPanel();
    }

    private void OnShowToolClick(object sender, EventArgs e) {
        ShowToolPanel();
    }

    private void OnPreferencesClick(object sender, EventArgs e) {
        LaunchPreferencesPanel(ApplicationPreferencesPanels.Default);
    }

    /// <summary>
    /// Passes the running product's name, version and release stage to the update wizard so it can
    /// compare against available releases.
    /// </summary>
    private void OnCheckUpdatesButtonClick(object sender, EventArgs e) {
        string productName = Application.ProductName;
        SerializableVersion productVersion = new SerializableVersion(Application.ProductVersion);
        ReleaseStage releaseStage = UpdateUtils.StageFromString(MainApplication.ApplicationStage);

        UpdateUtils.ShowUpdateWizard(productName, productVersion, releaseStage, this);
    }

    private void OnAboutClick(object sender, EventArgs e) {
        using(Dranefen.GUI.About aboutForm = new Dranefen.GUI.About(
            Application.ProductName,
            Application.ProductVersion.ToString(),
            MainApplication.ApplicationStage,
            ImageResources.GetBitmap02()
        )) {
            aboutForm.ShowDialog(this);
        }
    }

    /// <summary>
    /// Raises ActivePanelChanged only when there are subscribers.
    /// </summary>
    private void OnActivePanelChanged(object sender, ApplicationPanelEventArgs e) {
        if(this.ActivePanelChanged != null) {
            this.ActivePanelChanged(sender, e);
        }
    }

    /// <summary>
    /// On removal, the drive's folder is taken out of the editor panel, which then drops its
    /// missing boards. Arrivals go to m_HwndSrc_DeviceArrived.
    /// </summary>
    private void InitDrivesDetection() {
        m_HwndSrc = new DriveDetector(this);
        m_HwndSrc.DeviceArrived += new DriveDetectorEventHandler(m_HwndSrc_DeviceArrived);
        m_HwndSrc.DeviceRemoved += delegate(object o, DriveDetectorEventArgs drvargs) {
            this.GetLocalPanel().RemoveFolder(drvargs.Drive);
            this.GetLocalPanel().RemoveMissingBoards();
        };
    }

    /// <summary>
    /// Runs only while the insert/remove hook option is on. It builds a description from the drive
    /// type ("CD or DVD" for CDRom, otherwise the enum name) and from the volume label, falling
    /// back to the root name.
    /// </summary>
    private void m_HwndSrc_DeviceArrived(object sender, DriveDetectorEventArgs e) {
        if(ImageBrowserPanel.folderSettings.HookInsertRemove()) {
            try {
                DriveInfo driveInfo = new DriveInfo(e.Drive);
                string strDriveType = string.Empty;
                DriveType driveType = driveInfo.DriveType;
                if(driveType == DriveType.CDRom) {
                    strDriveType = "CD or DVD";
                } else {
                    strDriveType = driveInfo.DriveType.ToString();
                }

                string driveName = string.Empty;
                if(!string.IsNullOrEmpty(driveInfo.VolumeLabel)) {
                    driveName = driveInfo.VolumeLabel;
                } else {
                    driveName = driveInfo.Name;
                }

                DialogResultType result = MsgBox.Show(
                    string.Format(
                        "Do you want Editor to detect when {0} ({1}) is inserted or removed?",
                        strDriveType,
                        driveName
                    ), "Detect Drive Insert/Remove",
                    MessageBoxButtons.YesNo,
                    "No, Always",
                    false, true, null,
                    MessageBoxIcon.Question,
                    this
                );
                // The answer is used only if the drive is ready. Yes and YesToAll both enable the
                // removal query and add the drive as an editor folder. NoToAll turns the option
                // off, so later arrivals skip this prompt and WndProc stops forwarding messages.
                if(driveInfo.IsReady) {
                    if(result == DialogResultType.Yes) {
                        e.HookQueryRemove = true;
                        this.GetLocalPanel().AddFolder(e.Drive);
                    } else if(result == DialogResultType.YesToAll) {
                        e.HookQueryRemove = true;
                        this.GetLocalPanel().AddFolder(e.Drive);
                    } else if(result == DialogResultType.NoToAll) {
                        e.HookQueryRemove = false;
                        ImageBrowserPanel.folderSettings.SetOptionHookInsertRemove(false);
                    } else {
                        e.HookQueryRemove = false;
                    }
                }
            } catch {

            }
        }
    }

    /// <summary>
    /// The support page opens through the shell; if starting the process fails, the click does
    /// nothing.
    /// </summary>
    private void OnHelpClick(object sender, EventArgs e) {
        try {
            Process.Start("http://www.vendor.example/support");
        } catch {
            return;
        }
    }

    private void OnHelpOfTheDayClick(object sender, EventArgs e) {
        TipsDialog helpForm = new TipsDialog();
        helpForm.ShowDialog(this);
    }

    private void OnHelpTutorialsClick(object sender, EventArgs e) {
        FolderScanWizard helpForm = new FolderScanWizard();
        helpForm.ShowDialog(this);
    }

    /// <summary>
    /// The window title is the product name followed by a fixed suffix.
    /// </summary>
    private void InitializeMainFormTitle() {
        this.Text = string.Format("{0} - iStockPhoto Editor", Application.ProductName);
    }

    /// <summary>
    /// Each help request maps to its help topic; the whole form and the custom help item use the
    /// default topic.
    /// </summary>
    private void OnApplicationHelpRequested(object sender, HelpEventArgs hlpevent) {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.Design);
    }

    private void OnPhotosHelpRequested(object sender, HelpEventArgs hlpevent) {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.Editor);
    }

    private void OnClientHelpRequested(object sender, HelpEventArgs hlpevent) {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.Tool);
    }

    private void OnHistoryHelpRequested(object sender, HelpEventArgs hlpevent) {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.History);
    }

    private void OnMainFormHelpRequested(object sender, HelpEventArgs hlpevent) {
        MainApplication.ShowHelp(this);
    }

    private void OnCustomHelpClick(object sender, EventArgs e) {
        MainApplication.ShowHelp(this);
    }

    /// <summary>
    /// Opens the Add button's menu (preferences, updates, about) anchored to that button.
    /// </summary>
    private void OnHelpCenterClick(object sender, EventArgs e) {
        Dranefen.GUI.General.OpenControlContextMenu(
            m_AddToolPanelButton,
            m_ContextMenuAddToolPanelButton,
            1.0f, 0.0f
        );
    }

    /// <summary>
    /// Opens the help menu anchored to the help button.
    /// </summary>
    private void OnHelpCenterButtonClick(object sender, EventArgs e) {
        Dranefen.GUI.General.OpenControlContextMenu(
            m_HelpCenterButton,
            m_ContextMenuHelpCenterButton,
            1.0f, 0.0f
        );
    }

    /// <summary>
    /// Turns on the upgrade prompts and the folder, import and file watchers in the shared
    /// settings, then tells the user.
    /// </summary>
    private void OnButtonMinimalClick(object sender, EventArgs e) {
        MainApplication.Configuration.ShowUpgradeNowForAddons = true;
        MainApplication.Configuration.ShowUpgradeNowOnClose = true;

        ImageBrowserPanel.folderSettings.SetFolderWatchEnabled(true);
        AutoDesignerPanel.Options.SetDetectNewImports(true);
        AutoDesignerPanel.Options.SetDetectNewT3Imports(true);
        BasePreviewPanel.Settings.SetFileWatchEnabled(true);

        string text = "\nEditor is now configured in it's most minimal experience.\n\nYou can change this anytime from the Editor màin menu under \"File\" – \"Configuration\".\n";
        string caption = "Minimal Experience";

        MsgBox.Show(
            text, caption,
            MessageBoxButtons.OK,
            MessageBoxIcon.Information, this
        );
    }

    /// <summary>
    /// Opens the upgrade page through the shared URL service.
    /// </summary>
    private void OnUpgradeLinkClick(object sender, LinkLabelLinkClickedEventArgs e) {
        Services.OpenUrl("http://www.vendor.example/upgrade_to_editor_pro");
    }

    /// <summary>
    /// Disposes the designer container, which owns both context menus.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if(disposing) {
            if(components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the four hosted tabs inside the tabbed host, the help and add buttons with
    /// their menus, and the form settings. KeyPreview makes OnKeyDown see keys first. StartPosition
    /// Manual lets LoadMainFormMetrics place the window. SelectedPanelChanging is wired to the tab
    /// selection handler.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        this.m_PhotosPanel = new Dranefen.GUI.TabbedPanelsHost();
        this.m_PhotosHostedPanel = new Dranefen.GUI.HostedPanel();
        this.m_UploadHostedPanel = new Dranefen.GUI.HostedPanel();
        this.m_ToolHostedPanel = new Dranefen.GUI.HostedPanel();
        this.m_HistoryHostedPanel = new Dranefen.GUI.HostedPanel();
        this.m_Tooltip = new Dranefen.GUI.Components.ToolTip();
        this.m_AddToolPanelButton = new Dranefen.GUI.IconButton();
        this.m_HelpCenterButton = new Dranefen.GUI.IconButton();
        this.m_ContextMenuAddToolPanelButton = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.m_menuOptionPreferences = new System.Windows.Forms.ToolStripMenuItem();
        this.m_menuOptionUpdates = new System.Windows.Forms.ToolStripMenuItem();
        this.m_menuOptionAbout = new System.Windows.Forms.ToolStripMenuItem();
        this.m_ContextMenuHelpCenterButton = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.m_menuOptionCustomHelp = new System.Windows.Forms.ToolStripMenuItem();
        this.m_menuOptionHelpOfTheDay = new System.Windows.Forms.ToolStripMenuItem();
        this.m_menuOptionOpenHelp = new System.Windows.Forms.ToolStripMenuItem();
        this.m_menuOptionMinimalExperience = new System.Windows.Forms.ToolStripMenuItem();
        this.m_menuOptionHelpTutorials = new System.Windows.Forms.ToolStripMenuItem();
        this.m_LabelUpgradeLabel = new System.Windows.Forms.PictureBox();
        this.m_VisionsSharer = new Dranefen.GUI.Controls.VisionsSharer();
        this.ContainerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_PhotosPanel)).BeginInit();
        this.m_PhotosPanel.SuspendLayout();
        this.m_ContextMenuAddToolPanelButton.SuspendLayout();
        this.m_ContextMenuHelpCenterButton.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_LabelUpgradeLabel)).BeginInit();
        this.SuspendLayout();
        // 
        // ContainerPanel
        // 
        this.ContainerPanel.Controls.Add(this.m_VisionsSharer);
        this.ContainerPanel.Controls.Add(this.m_LabelUpgradeLabel);
        this.ContainerPanel.Controls.Add(this.m_AddToolPanelButton);
        this.ContainerPanel.Controls.Add(this.m_HelpCenterButton);
        this.ContainerPanel.Controls.Add(this.m_PhotosPanel);
        this.ContainerPanel.Size = new System.Drawing.Size(1014, 736);
        this.m_Tooltip.SetToolTip(this.ContainerPanel, "");
        // 
        // m_PhotosPanel
        // 
        this.m_PhotosPanel.BackColor = System.Drawing.Color.White;
        this.m_PhotosPanel.Controls.Add(this.m_PhotosHostedPanel);
        this.m_PhotosPanel.Controls.Add(this.m_UploadHostedPanel);
        this.m_PhotosPanel.Controls.Add(this.m_ToolHostedPanel);
        this.m_PhotosPanel.Controls.Add(this.m_HistoryHostedPanel);
        this.m_PhotosPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_PhotosPanel.ItemFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_PhotosPanel.ItemSize = new System.Drawing.Size(130, 60);
        this.m_PhotosPanel.ItemTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.m_PhotosPanel.Location = new System.Drawing.Point(0, 0);
        this.m_PhotosPanel.Name = "m_PhotosPanel";
        this.m_PhotosPanel.SelectedIndex = 0;
        this.m_PhotosPanel.SelectedPanel = this.m_PhotosHostedPanel;
        this.m_PhotosPanel.Size = new System.Drawing.Size(1014, 736);
        this.m_PhotosPanel.TabIndex = 0;
        this.m_Tooltip.SetToolTip(this.m_PhotosPanel, "");
        this.m_PhotosPanel.SelectedPanelChanging += new Dranefen.GUI.PanelsHost.SelectedPanelChangedHandler(this.OnPhotosPanelTabSelectionChanged);
        // 
        // m_PhotosHostedPanel
        // 
        this.m_PhotosHostedPanel.Image = ImageResources.GetBitmap46();
        this.m_PhotosHostedPanel.Location = new System.Drawing.Point(4, 64);
        this.m_PhotosHostedPanel.Name = "m_PhotosHostedPanel";
        this.m_PhotosHostedPanel.Size = new System.Drawing.Size(1006, 668);
        this.m_PhotosHostedPanel.TabFontColor = System.Drawing.Color.Black;
        this.m_PhotosHostedPanel.Text = "Editor";
        this.m_Tooltip.SetToolTip(this.m_PhotosHostedPanel, "");
        // 
        // m_UploadHostedPanel
        // 
        this.m_UploadHostedPanel.Image = ImageResources.GetBitmap14();
        this.m_UploadHostedPanel.Location = new System.Drawing.Point(4, 64);
        this.m_UploadHostedPanel.Name = "m_UploadHostedPanel";
        this.m_UploadHostedPanel.Size = new System.Drawing.Size(1006, 668);
        this.m_UploadHostedPanel.TabFontColor = System.Drawing.Color.Gray;
        this.m_UploadHostedPanel.Text = "Upload";
        this.m_Tooltip.SetToolTip(this.m_UploadHostedPanel, "");
        // 
        // m_ToolHostedPanel
        // 
        this.m_ToolHostedPanel.Image = ImageResources.GetBitmap11();
        this.m_ToolHostedPanel.Location = new System.Drawing.Point(4, 64);
        this.m_ToolHostedPanel.Name = "m_ToolHostedPanel";
        this.m_ToolHostedPanel.Size = new System.Drawing.Size(1006, 668);
        this.m_ToolHostedPanel.TabFontColor = System.Drawing.Color.Gray;
        this.m_ToolHostedPanel.Text = "Connection";
        this.m_Tooltip.SetToolTip(this.m_ToolHostedPanel, "");
        // 
        // m_HistoryHostedPanel
        // 
        this.m_HistoryHostedPanel.Image = ImageResources.GetBitmap31();
        this.m_HistoryHostedPanel.Location = new System.Drawing.Point(4, 64);
        this.m_HistoryHostedPanel.Name = "m_HistoryHostedPanel";
        this.m_HistoryHostedPanel.Size = new System.Drawing.Size(1006, 668);
        this.m_HistoryHostedPanel.TabFontColor = System.Drawing.Color.Gray;
        this.m_HistoryHostedPanel.Text = "History";
        this.m_Tooltip.SetToolTip(this.m_HistoryHostedPanel, "");
        // 
        // m_AddToolPanelButton
        // 
        this.m_AddToolPanelButton.BackColor = System.Drawing.Color.Transparent;
        this.m_AddToolPanelButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.m_AddToolPanelButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_AddToolPanelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
        this.m_AddToolPanelButton.Image = ImageResources.GetBitmap20();
        this.m_AddToolPanelButton.Location = new System.Drawing.Point(526, 37);
        this.m_AddToolPanelButton.Name = "m_AddToolPanelButton";
        this.m_AddToolPanelButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.m_AddToolPanelButton.Size = new System.Drawing.Size(60, 24);
        this.m_AddToolPanelButton.SkinPath = "skins/toolbar";
        this.m_AddToolPanelButton.TabIndex = 3;
        this.m_AddToolPanelButton.Text = "Add";
        this.m_AddToolPanelButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.m_Tooltip.SetToolTip(this.m_AddToolPanelButton, "Add Tool");
        this.m_AddToolPanelButton.TransparentBackground = true;
        this.m_AddToolPanelButton.Click += new System.EventHandler(this.OnHelpCenterClick);
        // 
        // m_HelpCenterButton
        // 
        this.m_HelpCenterButton.BackColor = System.Drawing.Color.Transparent;
        this.m_HelpCenterButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.m_HelpCenterButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
        this.m_HelpCenterButton.Image = ImageResources.GetBitmap24();
        this.m_HelpCenterButton.Location = new System.Drawing.Point(526, 12);
        this.m_HelpCenterButton.Name = "m_HelpCenterButton";
        this.m_HelpCenterButton.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.m_HelpCenterButton.Size = new System.Drawing.Size(60, 24);
        this.m_HelpCenterButton.SkinPath = "skins/toolbar";
        this.m_HelpCenterButton.TabIndex = 2;
        this.m_HelpCenterButton.Text = "Help";
        this.m_HelpCenterButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.m_Tooltip.SetToolTip(this.m_HelpCenterButton, "Quick Help Menu");
        this.m_HelpCenterButton.TransparentBackground = true;
        this.m_HelpCenterButton.Click += new System.EventHandler(this.OnHelpCenterButtonClick);
        // 
        // m_ContextMenuAddToolPanelButton
        // 
        this.m_ContextMenuAddToolPanelButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.m_menuOptionPreferences,
        this.m_menuOptionUpdates,
        this.m_menuOptionAbout});
        this.m_ContextMenuAddToolPanelButton.Name = "m_ContextMenuAddToolPanelButton";
        this.m_ContextMenuAddToolPanelButton.Size = new System.Drawing.Size(181, 70);
        this.m_Tooltip.SetToolTip(this.m_ContextMenuAddToolPanelButton, "");
        // 
        // m_menuOptionPreferences
        // 
        this.m_menuOptionPreferences.Image = ImageResources.GetBitmap24();
        this.m_menuOptionPreferences.Name = "m_menuOptionPreferences";
        this.m_menuOptionPreferences.Size = new System.Drawing.Size(180, 22);
        this.m_menuOptionPreferences.Text = "&Preferences...";
        this.m_menuOptionPreferences.Click += new System.EventHandler(this.OnPreferencesClick);
        // 
        // m_menuOptionUpdates
        // 
        this.m_menuOptionUpdates.Image = ImageResources.GetBitmap44();
        this.m_menuOptionUpdates.Name = "m_menuOptionUpdates";
        this.m_menuOptionUpdates.Size = new System.Drawing.Size(180, 22);
        this.m_menuOptionUpdates.Text = "Check for &Updates...";
        this.m_menuOptionUpdates.Click += new System.EventHandler(this.OnCheckUpdatesButtonClick);
        // 
        // m_menuOptionAbout
        // 
        this.m_menuOptionAbout.Image = ImageResources.GetBitmap51();
        this.m_menuOptionAbout.Name = "m_menuOptionAbout";
        this.m_menuOptionAbout.Size = new System.Drawing.Size(180, 22);
        this.m_menuOptionAbout.Text = "About &Visions...";
        this.m_menuOptionAbout.Click += new System.EventHandler(this.OnAboutClick);
        // 
        // m_ContextMenuHelpCenterButton
        // 
        this.m_ContextMenuHelpCenterButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.m_menuOptionCustomHelp,
        this.m_menuOptionHelpOfTheDay,
        this.m_menuOptionOpenHelp,
        this.m_menuOptionMinimalExperience,
        this.m_menuOptionHelpTutorials});
        this.m_ContextMenuHelpCenterButton.Name = "m_ContextMenuHelpCenterButton";
        this.m_ContextMenuHelpCenterButton.Size = new System.Drawing.Size(229, 136);
        this.m_Tooltip.SetToolTip(this.m_ContextMenuHelpCenterButton, "");
        // 
        // m_menuOptionCustomHelp
        // 
        this.m_menuOptionCustomHelp.Image = ImageResources.GetBitmap20();
        this.m_menuOptionCustomHelp.Name = "m_menuOptionCustomHelp";
        this.m_menuOptionCustomHelp.Size = new System.Drawing.Size(228, 22);
        this.m_menuOptionCustomHelp.Text = "Help with Designer Edition";
        this.m_menuOptionCustomHelp.Visible = false;
        this.m_menuOptionCustomHelp.Click += new System.EventHandler(this.OnCustomHelpClick);
        // 
        // m_menuOptionHelpOfTheDay
        // 
        this.m_menuOptionHelpOfTheDay.Image = ImageResources.GetBitmap42();
        this.m_menuOptionHelpOfTheDay.Name = "m_menuOptionHelpOfTheDay";
        this.m_menuOptionHelpOfTheDay.Size = new System.Drawing.Size(228, 22);
        this.m_menuOptionHelpOfTheDay.Text = "Tips and Tricks on Visions";
        this.m_menuOptionHelpOfTheDay.Click += new System.EventHandler(this.OnHelpOfTheDayClick);
        // 
        // m_menuOptionOpenHelp
        // 
        this.m_menuOptionOpenHelp.Image = ImageResources.GetBitmap30();
        this.m_menuOptionOpenHelp.Name = "m_menuOptionOpenHelp";
        this.m_menuOptionOpenHelp.Size = new System.Drawing.Size(228, 22);
        this.m_menuOptionOpenHelp.Text = "Visions Support";
        this.m_menuOptionOpenHelp.Click += new System.EventHandler(this.OnHelpClick);
        // 
        // m_menuOptionMinimalExperience
        // 
        this.m_menuOptionMinimalExperience.Name = "m_menuOptionMinimalExperience";
        this.m_menuOptionMinimalExperience.Size = new System.Drawing.Size(228, 22);
        this.m_menuOptionMinimalExperience.Text = "Set Minimal Experience";
        this.m_menuOptionMinimalExperience.Click += new System.EventHandler(this.OnButtonMinimalClick);
        // 
        // m_menuOptionHelpTutorials
        // 
        this.m_menuOptionHelpTutorials.Image = ImageResources.GetBitmap23();
        this.m_menuOptionHelpTutorials.Name = "m_menuOptionHelpTutorials";
        this.m_menuOptionHelpTutorials.Size = new System.Drawing.Size(228, 22);
        this.m_menuOptionHelpTutorials.Text = "Video &Tutorials";
        this.m_menuOptionHelpTutorials.Click += new System.EventHandler(this.OnHelpTutorialsClick);
        // 
        // m_LabelUpgradeLabel
        // 
        this.m_LabelUpgradeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.m_LabelUpgradeLabel.Image = ImageResources.GetBitmap48();
        this.m_LabelUpgradeLabel.Location = new System.Drawing.Point(880, 3);
        this.m_LabelUpgradeLabel.Name = "m_LabelUpgradeLabel";
        this.m_LabelUpgradeLabel.Size = new System.Drawing.Size(129, 31);
        this.m_LabelUpgradeLabel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.m_LabelUpgradeLabel.TabIndex = 0;
        this.m_LabelUpgradeLabel.TabStop = false;
        this.m_Tooltip.SetToolTip(this.m_LabelUpgradeLabel, "");
        // 
        // m_VisionsSharer
        // 
        this.m_VisionsSharer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.m_VisionsSharer.BackColor = System.Drawing.Color.Transparent;
        this.m_VisionsSharer.Location = new System.Drawing.Point(885, 35);
        this.m_VisionsSharer.Name = "m_VisionsSharer";
        this.m_VisionsSharer.Size = new System.Drawing.Size(123, 25);
        this.m_VisionsSharer.TabIndex = 0;
        this.m_Tooltip.SetToolTip(this.m_VisionsSharer, "");
        // 
        // MainForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(1024, 768);
        this.HelpButton = true;
        this.KeyPreview = true;
        this.MinimumSize = new System.Drawing.Size(1024, 576);
        this.Name = "MainForm";
        this.ShowIcon = true;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Visions - Tool";
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnMainFormHelpRequested);
        this.Controls.SetChildIndex(this.ContainerPanel, 0);
        this.ContainerPanel.ResumeLayout(false);
        this.ContainerPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_PhotosPanel)).EndInit();
        this.m_PhotosPanel.ResumeLayout(false);
        this.m_PhotosPanel.PerformLayout();
        this.m_ContextMenuAddToolPanelButton.ResumeLayout(false);
        this.m_ContextMenuHelpCenterButton.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.m_LabelUpgradeLabel)).EndInit();
        this.ResumeLayout(false);

    }
}
