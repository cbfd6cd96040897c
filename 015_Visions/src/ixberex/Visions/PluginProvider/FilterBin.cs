/*
 * Declares the fields of the sealed partial BasePreviewPanel class and its Dispose override. The
 * first group holds child controls, menus and dialogs. The second holds working state: bitmaps,
 * plugin and filter objects, per-plugin settings editors, frame counters and flags. Every instance
 * shares one static DisplayConfiguration. Dispose releases the components container when called
 * with disposing set to true, then always defers to the base class.
 */
using Dranefen.General;
using Dranefen.PluginsInterface;
using Dranefen.PluginServices.Artwork;
using Dranefen.PluginServices.Filtering;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

public sealed partial class BasePreviewPanel : BaseApplicationPanel
{
	#region fields...

	/// <summary>
	/// Container in the standard designer pattern: components added to it are disposed together
	/// when Dispose below calls components.Dispose().
	/// </summary>
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// None of these control fields has an initializer, so each one stays null until it is
	/// assigned, and touching one before then throws a NullReferenceException.
	/// </summary>
	private System.Windows.Forms.Panel headerPanel;
	private Dranefen.GUI.Button actionButton;
	private Dranefen.GUI.PanelsHost mainPanelsHost;
	private Dranefen.GUI.HostedPanel editorPanel;
	private Label statusLabel;
	private Dranefen.GUI.AdvancedPictureBox imageBox;
	private System.Windows.Forms.Panel imageContainerPanel;
	private System.Windows.Forms.Panel toolbarPanel;
	private System.Windows.Forms.Panel sidebarPanel;
	private TableLayoutPanel layoutPanel;
	private Dranefen.GUI.PictureBox logoBox;
	private Dranefen.GUI.PictureBox previewBox;
	private Dranefen.GUI.PictureBox thumbnailBox;
	private System.Windows.Forms.Panel thumbnailPanel;
	private Dranefen.GUI.HostedPanel histogramHostedPanel;
	private System.Windows.Forms.Panel histogramPanel;
	private Dranefen.GUI.IconButton editButton;
	private Dranefen.GUI.IconButton rotateButton;
	private Dranefen.GUI.IconButton fitButton;
	private ContextMenuStrip imageContextMenu;
	private ToolStripMenuItem copyMenuItem;
	private ToolStripMenuItem pasteMenuItem;
	private ToolStripMenuItem saveMenuItem;
	private ToolStripMenuItem openMenuItem;
	private ToolStripMenuItem rotateMenuItem;
	private ToolStripMenuItem flipMenuItem;
	private ToolStripMenuItem closeMenuItem;
	private SaveFileDialog saveFileDialog;
	private Dranefen.GUI.PanelsHost optionsPanelsHost;
	private Dranefen.GUI.HostedPanel editorSidePanel;
	private Dranefen.GUI.HostedPanel effectsHostedPanel;
	private System.Windows.Forms.Panel effectsPanel;
	private Dranefen.GUI.IconButton applyButton;
	private Dranefen.GUI.IconButton resetButton;
	private Dranefen.GUI.IconButton applyButton2;
	private Dranefen.GUI.IconButton redoButton;
	private Dranefen.GUI.IconButton cancelButton;
	private System.Windows.Forms.Panel buttonRowPanel;
	private Dranefen.GUI.IconButton browseButton;
	private Dranefen.GUI.IconButton refreshButton;
	private Dranefen.GUI.TaskPanel taskPanel;
	private Dranefen.GUI.IconButton helpButton;
	private Dranefen.GUI.Components.ToolTip toolTip;
	private LinkLabel helpLinkLabel;
	private ToolStripMenuItem cropMenuItem;
	private ToolStripMenuItem importMenuItem;
	private ToolStripMenuItem presetMenuItem;
	private ToolStripSeparator presetSeparator;
	private System.Windows.Forms.Panel sliderPanel;
	private System.Windows.Forms.Panel framesPanel;
	private NumericUpDown amountNumeric;
	private Dranefen.GUI.IconButton randomizeButton;
	private ToolStripMenuItem showTrackerMenuItem;
	private ToolStripSeparator randomSeparator;
	private System.Windows.Forms.Panel progressPanel;
	private System.Windows.Forms.Panel previewContainerPanel;
	private Dranefen.GUI.PanelsHost mainHost;
	private Dranefen.GUI.HostedPanel mainPanel;
	private System.Windows.Forms.Panel zoomPanel;
	private Dranefen.GUI.IconButton zoomResetButton;
	private Dranefen.GUI.IconButton zoomFitButton;
	private Dranefen.GUI.PanelsHost progressPanelsHost;
	private Dranefen.GUI.ProgressBar progressBar;
	private Label frameCountLabel;
	private System.Windows.Forms.PictureBox progressIconBox;
	private Dranefen.GUI.ZoomControlBox zoomControlBox;
	private System.Windows.Forms.Panel histogramContainerPanel;
	private Dranefen.GUI.ImageHistogramControl histogram;
	private Dranefen.GUI.SimplePanel colorPanel;
	private Dranefen.GUI.CheckBox channel1CheckBox;
	private Dranefen.GUI.CheckBox channel8CheckBox;
	private Dranefen.GUI.CheckBox blueCheckBox;
	private Dranefen.GUI.CheckBox alphaCheckBox;
	private Dranefen.GUI.Panel channelPanel;
	private ContextMenuStrip channelContextMenu;
	private ToolStripMenuItem channelMenuItem;
	private Dranefen.GUI.Panel lumaPanel;
	private Dranefen.GUI.SimplePanel gradientPanel;
	private Label percentLabel;
	private Dranefen.GUI.Button okButton;
	private Dranefen.GUI.Button cancelDialogButton;
	private Dranefen.GUI.IconButton closeIconButton;
	private Dranefen.GUI.Separator topSeparator;
	private Dranefen.GUI.Controls.ControlHider controlHider;
	private ToolStripMenuItem hideMenuItem;
	private ContextMenuStrip sizeContextMenu;
	private ToolStripMenuItem saveMenuItem2;
	private ToolStripMenuItem fitMenuItem;
	private Dranefen.GUI.Separator middleSeparator;
	private System.Windows.Forms.Panel footerPanel;
	private System.Windows.Forms.Panel footerLeftPanel;
	private System.Windows.Forms.Panel footerRightPanel;
	private Dranefen.GUI.Separator bottomSeparator;
	private ContextMenuStrip contextMenu;
	private ToolStripMenuItem footerCopyMenuItem;
	private ToolStripMenuItem footerPasteMenuItem;
	private System.Windows.Forms.Panel infoPanel;
	private Dranefen.GUI.IconButton infoButton;
	private System.Windows.Forms.Panel dimensionsPanel;
	private Label dimensionsLabel;
	private Label formatLabel;
	private System.Windows.Forms.Panel bottomPanelLeft;
	private System.Windows.Forms.Panel bottomPanelCenter;
	private System.Windows.Forms.Panel bottomPanelRight;
	private System.Windows.Forms.Panel spacerPanel;
	private Dranefen.GUI.IconButton saveButton;
	private System.Windows.Forms.Panel saveButtonPanel;
	private ToolStripSeparator saveSeparator;
	private ToolStripMenuItem saveAsMenuItem;
	private ToolStripMenuItem saveCopyMenuItem;
	private System.Windows.Forms.Panel actionPanel;
	private Dranefen.GUI.IconButton printButton;
	private Dranefen.GUI.IconButton emailButton;
	private Dranefen.GUI.IconButton shareButton;
	private System.Windows.Forms.Panel linkPanel;
	private LinkLabel websiteLinkLabel;
	private Dranefen.GUI.HostedPanel detailsHostedPanel;
	private CategoryBrowser artworkPluginRunner;
	private Dranefen.GUI.HostedPanel adjustHostedPanel;
	private CategoryBrowser adjustState;
	private Dranefen.GUI.HostedPanel alternatePanel;
	private CategoryBrowser levelsState;
	private Dranefen.GUI.HostedPanel curvesHostedPanel;
	private CategoryBrowser curvesState;
	private Dranefen.GUI.HostedPanel hostedPanel;
	private Dranefen.GUI.SimplePanel outputSimplePanel;
	private Dranefen.GUI.Separator leftSeparator;
	private Dranefen.GUI.Separator rightSeparator;

	#endregion
	#region fields.helper..

	/// <summary>
	/// Delegate fields start as null, and invoking a null delegate throws, so callers must check
	/// before invoking.
	/// </summary>
	private EventHandler contentChangedHandler;
	private ExifEditorControl currentState;
	/// <summary>
	/// A bool field starts as false, so a new panel begins with isPreviewing false.
	/// </summary>
	private bool isPreviewing;
	private Bitmap exifContainer;
	private bool isProcessing;
	private Bitmap processedBitmap;
	/// <summary>
	/// Both doubles start at 0.0, and dividing by either before it is assigned would give Infinity
	/// or NaN rather than an exception.
	/// </summary>
	private double thumbnailScaleX;
	private double scaleFactor;
	private PreviewEnabledPluginBase previewPlugin;
	private PluginParameters pluginParameters;
	/// <summary>
	/// Size starts as Size.Empty (0 by 0), and DateTime on the next line starts as
	/// DateTime.MinValue, until assigned.
	/// </summary>
	private Size imageSize;
	private DateTime fileTimestamp;
	private string filePath;
	private ImageFormat imageFormat;
	private string fileTitle;
	private Bitmap currentBitmap;
	private Bitmap previewImage;
	private EditHistory activeFilter;
	/// <summary>
	/// The array is null until created, so the EditHistory entries in filters cannot be read before
	/// that; activeFilter is a separate single reference.
	/// </summary>
	private EditHistory[] filters;
	private string displayName;
	private bool isDirty;
	private ArtworkProcessor artworkProcessor;
	private FilterProcessor filterProcessor;
	private PreviewEnabledPluginBase activePlugin;
	private PluginSettingsEditor settingsEditor;
	/// <summary>
	/// Holds one PluginSettingsEditor per Guid key; the dictionary is null until constructed, Add
	/// throws on a duplicate key while the indexer overwrites it.
	/// </summary>
	private Dictionary<Guid, PluginSettingsEditor> settingsEditors;
	/// <summary>
	/// The int counters start at 0, so with frameCount 0 and currentIndex 0 there is no frame to
	/// index yet.
	/// </summary>
	private int currentIndex;
	private int frameCount;
	private OnIdleCommand idleCommand;
	private int decodedFrameCount;
	private bool isAnimated;
	/// <summary>
	/// FrameDimension is the System.Drawing.Imaging type that Image.GetFrameCount and
	/// Image.SelectActiveFrame take to pick which frame sequence to count or select.
	/// </summary>
	private FrameDimension frameDimension;
	private bool isMultiFrame;
	/// <summary>
	/// The array starts as null, and each Bitmap element it later holds starts as null until
	/// assigned.
	/// </summary>
	private Bitmap[] frameBitmaps;
	private Dranefen.GUI.AdvancedPictureBox.SelectionTypes selectionType;
	/// <summary>
	/// The float starts at 0, alongside the AdvancedPictureBox.SelectionTypes value stored in
	/// selectionType.
	/// </summary>
	private float selectionAspectRatio;
	private EventHandler processingFinishedHandler;
	/// <summary>
	/// StringFormat implements IDisposable, so an instance stored here holds a GDI+ resource until
	/// it is disposed.
	/// </summary>
	private StringFormat textFormat;
	private string captionText;

	/// <summary>
	/// Static, so all BasePreviewPanel instances read and write the same DisplayConfiguration
	/// object; it is created once when the type is initialized, and because the field is not
	/// readonly, any code with access can replace it for every panel.
	/// </summary>
	public static DisplayConfiguration Settings = new DisplayConfiguration();

	#endregion

	/// <summary>
	/// Standard dispose override: disposing is true when called through Dispose() and false when
	/// called from a finalizer.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Managed objects are released only when disposing is true, because during finalization
		// they may already have been finalized; the null check covers a panel that never created
		// its container.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		// Runs on both paths and after local cleanup, so the base class still releases what it
		// owns even when components was null or disposing was false.
		base.Dispose(disposing);
	}
}
