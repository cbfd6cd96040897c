/*
 * Holds the state behind the designer panel and releases its owned components when it is disposed.
 * The state covers project-file constants, one configuration object shared by every instance, the
 * controls that make up its menus, toolbars, layer and page lists and working surface, and the
 * fields for the open project and the current selection. These fields are what the panel's methods
 * share. None of them is assigned here except the static configuration, so every instance field
 * starts at its C# default. On disposal, owned components are released first and the base panel
 * last.
 */
namespace Dranefen.AutoDesigner {
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using System.Windows.Forms;
    using System.Drawing;

    using Dranefen.GlobalConfiguration;
    using Dranefen.Communications.ComSmugMug.Core.Network;
    using Dranefen.Network;
    using Dranefen.Network.Downloader;
    using Dranefen.XMLSettings;
    using Dranefen.PluginServices;
    using Dranefen.GUI;
    using Dranefen.GUI.Icons;
    using Dranefen.General;
    using Dranefen.Tools;
    using Dranefen.Communications.ComFlickr;
    using Dranefen.PluginsInterface.Common;
    using Dranefen.PluginsInterface.Network;
    using Dranefen.PluginsInterface.AutoDesigner;
    using Dranefen.PluginsInterface;
    using Dranefen.FlickrServices;
    using Dranefen.BoxNetServices;
    using Dranefen.Startup;
    using Dranefen.PluginServices.AutoDesigner;

    public partial class AutoDesignerPanel : BaseApplicationPanel {
        #region const
        /// <summary>
        /// This is public so code outside the panel can recognise or build project file names. The
        /// leading dot lets it be appended straight to a base name: "untitled" plus ".tvap" gives
        /// "untitled.tvap".
        /// </summary>
        public const string ProjectExtension = ".tvap";
        /// <summary>
        /// Uses the file dialog Filter format, in which descriptions and patterns alternate and are
        /// separated by "|". It offers two entries: project files matching *.tvap, listed first,
        /// then all files. The *.tvap pattern is written out literally, so it must be changed
        /// together with ProjectExtension.
        /// </summary>
        private const string ProjectFilenameFillter = "AutoDesigner Project Files (*.tvap)|*.tvap|All Files (*.*)|*.*";
        /// <summary>
        /// This is a bare name without an extension, so it has to be joined with ProjectExtension
        /// to form a file name.
        /// </summary>
        private const string DefaultProjectName = "untitled";
        #endregion

        #region static
        /// <summary>
        /// Because the field is static and public, all panels and any other code share one
        /// AutoDesignerConfiguration, created once when the type is initialised. The field is not
        /// readonly, so assigning a new object replaces it for every user at once.
        /// </summary>
        public static AutoDesignerConfiguration Configuration = new AutoDesignerConfiguration();
        #endregion

        #region private fields
        /// <summary>
        /// Container for components owned by the panel, which Dispose releases together. It stays
        /// null if nothing was ever added, which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Layout controls: plain panels, hosted and tabbed panel hosts, list views with their
        /// column headers, and the working surface. Their names are kept as they stand.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private Dranefen.GUI.TabbedPanelsHost tabbedPanelsHost1;
        private Dranefen.GUI.HostedPanel hostedPanel1;
        private System.Windows.Forms.Panel gridExtensionPanel;
        private Dranefen.GUI.TaskPanel taskPanel;
        private System.Windows.Forms.Panel layerSelectorPanel;
        private System.Windows.Forms.ListView layerSelectorListView;
        private System.Windows.Forms.ColumnHeader layerColumnHeader;
        private WorkingSurface workingSurface1;
        private System.Windows.Forms.Panel toolStripContainer;
        /// <summary>
        /// Buttons, menus and progress bar. Each menu item is a separate field, so adding a
        /// file-menu command means adding a field here.
        /// </summary>
        private Dranefen.GUI.Button addPageButton;
        private Dranefen.GUI.ProgressBar progressBar1;
        private Dranefen.GUI.Menu mainMenu;
        private Dranefen.GUI.MenuItem menuItemFile;
        private Dranefen.GUI.MenuItem menuItemFileAddImage;
        private Dranefen.GUI.MenuItem menuItemFileAddFacebookAlbum;
        private Dranefen.GUI.MenuItem menuItemFileAddFacebookPage;
        private Dranefen.GUI.MenuItem menuItemFileAddFacebookPhotoSet;
        private Dranefen.GUI.MenuItem menuItemFileAddSmugMugAlbum;
        private Dranefen.GUI.MenuItem menuItemFileAddFlickrImage;
        private Dranefen.GUI.MenuItem menuItemFileAddFlickrPhotoSet;
        private Dranefen.GUI.MenuItem menuItemFileSave;
        private Dranefen.GUI.MenuItem menuItemFileLoad;
        private System.Windows.Forms.Panel panel2;
        private Dranefen.GUI.MenuItem menuItemFileAddText;
        private System.Windows.Forms.Panel selectionPanel;
        private System.Windows.Forms.Label selectionLabel;
        private Dranefen.GUI.Header taskHeader;
        private Dranefen.GUI.MenuItem menuItemFileSaveAs;
        private Dranefen.GUI.MenuItem menuItemFileNew;
        private Dranefen.GUI.PanelsHost panelsHost;
        private Dranefen.GUI.HostedPanel hostedPanel2;
        private Dranefen.GUI.HostedPanel hostedPanel3;
        private Dranefen.GUI.MenuItem menuItemFileExport;
        private Dranefen.GUI.MenuItem menuItemFileQuit;
        private Dranefen.GUI.MenuItem menuItemResize;
        private Dranefen.GUI.IconButton propagateApplyToAllButton;
        private Dranefen.GUI.IconButton zoomOutButton;
        private Dranefen.GUI.IconButton zoomInButton;
        private Dranefen.GUI.IconButton removePageButton;
        private Dranefen.GUI.IconButton showPrintMarksButton;
        private Dranefen.GUI.IconButton moveUpButton;
        private Dranefen.GUI.Components.ToolTip toolTip;
        private System.Windows.Forms.LinkLabel zoomIntoPageLinkLabel;
        private Dranefen.GUI.Button printButton;
        private Dranefen.GUI.HostedPanel engineHostedPanel;
        private System.Windows.Forms.Panel engineOptionsPanel;
        private System.Windows.Forms.ListView engineOptionsListView;
        private System.Windows.Forms.ColumnHeader optionsColumnHeader;
        private System.Windows.Forms.Panel engineViewControlsPanel;
        private Dranefen.GUI.Button applyButton;
        private System.Windows.Forms.Panel engineOptionsToolbarPanel;
        /// <summary>
        /// Context menus and their items, including separators, are held as fields so menus can be
        /// shown and items toggled without searching the control tree.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip pageItemContextMenu;
        private System.Windows.Forms.ToolStripMenuItem applySelectionToAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printSpecificationsMenuItem;
        private System.Windows.Forms.ToolStripSeparator pageItemSeparator;
        private System.Windows.Forms.ToolStripMenuItem bordersSpecificationsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSelectionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bleedSpecificationsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changePageColorMenuItem;
        private System.Windows.Forms.ColumnHeader pagesColumnHeader;
        private System.Windows.Forms.ToolStripMenuItem changeBackgroundMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pageSettingsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStripMenuItem ResetPageAspectRatioMenuItem;
        private System.Windows.Forms.PictureBox infoImage;
        private Dranefen.GUI.IconButton undoButton;
        private Dranefen.GUI.IconButton redoButton;
        private System.Windows.Forms.Label statusMessageLabel;
        private System.Windows.Forms.Panel panel3;
        private Dranefen.GUI.IconButton movePageRightButton;
        private Dranefen.GUI.IconButton removeLayerButton;
        private Dranefen.GUI.IconButton moveDownButton;
        private Dranefen.GUI.IconButton moveLayerDownButton;
        private Dranefen.GUI.MenuItem menuItemFileHelp;
        private Dranefen.GUI.MenuItem menuItemHelpAbout;
        private Dranefen.GUI.MenuItem HelpContentsMenuItem;
        private Dranefen.GUI.MenuItem alwaysToBackMenuItem;
        private Dranefen.GUI.ZoomControlBox zoomControlBox1;
        private System.Windows.Forms.ContextMenuStrip layersContextMenu;
        private System.Windows.Forms.ToolStripMenuItem sendLayerToBackMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem alwaysToBackContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToBackContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bringLayerToFrontMenuItem;
        private Dranefen.GUI.HostedPanel hostedPanel4;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private Dranefen.GUI.IconButton moveLayerUpButton;
        private Dranefen.GUI.IconButton movePageLeftButton;
        private Dranefen.GUI.MenuItem menuItemFileAddSmugMugGallery;
        private Dranefen.GUI.MenuItem menuItemHelp;
        private System.Windows.Forms.ContextMenuStrip nothingSelectedMenu;
        private Dranefen.GUI.Button zoomSelectionButton;
        private Dranefen.GUI.SimplePanel panelBottomBackgroud;
        private System.Windows.Forms.Panel TVToolStripContainer;
        private System.Windows.Forms.Panel spacerPanel;
        private System.Windows.Forms.LinkLabel linkBugTracker;
        private Dranefen.GUI.SimplePanel panelTop;
        private System.Windows.Forms.Panel topBackgroundPanel1;
        private System.Windows.Forms.LinkLabel linkLabelWiki;
        private Dranefen.GUI.PanelsHost showPanelsHost;
        private Dranefen.GUI.HostedPanel showHostedPanel;
        private Dranefen.GUI.HostedPanel takeCreditHostedPanel;
        private System.Windows.Forms.Panel showOptionsPanel;
        private Dranefen.GUI.Button refineButton;
        private Dranefen.GUI.Button inspectButton;
        private Dranefen.GUI.TabbedPanelsHost engineTabbedPanelsHost;
        private System.Windows.Forms.Panel toolstripContainerMain;
        private System.Windows.Forms.Panel externalControlPanel;
        private Dranefen.GUI.IconButton refreshEngineListButton;
        #endregion

        #region private members
        /// <summary>
        /// These ratios are doubles rather than integers so fractional scale factors are not
        /// truncated; both start at 0.0.
        /// </summary>
        private double horizontalRatio;
        private double verticalRatio;
        private ToolTipType toolTipType;

        // project
        private AutoDesignerProcessor autoDesignerProcessor;
        private AutoDesignerPluginBase currentPlugin;
        private LayersContainer layersContainer;
        private PagesContainer pagesContainer;
        private Page currentBackgroundPage;
        private Page currentPage;
        private PluginParameters currentPluginParameters;
        private TemplateSettingsEditor currentTemplateSettings;
        /// <summary>
        /// Keeps at most one ItemConfigurationEditor per Layer, because dictionary keys are unique.
        /// Add throws on a layer that is already present, while the indexer replaces that layer's
        /// editor. The field itself starts null, so it must be created before use.
        /// </summary>
        private Dictionary<Layer, ItemConfigurationEditor> currentItemConfigurations;
        private Layer currentLayer;
        private ItemConfigurationEditor currentEditor;
        /// <summary>
        /// Null until assigned, so code that builds a file name or directory from it must handle
        /// the null case.
        /// </summary>
        private string currentPath;
        private bool openMaximized;
        /// <summary>
        /// Kept separately from currentLayer, so two different layers can be referenced at the same
        /// time.
        /// </summary>
        private Layer originallySelectedLayer;
        private Page lastSelectedPage;
        private bool panelOpened;
        private bool applicationCrashed;
        /// <summary>
        /// Size is a struct, so these fields hold copies rather than references to a control's
        /// size. Both start as (0, 0) until assigned.
        /// </summary>
        private Size beforeMaximizedSize;
        private Size beforeMaximizedResolution;
        /// <summary>
        /// Null until a dialog is created and stored here.
        /// </summary>
        private Dranefen.GUI.Dialogs.PrintPreviewDialog previewPrint;
        private System.Windows.Forms.Control _lastActiveControl;

        /// <summary>
        /// These flags start false by C# default, so any check on them reads false until code sets
        /// them.
        /// </summary>
        private bool isSlideshowPreview;
        private bool isFirstTime;
        private bool leftPanelsOpened;
        
        /// <summary>
        /// Held separately from currentPlugin and currentPluginParameters, so the options plugin
        /// and its settings editor can refer to different objects than the active plugin.
        /// </summary>
        private AutoDesignerPluginBase pluginOptions;
        private PluginSettingsEditor pluginOptionsEditor;



        #endregion

        /// <summary>
        /// Follows the standard dispose pattern. When disposing is true the call comes from
        /// Dispose(), and managed objects may be released. When it is false the call comes from a
        /// finalizer, and other managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Both checks are needed. The disposing check keeps finalizer runs away from managed
            // components, and the null check covers a panel to which no components were ever
            // added.
            if (disposing && components != null) {
                components.Dispose();
            }
            // Runs unconditionally and last, so the base control releases its own resources even
            // when components is null or disposing is false.
            base.Dispose(disposing);
        }
    }
}
