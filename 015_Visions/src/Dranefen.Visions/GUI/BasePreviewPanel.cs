/*
 * Builds the panel's nested controls and wires their events to the panel's methods.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dranefen.General;

/// <summary>
/// The application's image preview panel
/// </summary>
public sealed partial class BasePreviewPanel : BaseApplicationPanel
    {
    /// <summary>
    /// Layout stays suspended until all controls are set up, then resumes.
    /// </summary>
    private void InitializeComponent()
        {
        this.components = new System.ComponentModel.Container();
        System.Drawing.Region selectionRegion = new System.Drawing.Region();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasePreviewPanel));
        this.thumbnailPanel = new System.Windows.Forms.Panel();
        this.imageContainerPanel = new System.Windows.Forms.Panel();
        this.toolbarPanel = new System.Windows.Forms.Panel();
        this.imageContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.cropMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.presetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.presetSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.randomSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.rotateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.flipMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showTrackerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.hideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.sidebarPanel = new System.Windows.Forms.Panel();
        this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.logoBox = new Dranefen.GUI.PictureBox();
        this.previewBox = new Dranefen.GUI.PictureBox();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.channelContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.channelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.optionsPanelsHost = new Dranefen.GUI.PanelsHost();
        this.editorSidePanel = new Dranefen.GUI.HostedPanel();
        this.previewContainerPanel = new System.Windows.Forms.Panel();
        this.progressBar = new Dranefen.GUI.ProgressBar();
        this.gradientPanel = new Dranefen.GUI.SimplePanel();
        this.okButton = new Dranefen.GUI.Button();
        this.cancelDialogButton = new Dranefen.GUI.Button();
        this.percentLabel = new System.Windows.Forms.Label();
        this.imageBox = new Dranefen.GUI.AdvancedPictureBox();
        this.effectsPanel = new System.Windows.Forms.Panel();
        this.saveButtonPanel = new System.Windows.Forms.Panel();
        this.formatLabel = new System.Windows.Forms.Label();
        this.dimensionsLabel = new System.Windows.Forms.Label();
        this.actionPanel = new System.Windows.Forms.Panel();
        this.helpButton = new Dranefen.GUI.IconButton();
        this.cancelButton = new Dranefen.GUI.IconButton();
        this.randomizeButton = new Dranefen.GUI.IconButton();
        this.redoButton = new Dranefen.GUI.IconButton();
        this.closeIconButton = new Dranefen.GUI.IconButton();
        this.infoPanel = new System.Windows.Forms.Panel();
        this.bottomPanelLeft = new System.Windows.Forms.Panel();
        this.infoButton = new Dranefen.GUI.IconButton();
        this.bottomPanelCenter = new System.Windows.Forms.Panel();
        this.bottomPanelRight = new System.Windows.Forms.Panel();
        this.spacerPanel = new System.Windows.Forms.Panel();
        this.saveButton = new Dranefen.GUI.IconButton();
        this.dimensionsPanel = new System.Windows.Forms.Panel();
        this.middleSeparator = new Dranefen.GUI.Separator();
        this.bottomSeparator = new Dranefen.GUI.Separator();
        this.histogramPanel = new System.Windows.Forms.Panel();
        this.footerPanel = new System.Windows.Forms.Panel();
        this.footerLeftPanel = new System.Windows.Forms.Panel();
        this.zoomControlBox = new Dranefen.GUI.ZoomControlBox();
        this.framesPanel = new System.Windows.Forms.Panel();
        this.frameCountLabel = new System.Windows.Forms.Label();
        this.amountNumeric = new System.Windows.Forms.NumericUpDown();
        this.sliderPanel = new System.Windows.Forms.Panel();
        this.footerRightPanel = new System.Windows.Forms.Panel();
        this.resetButton = new Dranefen.GUI.IconButton();
        this.applyButton = new Dranefen.GUI.IconButton();
        this.topSeparator = new Dranefen.GUI.Separator();
        this.buttonRowPanel = new System.Windows.Forms.Panel();
        this.editButton = new Dranefen.GUI.IconButton();
        this.rotateButton = new Dranefen.GUI.IconButton();
        this.browseButton = new Dranefen.GUI.IconButton();
        this.refreshButton = new Dranefen.GUI.IconButton();
        this.applyButton2 = new Dranefen.GUI.IconButton();
        this.fitButton = new Dranefen.GUI.IconButton();
        this.progressPanel = new System.Windows.Forms.Panel();
        this.mainHost = new Dranefen.GUI.PanelsHost();
        this.mainPanel = new Dranefen.GUI.HostedPanel();
        this.progressPanelsHost = new Dranefen.GUI.PanelsHost();
        this.detailsHostedPanel = new Dranefen.GUI.HostedPanel();
        this.artworkPluginRunner = new CategoryBrowser();
        this.adjustHostedPanel = new Dranefen.GUI.HostedPanel();
        this.adjustState = new CategoryBrowser();
        this.alternatePanel = new Dranefen.GUI.HostedPanel();
        this.levelsState = new CategoryBrowser();
        this.curvesHostedPanel = new Dranefen.GUI.HostedPanel();
        this.curvesState = new CategoryBrowser();
        this.taskPanel = new Dranefen.GUI.TaskPanel();
        this.headerPanel = new System.Windows.Forms.Panel();
        this.actionButton = new Dranefen.GUI.Button();
        this.mainPanelsHost = new Dranefen.GUI.PanelsHost();
        this.editorPanel = new Dranefen.GUI.HostedPanel();
        this.statusLabel = new System.Windows.Forms.Label();
        this.histogramHostedPanel = new Dranefen.GUI.HostedPanel();
        this.hostedPanel = new Dranefen.GUI.HostedPanel();
        this.outputSimplePanel = new Dranefen.GUI.SimplePanel();
        this.zoomPanel = new System.Windows.Forms.Panel();
        this.leftSeparator = new Dranefen.GUI.Separator();
        this.zoomResetButton = new Dranefen.GUI.IconButton();
        this.zoomFitButton = new Dranefen.GUI.IconButton();
        this.emailButton = new Dranefen.GUI.IconButton();
        this.shareButton = new Dranefen.GUI.IconButton();
        this.printButton = new Dranefen.GUI.IconButton();
        this.linkPanel = new System.Windows.Forms.Panel();
        this.rightSeparator = new Dranefen.GUI.Separator();
        this.controlHider = new Dranefen.GUI.Controls.ControlHider();
        this.histogramContainerPanel = new System.Windows.Forms.Panel();
        this.lumaPanel = new Dranefen.GUI.Panel();
        this.histogram = new Dranefen.GUI.ImageHistogramControl();
        this.colorPanel = new Dranefen.GUI.SimplePanel();
        this.channelPanel = new Dranefen.GUI.Panel();
        this.channel8CheckBox = new Dranefen.GUI.CheckBox();
        this.channel1CheckBox = new Dranefen.GUI.CheckBox();
        this.blueCheckBox = new Dranefen.GUI.CheckBox();
        this.alphaCheckBox = new Dranefen.GUI.CheckBox();
        this.websiteLinkLabel = new System.Windows.Forms.LinkLabel();
        this.effectsHostedPanel = new Dranefen.GUI.HostedPanel();
        this.progressIconBox = new System.Windows.Forms.PictureBox();
        this.helpLinkLabel = new System.Windows.Forms.LinkLabel();
        this.thumbnailBox = new Dranefen.GUI.PictureBox();
        this.toolTip = new Dranefen.GUI.Components.ToolTip();
        this.sizeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.saveMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
        this.fitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.footerCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.footerPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.imageContextMenu.SuspendLayout();
        this.layoutPanel.SuspendLayout();
        this.channelContextMenu.SuspendLayout();
        this.optionsPanelsHost.SuspendLayout();
        this.editorSidePanel.SuspendLayout();
        this.previewContainerPanel.SuspendLayout();
        this.gradientPanel.SuspendLayout();
        this.effectsPanel.SuspendLayout();
        this.saveButtonPanel.SuspendLayout();
        this.actionPanel.SuspendLayout();
        this.bottomPanelLeft.SuspendLayout();
        this.bottomPanelRight.SuspendLayout();
        this.histogramPanel.SuspendLayout();
        this.footerPanel.SuspendLayout();
        this.framesPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.amountNumeric).BeginInit();
        this.footerRightPanel.SuspendLayout();
        this.progressPanel.SuspendLayout();
        this.mainHost.SuspendLayout();
        this.mainPanel.SuspendLayout();
        this.progressPanelsHost.SuspendLayout();
        this.detailsHostedPanel.SuspendLayout();
        this.adjustHostedPanel.SuspendLayout();
        this.alternatePanel.SuspendLayout();
        this.curvesHostedPanel.SuspendLayout();
        this.taskPanel.SuspendLayout();
        this.taskPanel.SuspendLayout();
        this.headerPanel.SuspendLayout();
        this.mainPanelsHost.SuspendLayout();
        this.editorPanel.SuspendLayout();
        this.hostedPanel.SuspendLayout();
        this.zoomPanel.SuspendLayout();
        this.linkPanel.SuspendLayout();
        this.histogramContainerPanel.SuspendLayout();
        this.lumaPanel.SuspendLayout();
        this.colorPanel.SuspendLayout();
        this.channelPanel.SuspendLayout();
        this.effectsHostedPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.progressIconBox).BeginInit();
        this.sizeContextMenu.SuspendLayout();
        this.contextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // thumbnailPanel
        // 
        this.thumbnailPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.thumbnailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.thumbnailPanel.Location = new System.Drawing.Point(0, 0);
        this.thumbnailPanel.Name = StringDecryptor.DecryptString(-949647145);
        this.thumbnailPanel.Size = new System.Drawing.Size(496, 405);
        this.thumbnailPanel.TabIndex = 8;
        this.toolTip.SetToolTip(this.thumbnailPanel, string.Empty);
        // 
        // imageContainerPanel
        // 
        this.imageContainerPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.imageContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.imageContainerPanel.Location = new System.Drawing.Point(0, 0);
        this.imageContainerPanel.Name = StringDecryptor.DecryptString(-949647160);
        this.imageContainerPanel.Size = new System.Drawing.Size(496, 205);
        this.imageContainerPanel.TabIndex = 8;
        this.toolTip.SetToolTip(this.imageContainerPanel, string.Empty);
        // 
        // toolbarPanel
        // 
        this.toolbarPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
        this.toolbarPanel.Name = StringDecryptor.DecryptString(-949647173);
        this.toolbarPanel.Size = new System.Drawing.Size(520, 305);
        this.toolbarPanel.TabIndex = 8;
        this.toolTip.SetToolTip(this.toolbarPanel, string.Empty);
        // 
        // imageContextMenu
        // 
        this.imageContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.cropMenuItem,
        this.importMenuItem,
        this.presetMenuItem,
        this.presetSeparator,
        this.copyMenuItem,
        this.saveCopyMenuItem,
        this.randomSeparator,
        this.rotateMenuItem,
        this.showTrackerMenuItem,
        this.hideMenuItem});
        this.imageContextMenu.Name = StringDecryptor.DecryptString(-949647188);
        this.imageContextMenu.Size = new System.Drawing.Size(182, 192);
        this.toolTip.SetToolTip(this.imageContextMenu, string.Empty);
        // 
        // cropMenuItem
        // 
        this.cropMenuItem.Enabled = false;
        this.cropMenuItem.Image = ImageResources2.GetBitmap13();
        this.cropMenuItem.Name = StringDecryptor.DecryptString(-949647225);
        this.cropMenuItem.Size = new System.Drawing.Size(181, 22);
        this.cropMenuItem.Text = StringDecryptor.DecryptString(-949646981);
        this.cropMenuItem.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.CropSelection();
                }
            )
        ;
        // 
        // importMenuItem
        // 
        this.importMenuItem.Image = ImageResources2.GetBitmap46();
        this.importMenuItem.Name = StringDecryptor.DecryptString(-949647001);
        this.importMenuItem.Size = new System.Drawing.Size(181, 22);
        this.importMenuItem.Text = StringDecryptor.DecryptString(-949647011);
        this.importMenuItem.Click += new System.EventHandler(this.OnResizeMenuClicked);
        // 
        // presetMenuItem
        // 
        this.presetMenuItem.Image = ImageResources2.GetBitmap48();
        this.presetMenuItem.Name = StringDecryptor.DecryptString(-949647028);
        this.presetMenuItem.Size = new System.Drawing.Size(181, 22);
        this.presetMenuItem.Text = StringDecryptor.DecryptString(-949647070);
        this.presetMenuItem.Click += new System.EventHandler(this.OnRotateMenuClicked);
        // 
        // presetSeparator
        // 
        this.presetSeparator.Name = StringDecryptor.DecryptString(-949638325);
        this.presetSeparator.Size = new System.Drawing.Size(178, 6);
        // 
        // copyMenuItem
        // 
        this.copyMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.pasteMenuItem,
        this.saveMenuItem,
        this.openMenuItem,
        this.saveSeparator,
        this.saveAsMenuItem});
        this.copyMenuItem.Image = ImageResources2.GetBitmap40();
        this.copyMenuItem.Name = StringDecryptor.DecryptString(-949647078);
        this.copyMenuItem.Size = new System.Drawing.Size(181, 22);
        this.copyMenuItem.Text = StringDecryptor.DecryptString(-949647091);
        // 
        // pasteMenuItem
        // 
        this.pasteMenuItem.Name = StringDecryptor.DecryptString(-949646853);
        this.pasteMenuItem.ShortcutKeyDisplayString = StringDecryptor.DecryptString(-949646865);
        this.pasteMenuItem.Size = new System.Drawing.Size(221, 22);
        this.pasteMenuItem.Text = StringDecryptor.DecryptString(-949646886);
        this.pasteMenuItem.Click += new System.EventHandler(this.OnSelectAllClicked);
        // 
        // saveMenuItem
        // 
        this.saveMenuItem.Name = StringDecryptor.DecryptString(-949646905);
        this.saveMenuItem.ShortcutKeyDisplayString = StringDecryptor.DecryptString(-949646918);
        this.saveMenuItem.Size = new System.Drawing.Size(221, 22);
        this.saveMenuItem.Text = StringDecryptor.DecryptString(-949646935);
        this.saveMenuItem.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.imageBox.Deselect();
                }
            )
        ;
        // 
        // openMenuItem
        // 
        this.openMenuItem.Name = StringDecryptor.DecryptString(-949646955);
        this.openMenuItem.ShortcutKeyDisplayString = StringDecryptor.DecryptString(-949646966);
        this.openMenuItem.Size = new System.Drawing.Size(221, 22);
        this.openMenuItem.Text = StringDecryptor.DecryptString(-949643655);
        this.openMenuItem.Click += new System.EventHandler(this.OnInvertSelectionClicked);
        // 
        // saveSeparator
        // 
        this.saveSeparator.Name = StringDecryptor.DecryptString(-949638431);
        this.saveSeparator.Size = new System.Drawing.Size(218, 6);
        // 
        // saveAsMenuItem
        // 
        this.saveAsMenuItem.Checked = true;
        this.saveAsMenuItem.CheckOnClick = true;
        this.saveAsMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
        this.saveAsMenuItem.Name = StringDecryptor.DecryptString(-949643673);
        this.saveAsMenuItem.ShortcutKeyDisplayString = StringDecryptor.DecryptString(-949636148);
        this.saveAsMenuItem.Size = new System.Drawing.Size(221, 22);
        this.saveAsMenuItem.Text = StringDecryptor.DecryptString(-949643704);
        this.saveAsMenuItem.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.imageBox.AllowSelectionTransform = !this.imageBox.AllowSelectionTransform;
                }
            )
        ;
        // 
        // saveCopyMenuItem
        // 
        this.saveCopyMenuItem.Image = ImageResources2.GetBitmap54();
        this.saveCopyMenuItem.Name = StringDecryptor.DecryptString(-949643744);
        this.saveCopyMenuItem.Size = new System.Drawing.Size(181, 22);
        this.saveCopyMenuItem.Text = StringDecryptor.DecryptString(-949643752);
        this.saveCopyMenuItem.Click += new System.EventHandler(this.OnCloseRequested);
        // 
        // randomSeparator
        // 
        this.randomSeparator.Name = StringDecryptor.DecryptString(-949643536);
        this.randomSeparator.Size = new System.Drawing.Size(178, 6);
        // 
        // rotateMenuItem
        // 
        this.rotateMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.flipMenuItem,
        this.closeMenuItem});
        this.rotateMenuItem.Enabled = false;
        this.rotateMenuItem.Name = StringDecryptor.DecryptString(-949643542);
        this.rotateMenuItem.Size = new System.Drawing.Size(181, 22);
        this.rotateMenuItem.Text = StringDecryptor.DecryptString(-949643556);
        // 
        // flipMenuItem
        // 
        this.flipMenuItem.Enabled = false;
        this.flipMenuItem.Image = ImageResources2.GetBitmap56();
        this.flipMenuItem.Name = StringDecryptor.DecryptString(-949643571);
        this.flipMenuItem.ShortcutKeyDisplayString = StringDecryptor.DecryptString(-949636472);
        this.flipMenuItem.Size = new System.Drawing.Size(144, 22);
        this.flipMenuItem.Text = StringDecryptor.DecryptString(-949643613);
        this.flipMenuItem.Click += new System.EventHandler(this.OnRunFilterClick);
        // 
        // closeMenuItem
        // 
        this.closeMenuItem.Enabled = false;
        this.closeMenuItem.Image = ImageResources2.GetBitmap42();
        this.closeMenuItem.Name = StringDecryptor.DecryptString(-949643601);
        this.closeMenuItem.ShortcutKeyDisplayString = StringDecryptor.DecryptString(-949636254);
        this.closeMenuItem.Size = new System.Drawing.Size(144, 22);
        this.closeMenuItem.Text = StringDecryptor.DecryptString(-949643643);
        this.closeMenuItem.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.ApplySecondaryFilter();
                }
            )
        ;
        // 
        // showTrackerMenuItem
        // 
        this.showTrackerMenuItem.CheckOnClick = true;
        this.showTrackerMenuItem.Name = StringDecryptor.DecryptString(-949643407);
        this.showTrackerMenuItem.Size = new System.Drawing.Size(181, 22);
        this.showTrackerMenuItem.Text = StringDecryptor.DecryptString(-949643414);
        this.showTrackerMenuItem.Click += new System.EventHandler(this.OnShowTrackerChanged);
        // 
        // hideMenuItem
        // 
        this.hideMenuItem.CheckOnClick = true;
        this.hideMenuItem.Name = StringDecryptor.DecryptString(-949643451);
        this.hideMenuItem.Size = new System.Drawing.Size(181, 22);
        this.hideMenuItem.Text = StringDecryptor.DecryptString(-949643461);
        this.hideMenuItem.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.CancelPreview();
                    this.imageBox.Deselect();
                    Settings.SetAllowDrag(!Settings.GetAllowDrag());
                    this.CreateThumbnail(this.currentBitmap);
                    this.ShowCurrentImage();
                    ((Dranefen.GUI.ZoomableControl)this.imageBox).Fit(Dranefen.GUI.AdvancedPictureBox.FitTypes.Resize);
                }
            )
        ;
        // 
        // sidebarPanel
        // 
        this.sidebarPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.sidebarPanel.Location = new System.Drawing.Point(8, 8);
        this.sidebarPanel.Name = StringDecryptor.DecryptString(-949635086);
        this.sidebarPanel.Size = new System.Drawing.Size(200, 100);
        this.sidebarPanel.TabIndex = 0;
        this.toolTip.SetToolTip(this.sidebarPanel, string.Empty);
        // 
        // layoutPanel
        // 
        this.layoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.layoutPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.layoutPanel.ColumnCount = 3;
        this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.layoutPanel.Controls.Add(this.logoBox, 1, 1);
        this.layoutPanel.Controls.Add(this.previewBox, 1, 0);
        this.layoutPanel.Location = new System.Drawing.Point(0, 0);
        this.layoutPanel.Name = StringDecryptor.DecryptString(-949643476);
        this.layoutPanel.RowCount = 2;
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.layoutPanel.Size = new System.Drawing.Size(200, 100);
        this.layoutPanel.TabIndex = 0;
        this.toolTip.SetToolTip(this.layoutPanel, string.Empty);
        // 
        // logoBox
        // 
        this.logoBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.logoBox.Image = null;
        this.logoBox.TransparentBackground = false;
        this.logoBox.Location = new System.Drawing.Point(0, 20);
        this.logoBox.Margin = new System.Windows.Forms.Padding(0);
        this.logoBox.Name = StringDecryptor.DecryptString(-949643516);
        this.logoBox.PictureHorizontalAlignment = Dranefen.Thumbnails.HorizontalAlignmentTypes.Center;
        this.logoBox.PictureVerticalAlignment = Dranefen.Thumbnails.VerticalAlignmentTypes.Center;
        this.logoBox.PictureWrap = Dranefen.GUI.PictureBox.ImageFitTypes.Normal;
        this.logoBox.Pushed = false;
        this.logoBox.SeparatorHeight = 3;
        this.logoBox.Size = new System.Drawing.Size(83, 80);
        this.logoBox.TabIndex = 0;
        this.logoBox.Text = StringDecryptor.DecryptString(-949643274);
        this.logoBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.logoBox.TextBoxSize = new System.Drawing.Size(83, 20);
        this.toolTip.SetToolTip(this.logoBox, string.Empty);
        // 
        // previewBox
        // 
        this.previewBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.previewBox.Image = null;
        this.previewBox.TransparentBackground = false;
        this.previewBox.Location = new System.Drawing.Point(0, 0);
        this.previewBox.Margin = new System.Windows.Forms.Padding(0);
        this.previewBox.Name = StringDecryptor.DecryptString(-949643293);
        this.previewBox.PictureHorizontalAlignment = Dranefen.Thumbnails.HorizontalAlignmentTypes.Center;
        this.previewBox.PictureVerticalAlignment = Dranefen.Thumbnails.VerticalAlignmentTypes.Center;
        this.previewBox.PictureWrap = Dranefen.GUI.PictureBox.ImageFitTypes.Normal;
        this.previewBox.Pushed = false;
        this.previewBox.SeparatorHeight = 3;
        this.previewBox.Size = new System.Drawing.Size(83, 20);
        this.previewBox.TabIndex = 0;
        this.previewBox.Text = StringDecryptor.DecryptString(-949643307);
        this.previewBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.previewBox.TextBoxSize = new System.Drawing.Size(83, 20);
        this.toolTip.SetToolTip(this.previewBox, string.Empty);
        // 
        // saveFileDialog
        // 
        this.saveFileDialog.Filter = StringDecryptor.DecryptString(-949643326);
        // 
        // channelContextMenu
        // 
        this.channelContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.channelMenuItem});
        this.channelContextMenu.Name = StringDecryptor.DecryptString(-949644256);
        this.channelContextMenu.ShowImageMargin = false;
        this.channelContextMenu.Size = new System.Drawing.Size(177, 26);
        this.toolTip.SetToolTip(this.channelContextMenu, string.Empty);
        // 
        // channelMenuItem
        // 
        this.channelMenuItem.Name = StringDecryptor.DecryptString(-949644267);
        this.channelMenuItem.ShortcutKeyDisplayString = StringDecryptor.DecryptString(-949644275);
        this.channelMenuItem.Size = new System.Drawing.Size(176, 22);
        this.channelMenuItem.Text = StringDecryptor.DecryptString(-949644040);
        this.channelMenuItem.Click += new System.EventHandler(this.OnHideInfoPanel);
        // 
        // optionsPanelsHost
        // 
        this.optionsPanelsHost.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.optionsPanelsHost.Controls.Add(this.editorSidePanel);
        this.optionsPanelsHost.Controls.Add(this.effectsHostedPanel);
        this.optionsPanelsHost.Dock = System.Windows.Forms.DockStyle.Fill;
        this.optionsPanelsHost.Location = new System.Drawing.Point(0, 0);
        this.optionsPanelsHost.Name = StringDecryptor.DecryptString(-949644049);
        this.optionsPanelsHost.SelectedIndex = 0;
        this.optionsPanelsHost.SelectedPanel = this.editorSidePanel;
        this.optionsPanelsHost.Size = new System.Drawing.Size(1000, 500);
        this.optionsPanelsHost.TabIndex = 9;
        this.toolTip.SetToolTip(this.optionsPanelsHost, string.Empty);
        // 
        // editorSidePanel
        // 
        this.editorSidePanel.Controls.Add(this.previewContainerPanel);
        this.editorSidePanel.Controls.Add(this.progressPanel);
        this.editorSidePanel.Image = null;
        this.editorSidePanel.Location = new System.Drawing.Point(0, 0);
        this.editorSidePanel.Name = StringDecryptor.DecryptString(-949644070);
        this.editorSidePanel.Size = new System.Drawing.Size(1000, 500);
        this.editorSidePanel.TabFontColor = System.Drawing.Color.Empty;
        this.toolTip.SetToolTip(this.editorSidePanel, string.Empty);
        // 
        // previewContainerPanel
        // 
        this.previewContainerPanel.Controls.Add(this.progressBar);
        this.previewContainerPanel.Controls.Add(this.gradientPanel);
        this.previewContainerPanel.Controls.Add(this.imageBox);
        this.previewContainerPanel.Controls.Add(this.effectsPanel);
        this.previewContainerPanel.Controls.Add(this.histogramPanel);
        this.previewContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.previewContainerPanel.Location = new System.Drawing.Point(378, 0);
        this.previewContainerPanel.Name = StringDecryptor.DecryptString(-949644082);
        this.previewContainerPanel.Size = new System.Drawing.Size(622, 500);
        this.previewContainerPanel.TabIndex = 15;
        this.toolTip.SetToolTip(this.previewContainerPanel, string.Empty);
        // 
        // progressBar
        // 
        this.progressBar.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.progressBar.Location = new System.Drawing.Point(0, 442);
        this.progressBar.Name = StringDecryptor.DecryptString(-949646256);
        this.progressBar.ProgressWrap = Dranefen.GUI.TextureWrapMode.None;
        this.progressBar.Pushed = false;
        this.progressBar.Size = new System.Drawing.Size(622, 14);
        this.progressBar.TabIndex = 15;
        this.progressBar.TabStop = false;
        this.progressBar.Text = StringDecryptor.DecryptString(-949639004);
        this.progressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.progressBar, string.Empty);
        this.progressBar.TweenType = Dranefen.General.Tween.TweenType.UpDown;
        this.progressBar.Value = 0;
        this.progressBar.ValueFormat = StringDecryptor.DecryptString(-949638993);
        this.progressBar.Visible = false;
        // 
        // gradientPanel
        // 
        this.gradientPanel.BackColor = System.Drawing.Color.LemonChiffon;
        this.gradientPanel.BottomBorderColor = System.Drawing.Color.LightGray;
        this.gradientPanel.Controls.Add(this.okButton);
        this.gradientPanel.Controls.Add(this.cancelDialogButton);
        this.gradientPanel.Controls.Add(this.percentLabel);
        this.gradientPanel.DefaultBorderColor = System.Drawing.Color.LightGray;
        this.gradientPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.gradientPanel.LeftBorderColor = System.Drawing.Color.LightGray;
        this.gradientPanel.Location = new System.Drawing.Point(0, 50);
        this.gradientPanel.Name = StringDecryptor.DecryptString(-949644097);
        this.gradientPanel.Padding = new System.Windows.Forms.Padding(1);
        this.gradientPanel.RightBorderColor = System.Drawing.Color.LightGray;
        this.gradientPanel.Size = new System.Drawing.Size(622, 28);
        this.gradientPanel.TabIndex = 17;
        this.toolTip.SetToolTip(this.gradientPanel, string.Empty);
        this.gradientPanel.TopBorderColor = System.Drawing.Color.LightGray;
        // 
        // okButton
        // 
        this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.okButton.BaseColor = System.Drawing.Color.Red;
        this.okButton.BaseColorType = Dranefen.GUI.SkinType.Custom;
        this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.okButton.ForeColor = System.Drawing.Color.Maroon;
        this.okButton.Image = null;
        this.okButton.Location = new System.Drawing.Point(508, 4);
        this.okButton.Name = StringDecryptor.DecryptString(-949646261);
        this.okButton.Size = new System.Drawing.Size(54, 20);
        this.okButton.SkinPath = "/Images/Buttons/TextButton_normal.png";
        this.okButton.TabIndex = 19;
        this.okButton.Text = StringDecryptor.DecryptString(-949639380);
        this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.okButton, string.Empty);
        this.okButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.CancelPreview();
                }
            )
        ;
        // 
        // cancelDialogButton
        // 
        this.cancelDialogButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.cancelDialogButton.BaseColor = System.Drawing.Color.Lime;
        this.cancelDialogButton.BaseColorType = Dranefen.GUI.SkinType.Custom;
        this.cancelDialogButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cancelDialogButton.ForeColor = System.Drawing.Color.DarkGreen;
        this.cancelDialogButton.Image = null;
        this.cancelDialogButton.Location = new System.Drawing.Point(564, 4);
        this.cancelDialogButton.Name = StringDecryptor.DecryptString(-949644139);
        this.cancelDialogButton.Size = new System.Drawing.Size(54, 20);
        this.cancelDialogButton.SkinPath = "/Images/Buttons/TextButton_normal.png";
        this.cancelDialogButton.TabIndex = 19;
        this.cancelDialogButton.Text = StringDecryptor.DecryptString(-949633997);
        this.cancelDialogButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.cancelDialogButton, string.Empty);
        this.cancelDialogButton.Click += new System.EventHandler(this.OnPluginApplyClick);
        // 
        // percentLabel
        // 
        this.percentLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.percentLabel.AutoSize = true;
        this.percentLabel.Location = new System.Drawing.Point(8, 8);
        this.percentLabel.Name = StringDecryptor.DecryptString(-949644152);
        this.percentLabel.Size = new System.Drawing.Size(56, 13);
        this.percentLabel.TabIndex = 18;
        this.percentLabel.Text = StringDecryptor.DecryptString(-949643908);
        this.toolTip.SetToolTip(this.percentLabel, string.Empty);
        // 
        // imageBox
        // 
        this.imageBox.AllowDrop = true;
        this.imageBox.AllowSelectionTransform = true;
        this.imageBox.Cursor = System.Windows.Forms.Cursors.Default;
        this.imageBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.imageBox.ImageContextMenu = this.imageContextMenu;
        this.imageBox.Location = new System.Drawing.Point(0, 50);
        this.imageBox.Name = StringDecryptor.DecryptString(-949643924);
        this.imageBox.Selection = selectionRegion;
        this.imageBox.Size = new System.Drawing.Size(622, 406);
        this.imageBox.TabIndex = 5;
        this.toolTip.SetToolTip(this.imageBox, string.Empty);
        this.imageBox.ZoomEnabled = true;
        ((Dranefen.GUI.ZoomableControl)this.imageBox).ZoomSteps = 0.25F;
        this.imageBox.SelectionChanged += new System.EventHandler(this.UpdateSelectionMenus);
        this.imageBox.AllowSelectionTransformChanged += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    bool _allowTransform = this.imageBox.AllowSelectionTransform;
                    this.saveAsMenuItem.Checked = _allowTransform;
                    Settings.SetShowScrollbars(_allowTransform);
                }
            )
        ;
        this.imageBox.ImageChanged += new System.EventHandler(this.OnHistogramToggled);
        this.imageBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDropFiles);
        this.imageBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnterImages);
        this.imageBox.Paint += new System.Windows.Forms.PaintEventHandler(
                delegate(System.Object h, System.Windows.Forms.PaintEventArgs w)
                {
                    if(Settings.GetAllowDrag() && this.processedBitmap != null && this.captionText != null)
                    {
                        Bitmap _overlay = ImageResources2.GetBitmap36();
                        Point _overlayLocation = new Point(this.imageBox.Width - _overlay.Width - 5 - SystemInformation.VerticalScrollBarWidth, 0);
                        w.Graphics.DrawImageUnscaled(_overlay, _overlayLocation);
                        if(this.textFormat == null)
                        {
                            this.textFormat = new StringFormat();
                            this.textFormat.Alignment = StringAlignment.Center;
                            this.textFormat.LineAlignment = StringAlignment.Center;
                        }

                        Rectangle _textRectangle = new Rectangle(_overlayLocation, new Size(_overlay.Width, _overlay.Height - 5));
                        w.Graphics.DrawString(this.captionText, this.Font, Brushes.DimGray, _textRectangle, this.textFormat);
                    }
                }
            )
        ;
        // 
        // effectsPanel
        // 
        this.effectsPanel.Controls.Add(this.saveButtonPanel);
        this.effectsPanel.Controls.Add(this.actionPanel);
        this.effectsPanel.Controls.Add(this.bottomPanelLeft);
        this.effectsPanel.Controls.Add(this.bottomPanelRight);
        this.effectsPanel.Controls.Add(this.dimensionsPanel);
        this.effectsPanel.Controls.Add(this.middleSeparator);
        this.effectsPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.effectsPanel.Location = new System.Drawing.Point(0, 0);
        this.effectsPanel.Name = StringDecryptor.DecryptString(-949643963);
        this.effectsPanel.Size = new System.Drawing.Size(622, 50);
        this.effectsPanel.TabIndex = 9;
        this.toolTip.SetToolTip(this.effectsPanel, string.Empty);
        // 
        // saveButtonPanel
        // 
        this.saveButtonPanel.Controls.Add(this.formatLabel);
        this.saveButtonPanel.Controls.Add(this.dimensionsLabel);
        this.saveButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.saveButtonPanel.Location = new System.Drawing.Point(264, 0);
        this.saveButtonPanel.Name = StringDecryptor.DecryptString(-949643973);
        this.saveButtonPanel.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.saveButtonPanel.Size = new System.Drawing.Size(199, 49);
        this.saveButtonPanel.TabIndex = 19;
        this.toolTip.SetToolTip(this.saveButtonPanel, string.Empty);
        // 
        // formatLabel
        // 
        this.formatLabel.AutoEllipsis = true;
        this.formatLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.formatLabel.Location = new System.Drawing.Point(3, 26);
        this.formatLabel.Name = StringDecryptor.DecryptString(-949643990);
        this.formatLabel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
        this.formatLabel.Size = new System.Drawing.Size(196, 23);
        this.formatLabel.TabIndex = 19;
        this.formatLabel.Text = StringDecryptor.DecryptString(-949644032);
        this.toolTip.SetToolTip(this.formatLabel, string.Empty);
        // 
        // dimensionsLabel
        // 
        this.dimensionsLabel.AutoEllipsis = true;
        this.dimensionsLabel.Dock = System.Windows.Forms.DockStyle.Top;
        this.dimensionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.dimensionsLabel.Location = new System.Drawing.Point(3, 0);
        this.dimensionsLabel.Name = StringDecryptor.DecryptString(-949643789);
        this.dimensionsLabel.Size = new System.Drawing.Size(196, 26);
        this.dimensionsLabel.TabIndex = 20;
        this.dimensionsLabel.Text = StringDecryptor.DecryptString(-949643806);
        this.dimensionsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        this.toolTip.SetToolTip(this.dimensionsLabel, string.Empty);
        // 
        // actionPanel
        // 
        this.actionPanel.Controls.Add(this.helpButton);
        this.actionPanel.Controls.Add(this.cancelButton);
        this.actionPanel.Controls.Add(this.randomizeButton);
        this.actionPanel.Controls.Add(this.redoButton);
        this.actionPanel.Controls.Add(this.closeIconButton);
        this.actionPanel.Controls.Add(this.infoPanel);
        this.actionPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.actionPanel.Location = new System.Drawing.Point(0, 0);
        this.actionPanel.Name = StringDecryptor.DecryptString(-949643824);
        this.actionPanel.Size = new System.Drawing.Size(264, 49);
        this.actionPanel.TabIndex = 21;
        this.toolTip.SetToolTip(this.actionPanel, string.Empty);
        // 
        // helpButton
        // 
        this.helpButton.BaseColor = System.Drawing.Color.Empty;
        this.helpButton.Image = ImageResources2.GetBitmap59();
        this.helpButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.helpButton.Location = new System.Drawing.Point(158, 1);
        this.helpButton.Name = StringDecryptor.DecryptString(-949643838);
        this.helpButton.Size = new System.Drawing.Size(50, 46);
        this.helpButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.helpButton.TabIndex = 5;
        this.helpButton.Text = StringDecryptor.DecryptString(-949635450);
        this.helpButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.helpButton, StringDecryptor.DecryptString(-949635214));
        this.helpButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.sizeContextMenu.Show(
                        this.helpButton,
                        new Point(0, this.helpButton.Height)
                    );
                }
            )
        ;
        // 
        // cancelButton
        // 
        this.cancelButton.BaseColor = System.Drawing.Color.Empty;
        this.cancelButton.Image = ImageResources2.GetBitmap51();
        this.cancelButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.cancelButton.Location = new System.Drawing.Point(54, 1);
        this.cancelButton.Name = StringDecryptor.DecryptString(-949635389);
        this.cancelButton.Size = new System.Drawing.Size(50, 46);
        this.cancelButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.cancelButton.TabIndex = 3;
        this.cancelButton.Text = StringDecryptor.DecryptString(-949635407);
        this.cancelButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.cancelButton, StringDecryptor.DecryptString(-949643846));
        this.cancelButton.Click += new System.EventHandler(this.OnOpenMenuClicked);
        // 
        // randomizeButton
        // 
        this.randomizeButton.BaseColor = System.Drawing.Color.Empty;
        this.randomizeButton.Image = ImageResources2.GetBitmap38();
        this.randomizeButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.randomizeButton.Location = new System.Drawing.Point(106, 1);
        this.randomizeButton.Name = StringDecryptor.DecryptString(-949635223);
        this.randomizeButton.Size = new System.Drawing.Size(50, 46);
        this.randomizeButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.randomizeButton.TabIndex = 7;
        this.randomizeButton.Text = StringDecryptor.DecryptString(-949635242);
        this.randomizeButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.randomizeButton, StringDecryptor.DecryptString(-949635262));
        this.randomizeButton.Click += new System.EventHandler(this.OnPrintAll);
        // 
        // redoButton
        // 
        this.redoButton.BaseColor = System.Drawing.Color.Empty;
        this.redoButton.Image = ImageResources2.GetBitmap32();
        this.redoButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.redoButton.Location = new System.Drawing.Point(2, 1);
        this.redoButton.Name = StringDecryptor.DecryptString(-949635572);
        this.redoButton.Size = new System.Drawing.Size(50, 46);
        this.redoButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.redoButton.TabIndex = 2;
        this.redoButton.Text = StringDecryptor.DecryptString(-949635334);
        this.redoButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.redoButton, StringDecryptor.DecryptString(-949643884));
        this.redoButton.Click += new System.EventHandler(this.OnHelpClicked);
        // 
        // closeIconButton
        // 
        this.closeIconButton.BaseColor = System.Drawing.Color.Empty;
        this.closeIconButton.Image = ImageResources2.GetBitmap07();
        this.closeIconButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.closeIconButton.Location = new System.Drawing.Point(210, 1);
        this.closeIconButton.Name = StringDecryptor.DecryptString(-949643890);
        this.closeIconButton.Size = new System.Drawing.Size(50, 46);
        this.closeIconButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.closeIconButton.TabIndex = 10;
        this.closeIconButton.Text = StringDecryptor.DecryptString(-949644674);
        this.closeIconButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.closeIconButton, StringDecryptor.DecryptString(-949635262));
        this.closeIconButton.Click += new System.EventHandler(this.OnBackupClicked);
        // 
        // infoPanel
        // 
        this.infoPanel.BackColor = System.Drawing.Color.DarkGray;
        this.infoPanel.Location = new System.Drawing.Point(262, 4);
        this.infoPanel.Name = StringDecryptor.DecryptString(-949638830);
        this.infoPanel.Size = new System.Drawing.Size(1, 40);
        this.infoPanel.TabIndex = 14;
        this.toolTip.SetToolTip(this.infoPanel, string.Empty);
        // 
        // bottomPanelLeft
        // 
        this.bottomPanelLeft.Controls.Add(this.infoButton);
        this.bottomPanelLeft.Controls.Add(this.bottomPanelCenter);
        this.bottomPanelLeft.Dock = System.Windows.Forms.DockStyle.Right;
        this.bottomPanelLeft.Location = new System.Drawing.Point(463, 0);
        this.bottomPanelLeft.Name = StringDecryptor.DecryptString(-949644691);
        this.bottomPanelLeft.Size = new System.Drawing.Size(54, 49);
        this.bottomPanelLeft.TabIndex = 20;
        this.toolTip.SetToolTip(this.bottomPanelLeft, string.Empty);
        // 
        // infoButton
        // 
        this.infoButton.BaseColor = System.Drawing.Color.Empty;
        this.infoButton.Image = ImageResources2.GetBitmap12();
        this.infoButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.infoButton.Location = new System.Drawing.Point(3, 0);
        this.infoButton.Name = StringDecryptor.DecryptString(-949644710);
        this.infoButton.Size = new System.Drawing.Size(50, 46);
        this.infoButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.infoButton.TabIndex = 17;
        this.infoButton.Text = StringDecryptor.DecryptString(-949644725);
        this.infoButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.infoButton, StringDecryptor.DecryptString(-949644745));
        this.infoButton.Click += new System.EventHandler(this.OnCopyRequested);
        // 
        // bottomPanelCenter
        // 
        this.bottomPanelCenter.BackColor = System.Drawing.Color.DarkGray;
        this.bottomPanelCenter.Location = new System.Drawing.Point(1, 3);
        this.bottomPanelCenter.Name = StringDecryptor.DecryptString(-949644756);
        this.bottomPanelCenter.Size = new System.Drawing.Size(1, 40);
        this.bottomPanelCenter.TabIndex = 20;
        this.toolTip.SetToolTip(this.bottomPanelCenter, string.Empty);
        // 
        // bottomPanelRight
        // 
        this.bottomPanelRight.Controls.Add(this.spacerPanel);
        this.bottomPanelRight.Controls.Add(this.saveButton);
        this.bottomPanelRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.bottomPanelRight.Location = new System.Drawing.Point(517, 0);
        this.bottomPanelRight.Name = StringDecryptor.DecryptString(-949644774);
        this.bottomPanelRight.Size = new System.Drawing.Size(105, 49);
        this.bottomPanelRight.TabIndex = 19;
        this.toolTip.SetToolTip(this.bottomPanelRight, string.Empty);
        this.bottomPanelRight.Visible = false;
        // 
        // spacerPanel
        // 
        this.spacerPanel.BackColor = System.Drawing.Color.DarkGray;
        this.spacerPanel.Location = new System.Drawing.Point(1, 3);
        this.spacerPanel.Name = StringDecryptor.DecryptString(-949644559);
        this.spacerPanel.Size = new System.Drawing.Size(1, 40);
        this.spacerPanel.TabIndex = 20;
        this.toolTip.SetToolTip(this.spacerPanel, string.Empty);
        // 
        // saveButton
        // 
        this.saveButton.BaseColor = System.Drawing.Color.Empty;
        this.saveButton.Image = ImageResources2.GetBitmap60();
        this.saveButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.saveButton.Location = new System.Drawing.Point(3, 0);
        this.saveButton.Name = StringDecryptor.DecryptString(-949644545);
        this.saveButton.Size = new System.Drawing.Size(100, 46);
        this.saveButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.saveButton.TabIndex = 19;
        this.saveButton.Text = StringDecryptor.DecryptString(-949644588);
        this.saveButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.saveButton, StringDecryptor.DecryptString(-949644588));
        this.saveButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    if(Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949623727), StringDecryptor.DecryptString(-949623747), MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) == Dranefen.GUI.DialogResultType.Yes)
                    {
                        string _tempFile = this.filePath;
                        bool _success = this.CloseImage(false);
                        if(_success)
                        {
                            Form _home = this.FindForm();
                            if(_home != null)
                            {
                                _home.Close();
                                System.Diagnostics.Process.Start(Path.Combine(Dranefen.Global.MainApplication.ApplicationLocation, StringDecryptor.DecryptString(-949623792)), string.Format(StringDecryptor.DecryptString(-949623806), _tempFile));
                            }
                        }
                    }
                }
            )
        ;
        // 
        // dimensionsPanel
        // 
        this.dimensionsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.dimensionsPanel.BackColor = System.Drawing.Color.DarkGray;
        this.dimensionsPanel.Location = new System.Drawing.Point(570, 5);
        this.dimensionsPanel.Name = StringDecryptor.DecryptString(-949635903);
        this.dimensionsPanel.Size = new System.Drawing.Size(1, 40);
        this.dimensionsPanel.TabIndex = 18;
        this.toolTip.SetToolTip(this.dimensionsPanel, string.Empty);
        // 
        // middleSeparator
        // 
        this.middleSeparator.Angle = 0F;
        this.middleSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.middleSeparator.FarColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.middleSeparator.Location = new System.Drawing.Point(0, 49);
        this.middleSeparator.Name = StringDecryptor.DecryptString(-949644596);
        this.middleSeparator.NearColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.middleSeparator.Size = new System.Drawing.Size(622, 1);
        this.middleSeparator.TabIndex = 11;
        this.middleSeparator.Text = StringDecryptor.DecryptString(-949644596);
        this.toolTip.SetToolTip(this.middleSeparator, string.Empty);
        // 
        // bottomSeparator
        // 
        this.bottomSeparator.Angle = 0F;
        this.bottomSeparator.Dock = System.Windows.Forms.DockStyle.Right;
        this.bottomSeparator.FarColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.bottomSeparator.Location = new System.Drawing.Point(377, 0);
        this.bottomSeparator.Name = StringDecryptor.DecryptString(-949644609);
        this.bottomSeparator.NearColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.bottomSeparator.Size = new System.Drawing.Size(1, 500);
        this.bottomSeparator.TabIndex = 18;
        this.bottomSeparator.Text = StringDecryptor.DecryptString(-949644609);
        this.toolTip.SetToolTip(this.bottomSeparator, string.Empty);
        // 
        // histogramPanel
        // 
        this.histogramPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        this.histogramPanel.Controls.Add(this.footerPanel);
        this.histogramPanel.Controls.Add(this.framesPanel);
        this.histogramPanel.Controls.Add(this.footerRightPanel);
        this.histogramPanel.Controls.Add(this.topSeparator);
        this.histogramPanel.Controls.Add(this.buttonRowPanel);
        this.histogramPanel.Controls.Add(this.editButton);
        this.histogramPanel.Controls.Add(this.rotateButton);
        this.histogramPanel.Controls.Add(this.browseButton);
        this.histogramPanel.Controls.Add(this.refreshButton);
        this.histogramPanel.Controls.Add(this.applyButton2);
        this.histogramPanel.Controls.Add(this.fitButton);
        this.histogramPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.histogramPanel.Location = new System.Drawing.Point(0, 456);
        this.histogramPanel.Name = StringDecryptor.DecryptString(-949644626);
        this.histogramPanel.Size = new System.Drawing.Size(622, 44);
        this.histogramPanel.TabIndex = 7;
        this.toolTip.SetToolTip(this.histogramPanel, string.Empty);
        // 
        // footerPanel
        // 
        this.footerPanel.Controls.Add(this.footerLeftPanel);
        this.footerPanel.Controls.Add(this.zoomControlBox);
        this.footerPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.footerPanel.Location = new System.Drawing.Point(312, 1);
        this.footerPanel.Name = StringDecryptor.DecryptString(-949639016);
        this.footerPanel.Size = new System.Drawing.Size(190, 43);
        this.footerPanel.TabIndex = 18;
        this.toolTip.SetToolTip(this.footerPanel, string.Empty);
        // 
        // footerLeftPanel
        // 
        this.footerLeftPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.footerLeftPanel.BackColor = System.Drawing.Color.DarkGray;
        this.footerLeftPanel.Location = new System.Drawing.Point(189, 5);
        this.footerLeftPanel.Name = StringDecryptor.DecryptString(-949644666);
        this.footerLeftPanel.Size = new System.Drawing.Size(1, 32);
        this.footerLeftPanel.TabIndex = 16;
        this.toolTip.SetToolTip(this.footerLeftPanel, string.Empty);
        // 
        // zoomControlBox
        // 
        this.zoomControlBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.zoomControlBox.Location = new System.Drawing.Point(3, 8);
        this.zoomControlBox.Name = StringDecryptor.DecryptString(-949644427);
        this.zoomControlBox.Size = new System.Drawing.Size(182, 27);
        this.zoomControlBox.TabIndex = 15;
        this.toolTip.SetToolTip(this.zoomControlBox, string.Empty);
        this.zoomControlBox.ZoomableControl = this.imageBox;
        // 
        // framesPanel
        // 
        this.framesPanel.Controls.Add(this.frameCountLabel);
        this.framesPanel.Controls.Add(this.amountNumeric);
        this.framesPanel.Controls.Add(this.sliderPanel);
        this.framesPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.framesPanel.Location = new System.Drawing.Point(502, 1);
        this.framesPanel.Name = StringDecryptor.DecryptString(-949644437);
        this.framesPanel.Size = new System.Drawing.Size(47, 43);
        this.framesPanel.TabIndex = 14;
        this.toolTip.SetToolTip(this.framesPanel, string.Empty);
        this.framesPanel.Visible = false;
        // 
        // frameCountLabel
        // 
        this.frameCountLabel.Location = new System.Drawing.Point(1, 26);
        this.frameCountLabel.Name = StringDecryptor.DecryptString(-949644449);
        this.frameCountLabel.Size = new System.Drawing.Size(44, 13);
        this.frameCountLabel.TabIndex = 5;
        this.frameCountLabel.Text = StringDecryptor.DecryptString(-949644494);
        this.frameCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.frameCountLabel, string.Empty);
        // 
        // amountNumeric
        // 
        this.amountNumeric.Location = new System.Drawing.Point(4, 3);
        this.amountNumeric.Minimum = new System.Decimal(new int[] {
        1,
        0,
        0,
        0});
        this.amountNumeric.Name = StringDecryptor.DecryptString(-949644512);
        this.amountNumeric.Size = new System.Drawing.Size(37, 21);
        this.amountNumeric.TabIndex = 4;
        this.toolTip.SetToolTip(this.amountNumeric, string.Empty);
        this.amountNumeric.Value = new System.Decimal(new int[] {
        1,
        0,
        0,
        0});
        this.amountNumeric.ValueChanged += new System.EventHandler(this.TouchIdleTimer);
        // 
        // sliderPanel
        // 
        this.sliderPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.sliderPanel.BackColor = System.Drawing.Color.DarkGray;
        this.sliderPanel.Location = new System.Drawing.Point(45, 6);
        this.sliderPanel.Name = StringDecryptor.DecryptString(-949635460);
        this.sliderPanel.Size = new System.Drawing.Size(1, 32);
        this.sliderPanel.TabIndex = 13;
        this.toolTip.SetToolTip(this.sliderPanel, string.Empty);
        // 
        // footerRightPanel
        // 
        this.footerRightPanel.Controls.Add(this.resetButton);
        this.footerRightPanel.Controls.Add(this.applyButton);
        this.footerRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.footerRightPanel.Location = new System.Drawing.Point(549, 1);
        this.footerRightPanel.Name = StringDecryptor.DecryptString(-949644528);
        this.footerRightPanel.Size = new System.Drawing.Size(73, 43);
        this.footerRightPanel.TabIndex = 17;
        this.toolTip.SetToolTip(this.footerRightPanel, string.Empty);
        // 
        // resetButton
        // 
        this.resetButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.resetButton.BaseColor = System.Drawing.Color.Empty;
        this.resetButton.Enabled = false;
        this.resetButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
        this.resetButton.Image = ImageResources2.GetBitmap57();
        this.resetButton.Location = new System.Drawing.Point(4, 6);
        this.resetButton.Name = StringDecryptor.DecryptString(-949644541);
        this.resetButton.Size = new System.Drawing.Size(32, 32);
        this.resetButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.resetButton.TabIndex = 0;
        this.resetButton.Text = StringDecryptor.DecryptString(-949644303);
        this.resetButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.resetButton, string.Empty);
        this.resetButton.Click += new System.EventHandler(this.OnFilterButtonClick);
        this.resetButton.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequestedHistogram);
        // 
        // applyButton
        // 
        this.applyButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.applyButton.BaseColor = System.Drawing.Color.Empty;
        this.applyButton.Enabled = false;
        this.applyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
        this.applyButton.Image = ImageResources2.GetBitmap43();
        this.applyButton.Location = new System.Drawing.Point(38, 6);
        this.applyButton.Name = StringDecryptor.DecryptString(-949644289);
        this.applyButton.Size = new System.Drawing.Size(32, 32);
        this.applyButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.applyButton.TabIndex = 1;
        this.applyButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.applyButton, string.Empty);
        this.applyButton.Click += new System.EventHandler(this.OnApplyAllClick);
        this.applyButton.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequestedPrint);
        // 
        // topSeparator
        // 
        this.topSeparator.Angle = 0F;
        this.topSeparator.Dock = System.Windows.Forms.DockStyle.Top;
        this.topSeparator.FarColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.topSeparator.Location = new System.Drawing.Point(0, 0);
        this.topSeparator.Name = StringDecryptor.DecryptString(-949639080);
        this.topSeparator.NearColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.topSeparator.Size = new System.Drawing.Size(622, 1);
        this.topSeparator.TabIndex = 16;
        this.topSeparator.Text = StringDecryptor.DecryptString(-949639080);
        this.toolTip.SetToolTip(this.topSeparator, string.Empty);
        // 
        // buttonRowPanel
        // 
        this.buttonRowPanel.BackColor = System.Drawing.Color.DarkGray;
        this.buttonRowPanel.Location = new System.Drawing.Point(105, 6);
        this.buttonRowPanel.Name = StringDecryptor.DecryptString(-949635134);
        this.buttonRowPanel.Size = new System.Drawing.Size(1, 32);
        this.buttonRowPanel.TabIndex = 12;
        this.toolTip.SetToolTip(this.buttonRowPanel, string.Empty);
        // 
        // editButton
        // 
        this.editButton.BaseColor = System.Drawing.Color.Empty;
        this.editButton.ButtonsGroupMember = true;
        this.editButton.EnablePushState = true;
        this.editButton.Image = ImageResources2.GetBitmap10();
        this.editButton.Location = new System.Drawing.Point(69, 6);
        this.editButton.Name = StringDecryptor.DecryptString(-949644307);
        this.editButton.Size = new System.Drawing.Size(32, 32);
        this.editButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.editButton.TabIndex = 2;
        this.editButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.editButton, StringDecryptor.DecryptString(-949644323));
        this.editButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.EnableEllipseSelection();
                }
            )
        ;
        // 
        // rotateButton
        // 
        this.rotateButton.BaseColor = System.Drawing.Color.Empty;
        this.rotateButton.ButtonsGroupMember = true;
        this.rotateButton.EnablePushState = true;
        this.rotateButton.Image = ImageResources2.GetBitmap41();
        this.rotateButton.Location = new System.Drawing.Point(36, 6);
        this.rotateButton.Name = StringDecryptor.DecryptString(-949644353);
        this.rotateButton.Pushed = true;
        this.rotateButton.Size = new System.Drawing.Size(32, 32);
        this.rotateButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.rotateButton.TabIndex = 2;
        this.rotateButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.rotateButton, StringDecryptor.DecryptString(-949644369));
        this.rotateButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.EnableRectangleSelection();
                }
            )
        ;
        // 
        // browseButton
        // 
        this.browseButton.BaseColor = System.Drawing.Color.Empty;
        this.browseButton.Image = ImageResources2.GetBitmap49();
        this.browseButton.Location = new System.Drawing.Point(246, 6);
        this.browseButton.Name = StringDecryptor.DecryptString(-949645200);
        this.browseButton.Size = new System.Drawing.Size(72, 32);
        this.browseButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.browseButton.TabIndex = 2;
        this.browseButton.Text = StringDecryptor.DecryptString(-949645216);
        this.browseButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.browseButton, StringDecryptor.DecryptString(-949645201));
        this.browseButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.ShowRotateDialog();
                }
            )
        ;
        // 
        // refreshButton
        // 
        this.refreshButton.BaseColor = System.Drawing.Color.Empty;
        this.refreshButton.Image = ImageResources2.GetBitmap47();
        this.refreshButton.Location = new System.Drawing.Point(174, 6);
        this.refreshButton.Name = StringDecryptor.DecryptString(-949645264);
        this.refreshButton.Size = new System.Drawing.Size(70, 32);
        this.refreshButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.refreshButton.TabIndex = 2;
        this.refreshButton.Text = StringDecryptor.DecryptString(-949645640);
        this.refreshButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.refreshButton, StringDecryptor.DecryptString(-949645280));
        this.refreshButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.ShowResizeDialog();
                }
            )
        ;
        // 
        // applyButton2
        // 
        this.applyButton2.BaseColor = System.Drawing.Color.Empty;
        this.applyButton2.Enabled = false;
        this.applyButton2.Image = ImageResources2.GetBitmap14();
        this.applyButton2.Location = new System.Drawing.Point(110, 6);
        this.applyButton2.Name = StringDecryptor.DecryptString(-949645284);
        this.applyButton2.Size = new System.Drawing.Size(62, 32);
        this.applyButton2.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.applyButton2.TabIndex = 2;
        this.applyButton2.Text = StringDecryptor.DecryptString(-949645302);
        this.applyButton2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.applyButton2, StringDecryptor.DecryptString(-949645065));
        this.applyButton2.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.CropSelection();
                }
            )
        ;
        // 
        // fitButton
        // 
        this.fitButton.BaseColor = System.Drawing.Color.Empty;
        this.fitButton.ButtonsGroupMember = true;
        this.fitButton.EnablePushState = true;
        this.fitButton.Image = ImageResources2.GetBitmap26();
        this.fitButton.Location = new System.Drawing.Point(3, 6);
        this.fitButton.Name = StringDecryptor.DecryptString(-949645097);
        this.fitButton.Size = new System.Drawing.Size(32, 32);
        this.fitButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.fitButton.TabIndex = 1;
        this.fitButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.fitButton, StringDecryptor.DecryptString(-949645115));
        this.fitButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.DisableSelection();
                }
            )
        ;
        // 
        // progressPanel
        // 
        this.progressPanel.Controls.Add(this.mainHost);
        this.progressPanel.Controls.Add(this.zoomPanel);
        this.progressPanel.Controls.Add(this.linkPanel);
        this.progressPanel.Controls.Add(this.histogramContainerPanel);
        this.progressPanel.Controls.Add(this.bottomSeparator);
        this.progressPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.progressPanel.Location = new System.Drawing.Point(0, 0);
        this.progressPanel.Name = StringDecryptor.DecryptString(-949635271);
        this.progressPanel.Size = new System.Drawing.Size(378, 500);
        this.progressPanel.TabIndex = 15;
        this.toolTip.SetToolTip(this.progressPanel, string.Empty);
        // 
        // mainHost
        // 
        this.mainHost.Controls.Add(this.mainPanel);
        this.mainHost.Controls.Add(this.hostedPanel);
        this.mainHost.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mainHost.Location = new System.Drawing.Point(85, 0);
        this.mainHost.Name = StringDecryptor.DecryptString(-949645127);
        this.mainHost.SelectedIndex = 0;
        this.mainHost.SelectedPanel = this.mainPanel;
        this.mainHost.Size = new System.Drawing.Size(292, 395);
        this.mainHost.TabIndex = 1;
        this.toolTip.SetToolTip(this.mainHost, string.Empty);
        // 
        // mainPanel
        // 
        this.mainPanel.Controls.Add(this.progressPanelsHost);
        this.mainPanel.Controls.Add(this.taskPanel);
        this.mainPanel.Image = null;
        this.mainPanel.Location = new System.Drawing.Point(0, 0);
        this.mainPanel.Name = StringDecryptor.DecryptString(-949645140);
        this.mainPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
        this.mainPanel.Size = new System.Drawing.Size(292, 395);
        this.mainPanel.TabFontColor = System.Drawing.Color.Empty;
        this.mainPanel.Text = StringDecryptor.DecryptString(-949635817);
        this.toolTip.SetToolTip(this.mainPanel, string.Empty);
        this.mainPanel.HelpRequested += new System.Windows.Forms.HelpEventHandler(
                delegate(System.Object h, System.Windows.Forms.HelpEventArgs w)
                {
                    Dranefen.Global.MainApplication.ShowHelp(this, Dranefen.Global.ApplicationHelpTopics.ImageEffects);
                }
            )
        ;
        // 
        // progressPanelsHost
        // 
        this.progressPanelsHost.Controls.Add(this.detailsHostedPanel);
        this.progressPanelsHost.Controls.Add(this.adjustHostedPanel);
        this.progressPanelsHost.Controls.Add(this.alternatePanel);
        this.progressPanelsHost.Controls.Add(this.curvesHostedPanel);
        this.progressPanelsHost.Dock = System.Windows.Forms.DockStyle.Fill;
        this.progressPanelsHost.Location = new System.Drawing.Point(0, 3);
        this.progressPanelsHost.Name = StringDecryptor.DecryptString(-949645156);
        this.progressPanelsHost.SelectedIndex = 3;
        this.progressPanelsHost.SelectedPanel = this.curvesHostedPanel;
        this.progressPanelsHost.Size = new System.Drawing.Size(292, 254);
        this.progressPanelsHost.TabIndex = 1;
        this.toolTip.SetToolTip(this.progressPanelsHost, string.Empty);
        // 
        // detailsHostedPanel
        // 
        this.detailsHostedPanel.Controls.Add(this.artworkPluginRunner);
        this.detailsHostedPanel.Image = ImageResources2.GetBitmap24();
        this.detailsHostedPanel.Location = new System.Drawing.Point(0, 0);
        this.detailsHostedPanel.Name = StringDecryptor.DecryptString(-949644935);
        this.detailsHostedPanel.Size = new System.Drawing.Size(292, 254);
        this.detailsHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        this.detailsHostedPanel.Text = StringDecryptor.DecryptString(-949639682);
        this.toolTip.SetToolTip(this.detailsHostedPanel, string.Empty);
        // 
        // artworkPluginRunner
        // 
        this.artworkPluginRunner.Dock = System.Windows.Forms.DockStyle.Fill;
        this.artworkPluginRunner.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.artworkPluginRunner.Location = new System.Drawing.Point(0, 0);
        this.artworkPluginRunner.Name = StringDecryptor.DecryptString(-949644946);
        this.artworkPluginRunner.Size = new System.Drawing.Size(292, 254);
        this.artworkPluginRunner.TabIndex = 0;
        this.toolTip.SetToolTip(this.artworkPluginRunner, string.Empty);
        this.artworkPluginRunner.AddPluginSelectedHandler(new System.EventHandler<PluginEventArgs2>(this.LoadPluginPanel));
        // 
        // adjustHostedPanel
        // 
        this.adjustHostedPanel.Controls.Add(this.adjustState);
        this.adjustHostedPanel.Image = ImageResources2.GetBitmap19();
        this.adjustHostedPanel.Location = new System.Drawing.Point(0, 0);
        this.adjustHostedPanel.Name = StringDecryptor.DecryptString(-949644977);
        this.adjustHostedPanel.Size = new System.Drawing.Size(292, 254);
        this.adjustHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        this.adjustHostedPanel.Text = StringDecryptor.DecryptString(-949645019);
        this.toolTip.SetToolTip(this.adjustHostedPanel, string.Empty);
        // 
        // adjustState
        // 
        this.adjustState.Dock = System.Windows.Forms.DockStyle.Fill;
        this.adjustState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.adjustState.Location = new System.Drawing.Point(0, 0);
        this.adjustState.Name = StringDecryptor.DecryptString(-949645037);
        this.adjustState.Size = new System.Drawing.Size(292, 254);
        this.adjustState.TabIndex = 0;
        this.toolTip.SetToolTip(this.adjustState, StringDecryptor.DecryptString(-949645042));
        this.adjustState.AddPluginSelectedHandler(new System.EventHandler<PluginEventArgs2>(this.LoadPluginPanel));
        // 
        // alternatePanel
        // 
        this.alternatePanel.Controls.Add(this.levelsState);
        this.alternatePanel.Image = ImageResources2.GetBitmap01();
        this.alternatePanel.Location = new System.Drawing.Point(0, 0);
        this.alternatePanel.Name = StringDecryptor.DecryptString(-949644803);
        this.alternatePanel.Size = new System.Drawing.Size(292, 254);
        this.alternatePanel.TabFontColor = System.Drawing.Color.Empty;
        this.alternatePanel.Text = StringDecryptor.DecryptString(-949644842);
        this.toolTip.SetToolTip(this.alternatePanel, string.Empty);
        // 
        // levelsState
        // 
        this.levelsState.Dock = System.Windows.Forms.DockStyle.Fill;
        this.levelsState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.levelsState.Location = new System.Drawing.Point(0, 0);
        this.levelsState.Name = StringDecryptor.DecryptString(-949644856);
        this.levelsState.Size = new System.Drawing.Size(292, 254);
        this.levelsState.TabIndex = 0;
        this.toolTip.SetToolTip(this.levelsState, string.Empty);
        this.levelsState.AddPluginSelectedHandler(new System.EventHandler<PluginEventArgs2>(this.LoadPluginPanel));
        // 
        // curvesHostedPanel
        // 
        this.curvesHostedPanel.Controls.Add(this.curvesState);
        this.curvesHostedPanel.Image = ImageResources2.GetBitmap24();
        this.curvesHostedPanel.Location = new System.Drawing.Point(0, 0);
        this.curvesHostedPanel.Name = StringDecryptor.DecryptString(-949644885);
        this.curvesHostedPanel.Size = new System.Drawing.Size(292, 254);
        this.curvesHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        this.curvesHostedPanel.Text = StringDecryptor.DecryptString(-949644897);
        this.toolTip.SetToolTip(this.curvesHostedPanel, string.Empty);
        // 
        // curvesState
        // 
        this.curvesState.Dock = System.Windows.Forms.DockStyle.Fill;
        this.curvesState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.curvesState.Location = new System.Drawing.Point(0, 0);
        this.curvesState.Name = StringDecryptor.DecryptString(-949644917);
        this.curvesState.Size = new System.Drawing.Size(292, 254);
        this.curvesState.TabIndex = 0;
        this.toolTip.SetToolTip(this.curvesState, string.Empty);
        this.curvesState.AddPluginSelectedHandler(new System.EventHandler<PluginEventArgs2>(this.LoadPluginPanel));
        // 
        // taskPanel
        // 
        this.taskPanel.Controls.Add(this.headerPanel);
        this.taskPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.taskPanel.EnableStateChange = false;
        this.taskPanel.Location = new System.Drawing.Point(0, 257);
        this.taskPanel.MinimumSize = new System.Drawing.Size(68, 34);
        this.taskPanel.Name = StringDecryptor.DecryptString(-949641627);
        this.taskPanel.Size = new System.Drawing.Size(292, 138);
        this.taskPanel.State = Dranefen.GUI.TaskPanel.StateTypes.Expanded;
        this.taskPanel.TabIndex = 15;
        this.taskPanel.TabStop = false;
        this.taskPanel.Text = StringDecryptor.DecryptString(-949643908);
        this.toolTip.SetToolTip(this.taskPanel, string.Empty);
        // 
        // headerPanel
        // 
        this.headerPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.headerPanel.Controls.Add(this.actionButton);
        this.headerPanel.Controls.Add(this.mainPanelsHost);
        this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.headerPanel.Location = new System.Drawing.Point(0, 0);
        this.headerPanel.Name = StringDecryptor.DecryptString(-949641637);
        this.headerPanel.Size = new System.Drawing.Size(280, 105);
        this.headerPanel.TabIndex = 0;
        this.toolTip.SetToolTip(this.headerPanel, string.Empty);
        // 
        // actionButton
        // 
        this.actionButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.actionButton.Image = ImageResources2.GetBitmap45();
        this.actionButton.Location = new System.Drawing.Point(206, 79);
        this.actionButton.Name = StringDecryptor.DecryptString(-949641680);
        this.actionButton.Size = new System.Drawing.Size(66, 25);
        this.actionButton.SkinPath = "/Images/Buttons/TextButton_normal.png";
        this.actionButton.TabIndex = 23;
        this.actionButton.Text = StringDecryptor.DecryptString(-949641692);
        this.actionButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.actionButton, StringDecryptor.DecryptString(-949641712));
        this.actionButton.Click += new System.EventHandler(this.ResetSettingsControl);
        // 
        // mainPanelsHost
        // 
        this.mainPanelsHost.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.mainPanelsHost.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.mainPanelsHost.Controls.Add(this.editorPanel);
        this.mainPanelsHost.Controls.Add(this.histogramHostedPanel);
        this.mainPanelsHost.Location = new System.Drawing.Point(0, 3);
        this.mainPanelsHost.Name = StringDecryptor.DecryptString(-949641480);
        this.mainPanelsHost.SelectedIndex = 0;
        this.mainPanelsHost.SelectedPanel = this.editorPanel;
        this.mainPanelsHost.Size = new System.Drawing.Size(280, 71);
        this.mainPanelsHost.TabIndex = 8;
        this.toolTip.SetToolTip(this.mainPanelsHost, string.Empty);
        // 
        // editorPanel
        // 
        this.editorPanel.Controls.Add(this.statusLabel);
        this.editorPanel.Image = null;
        this.editorPanel.Location = new System.Drawing.Point(0, 0);
        this.editorPanel.Name = StringDecryptor.DecryptString(-949641490);
        this.editorPanel.Size = new System.Drawing.Size(280, 71);
        this.editorPanel.TabFontColor = System.Drawing.Color.Empty;
        this.editorPanel.Tag = StringDecryptor.DecryptString(-949641527);
        this.editorPanel.Text = StringDecryptor.DecryptString(-949635817);
        this.toolTip.SetToolTip(this.editorPanel, string.Empty);
        // 
        // statusLabel
        // 
        this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.statusLabel.Location = new System.Drawing.Point(0, 0);
        this.statusLabel.Name = StringDecryptor.DecryptString(-949641543);
        this.statusLabel.Size = new System.Drawing.Size(280, 71);
        this.statusLabel.TabIndex = 0;
        this.statusLabel.Text = StringDecryptor.DecryptString(-949641581);
        this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.statusLabel, string.Empty);
        // 
        // histogramHostedPanel
        // 
        this.histogramHostedPanel.Image = null;
        this.histogramHostedPanel.Location = new System.Drawing.Point(0, 0);
        this.histogramHostedPanel.Name = StringDecryptor.DecryptString(-949641359);
        this.histogramHostedPanel.Size = new System.Drawing.Size(280, 71);
        this.histogramHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        this.histogramHostedPanel.Text = StringDecryptor.DecryptString(-949635817);
        this.toolTip.SetToolTip(this.histogramHostedPanel, string.Empty);
        // 
        // hostedPanel
        // 
        this.hostedPanel.Controls.Add(this.outputSimplePanel);
        this.hostedPanel.Image = null;
        this.hostedPanel.Location = new System.Drawing.Point(0, 0);
        this.hostedPanel.Name = StringDecryptor.DecryptString(-949641370);
        this.hostedPanel.Size = new System.Drawing.Size(292, 395);
        this.hostedPanel.TabFontColor = System.Drawing.Color.Empty;
        this.hostedPanel.Text = StringDecryptor.DecryptString(-949636578);
        this.toolTip.SetToolTip(this.hostedPanel, string.Empty);
        this.hostedPanel.HelpRequested += new System.Windows.Forms.HelpEventHandler(
                delegate(System.Object h, System.Windows.Forms.HelpEventArgs w)
                {
                    Dranefen.Global.MainApplication.ShowHelp(this, Dranefen.Global.ApplicationHelpTopics.ImageOutput);
                }
            )
        ;
        // 
        // outputSimplePanel
        // 
        this.outputSimplePanel.BottomBorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.outputSimplePanel.DefaultBorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.outputSimplePanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.outputSimplePanel.LeftBorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.outputSimplePanel.Location = new System.Drawing.Point(0, 0);
        this.outputSimplePanel.Name = StringDecryptor.DecryptString(-949641387);
        this.outputSimplePanel.Padding = new System.Windows.Forms.Padding(1);
        this.outputSimplePanel.RightBorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.outputSimplePanel.Size = new System.Drawing.Size(292, 395);
        this.outputSimplePanel.TabIndex = 1;
        this.toolTip.SetToolTip(this.outputSimplePanel, string.Empty);
        this.outputSimplePanel.TopBorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
        // 
        // zoomPanel
        // 
        this.zoomPanel.Controls.Add(this.leftSeparator);
        this.zoomPanel.Controls.Add(this.zoomResetButton);
        this.zoomPanel.Controls.Add(this.zoomFitButton);
        this.zoomPanel.Controls.Add(this.emailButton);
        this.zoomPanel.Controls.Add(this.shareButton);
        this.zoomPanel.Controls.Add(this.printButton);
        this.zoomPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.zoomPanel.Location = new System.Drawing.Point(0, 0);
        this.zoomPanel.Name = StringDecryptor.DecryptString(-949641406);
        this.zoomPanel.Size = new System.Drawing.Size(85, 395);
        this.zoomPanel.TabIndex = 1;
        this.toolTip.SetToolTip(this.zoomPanel, string.Empty);
        // 
        // leftSeparator
        // 
        this.leftSeparator.Angle = 0F;
        this.leftSeparator.Dock = System.Windows.Forms.DockStyle.Right;
        this.leftSeparator.FarColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.leftSeparator.Location = new System.Drawing.Point(84, 0);
        this.leftSeparator.Name = StringDecryptor.DecryptString(-949641414);
        this.leftSeparator.NearColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.leftSeparator.Size = new System.Drawing.Size(1, 395);
        this.leftSeparator.TabIndex = 5;
        this.leftSeparator.Text = StringDecryptor.DecryptString(-949641414);
        this.toolTip.SetToolTip(this.leftSeparator, string.Empty);
        // 
        // zoomResetButton
        // 
        this.zoomResetButton.BaseColor = System.Drawing.Color.Empty;
        this.zoomResetButton.ButtonsGroupMember = true;
        this.zoomResetButton.EnablePushState = true;
        this.zoomResetButton.Image = ImageResources2.GetBitmap28();
        this.zoomResetButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.zoomResetButton.Location = new System.Drawing.Point(4, 195);
        this.zoomResetButton.Name = StringDecryptor.DecryptString(-949641427);
        this.zoomResetButton.Size = new System.Drawing.Size(76, 46);
        this.zoomResetButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.zoomResetButton.TabIndex = 3;
        this.zoomResetButton.Text = StringDecryptor.DecryptString(-949639624);
        this.zoomResetButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.zoomResetButton, string.Empty);
        this.zoomResetButton.Click += new System.EventHandler(this.OnShowMainPanel);
        this.zoomResetButton.HelpRequested += new System.Windows.Forms.HelpEventHandler(
                delegate(System.Object h, System.Windows.Forms.HelpEventArgs w)
                {
                    Dranefen.Global.MainApplication.ShowHelp(this, Dranefen.Global.ApplicationHelpTopics.ImageOutput);
                }
            )
        ;
        // 
        // zoomFitButton
        // 
        this.zoomFitButton.BaseColor = System.Drawing.Color.Empty;
        this.zoomFitButton.ButtonsGroupMember = true;
        this.zoomFitButton.EnablePushState = true;
        this.zoomFitButton.Image = ImageResources2.GetBitmap05();
        this.zoomFitButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.zoomFitButton.Location = new System.Drawing.Point(4, 147);
        this.zoomFitButton.Name = StringDecryptor.DecryptString(-949641445);
        this.zoomFitButton.Size = new System.Drawing.Size(76, 46);
        this.zoomFitButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.zoomFitButton.TabIndex = 2;
        this.zoomFitButton.Text = StringDecryptor.DecryptString(-949641462);
        this.zoomFitButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.zoomFitButton, string.Empty);
        this.zoomFitButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.mainHost.SelectedPanel = this.mainPanel;
                    this.progressPanelsHost.SelectedPanel = this.detailsHostedPanel;
                    this.RefreshPreview();
                }
            )
        ;
        this.zoomFitButton.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequestedViewer);
        // 
        // emailButton
        // 
        this.emailButton.BaseColor = System.Drawing.Color.Empty;
        this.emailButton.ButtonsGroupMember = true;
        this.emailButton.EnablePushState = true;
        this.emailButton.Image = ImageResources2.GetBitmap19();
        this.emailButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.emailButton.Location = new System.Drawing.Point(4, 99);
        this.emailButton.Name = StringDecryptor.DecryptString(-949641224);
        this.emailButton.Size = new System.Drawing.Size(76, 46);
        this.emailButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.emailButton.TabIndex = 4;
        this.emailButton.Text = StringDecryptor.DecryptString(-949645019);
        this.emailButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.emailButton, string.Empty);
        this.emailButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.mainHost.SelectedPanel = this.mainPanel;
                    this.progressPanelsHost.SelectedPanel = this.adjustHostedPanel;
                    this.RefreshPreview();
                }
            )
        ;
        // 
        // shareButton
        // 
        this.shareButton.BaseColor = System.Drawing.Color.Empty;
        this.shareButton.ButtonsGroupMember = true;
        this.shareButton.EnablePushState = true;
        this.shareButton.Image = ImageResources2.GetBitmap01();
        this.shareButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.shareButton.Location = new System.Drawing.Point(4, 51);
        this.shareButton.Name = StringDecryptor.DecryptString(-949641237);
        this.shareButton.Size = new System.Drawing.Size(76, 46);
        this.shareButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.shareButton.TabIndex = 1;
        this.shareButton.Text = StringDecryptor.DecryptString(-949644842);
        this.shareButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.shareButton, string.Empty);
        this.shareButton.Click += new System.EventHandler(this.OnShowAlternatePanel);
        this.shareButton.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequestedGeneral);
        // 
        // printButton
        // 
        this.printButton.BaseColor = System.Drawing.Color.Empty;
        this.printButton.ButtonsGroupMember = true;
        this.printButton.EnablePushState = true;
        this.printButton.Image = ImageResources2.GetBitmap24();
        this.printButton.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.printButton.Location = new System.Drawing.Point(4, 3);
        this.printButton.Name = StringDecryptor.DecryptString(-949641250);
        this.printButton.Pushed = true;
        this.printButton.Size = new System.Drawing.Size(76, 46);
        this.printButton.SkinPath = "/Images/Buttons/IconButton_normal.png";
        this.printButton.TabIndex = 1;
        this.printButton.Text = StringDecryptor.DecryptString(-949644897);
        this.printButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.printButton, string.Empty);
        this.printButton.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.mainHost.SelectedPanel = this.mainPanel;
                    this.progressPanelsHost.SelectedPanel = this.curvesHostedPanel;
                    this.RefreshPreview();
                }
            )
        ;
        this.printButton.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequestedGeneral);
        // 
        // linkPanel
        // 
        this.linkPanel.Controls.Add(this.rightSeparator);
        this.linkPanel.Controls.Add(this.controlHider);
        this.linkPanel.Controls.Add(this.websiteLinkLabel);
        this.linkPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.linkPanel.Location = new System.Drawing.Point(0, 395);
        this.linkPanel.Name = StringDecryptor.DecryptString(-949636373);
        this.linkPanel.Size = new System.Drawing.Size(377, 20);
        this.linkPanel.TabIndex = 18;
        this.toolTip.SetToolTip(this.linkPanel, string.Empty);
        // 
        // rightSeparator
        // 
        this.rightSeparator.Angle = 0F;
        this.rightSeparator.Dock = System.Windows.Forms.DockStyle.Top;
        this.rightSeparator.FarColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.rightSeparator.Location = new System.Drawing.Point(0, 0);
        this.rightSeparator.Name = StringDecryptor.DecryptString(-949641265);
        this.rightSeparator.NearColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.rightSeparator.Size = new System.Drawing.Size(377, 1);
        this.rightSeparator.TabIndex = 6;
        this.rightSeparator.Text = StringDecryptor.DecryptString(-949641265);
        this.toolTip.SetToolTip(this.rightSeparator, string.Empty);
        // 
        // controlHider
        // 
        this.controlHider.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.controlHider.BaseColor = System.Drawing.Color.Empty;
        this.controlHider.Control = this.histogramContainerPanel;
        this.controlHider.HideDirection = Dranefen.GUI.Controls.ControlHider.HideDirectionTypes.Down;
        this.controlHider.Image = ((System.Drawing.Image)(resources.GetObject(StringDecryptor.DecryptString(-949641282))));
        this.controlHider.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.controlHider.Location = new System.Drawing.Point(158, 7);
        this.controlHider.Name = StringDecryptor.DecryptString(-949641320);
        this.controlHider.Size = new System.Drawing.Size(60, 9);
        this.controlHider.SkinPath = StringDecryptor.DecryptString(-949641332);
        this.controlHider.TabIndex = 2;
        this.controlHider.Text = string.Empty;
        this.controlHider.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.controlHider.TextTrimming = System.Drawing.StringTrimming.None;
        this.toolTip.SetToolTip(this.controlHider, string.Empty);
        // 
        // histogramContainerPanel
        // 
        this.histogramContainerPanel.Controls.Add(this.lumaPanel);
        this.histogramContainerPanel.Controls.Add(this.colorPanel);
        this.histogramContainerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.histogramContainerPanel.Location = new System.Drawing.Point(0, 415);
        this.histogramContainerPanel.Name = StringDecryptor.DecryptString(-949642133);
        this.histogramContainerPanel.Size = new System.Drawing.Size(377, 85);
        this.histogramContainerPanel.TabIndex = 4;
        this.toolTip.SetToolTip(this.histogramContainerPanel, string.Empty);
        this.histogramContainerPanel.VisibleChanged += new System.EventHandler(this.OnHistogramRefresh);
        this.histogramContainerPanel.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequestedMail);
        // 
        // lumaPanel
        // 
        this.lumaPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.lumaPanel.Controls.Add(this.histogram);
        this.lumaPanel.Location = new System.Drawing.Point(59, 0);
        this.lumaPanel.Name = StringDecryptor.DecryptString(-949635505);
        this.lumaPanel.Size = new System.Drawing.Size(318, 84);
        this.lumaPanel.TabIndex = 1;
        this.lumaPanel.TabStop = false;
        this.lumaPanel.Text = StringDecryptor.DecryptString(-949635505);
        this.lumaPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.lumaPanel, string.Empty);
        // 
        // histogram
        // 
        this.histogram.Alpha = ((byte)(150));
        this.histogram.ContextMenuStrip = this.channelContextMenu;
        this.histogram.Dock = System.Windows.Forms.DockStyle.Fill;
        this.histogram.Location = new System.Drawing.Point(0, 0);
        this.histogram.Name = StringDecryptor.DecryptString(-949642148);
        this.histogram.Size = new System.Drawing.Size(308, 74);
        this.histogram.TabIndex = 0;
        this.histogram.Text = StringDecryptor.DecryptString(-949642148);
        this.toolTip.SetToolTip(this.histogram, string.Empty);
        // 
        // colorPanel
        // 
        this.colorPanel.BottomBorderColor = System.Drawing.Color.Gray;
        this.colorPanel.Controls.Add(this.channelPanel);
        this.colorPanel.DefaultBorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.colorPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.colorPanel.LeftBorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.colorPanel.Location = new System.Drawing.Point(0, 0);
        this.colorPanel.Name = StringDecryptor.DecryptString(-949642191);
        this.colorPanel.RightBorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.colorPanel.Size = new System.Drawing.Size(60, 85);
        this.colorPanel.TabIndex = 1;
        this.toolTip.SetToolTip(this.colorPanel, string.Empty);
        this.colorPanel.TopBorderColor = System.Drawing.Color.Gray;
        // 
        // channelPanel
        // 
        this.channelPanel.Controls.Add(this.channel8CheckBox);
        this.channelPanel.Controls.Add(this.channel1CheckBox);
        this.channelPanel.Controls.Add(this.blueCheckBox);
        this.channelPanel.Controls.Add(this.alphaCheckBox);
        this.channelPanel.Location = new System.Drawing.Point(1, 0);
        this.channelPanel.Name = StringDecryptor.DecryptString(-949642206);
        this.channelPanel.Size = new System.Drawing.Size(58, 84);
        this.channelPanel.TabIndex = 17;
        this.channelPanel.TabStop = false;
        this.channelPanel.Text = StringDecryptor.DecryptString(-949635505);
        this.channelPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.channelPanel, string.Empty);
        // 
        // channel8CheckBox
        // 
        this.channel8CheckBox.Checked = false;
        this.channel8CheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.channel8CheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
        this.channel8CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
        this.channel8CheckBox.Location = new System.Drawing.Point(3, 54);
        this.channel8CheckBox.Name = StringDecryptor.DecryptString(-949642220);
        this.channel8CheckBox.Pushed = false;
        this.channel8CheckBox.Size = new System.Drawing.Size(42, 17);
        this.channel8CheckBox.SkinPath = "/Images/Misc/CheckBoxSmall_normal.png";
        this.channel8CheckBox.TabIndex = 0;
        this.channel8CheckBox.Text = StringDecryptor.DecryptString(-949642237);
        this.channel8CheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.channel8CheckBox.ThreeState = false;
        this.toolTip.SetToolTip(this.channel8CheckBox, StringDecryptor.DecryptString(-949642227));
        this.channel8CheckBox.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.OnChannelChanged);
        // 
        // channel1CheckBox
        // 
        this.channel1CheckBox.Checked = true;
        this.channel1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.channel1CheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
        this.channel1CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
        this.channel1CheckBox.Location = new System.Drawing.Point(3, 3);
        this.channel1CheckBox.Name = StringDecryptor.DecryptString(-949641986);
        this.channel1CheckBox.Pushed = false;
        this.channel1CheckBox.Size = new System.Drawing.Size(29, 17);
        this.channel1CheckBox.SkinPath = "/Images/Misc/CheckBoxSmall_normal.png";
        this.channel1CheckBox.TabIndex = 0;
        this.channel1CheckBox.Text = StringDecryptor.DecryptString(-949642003);
        this.channel1CheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.channel1CheckBox.ThreeState = false;
        this.toolTip.SetToolTip(this.channel1CheckBox, StringDecryptor.DecryptString(-949642027));
        this.channel1CheckBox.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.OnChannelChanged);
        // 
        // blueCheckBox
        // 
        this.blueCheckBox.Checked = true;
        this.blueCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.blueCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
        this.blueCheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
        this.blueCheckBox.Location = new System.Drawing.Point(3, 37);
        this.blueCheckBox.Name = StringDecryptor.DecryptString(-949642041);
        this.blueCheckBox.Pushed = false;
        this.blueCheckBox.Size = new System.Drawing.Size(29, 17);
        this.blueCheckBox.SkinPath = "/Images/Misc/CheckBoxSmall_normal.png";
        this.blueCheckBox.TabIndex = 0;
        this.blueCheckBox.Text = StringDecryptor.DecryptString(-949642059);
        this.blueCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.blueCheckBox.ThreeState = false;
        this.toolTip.SetToolTip(this.blueCheckBox, StringDecryptor.DecryptString(-949642051));
        this.blueCheckBox.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.OnChannelChanged);
        // 
        // alphaCheckBox
        // 
        this.alphaCheckBox.Checked = true;
        this.alphaCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.alphaCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
        this.alphaCheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
        this.alphaCheckBox.Location = new System.Drawing.Point(3, 20);
        this.alphaCheckBox.Name = StringDecryptor.DecryptString(-949642066);
        this.alphaCheckBox.Pushed = false;
        this.alphaCheckBox.Size = new System.Drawing.Size(30, 17);
        this.alphaCheckBox.SkinPath = "/Images/Misc/CheckBoxSmall_normal.png";
        this.alphaCheckBox.TabIndex = 0;
        this.alphaCheckBox.Text = StringDecryptor.DecryptString(-949642081);
        this.alphaCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.alphaCheckBox.ThreeState = false;
        this.toolTip.SetToolTip(this.alphaCheckBox, StringDecryptor.DecryptString(-949642105));
        this.alphaCheckBox.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.OnChannelChanged);
        // 
        // websiteLinkLabel
        // 
        this.websiteLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.websiteLinkLabel.AutoSize = true;
        this.websiteLinkLabel.Location = new System.Drawing.Point(280, 4);
        this.websiteLinkLabel.Name = StringDecryptor.DecryptString(-949641861);
        this.websiteLinkLabel.Size = new System.Drawing.Size(93, 13);
        this.websiteLinkLabel.TabIndex = 0;
        ((System.Windows.Forms.Label)this.websiteLinkLabel).TabStop = true;
        this.websiteLinkLabel.Text = StringDecryptor.DecryptString(-949641901);
        this.websiteLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.websiteLinkLabel, string.Empty);
        this.websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(
                delegate(System.Object h, System.Windows.Forms.LinkLabelLinkClickedEventArgs w)
                {
                    Dranefen.Global.MainApplication.OpenAddonsLink(this);
                }
            )
        ;
        // 
        // effectsHostedPanel
        // 
        this.effectsHostedPanel.AllowDrop = true;
        this.effectsHostedPanel.BackgroundImage = ImageResources2.GetBitmap30();
        this.effectsHostedPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.effectsHostedPanel.Controls.Add(this.progressIconBox);
        this.effectsHostedPanel.Controls.Add(this.helpLinkLabel);
        this.effectsHostedPanel.Image = null;
        this.effectsHostedPanel.Location = new System.Drawing.Point(0, 0);
        this.effectsHostedPanel.Name = StringDecryptor.DecryptString(-949641907);
        this.effectsHostedPanel.Size = new System.Drawing.Size(1000, 500);
        this.effectsHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        this.toolTip.SetToolTip(this.effectsHostedPanel, string.Empty);
        this.effectsHostedPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDropFiles);
        this.effectsHostedPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnterImages);
        // 
        // progressIconBox
        // 
        this.progressIconBox.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.progressIconBox.BackColor = System.Drawing.Color.Transparent;
        this.progressIconBox.Image = ImageResources2.GetBitmap18();
        this.progressIconBox.Location = new System.Drawing.Point(269, 186);
        this.progressIconBox.Name = StringDecryptor.DecryptString(-949635635);
        this.progressIconBox.Size = new System.Drawing.Size(128, 128);
        this.progressIconBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.progressIconBox.TabIndex = 7;
        this.progressIconBox.TabStop = false;
        this.toolTip.SetToolTip(this.progressIconBox, string.Empty);
        // 
        // helpLinkLabel
        // 
        this.helpLinkLabel.AllowDrop = true;
        this.helpLinkLabel.BackColor = System.Drawing.Color.Transparent;
        this.helpLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.helpLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(29, 4);
        this.helpLinkLabel.Location = new System.Drawing.Point(0, 0);
        this.helpLinkLabel.Name = StringDecryptor.DecryptString(-949641923);
        this.helpLinkLabel.Size = new System.Drawing.Size(1000, 500);
        this.helpLinkLabel.TabIndex = 6;
        ((System.Windows.Forms.Label)this.helpLinkLabel).TabStop = true;
        this.helpLinkLabel.Text = StringDecryptor.DecryptString(-949641968);
        this.helpLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.helpLinkLabel, string.Empty);
        this.helpLinkLabel.UseCompatibleTextRendering = true;
        this.helpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnHelpLinkClicked);
        this.helpLinkLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDropFiles);
        this.helpLinkLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnterImages);
        // 
        // thumbnailBox
        // 
        this.thumbnailBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.thumbnailBox.Image = null;
        this.thumbnailBox.TransparentBackground = false;
        this.thumbnailBox.Location = new System.Drawing.Point(166, 0);
        this.thumbnailBox.Margin = new System.Windows.Forms.Padding(0);
        this.thumbnailBox.Name = StringDecryptor.DecryptString(-949641748);
        this.thumbnailBox.PictureHorizontalAlignment = Dranefen.Thumbnails.HorizontalAlignmentTypes.Center;
        this.thumbnailBox.PictureVerticalAlignment = Dranefen.Thumbnails.VerticalAlignmentTypes.Center;
        this.thumbnailBox.PictureWrap = Dranefen.GUI.PictureBox.ImageFitTypes.Normal;
        this.thumbnailBox.Pushed = false;
        this.thumbnailBox.SeparatorHeight = 3;
        this.thumbnailBox.Size = new System.Drawing.Size(83, 105);
        this.thumbnailBox.TabIndex = 0;
        this.thumbnailBox.Text = StringDecryptor.DecryptString(-949641762);
        this.thumbnailBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.thumbnailBox.TextBoxSize = new System.Drawing.Size(83, 20);
        this.toolTip.SetToolTip(this.thumbnailBox, string.Empty);
        // 
        // sizeContextMenu
        // 
        this.sizeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.saveMenuItem2,
        this.fitMenuItem});
        this.sizeContextMenu.Name = StringDecryptor.DecryptString(-949637745);
        this.sizeContextMenu.Size = new System.Drawing.Size(113, 48);
        this.toolTip.SetToolTip(this.sizeContextMenu, string.Empty);
        // 
        // saveMenuItem2
        // 
        this.saveMenuItem2.Image = ImageResources2.GetBitmap58();
        this.saveMenuItem2.Name = StringDecryptor.DecryptString(-949638532);
        this.saveMenuItem2.Size = new System.Drawing.Size(112, 22);
        this.saveMenuItem2.Text = StringDecryptor.DecryptString(-949638575);
        this.saveMenuItem2.Click += new System.EventHandler(
                delegate(System.Object h, System.EventArgs w)
                {
                    this.SendFileByPlugin();
                }
            )
        ;
        // 
        // fitMenuItem
        // 
        this.fitMenuItem.Image = ImageResources2.GetBitmap20();
        this.fitMenuItem.Name = StringDecryptor.DecryptString(-949638561);
        this.fitMenuItem.Size = new System.Drawing.Size(112, 22);
        this.fitMenuItem.Text = StringDecryptor.DecryptString(-949638606);
        this.fitMenuItem.Click += new System.EventHandler(this.OnMailMenuClicked);
        // 
        // contextMenu
        // 
        this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.footerCopyMenuItem,
        this.footerPasteMenuItem});
        this.contextMenu.Name = StringDecryptor.DecryptString(-949637849);
        this.contextMenu.Size = new System.Drawing.Size(160, 48);
        this.toolTip.SetToolTip(this.contextMenu, string.Empty);
        // 
        // footerCopyMenuItem
        // 
        this.footerCopyMenuItem.Image = ImageResources2.GetBitmap50();
        this.footerCopyMenuItem.Name = StringDecryptor.DecryptString(-949641801);
        this.footerCopyMenuItem.Size = new System.Drawing.Size(159, 22);
        this.footerCopyMenuItem.Text = StringDecryptor.DecryptString(-949641813);
        this.footerCopyMenuItem.Click += new System.EventHandler(this.OnSaveRequested);
        // 
        // footerPasteMenuItem
        // 
        this.footerPasteMenuItem.Image = ImageResources2.GetBitmap52();
        this.footerPasteMenuItem.Name = StringDecryptor.DecryptString(-949641827);
        this.footerPasteMenuItem.Size = new System.Drawing.Size(159, 22);
        this.footerPasteMenuItem.Text = StringDecryptor.DecryptString(-949642637);
        this.footerPasteMenuItem.Click += new System.EventHandler(this.OnSaveAsRequested);
        // 
        // BasePreviewPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.optionsPanelsHost);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.Name = StringDecryptor.DecryptString(-949642645);
        this.Size = new System.Drawing.Size(1000, 500);
        this.toolTip.SetToolTip(this, string.Empty);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(
                delegate(System.Object h, System.Windows.Forms.HelpEventArgs w)
                {
                    Dranefen.Global.MainApplication.ShowHelp(this, Dranefen.Global.ApplicationHelpTopics.FileDisplay);
                }
            )
        ;
        this.imageContextMenu.ResumeLayout(false);
        this.layoutPanel.ResumeLayout(false);
        this.layoutPanel.PerformLayout();
        this.channelContextMenu.ResumeLayout(false);
        this.optionsPanelsHost.ResumeLayout(false);
        this.editorSidePanel.ResumeLayout(false);
        this.previewContainerPanel.ResumeLayout(false);
        this.previewContainerPanel.PerformLayout();
        this.gradientPanel.ResumeLayout(false);
        this.gradientPanel.PerformLayout();
        this.effectsPanel.ResumeLayout(false);
        this.saveButtonPanel.ResumeLayout(false);
        this.actionPanel.ResumeLayout(false);
        this.actionPanel.PerformLayout();
        this.bottomPanelLeft.ResumeLayout(false);
        this.bottomPanelLeft.PerformLayout();
        this.bottomPanelRight.ResumeLayout(false);
        this.bottomPanelRight.PerformLayout();
        this.histogramPanel.ResumeLayout(false);
        this.histogramPanel.PerformLayout();
        this.footerPanel.ResumeLayout(false);
        this.framesPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.amountNumeric).EndInit();
        this.footerRightPanel.ResumeLayout(false);
        this.footerRightPanel.PerformLayout();
        this.progressPanel.ResumeLayout(false);
        this.mainHost.ResumeLayout(false);
        this.mainPanel.ResumeLayout(false);
        this.mainPanel.PerformLayout();
        this.progressPanelsHost.ResumeLayout(false);
        this.detailsHostedPanel.ResumeLayout(false);
        this.adjustHostedPanel.ResumeLayout(false);
        this.alternatePanel.ResumeLayout(false);
        this.curvesHostedPanel.ResumeLayout(false);
        this.taskPanel.ResumeLayout(false);
        this.taskPanel.ResumeLayout(false);
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        this.mainPanelsHost.ResumeLayout(false);
        this.editorPanel.ResumeLayout(false);
        this.hostedPanel.ResumeLayout(false);
        this.zoomPanel.ResumeLayout(false);
        this.zoomPanel.PerformLayout();
        this.linkPanel.ResumeLayout(false);
        this.linkPanel.PerformLayout();
        this.histogramContainerPanel.ResumeLayout(false);
        this.histogramContainerPanel.PerformLayout();
        this.lumaPanel.ResumeLayout(false);
        this.colorPanel.ResumeLayout(false);
        this.colorPanel.PerformLayout();
        this.channelPanel.ResumeLayout(false);
        this.channelPanel.PerformLayout();
        this.effectsHostedPanel.ResumeLayout(false);
        this.effectsHostedPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.progressIconBox).EndInit();
        this.sizeContextMenu.ResumeLayout(false);
        this.contextMenu.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
