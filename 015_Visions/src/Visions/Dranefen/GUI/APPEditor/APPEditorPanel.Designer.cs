using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;

partial class AutoDesignerPanel {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.Drawing.Region region1 = new System.Drawing.Region();
        this.layersContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiLayerSingleProperties = new System.Windows.Forms.ToolStripMenuItem();
        this.saveMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSaveImages = new System.Windows.Forms.ToolStripMenuItem();
        this.shareMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiShare = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiMail = new System.Windows.Forms.ToolStripMenuItem();
        this.pagesContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiPageProperties = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiPagesSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.tsmiAddPage = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiDuplicatePages = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiRemovePages = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiRefreshPage = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiPagesSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.tsmiMoveTop = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiMoveUp = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiMoveDown = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiMoveBottom = new System.Windows.Forms.ToolStripMenuItem();
        this.panTablesPanel = new Dranefen.GUI.PanelsHost();
        this.tpgWorkArea = new Dranefen.GUI.HostedPanel();
        this.splitter = new Dranefen.GUI.Separator();
        this.tlpLayersLayout = new System.Windows.Forms.Panel();
        this.tlpItemConfigurator = new Dranefen.GUI.TaskPanel();
        this.tlpItemConfiguratorContainer = new System.Windows.Forms.Panel();
        this.pnlItemConfiguratorButtons = new System.Windows.Forms.Panel();
        this.btnCloseItemConfigurator = new Dranefen.GUI.Button();
        this.btnResetItemConfiguration = new Dranefen.GUI.Button();
        this.pbProgress = new Dranefen.GUI.ProgressBar();
        this.tlpProgressContainer = new System.Windows.Forms.Panel();
        this.zbRendering = new Dranefen.GUI.ZoomControlBox();
        this.tlpModuleSelector = new System.Windows.Forms.Panel();
        this.pnlTemplateTitle = new System.Windows.Forms.Panel();
        this.labPages = new System.Windows.Forms.Label();
        this.pnlApplicationPanelName = new Dranefen.GUI.Header();
        this.pnlPageNavigation = new System.Windows.Forms.Panel();
        this.btnPreviousLayer = new Dranefen.GUI.IconButton();
        this.pnlDarkBorder = new System.Windows.Forms.Panel();
        this.btnNextLayer = new Dranefen.GUI.IconButton();
        this.pnlToolbarBottomBorder = new System.Windows.Forms.Panel();
        this.btnNew = new Dranefen.GUI.IconButton();
        this.btnOpen = new Dranefen.GUI.IconButton();
        this.btnSave = new Dranefen.GUI.IconButton();
        this.btnShare = new Dranefen.GUI.IconButton();
        this.btnPrint = new Dranefen.GUI.IconButton();
        this.tlpProfailtyPanel = new System.Windows.Forms.Panel();
        this.tpmSidebarTabs = new Dranefen.GUI.TabbedPanelsHost();
        this.tpgPages = new Dranefen.GUI.HostedPanel();
        this.pnlTemplateExplorers = new System.Windows.Forms.Panel();
        this.lvwPages = new System.Windows.Forms.ListView();
        this.colPageNameChnageNo = new System.Windows.Forms.ColumnHeader();
        this.colPageName = new System.Windows.Forms.ColumnHeader();
        this.pnlTemplateExplorerListBar = new System.Windows.Forms.Panel();
        this.splTemplateExplorerLeftEdgeSep1 = new System.Windows.Forms.Panel();
        this.btnMoveBottom = new Dranefen.GUI.IconButton();
        this.btnMoveDown = new Dranefen.GUI.IconButton();
        this.btnMoveUp = new Dranefen.GUI.IconButton();
        this.btnMoveTop = new Dranefen.GUI.IconButton();
        this.tlpListLayerOperations = new System.Windows.Forms.Panel();
        this.tlpListLowerColorShadowed = new System.Windows.Forms.Panel();
        this.btnRemovePages = new Dranefen.GUI.Button();
        this.btnAddPage = new Dranefen.GUI.Button();
        this.templateExplorerPanel = new Dranefen.GUI.HostedPanel();
        this.tpgRecentlyOpened = new Dranefen.GUI.HostedPanel();
        this.lnkOpenApp = new System.Windows.Forms.LinkLabel();
        this.pboxDragImage = new System.Windows.Forms.PictureBox();
        this.pnlNewOpenApplication = new Dranefen.GUI.SimplePanel();
        this.lnSelectTemplate = new System.Windows.Forms.LinkLabel();
        this.pnlApplicationPanels = new Dranefen.GUI.PanelsHost();
        this.tpgTemplateExplorer = new Dranefen.GUI.HostedPanel();
        this.tpmTemplateExplorerTabs = new Dranefen.GUI.TabbedPanelsHost();
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel = new Dranefen.GUI.HostedPanel();
        this.pnlTemplatesOfNonExistedTemplateExplorer = new System.Windows.Forms.Panel();
        this.pnlBelowButtonHolder = new System.Windows.Forms.Panel();
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel = new Dranefen.GUI.Button();
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel = new Dranefen.GUI.Button();
        this.labTemplateExplorerTitle = new System.Windows.Forms.LinkLabel();
        this.smiLastSize = new Dranefen.GUI.MenuItem();
        this.smiSurfaceSize = new Dranefen.GUI.MenuItem();
        this.smiLayerSize = new Dranefen.GUI.MenuItem();
        this.smiWindowWidth = new Dranefen.GUI.MenuItem();
        this.smiWindowHeight = new Dranefen.GUI.MenuItem();
        this.smiFitToWindow = new Dranefen.GUI.MenuItem();
        this.smiWindowSize = new Dranefen.GUI.MenuItem();
        this.toolTip = new Dranefen.GUI.Components.ToolTip();
        this.layersLayout = new LayerPreviewBox();
        this.layersContextMenu.SuspendLayout();
        this.saveMenu.SuspendLayout();
        this.shareMenu.SuspendLayout();
        this.pagesContextMenu.SuspendLayout();
        this.panTablesPanel.SuspendLayout();
        this.tpgWorkArea.SuspendLayout();
        this.tlpLayersLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tlpItemConfigurator)).BeginInit();
        this.tlpItemConfigurator.SuspendLayout();
        this.pnlItemConfiguratorButtons.SuspendLayout();
        this.tlpProgressContainer.SuspendLayout();
        this.tlpModuleSelector.SuspendLayout();
        this.pnlTemplateTitle.SuspendLayout();
        this.pnlPageNavigation.SuspendLayout();
        this.tlpProfailtyPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tpmSidebarTabs)).BeginInit();
        this.tpmSidebarTabs.SuspendLayout();
        this.tpgPages.SuspendLayout();
        this.pnlTemplateExplorers.SuspendLayout();
        this.pnlTemplateExplorerListBar.SuspendLayout();
        this.tlpListLayerOperations.SuspendLayout();
        this.tpgRecentlyOpened.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pboxDragImage)).BeginInit();
        this.pnlNewOpenApplication.SuspendLayout();
        this.pnlApplicationPanels.SuspendLayout();
        this.tpgTemplateExplorer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tpmTemplateExplorerTabs)).BeginInit();
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel.SuspendLayout();
        this.pnlBelowButtonHolder.SuspendLayout();
        this.SuspendLayout();
        // 
        // layersContextMenu
        // 
        this.layersContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsmiLayerSingleProperties});
        this.layersContextMenu.Name = "layersContextMenu";
        this.layersContextMenu.ShowImageMargin = false;
        this.layersContextMenu.Size = new System.Drawing.Size(124, 26);
        this.toolTip.SetToolTip(this.layersContextMenu, "");
        // 
        // tsmiLayerSingleProperties
        // 
        this.tsmiLayerSingleProperties.Enabled = false;
        this.tsmiLayerSingleProperties.Name = "tsmiLayerSingleProperties";
        this.tsmiLayerSingleProperties.Size = new System.Drawing.Size(123, 22);
        this.tsmiLayerSingleProperties.Text = "tsmiPage5_Properties";
        // 
        // saveMenu
        // 
        this.saveMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsmiSave,
        this.tsmiSaveAs,
        this.tsmiSaveImages});
        this.saveMenu.Name = "saveMenu";
        this.saveMenu.Size = new System.Drawing.Size(164, 70);
        this.toolTip.SetToolTip(this.saveMenu, "");
        // 
        // tsmiSave
        // 
        this.tsmiSave.Image = ImageResources4.GetBitmap39();
        this.tsmiSave.Name = "tsmiSave";
        this.tsmiSave.Size = new System.Drawing.Size(163, 22);
        this.tsmiSave.Text = "Save";
        this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
        // 
        // tsmiSaveAs
        // 
        this.tsmiSaveAs.Image = ImageResources4.GetBitmap41();
        this.tsmiSaveAs.Name = "tsmiSaveAs";
        this.tsmiSaveAs.Size = new System.Drawing.Size(163, 22);
        this.tsmiSaveAs.Text = "Save As...";
        this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAs_Click);
        // 
        // tsmiSaveImages
        // 
        this.tsmiSaveImages.Image = ImageResources4.GetBitmap16();
        this.tsmiSaveImages.Name = "tsmiSaveImages";
        this.tsmiSaveImages.Size = new System.Drawing.Size(163, 22);
        this.tsmiSaveImages.Text = "Save Images...";
        this.tsmiSaveImages.Click += new System.EventHandler(this.tsmiSaveImages_Click);
        // 
        // shareMenu
        // 
        this.shareMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsmiShare,
        this.tsmiMail});
        this.shareMenu.Name = "shareMenu";
        this.shareMenu.Size = new System.Drawing.Size(113, 48);
        this.toolTip.SetToolTip(this.shareMenu, "");
        // 
        // tsmiShare
        // 
        this.tsmiShare.Image = ImageResources4.GetBitmap46();
        this.tsmiShare.Name = "tsmiShare";
        this.tsmiShare.Size = new System.Drawing.Size(112, 22);
        this.tsmiShare.Text = "Upload...";
        this.tsmiShare.Click += new System.EventHandler(this.tsmiShare_Click);
        // 
        // tsmiMail
        // 
        this.tsmiMail.Image = ImageResources4.GetBitmap14();
        this.tsmiMail.Name = "tsmiMail";
        this.tsmiMail.Size = new System.Drawing.Size(112, 22);
        this.tsmiMail.Text = "E-mail...";
        this.tsmiMail.Click += new System.EventHandler(this.tsmiMail_Click);
        // 
        // pagesContextMenu
        // 
        this.pagesContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsmiPageProperties,
        this.tsmiPagesSeparator1,
        this.tsmiAddPage,
        this.tsmiDuplicatePages,
        this.tsmiRemovePages,
        this.tsmiRefreshPage,
        this.tsmiPagesSeparator2,
        this.tsmiMoveTop,
        this.tsmiMoveUp,
        this.tsmiMoveDown,
        this.tsmiMoveBottom});
        this.pagesContextMenu.Name = "pagesContextMenu";
        this.pagesContextMenu.Size = new System.Drawing.Size(162, 214);
        this.toolTip.SetToolTip(this.pagesContextMenu, "");
        // 
        // tsmiPageProperties
        // 
        this.tsmiPageProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tsmiPageProperties.Image = ImageResources4.GetBitmap43();
        this.tsmiPageProperties.Name = "tsmiPageProperties";
        this.tsmiPageProperties.Size = new System.Drawing.Size(161, 22);
        this.tsmiPageProperties.Text = "Properties";
        this.tsmiPageProperties.Click += new System.EventHandler(this.tsmiPageProperties_Click);
        // 
        // tsmiPagesSeparator1
        // 
        this.tsmiPagesSeparator1.Name = "tsmiPagesSeparator1";
        this.tsmiPagesSeparator1.Size = new System.Drawing.Size(158, 6);
        // 
        // tsmiAddPage
        // 
        this.tsmiAddPage.Image = ImageResources4.GetBitmap01();
        this.tsmiAddPage.Name = "tsmiAddPage";
        this.tsmiAddPage.Size = new System.Drawing.Size(161, 22);
        this.tsmiAddPage.Text = "Add Pages...";
        this.tsmiAddPage.Click += new System.EventHandler(this.tsmiAddPage_Click);
        // 
        // tsmiDuplicatePages
        // 
        this.tsmiDuplicatePages.Name = "tsmiDuplicatePages";
        this.tsmiDuplicatePages.Size = new System.Drawing.Size(161, 22);
        this.tsmiDuplicatePages.Text = "Duplicate";
        this.tsmiDuplicatePages.Click += new System.EventHandler(this.tsmiDuplicatePages_Click);
        // 
        // tsmiRemovePages
        // 
        this.tsmiRemovePages.Image = ImageResources4.GetBitmap38();
        this.tsmiRemovePages.Name = "tsmiRemovePages";
        this.tsmiRemovePages.Size = new System.Drawing.Size(161, 22);
        this.tsmiRemovePages.Text = "Remove";
        this.tsmiRemovePages.Click += new System.EventHandler(this.tsmiRemovePages_Click);
        // 
        // tsmiRefreshPage
        // 
        this.tsmiRefreshPage.Image = ImageResources4.GetBitmap37();
        this.tsmiRefreshPage.Name = "tsmiRefreshPage";
        this.tsmiRefreshPage.Size = new System.Drawing.Size(161, 22);
        this.tsmiRefreshPage.Text = "Refresh";
        this.tsmiRefreshPage.Click += new System.EventHandler(this.tsmiRefreshPage_Click);
        // 
        // tsmiPagesSeparator2
        // 
        this.tsmiPagesSeparator2.Name = "tsmiPagesSeparator2";
        this.tsmiPagesSeparator2.Size = new System.Drawing.Size(158, 6);
        // 
        // tsmiMoveTop
        // 
        this.tsmiMoveTop.Image = ImageResources4.GetBitmap44();
        this.tsmiMoveTop.Name = "tsmiMoveTop";
        this.tsmiMoveTop.Size = new System.Drawing.Size(161, 22);
        this.tsmiMoveTop.Text = "Move to Top";
        this.tsmiMoveTop.Click += new System.EventHandler(this.MoveTop_Click);
        // 
        // tsmiMoveUp
        // 
        this.tsmiMoveUp.Image = ImageResources4.GetBitmap45();
        this.tsmiMoveUp.Name = "tsmiMoveUp";
        this.tsmiMoveUp.Size = new System.Drawing.Size(161, 22);
        this.tsmiMoveUp.Text = "Move Up";
        this.tsmiMoveUp.Click += new System.EventHandler(this.MoveUp_Click);
        // 
        // tsmiMoveDown
        // 
        this.tsmiMoveDown.Image = ImageResources4.GetBitmap13();
        this.tsmiMoveDown.Name = "tsmiMoveDown";
        this.tsmiMoveDown.Size = new System.Drawing.Size(161, 22);
        this.tsmiMoveDown.Text = "Move Down";
        this.tsmiMoveDown.Click += new System.EventHandler(this.MoveDown_Click);
        // 
        // tsmiMoveBottom
        // 
        this.tsmiMoveBottom.Image = ImageResources4.GetBitmap06();
        this.tsmiMoveBottom.Name = "tsmiMoveBottom";
        this.tsmiMoveBottom.Size = new System.Drawing.Size(161, 22);
        this.tsmiMoveBottom.Text = "Move to Bottom";
        this.tsmiMoveBottom.Click += new System.EventHandler(this.MoveBottom_Click);
        // 
        // panTablesPanel
        // 
        this.panTablesPanel.BackColor = System.Drawing.Color.White;
        this.panTablesPanel.Controls.Add(this.tpgWorkArea);
        this.panTablesPanel.Controls.Add(this.tpgRecentlyOpened);
        this.panTablesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panTablesPanel.Location = new System.Drawing.Point(0, 0);
        this.panTablesPanel.Name = "panTablesPanel";
        this.panTablesPanel.SelectedIndex = 1;
        this.panTablesPanel.SelectedPanel = this.tpgRecentlyOpened;
        this.panTablesPanel.Size = new System.Drawing.Size(1000, 500);
        this.panTablesPanel.TabIndex = 17;
        this.toolTip.SetToolTip(this.panTablesPanel, "");
        // 
        // tpgWorkArea
        // 
        this.tpgWorkArea.Controls.Add(this.splitter);
        this.tpgWorkArea.Controls.Add(this.tlpLayersLayout);
        this.tpgWorkArea.Controls.Add(this.tlpProfailtyPanel);
        this.tpgWorkArea.Image = null;
        this.tpgWorkArea.Location = new System.Drawing.Point(0, 0);
        this.tpgWorkArea.Name = "tpgWorkArea";
        this.tpgWorkArea.Size = new System.Drawing.Size(1000, 500);
        this.tpgWorkArea.TabFontColor = System.Drawing.Color.Empty;
        this.tpgWorkArea.Text = "MEZesHostedPanelTpgWorkArea";
        this.toolTip.SetToolTip(this.tpgWorkArea, "");
        // 
        // splitter
        // 
        this.splitter.Angle = 0F;
        this.splitter.Dock = System.Windows.Forms.DockStyle.Left;
        this.splitter.FarColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
        this.splitter.Location = new System.Drawing.Point(250, 0);
        this.splitter.Name = "splitter";
        this.splitter.NearColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
        this.splitter.Size = new System.Drawing.Size(1, 500);
        this.splitter.TabIndex = 29;
        this.splitter.Text = "splitter";
        this.toolTip.SetToolTip(this.splitter, "");
        // 
        // tlpLayersLayout
        // 
        this.tlpLayersLayout.Controls.Add(this.tlpItemConfigurator);
        this.tlpLayersLayout.Controls.Add(this.pbProgress);
        this.tlpLayersLayout.Controls.Add(this.layersLayout);
        this.tlpLayersLayout.Controls.Add(this.tlpProgressContainer);
        this.tlpLayersLayout.Controls.Add(this.tlpModuleSelector);
        this.tlpLayersLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tlpLayersLayout.Location = new System.Drawing.Point(250, 0);
        this.tlpLayersLayout.Name = "tlpLayersLayout";
        this.tlpLayersLayout.Size = new System.Drawing.Size(750, 500);
        this.tlpLayersLayout.TabIndex = 1;
        this.toolTip.SetToolTip(this.tlpLayersLayout, "");
        // 
        // tlpItemConfigurator
        // 
        this.tlpItemConfigurator.AutoSize = false;
        this.tlpItemConfigurator.Controls.Add(this.tlpItemConfiguratorContainer);
        this.tlpItemConfigurator.Controls.Add(this.pnlItemConfiguratorButtons);
        this.tlpItemConfigurator.EnableMove = true;
        this.tlpItemConfigurator.Location = new System.Drawing.Point(154, 175);
        this.tlpItemConfigurator.MinimumSize = new System.Drawing.Size(51, 34);
        this.tlpItemConfigurator.Name = "tlpItemConfigurator";
        this.tlpItemConfigurator.Size = new System.Drawing.Size(181, 159);
        this.tlpItemConfigurator.State = Dranefen.GUI.TaskPanel.StateTypes.Down;
        this.tlpItemConfigurator.TabIndex = 1;
        this.tlpItemConfigurator.TabStop = false;
        this.tlpItemConfigurator.Text = "MEZesPanelItemConfigurator";
        this.toolTip.SetToolTip(this.tlpItemConfigurator, "");
        this.tlpItemConfigurator.Visible = false;
        // The task panel has no close box of its own: btnCloseItemConfigurator closes it. this.tlpItemConfigurator.Close += new System.EventHandler(this.tlpItemConfigurator_Close);
        // 
        // tlpItemConfiguratorContainer
        // 
        this.tlpItemConfiguratorContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
        this.tlpItemConfiguratorContainer.AutoSize = true;
        this.tlpItemConfiguratorContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tlpItemConfiguratorContainer.Location = new System.Drawing.Point(3, 25);
        this.tlpItemConfiguratorContainer.MinimumSize = new System.Drawing.Size(168, 100);
        this.tlpItemConfiguratorContainer.Name = "tlpItemConfiguratorContainer";
        this.tlpItemConfiguratorContainer.Size = new System.Drawing.Size(168, 100);
        this.tlpItemConfiguratorContainer.TabIndex = 0;
        this.toolTip.SetToolTip(this.tlpItemConfiguratorContainer, "");
        // 
        // pnlItemConfiguratorButtons
        // 
        this.pnlItemConfiguratorButtons.Controls.Add(this.btnCloseItemConfigurator);
        this.pnlItemConfiguratorButtons.Controls.Add(this.btnResetItemConfiguration);
        this.pnlItemConfiguratorButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlItemConfiguratorButtons.Location = new System.Drawing.Point(0, 101);
        this.pnlItemConfiguratorButtons.Name = "pnlItemConfiguratorButtons";
        this.pnlItemConfiguratorButtons.Size = new System.Drawing.Size(169, 25);
        this.pnlItemConfiguratorButtons.TabIndex = 2;
        this.toolTip.SetToolTip(this.pnlItemConfiguratorButtons, "");
        // 
        // btnCloseItemConfigurator
        // 
        this.btnCloseItemConfigurator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCloseItemConfigurator.Image = ImageResources4.GetBitmap02();
        this.btnCloseItemConfigurator.Location = new System.Drawing.Point(86, 1);
        this.btnCloseItemConfigurator.Name = "btnCloseItemConfigurator";
        this.btnCloseItemConfigurator.Size = new System.Drawing.Size(80, 22);
        this.btnCloseItemConfigurator.SkinPath = "Skins/Buttons/Generic";
        this.btnCloseItemConfigurator.TabIndex = 1;
        this.btnCloseItemConfigurator.Text = "Close";
        this.btnCloseItemConfigurator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.btnCloseItemConfigurator, "");
        this.btnCloseItemConfigurator.Click += new System.EventHandler(this.btnCloseItemConfigurator_Click);
        // 
        // btnResetItemConfiguration
        // 
        this.btnResetItemConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnResetItemConfiguration.Image = ImageResources4.GetBitmap07();
        this.btnResetItemConfiguration.Location = new System.Drawing.Point(4, 1);
        this.btnResetItemConfiguration.Name = "btnResetItemConfiguration";
        this.btnResetItemConfiguration.Size = new System.Drawing.Size(80, 22);
        this.btnResetItemConfiguration.SkinPath = "Skins/Buttons/Generic";
        this.btnResetItemConfiguration.TabIndex = 1;
        this.btnResetItemConfiguration.Text = "Reset";
        this.btnResetItemConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.btnResetItemConfiguration, "");
        this.btnResetItemConfiguration.Click += new System.EventHandler(this.btnResetItemConfiguration_Click);
        // 
        // pbProgress
        // 
        this.pbProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pbProgress.Location = new System.Drawing.Point(0, 453);
        this.pbProgress.Name = "pbProgress";
        this.pbProgress.ProgressWrap = Dranefen.GUI.TextureWrapMode.Stretch;
        this.pbProgress.Pushed = false;
        this.pbProgress.Size = new System.Drawing.Size(750, 14);
        this.pbProgress.TabIndex = 0;
        this.pbProgress.TabStop = false;
        this.pbProgress.Text = "mezesProgressbar";
        this.pbProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.pbProgress, "");
        this.pbProgress.TweenType = Dranefen.General.Tween.TweenType.Cubic;
        this.pbProgress.Value = 0;
        this.pbProgress.ValueFormat = "{0}%";
        // 
        // tlpProgressContainer
        // 
        this.tlpProgressContainer.Controls.Add(this.zbRendering);
        this.tlpProgressContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.tlpProgressContainer.Location = new System.Drawing.Point(0, 467);
        this.tlpProgressContainer.Name = "tlpProgressContainer";
        this.tlpProgressContainer.Size = new System.Drawing.Size(750, 33);
        this.tlpProgressContainer.TabIndex = 18;
        this.toolTip.SetToolTip(this.tlpProgressContainer, "");
        // 
        // zbRendering
        // 
        this.zbRendering.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.zbRendering.Location = new System.Drawing.Point(275, 2);
        this.zbRendering.Name = "zbRendering";
        this.zbRendering.ShowFitControl = false;
        this.zbRendering.Size = new System.Drawing.Size(200, 28);
        this.zbRendering.TabIndex = 23;
        this.toolTip.SetToolTip(this.zbRendering, "");
        // 
        // tlpModuleSelector
        // 
        this.tlpModuleSelector.BackColor = System.Drawing.Color.White;
        this.tlpModuleSelector.Controls.Add(this.pnlTemplateTitle);
        this.tlpModuleSelector.Controls.Add(this.pnlPageNavigation);
        this.tlpModuleSelector.Controls.Add(this.pnlToolbarBottomBorder);
        this.tlpModuleSelector.Controls.Add(this.btnNew);
        this.tlpModuleSelector.Controls.Add(this.btnOpen);
        this.tlpModuleSelector.Controls.Add(this.btnSave);
        this.tlpModuleSelector.Controls.Add(this.btnShare);
        this.tlpModuleSelector.Controls.Add(this.btnPrint);
        this.tlpModuleSelector.Dock = System.Windows.Forms.DockStyle.Top;
        this.tlpModuleSelector.Location = new System.Drawing.Point(0, 0);
        this.tlpModuleSelector.Name = "tlpModuleSelector";
        this.tlpModuleSelector.Size = new System.Drawing.Size(750, 50);
        this.tlpModuleSelector.TabIndex = 16;
        this.toolTip.SetToolTip(this.tlpModuleSelector, "");
        // 
        // pnlTemplateTitle
        // 
        this.pnlTemplateTitle.Controls.Add(this.labPages);
        this.pnlTemplateTitle.Controls.Add(this.pnlApplicationPanelName);
        this.pnlTemplateTitle.Dock = System.Windows.Forms.DockStyle.Right;
        this.pnlTemplateTitle.Location = new System.Drawing.Point(482, 0);
        this.pnlTemplateTitle.Name = "pnlTemplateTitle";
        this.pnlTemplateTitle.Size = new System.Drawing.Size(200, 49);
        this.pnlTemplateTitle.TabIndex = 28;
        this.toolTip.SetToolTip(this.pnlTemplateTitle, "");
        // 
        // labPages
        // 
        this.labPages.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.labPages.Location = new System.Drawing.Point(0, 30);
        this.labPages.Name = "labPages";
        this.labPages.Size = new System.Drawing.Size(200, 19);
        this.labPages.TabIndex = 12;
        this.labPages.Text = "MEZesLabelDefaultAppName";
        this.labPages.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTip.SetToolTip(this.labPages, "");
        // 
        // pnlApplicationPanelName
        // 
        this.pnlApplicationPanelName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.pnlApplicationPanelName.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
        this.pnlApplicationPanelName.BaseColorType = Dranefen.GUI.SkinType.Custom;
        this.pnlApplicationPanelName.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlApplicationPanelName.Location = new System.Drawing.Point(0, 0);
        this.pnlApplicationPanelName.Name = "pnlApplicationPanelName";
        this.pnlApplicationPanelName.Pushed = false;
        this.pnlApplicationPanelName.Size = new System.Drawing.Size(200, 26);
        this.pnlApplicationPanelName.SkinPath = "Skin/Windows Elements/WorkArea Controls";
        this.pnlApplicationPanelName.Style = "Heading4";
        this.pnlApplicationPanelName.TabIndex = 11;
        this.pnlApplicationPanelName.Text = "MEZesLabelDefaultAppNameTitle";
        this.pnlApplicationPanelName.TextAlign = System.Drawing.ContentAlignment.BottomRight;
        this.toolTip.SetToolTip(this.pnlApplicationPanelName, "");
        // 
        // pnlPageNavigation
        // 
        this.pnlPageNavigation.Controls.Add(this.btnPreviousLayer);
        this.pnlPageNavigation.Controls.Add(this.pnlDarkBorder);
        this.pnlPageNavigation.Controls.Add(this.btnNextLayer);
        this.pnlPageNavigation.Dock = System.Windows.Forms.DockStyle.Right;
        this.pnlPageNavigation.Location = new System.Drawing.Point(682, 0);
        this.pnlPageNavigation.Name = "pnlPageNavigation";
        this.pnlPageNavigation.Size = new System.Drawing.Size(68, 49);
        this.pnlPageNavigation.TabIndex = 9;
        this.toolTip.SetToolTip(this.pnlPageNavigation, "");
        // 
        // btnPreviousLayer
        // 
        this.btnPreviousLayer.BaseColor = System.Drawing.Color.Empty;
        this.btnPreviousLayer.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnPreviousLayer.Image = ImageResources4.GetBitmap04();
        this.btnPreviousLayer.Location = new System.Drawing.Point(2, 9);
        this.btnPreviousLayer.Name = "btnPreviousLayer";
        this.btnPreviousLayer.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnPreviousLayer.Size = new System.Drawing.Size(32, 32);
        this.btnPreviousLayer.SkinPath = "Skins/Buttons/Generic";
        this.btnPreviousLayer.TabIndex = 0;
        this.btnPreviousLayer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.btnPreviousLayer, "Previous page");
        this.btnPreviousLayer.Click += new System.EventHandler(this.btnPreviousLayer_Click);
        // 
        // pnlDarkBorder
        // 
        this.pnlDarkBorder.BackColor = System.Drawing.Color.Gainsboro;
        this.pnlDarkBorder.Dock = System.Windows.Forms.DockStyle.Left;
        this.pnlDarkBorder.Location = new System.Drawing.Point(0, 0);
        this.pnlDarkBorder.Name = "pnlDarkBorder";
        this.pnlDarkBorder.Size = new System.Drawing.Size(1, 49);
        this.pnlDarkBorder.TabIndex = 22;
        this.toolTip.SetToolTip(this.pnlDarkBorder, "");
        // 
        // btnNextLayer
        // 
        this.btnNextLayer.BaseColor = System.Drawing.Color.Empty;
        this.btnNextLayer.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnNextLayer.Image = ImageResources4.GetBitmap05();
        this.btnNextLayer.Location = new System.Drawing.Point(34, 9);
        this.btnNextLayer.Name = "btnNextLayer";
        this.btnNextLayer.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnNextLayer.Size = new System.Drawing.Size(32, 32);
        this.btnNextLayer.SkinPath = "Skins/Buttons/Generic";
        this.btnNextLayer.TabIndex = 1;
        this.btnNextLayer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.btnNextLayer, "Next page");
        this.btnNextLayer.Click += new System.EventHandler(this.btnNextLayer_Click);
        // 
        // pnlToolbarBottomBorder
        // 
        this.pnlToolbarBottomBorder.BackColor = System.Drawing.Color.Gainsboro;
        this.pnlToolbarBottomBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlToolbarBottomBorder.Location = new System.Drawing.Point(0, 49);
        this.pnlToolbarBottomBorder.Name = "pnlToolbarBottomBorder";
        this.pnlToolbarBottomBorder.Size = new System.Drawing.Size(750, 1);
        this.pnlToolbarBottomBorder.TabIndex = 27;
        this.toolTip.SetToolTip(this.pnlToolbarBottomBorder, "");
        // 
        // btnNew
        // 
        this.btnNew.BaseColor = System.Drawing.Color.Empty;
        this.btnNew.Image = ImageResources4.GetBitmap22();
        this.btnNew.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.btnNew.Location = new System.Drawing.Point(3, 2);
        this.btnNew.Name = "btnNew";
        this.btnNew.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnNew.Size = new System.Drawing.Size(50, 46);
        this.btnNew.SkinPath = "Skins/Buttons/Generic";
        this.btnNew.TabIndex = 2;
        this.btnNew.Text = "New";
        this.btnNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnNew, "New template");
        this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
        // 
        // btnOpen
        // 
        this.btnOpen.BaseColor = System.Drawing.Color.Empty;
        this.btnOpen.Image = ImageResources4.GetBitmap26();
        this.btnOpen.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.btnOpen.Location = new System.Drawing.Point(55, 2);
        this.btnOpen.Name = "btnOpen";
        this.btnOpen.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnOpen.Size = new System.Drawing.Size(50, 46);
        this.btnOpen.SkinPath = "Skins/Buttons/Generic";
        this.btnOpen.TabIndex = 3;
        this.btnOpen.Text = "Open";
        this.btnOpen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnOpen, "Open template");
        this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
        // 
        // btnSave
        // 
        this.btnSave.BaseColor = System.Drawing.Color.Empty;
        this.btnSave.Image = ImageResources4.GetBitmap40();
        this.btnSave.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.btnSave.Location = new System.Drawing.Point(107, 2);
        this.btnSave.Name = "btnSave";
        this.btnSave.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnSave.Size = new System.Drawing.Size(50, 46);
        this.btnSave.SkinPath = "Skins/Buttons/Generic";
        this.btnSave.TabIndex = 4;
        this.btnSave.Text = "Save";
        this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnSave, "Save");
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // btnShare
        // 
        this.btnShare.BaseColor = System.Drawing.Color.Empty;
        this.btnShare.Image = ImageResources4.GetBitmap47();
        this.btnShare.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.btnShare.Location = new System.Drawing.Point(211, 2);
        this.btnShare.Name = "btnShare";
        this.btnShare.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnShare.Size = new System.Drawing.Size(50, 46);
        this.btnShare.SkinPath = "Skins/Buttons/Generic";
        this.btnShare.TabIndex = 6;
        this.btnShare.Text = "Share";
        this.btnShare.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnShare, "Share");
        this.btnShare.Click += new System.EventHandler(this.btnShare_Click);
        // 
        // btnPrint
        // 
        this.btnPrint.BaseColor = System.Drawing.Color.Empty;
        this.btnPrint.Image = ImageResources4.GetBitmap35();
        this.btnPrint.ImageAlignment = System.Drawing.StringAlignment.Center;
        this.btnPrint.Location = new System.Drawing.Point(159, 2);
        this.btnPrint.Name = "btnPrint";
        this.btnPrint.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnPrint.Size = new System.Drawing.Size(50, 46);
        this.btnPrint.SkinPath = "Skins/Buttons/Generic";
        this.btnPrint.TabIndex = 8;
        this.btnPrint.Text = "Print";
        this.btnPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnPrint, "Print");
        this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
        // 
        // tlpProfailtyPanel
        // 
        this.tlpProfailtyPanel.Controls.Add(this.tpmSidebarTabs);
        this.tlpProfailtyPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.tlpProfailtyPanel.Location = new System.Drawing.Point(0, 0);
        this.tlpProfailtyPanel.Name = "tlpProfailtyPanel";
        this.tlpProfailtyPanel.Size = new System.Drawing.Size(250, 500);
        this.tlpProfailtyPanel.TabIndex = 0;
        this.toolTip.SetToolTip(this.tlpProfailtyPanel, "");
        // 
        // tpmSidebarTabs
        // 
        this.tpmSidebarTabs.Controls.Add(this.tpgPages);
        this.tpmSidebarTabs.Controls.Add(this.templateExplorerPanel);
        this.tpmSidebarTabs.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tpmSidebarTabs.ItemSize = new System.Drawing.Size(90, 35);
        this.tpmSidebarTabs.ItemsSizeMode = Dranefen.GUI.TabbedPanelsHost.ItemsSizeModes.Fill;
        this.tpmSidebarTabs.ItemTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.tpmSidebarTabs.Location = new System.Drawing.Point(0, 0);
        this.tpmSidebarTabs.Name = "tpmSidebarTabs";
        ((Dranefen.GUI.PanelsHost)this.tpmSidebarTabs).SelectedIndex = 0;
        ((Dranefen.GUI.PanelsHost)this.tpmSidebarTabs).SelectedPanel = this.tpgPages;
        this.tpmSidebarTabs.Size = new System.Drawing.Size(250, 500);
        this.tpmSidebarTabs.TabIndex = 0;
        this.toolTip.SetToolTip(this.tpmSidebarTabs, "");
        // 
        // tpgPages
        // 
        this.tpgPages.Controls.Add(this.pnlTemplateExplorers);
        this.tpgPages.Image = ImageResources4.GetBitmap32();
        this.tpgPages.Location = new System.Drawing.Point(4, 39);
        this.tpgPages.Name = "tpgPages";
        this.tpgPages.Size = new System.Drawing.Size(242, 457);
        this.tpgPages.TabFontColor = System.Drawing.Color.Empty;
        this.tpgPages.TabWidth = 90;
        this.tpgPages.Text = "Pages";
        this.toolTip.SetToolTip(this.tpgPages, "");
        this.tpgPages.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tpgPages_HelpRequested);
        // 
        // pnlTemplateExplorers
        // 
        this.pnlTemplateExplorers.Controls.Add(this.lvwPages);
        this.pnlTemplateExplorers.Controls.Add(this.pnlTemplateExplorerListBar);
        this.pnlTemplateExplorers.Controls.Add(this.tlpListLayerOperations);
        this.pnlTemplateExplorers.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlTemplateExplorers.Location = new System.Drawing.Point(0, 0);
        this.pnlTemplateExplorers.Name = "pnlTemplateExplorers";
        this.pnlTemplateExplorers.Size = new System.Drawing.Size(242, 457);
        this.pnlTemplateExplorers.TabIndex = 4;
        this.toolTip.SetToolTip(this.pnlTemplateExplorers, "");
        // 
        // lvwPages
        // 
        this.lvwPages.BackgroundImage = ImageResources4.GetBitmap23();
        this.lvwPages.BackgroundImageTiled = true;
        this.lvwPages.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.lvwPages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.colPageNameChnageNo,
        this.colPageName});
        this.lvwPages.ContextMenuStrip = this.pagesContextMenu;
        this.lvwPages.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lvwPages.FullRowSelect = true;
        this.lvwPages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.lvwPages.HideSelection = false;
        this.lvwPages.Location = new System.Drawing.Point(0, 0);
        this.lvwPages.Name = "lvwPages";
        this.lvwPages.ShowItemToolTips = true;
        this.lvwPages.Size = new System.Drawing.Size(216, 423);
        this.lvwPages.TabIndex = 2;
        this.toolTip.SetToolTip(this.lvwPages, "");
        this.lvwPages.UseCompatibleStateImageBehavior = false;
        this.lvwPages.View = System.Windows.Forms.View.Details;
        this.lvwPages.ItemActivate += new System.EventHandler(this.lvwPages_ItemActivate);
        this.lvwPages.SelectedIndexChanged += new System.EventHandler(this.lvwPages_SelectedIndexChanged);
        this.lvwPages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwPages_KeyDown);
        // 
        // colPageNameChnageNo
        // 
        this.colPageNameChnageNo.Text = "#";
        this.colPageNameChnageNo.Width = 25;
        // 
        // colPageName
        // 
        this.colPageName.Text = "Page";
        this.colPageName.Width = 191;
        // 
        // pnlTemplateExplorerListBar
        // 
        this.pnlTemplateExplorerListBar.BackColor = System.Drawing.Color.WhiteSmoke;
        this.pnlTemplateExplorerListBar.Controls.Add(this.splTemplateExplorerLeftEdgeSep1);
        this.pnlTemplateExplorerListBar.Controls.Add(this.btnMoveBottom);
        this.pnlTemplateExplorerListBar.Controls.Add(this.btnMoveDown);
        this.pnlTemplateExplorerListBar.Controls.Add(this.btnMoveUp);
        this.pnlTemplateExplorerListBar.Controls.Add(this.btnMoveTop);
        this.pnlTemplateExplorerListBar.Dock = System.Windows.Forms.DockStyle.Right;
        this.pnlTemplateExplorerListBar.Location = new System.Drawing.Point(216, 0);
        this.pnlTemplateExplorerListBar.Name = "pnlTemplateExplorerListBar";
        this.pnlTemplateExplorerListBar.Size = new System.Drawing.Size(26, 423);
        this.pnlTemplateExplorerListBar.TabIndex = 4;
        this.toolTip.SetToolTip(this.pnlTemplateExplorerListBar, "");
        // 
        // splTemplateExplorerLeftEdgeSep1
        // 
        this.splTemplateExplorerLeftEdgeSep1.BackColor = System.Drawing.Color.Gainsboro;
        this.splTemplateExplorerLeftEdgeSep1.Dock = System.Windows.Forms.DockStyle.Left;
        this.splTemplateExplorerLeftEdgeSep1.Location = new System.Drawing.Point(0, 0);
        this.splTemplateExplorerLeftEdgeSep1.Name = "splTemplateExplorerLeftEdgeSep1";
        this.splTemplateExplorerLeftEdgeSep1.Size = new System.Drawing.Size(1, 423);
        this.splTemplateExplorerLeftEdgeSep1.TabIndex = 23;
        this.toolTip.SetToolTip(this.splTemplateExplorerLeftEdgeSep1, "");
        // 
        // btnMoveBottom
        // 
        this.btnMoveBottom.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.btnMoveBottom.BaseColor = System.Drawing.Color.Empty;
        this.btnMoveBottom.Image = ImageResources4.GetBitmap06();
        this.btnMoveBottom.Location = new System.Drawing.Point(1, 96);
        this.btnMoveBottom.Name = "btnMoveBottom";
        this.btnMoveBottom.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnMoveBottom.Size = new System.Drawing.Size(24, 24);
        this.btnMoveBottom.SkinPath = "Skins/Buttons/Generic";
        this.btnMoveBottom.TabIndex = 3;
        this.btnMoveBottom.Text = "generalButton";
        this.btnMoveBottom.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnMoveBottom, "Move to bottom");
        this.btnMoveBottom.Click += new System.EventHandler(this.MoveBottom_Click);
        // 
        // btnMoveDown
        // 
        this.btnMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.btnMoveDown.BaseColor = System.Drawing.Color.Empty;
        this.btnMoveDown.Image = ImageResources4.GetBitmap13();
        this.btnMoveDown.Location = new System.Drawing.Point(1, 71);
        this.btnMoveDown.Name = "btnMoveDown";
        this.btnMoveDown.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnMoveDown.Size = new System.Drawing.Size(24, 24);
        this.btnMoveDown.SkinPath = "Skins/Buttons/Generic";
        this.btnMoveDown.TabIndex = 2;
        this.btnMoveDown.Text = "generalButton";
        this.btnMoveDown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnMoveDown, "Move down");
        this.btnMoveDown.Click += new System.EventHandler(this.MoveDown_Click);
        // 
        // btnMoveUp
        // 
        this.btnMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.btnMoveUp.BaseColor = System.Drawing.Color.Empty;
        this.btnMoveUp.Image = ImageResources4.GetBitmap45();
        this.btnMoveUp.Location = new System.Drawing.Point(1, 46);
        this.btnMoveUp.Name = "btnMoveUp";
        this.btnMoveUp.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnMoveUp.Size = new System.Drawing.Size(24, 24);
        this.btnMoveUp.SkinPath = "Skins/Buttons/Generic";
        this.btnMoveUp.TabIndex = 1;
        this.btnMoveUp.Text = "generalButton";
        this.btnMoveUp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnMoveUp, "Move up");
        this.btnMoveUp.Click += new System.EventHandler(this.MoveUp_Click);
        // 
        // btnMoveTop
        // 
        this.btnMoveTop.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.btnMoveTop.BaseColor = System.Drawing.Color.Empty;
        this.btnMoveTop.Image = ImageResources4.GetBitmap44();
        this.btnMoveTop.Location = new System.Drawing.Point(1, 21);
        this.btnMoveTop.Name = "btnMoveTop";
        this.btnMoveTop.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.btnMoveTop.Size = new System.Drawing.Size(24, 24);
        this.btnMoveTop.SkinPath = "Skins/Buttons/Generic";
        this.btnMoveTop.TabIndex = 0;
        this.btnMoveTop.Text = "generalButton";
        this.btnMoveTop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnMoveTop, "Move to top");
        this.btnMoveTop.Click += new System.EventHandler(this.MoveTop_Click);
        // 
        // tlpListLayerOperations
        // 
        this.tlpListLayerOperations.BackColor = System.Drawing.Color.WhiteSmoke;
        this.tlpListLayerOperations.Controls.Add(this.tlpListLowerColorShadowed);
        this.tlpListLayerOperations.Controls.Add(this.btnRemovePages);
        this.tlpListLayerOperations.Controls.Add(this.btnAddPage);
        this.tlpListLayerOperations.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.tlpListLayerOperations.Location = new System.Drawing.Point(0, 423);
        this.tlpListLayerOperations.Name = "tlpListLayerOperations";
        this.tlpListLayerOperations.Size = new System.Drawing.Size(242, 34);
        this.tlpListLayerOperations.TabIndex = 3;
        this.toolTip.SetToolTip(this.tlpListLayerOperations, "");
        // 
        // tlpListLowerColorShadowed
        // 
        this.tlpListLowerColorShadowed.BackColor = System.Drawing.Color.Gainsboro;
        this.tlpListLowerColorShadowed.Dock = System.Windows.Forms.DockStyle.Top;
        this.tlpListLowerColorShadowed.Location = new System.Drawing.Point(0, 0);
        this.tlpListLowerColorShadowed.Name = "tlpListLowerColorShadowed";
        this.tlpListLowerColorShadowed.Size = new System.Drawing.Size(242, 1);
        this.tlpListLowerColorShadowed.TabIndex = 28;
        this.toolTip.SetToolTip(this.tlpListLowerColorShadowed, "");
        // 
        // btnRemovePages
        // 
        this.btnRemovePages.Image = ImageResources4.GetBitmap38();
        this.btnRemovePages.Location = new System.Drawing.Point(88, 5);
        this.btnRemovePages.Name = "btnRemovePages";
        this.btnRemovePages.Size = new System.Drawing.Size(80, 24);
        this.btnRemovePages.SkinPath = "Skins/Buttons/Generic";
        this.btnRemovePages.TabIndex = 1;
        this.btnRemovePages.Text = "Remove";
        this.btnRemovePages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.btnRemovePages, "Remove selected pages");
        this.btnRemovePages.Click += new System.EventHandler(this.btnRemovePages_Click);
        // 
        // btnAddPage
        // 
        this.btnAddPage.Image = ImageResources4.GetBitmap01();
        this.btnAddPage.Location = new System.Drawing.Point(5, 5);
        this.btnAddPage.Name = "btnAddPage";
        this.btnAddPage.Size = new System.Drawing.Size(80, 24);
        this.btnAddPage.SkinPath = "Skins/Buttons/Generic";
        this.btnAddPage.TabIndex = 0;
        this.btnAddPage.Text = "Add";
        this.btnAddPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.btnAddPage, "Add pages");
        this.btnAddPage.Click += new System.EventHandler(this.btnAddPage_Click);
        // 
        // templateExplorerPanel
        // 
        this.templateExplorerPanel.Image = ImageResources4.GetBitmap18();
        this.templateExplorerPanel.Location = new System.Drawing.Point(4, 39);
        this.templateExplorerPanel.Name = "templateExplorerPanel";
        this.templateExplorerPanel.Size = new System.Drawing.Size(242, 457);
        this.templateExplorerPanel.TabFontColor = System.Drawing.Color.Empty;
        this.templateExplorerPanel.Text = "Settings";
        this.toolTip.SetToolTip(this.templateExplorerPanel, "");
        // 
        // tpgRecentlyOpened
        // 
        this.tpgRecentlyOpened.BackgroundImage = ImageResources4.GetBitmap23();
        this.tpgRecentlyOpened.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.tpgRecentlyOpened.Controls.Add(this.lnkOpenApp);
        this.tpgRecentlyOpened.Controls.Add(this.pboxDragImage);
        this.tpgRecentlyOpened.Controls.Add(this.pnlNewOpenApplication);
        this.tpgRecentlyOpened.Controls.Add(this.labTemplateExplorerTitle);
        this.tpgRecentlyOpened.Image = null;
        this.tpgRecentlyOpened.Location = new System.Drawing.Point(0, 0);
        this.tpgRecentlyOpened.Name = "tpgRecentlyOpened";
        this.tpgRecentlyOpened.Size = new System.Drawing.Size(1000, 500);
        this.tpgRecentlyOpened.TabFontColor = System.Drawing.Color.Empty;
        this.tpgRecentlyOpened.Text = "MEZesDialogTemplateExplorerPageNameTitle";
        this.toolTip.SetToolTip(this.tpgRecentlyOpened, "");
        // 
        // lnkOpenApp
        // 
        this.lnkOpenApp.AllowDrop = true;
        this.lnkOpenApp.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lnkOpenApp.AutoSize = true;
        this.lnkOpenApp.BackColor = System.Drawing.Color.Transparent;
        this.lnkOpenApp.LinkArea = new System.Windows.Forms.LinkArea(0, 4);
        this.lnkOpenApp.Location = new System.Drawing.Point(81, 314);
        this.lnkOpenApp.Name = "lnkOpenApp";
        this.lnkOpenApp.Size = new System.Drawing.Size(153, 18);
        this.lnkOpenApp.TabIndex = 0;
        this.lnkOpenApp.TabStop = true;
        this.lnkOpenApp.Text = "Open a template file";
        this.lnkOpenApp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.lnkOpenApp, "");
        this.lnkOpenApp.UseCompatibleTextRendering = true;
        this.lnkOpenApp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpenApp_LinkClicked);
        this.lnkOpenApp.DragDrop += new System.Windows.Forms.DragEventHandler(this.lnkOpenApp_DragDrop);
        this.lnkOpenApp.DragEnter += new System.Windows.Forms.DragEventHandler(this.openFil_DragEnter);
        // 
        // pboxDragImage
        // 
        this.pboxDragImage.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.pboxDragImage.BackColor = System.Drawing.Color.Transparent;
        this.pboxDragImage.Image = ImageResources4.GetBitmap10();
        this.pboxDragImage.Location = new System.Drawing.Point(93, 187);
        this.pboxDragImage.Name = "pboxDragImage";
        this.pboxDragImage.Size = new System.Drawing.Size(128, 128);
        this.pboxDragImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pboxDragImage.TabIndex = 10;
        this.pboxDragImage.TabStop = false;
        this.toolTip.SetToolTip(this.pboxDragImage, "");
        // 
        // pnlNewOpenApplication
        // 
        this.pnlNewOpenApplication.BottomBorderColor = System.Drawing.Color.Gray;
        this.pnlNewOpenApplication.Controls.Add(this.pnlApplicationPanels);
        this.pnlNewOpenApplication.DefaultBorderColor = System.Drawing.Color.LightGray;
        this.pnlNewOpenApplication.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlNewOpenApplication.LeftBorderColor = System.Drawing.Color.LightGray;
        this.pnlNewOpenApplication.Location = new System.Drawing.Point(314, 0);
        this.pnlNewOpenApplication.Name = "pnlNewOpenApplication";
        this.pnlNewOpenApplication.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
        this.pnlNewOpenApplication.RightBorderColor = System.Drawing.Color.Gray;
        this.pnlNewOpenApplication.Size = new System.Drawing.Size(686, 500);
        this.pnlNewOpenApplication.TabIndex = 2;
        this.toolTip.SetToolTip(this.pnlNewOpenApplication, "");
        this.pnlNewOpenApplication.TopBorderColor = System.Drawing.Color.Gray;
        // 
        // lnSelectTemplate
        // 
        this.lnSelectTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lnSelectTemplate.AutoSize = true;
        this.lnSelectTemplate.BackColor = System.Drawing.Color.Transparent;
        this.lnSelectTemplate.LinkArea = new System.Windows.Forms.LinkArea(0, 21);
        this.lnSelectTemplate.Location = new System.Drawing.Point(552, 24);
        this.lnSelectTemplate.Name = "lnSelectTemplate";
        this.lnSelectTemplate.Size = new System.Drawing.Size(113, 13);
        this.lnSelectTemplate.TabIndex = 1;
        this.lnSelectTemplate.TabStop = true;
        this.lnSelectTemplate.Text = "Get more templates online";
        this.lnSelectTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.lnSelectTemplate, "");
        this.lnSelectTemplate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnSelectTemplate_LinkClicked);
        // 
        // pnlApplicationPanels
        // 
        this.pnlApplicationPanels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.pnlApplicationPanels.Controls.Add(this.tpgTemplateExplorer);
        this.pnlApplicationPanels.Controls.Add(this.tpgTemplatesOfNonExistedTemplateExplorerPanel);
        this.pnlApplicationPanels.Location = new System.Drawing.Point(10, 10);
        this.pnlApplicationPanels.Name = "pnlApplicationPanels";
        this.pnlApplicationPanels.SelectedIndex = 0;
        this.pnlApplicationPanels.SelectedPanel = this.tpgTemplateExplorer;
        this.pnlApplicationPanels.Size = new System.Drawing.Size(664, 479);
        this.pnlApplicationPanels.TabIndex = 1;
        this.toolTip.SetToolTip(this.pnlApplicationPanels, "");
        // 
        // tpgTemplateExplorer
        // 
        this.tpgTemplateExplorer.Controls.Add(this.lnSelectTemplate);
        this.tpgTemplateExplorer.Controls.Add(this.tpmTemplateExplorerTabs);
        this.tpgTemplateExplorer.Image = null;
        this.tpgTemplateExplorer.Location = new System.Drawing.Point(0, 0);
        this.tpgTemplateExplorer.Name = "tpgTemplateExplorer";
        this.tpgTemplateExplorer.Size = new System.Drawing.Size(664, 479);
        this.tpgTemplateExplorer.TabFontColor = System.Drawing.Color.Empty;
        this.tpgTemplateExplorer.Text = "MEZesDialogTemplateExplorerPageNameTitle";
        this.toolTip.SetToolTip(this.tpgTemplateExplorer, "");
        // 
        // tpmTemplateExplorerTabs
        // 
        this.tpmTemplateExplorerTabs.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tpmTemplateExplorerTabs.ItemFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.tpmTemplateExplorerTabs.ItemSize = new System.Drawing.Size(100, 40);
        this.tpmTemplateExplorerTabs.ItemsSizeMode = Dranefen.GUI.TabbedPanelsHost.ItemsSizeModes.Fill;
        this.tpmTemplateExplorerTabs.Location = new System.Drawing.Point(0, 0);
        this.tpmTemplateExplorerTabs.Name = "tpmTemplateExplorerTabs";
        this.tpmTemplateExplorerTabs.Padding = new System.Windows.Forms.Padding(5);
        ((Dranefen.GUI.PanelsHost)this.tpmTemplateExplorerTabs).SelectedIndex = -1;
        ((Dranefen.GUI.PanelsHost)this.tpmTemplateExplorerTabs).SelectedPanel = null;
        this.tpmTemplateExplorerTabs.Size = new System.Drawing.Size(664, 479);
        this.tpmTemplateExplorerTabs.TabIndex = 0;
        this.toolTip.SetToolTip(this.tpmTemplateExplorerTabs, "");
        // 
        // tpgTemplatesOfNonExistedTemplateExplorerPanel
        // 
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel.Controls.Add(this.pnlTemplatesOfNonExistedTemplateExplorer);
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel.Controls.Add(this.pnlBelowButtonHolder);
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel.Image = null;
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel.Location = new System.Drawing.Point(0, 0);
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel.Name = "tpgTemplatesOfNonExistedTemplateExplorerPanel";
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel.Size = new System.Drawing.Size(664, 479);
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel.TabFontColor = System.Drawing.Color.Empty;
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel.Text = "EmptyProperties";
        this.toolTip.SetToolTip(this.tpgTemplatesOfNonExistedTemplateExplorerPanel, "");
        // 
        // pnlTemplatesOfNonExistedTemplateExplorer
        // 
        this.pnlTemplatesOfNonExistedTemplateExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlTemplatesOfNonExistedTemplateExplorer.Location = new System.Drawing.Point(0, 0);
        this.pnlTemplatesOfNonExistedTemplateExplorer.Name = "pnlTemplatesOfNonExistedTemplateExplorer";
        this.pnlTemplatesOfNonExistedTemplateExplorer.Size = new System.Drawing.Size(664, 448);
        this.pnlTemplatesOfNonExistedTemplateExplorer.TabIndex = 0;
        this.toolTip.SetToolTip(this.pnlTemplatesOfNonExistedTemplateExplorer, "");
        // 
        // pnlBelowButtonHolder
        // 
        this.pnlBelowButtonHolder.Controls.Add(this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel);
        this.pnlBelowButtonHolder.Controls.Add(this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel);
        this.pnlBelowButtonHolder.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlBelowButtonHolder.Location = new System.Drawing.Point(0, 448);
        this.pnlBelowButtonHolder.Name = "pnlBelowButtonHolder";
        this.pnlBelowButtonHolder.Size = new System.Drawing.Size(664, 31);
        this.pnlBelowButtonHolder.TabIndex = 0;
        this.toolTip.SetToolTip(this.pnlBelowButtonHolder, "");
        // 
        // btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel
        // 
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel.Image = null;
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel.Location = new System.Drawing.Point(501, 9);
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel.Name = "btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel";
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel.Size = new System.Drawing.Size(80, 22);
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel.SkinPath = "Skins/Buttons/Generic";
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel.TabIndex = 0;
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel.Text = "OK";
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel, "");
        this.btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel.Click += new System.EventHandler(this.btnSelectTemplateExplorer_Click);
        // 
        // btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel
        // 
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel.Image = null;
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel.Location = new System.Drawing.Point(584, 9);
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel.Name = "btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel";
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel.Size = new System.Drawing.Size(80, 22);
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel.SkinPath = "Skins/Buttons/Generic";
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel.TabIndex = 1;
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel.Text = "Cancel";
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel, "");
        this.btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel.Click += new System.EventHandler(this.btnTemplateTemplatesOfNonExistedTemplateExplorerPanel_Click);
        // 
        // labTemplateExplorerTitle
        // 
        this.labTemplateExplorerTitle.AllowDrop = true;
        this.labTemplateExplorerTitle.BackColor = System.Drawing.Color.Transparent;
        this.labTemplateExplorerTitle.Dock = System.Windows.Forms.DockStyle.Left;
        this.labTemplateExplorerTitle.Location = new System.Drawing.Point(0, 0);
        this.labTemplateExplorerTitle.Name = "labTemplateExplorerTitle";
        this.labTemplateExplorerTitle.Size = new System.Drawing.Size(314, 500);
        this.labTemplateExplorerTitle.TabIndex = 12;
        this.labTemplateExplorerTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.labTemplateExplorerTitle, "");
        // 
        // smiLastSize
        // 
        this.smiLastSize.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
        this.smiLastSize.Enabled = false;
        this.smiLastSize.Image = null;
        this.smiLastSize.ItemsWidth = 200;
        this.smiLastSize.Location = new System.Drawing.Point(0, 0);
        this.smiLastSize.Name = "smiLastSize";
        this.smiLastSize.ShortcutKeyDisplayString = "F5";
        this.smiLastSize.Size = new System.Drawing.Size(80, 22);
        this.smiLastSize.SkinPath = "Skins/Buttons/Generic";
        this.smiLastSize.SpacingBetween = 1;
        this.smiLastSize.SpacingRight = 1;
        this.smiLastSize.TabIndex = 0;
        this.smiLastSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.smiLastSize, "");
        // 
        // smiSurfaceSize
        // 
        this.smiSurfaceSize.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
        this.smiSurfaceSize.Enabled = false;
        this.smiSurfaceSize.Image = null;
        this.smiSurfaceSize.ItemsWidth = 200;
        this.smiSurfaceSize.Location = new System.Drawing.Point(0, 0);
        this.smiSurfaceSize.Name = "smiSurfaceSize";
        this.smiSurfaceSize.ShortcutKeyDisplayString = "Ctrl+Alt+S";
        this.smiSurfaceSize.Size = new System.Drawing.Size(80, 22);
        this.smiSurfaceSize.SkinPath = "Skins/Buttons/Generic";
        this.smiSurfaceSize.SpacingBetween = 1;
        this.smiSurfaceSize.SpacingRight = 1;
        this.smiSurfaceSize.TabIndex = 1;
        this.smiSurfaceSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.smiSurfaceSize, "");
        // 
        // smiLayerSize
        // 
        this.smiLayerSize.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
        this.smiLayerSize.Image = null;
        this.smiLayerSize.ItemsWidth = 200;
        this.smiLayerSize.Location = new System.Drawing.Point(0, 0);
        this.smiLayerSize.Name = "smiLayerSize";
        this.smiLayerSize.Size = new System.Drawing.Size(80, 22);
        this.smiLayerSize.SkinPath = "Skins/Buttons/Generic";
        this.smiLayerSize.SpacingBetween = 1;
        this.smiLayerSize.SpacingRight = 1;
        this.smiLayerSize.TabIndex = 2;
        this.smiLayerSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.smiLayerSize, "");
        // 
        // smiWindowWidth
        // 
        this.smiWindowWidth.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
        this.smiWindowWidth.Enabled = false;
        this.smiWindowWidth.Image = null;
        this.smiWindowWidth.ItemsWidth = 200;
        this.smiWindowWidth.Location = new System.Drawing.Point(0, 0);
        this.smiWindowWidth.Name = "smiWindowWidth";
        this.smiWindowWidth.ShortcutKeyDisplayString = "ShortcutWindowWidth";
        this.smiWindowWidth.Size = new System.Drawing.Size(70, 22);
        this.smiWindowWidth.SkinPath = "Skins/Buttons/Generic";
        this.smiWindowWidth.SpacingBetween = 1;
        this.smiWindowWidth.SpacingRight = 1;
        this.smiWindowWidth.TabIndex = 0;
        this.smiWindowWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.smiWindowWidth, "");
        // 
        // smiWindowHeight
        // 
        this.smiWindowHeight.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
        this.smiWindowHeight.Image = null;
        this.smiWindowHeight.ItemsWidth = 200;
        this.smiWindowHeight.Location = new System.Drawing.Point(0, 0);
        this.smiWindowHeight.Name = "smiWindowHeight";
        this.smiWindowHeight.ShortcutKeyDisplayString = "Ctrl+\'";
        this.smiWindowHeight.Size = new System.Drawing.Size(70, 22);
        this.smiWindowHeight.SkinPath = "Skins/Buttons/Generic";
        this.smiWindowHeight.SpacingBetween = 1;
        this.smiWindowHeight.SpacingRight = 1;
        this.smiWindowHeight.TabIndex = 1;
        this.smiWindowHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.smiWindowHeight, "");
        // 
        // smiFitToWindow
        // 
        this.smiFitToWindow.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
        this.smiFitToWindow.Image = null;
        this.smiFitToWindow.ItemsWidth = 200;
        this.smiFitToWindow.Location = new System.Drawing.Point(0, 0);
        this.smiFitToWindow.Name = "smiFitToWindow";
        this.smiFitToWindow.ShortcutKeyDisplayString = "F2";
        this.smiFitToWindow.Size = new System.Drawing.Size(70, 22);
        this.smiFitToWindow.SkinPath = "Skins/Buttons/Generic";
        this.smiFitToWindow.SpacingBetween = 1;
        this.smiFitToWindow.SpacingRight = 1;
        this.smiFitToWindow.TabIndex = 4;
        this.smiFitToWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.smiFitToWindow, "");
        // 
        // smiWindowSize
        // 
        this.smiWindowSize.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
        this.smiWindowSize.Image = null;
        this.smiWindowSize.ItemsWidth = 200;
        this.smiWindowSize.Location = new System.Drawing.Point(0, 0);
        this.smiWindowSize.Name = "smiWindowSize";
        this.smiWindowSize.ShortcutKeyDisplayString = "Ctrl+Y";
        this.smiWindowSize.Size = new System.Drawing.Size(80, 22);
        this.smiWindowSize.SkinPath = "Skins/Buttons/Generic";
        this.smiWindowSize.SpacingBetween = 1;
        this.smiWindowSize.SpacingRight = 1;
        this.smiWindowSize.TabIndex = 0;
        this.smiWindowSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.smiWindowSize, "");
        // 
        // layersLayout
        // 
        this.layersLayout.AllowComplexSelection = false;
        this.layersLayout.AllowDrop = true;
        this.layersLayout.AllowSelection = false;
        this.layersLayout.AnimateSelection = false;
        this.layersLayout.Cursor = System.Windows.Forms.Cursors.Default;
        this.layersLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layersLayout.Location = new System.Drawing.Point(0, 50);
        this.layersLayout.MaximumZoom = 4F;
        this.layersLayout.Name = "layersLayout";
        this.layersLayout.LayoutLayers(null);
        this.layersLayout.SelectLayer(null);
        this.layersLayout.Selection = region1;
        this.layersLayout.Size = new System.Drawing.Size(750, 417);
        this.layersLayout.SetScaledSize(new System.Drawing.Size(0, 0));
        this.layersLayout.SetOriginalSize(new System.Drawing.Size(0, 0));
        this.layersLayout.TabIndex = 0;
        this.toolTip.SetToolTip(this.layersLayout, "");
        this.layersLayout.ZoomEnabled = true;
        this.layersLayout.AddLayerClickHandler(new LayerPreviewBox.LayerClickHandler(this.layersLayout_LayerClick));
        this.layersLayout.AddLayersHitHandler(new LayerPreviewBox.LayerCallback(this.layersLayout_LayersHit));
        this.layersLayout.AddLayerDragStartHandler(new LayerPreviewBox.LayerCallback(this.layersLayout_DragStart));
        this.layersLayout.AddLayerDragHandler(new LayerPreviewBox.LayerDragHandler(this.layersLayout_LayerDrag));
        this.layersLayout.AddLayerDragEndHandler(new LayerPreviewBox.LayerCallback(this.layersLayout_DragEnd));
        this.layersLayout.AddContextRequestHandler(new LayerPreviewBox.ContextRequestHandler(this.layersLayout_ContextRequest));
        this.layersLayout.ImageContextMenuShowing += new System.EventHandler<Dranefen.GUI.ContextEventArgs>(this.layersLayout_ImageContextMenuShowing);
        this.layersLayout.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.layersLayout_HelpRequested);
        // 
        // AutoDesignerPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panTablesPanel);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.Name = "AutoDesignerPanel";
        this.Size = new System.Drawing.Size(1000, 500);
        this.toolTip.SetToolTip(this, "");
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AutoDesignerPanel_HelpRequested);
        this.layersContextMenu.ResumeLayout(false);
        this.saveMenu.ResumeLayout(false);
        this.shareMenu.ResumeLayout(false);
        this.pagesContextMenu.ResumeLayout(false);
        this.panTablesPanel.ResumeLayout(false);
        this.tpgWorkArea.ResumeLayout(false);
        this.tlpLayersLayout.ResumeLayout(false);
        this.tlpLayersLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tlpItemConfigurator)).EndInit();
        this.tlpItemConfigurator.ResumeLayout(false);
        this.tlpItemConfigurator.PerformLayout();
        this.pnlItemConfiguratorButtons.ResumeLayout(false);
        this.pnlItemConfiguratorButtons.PerformLayout();
        this.tlpProgressContainer.ResumeLayout(false);
        this.tlpModuleSelector.ResumeLayout(false);
        this.tlpModuleSelector.PerformLayout();
        this.pnlTemplateTitle.ResumeLayout(false);
        this.pnlTemplateTitle.PerformLayout();
        this.pnlPageNavigation.ResumeLayout(false);
        this.pnlPageNavigation.PerformLayout();
        this.tlpProfailtyPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.tpmSidebarTabs)).EndInit();
        this.tpmSidebarTabs.ResumeLayout(false);
        this.tpmSidebarTabs.PerformLayout();
        this.tpgPages.ResumeLayout(false);
        this.pnlTemplateExplorers.ResumeLayout(false);
        this.pnlTemplateExplorerListBar.ResumeLayout(false);
        this.pnlTemplateExplorerListBar.PerformLayout();
        this.tlpListLayerOperations.ResumeLayout(false);
        this.tlpListLayerOperations.PerformLayout();
        this.tpgRecentlyOpened.ResumeLayout(false);
        this.tpgRecentlyOpened.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pboxDragImage)).EndInit();
        this.pnlNewOpenApplication.ResumeLayout(false);
        this.pnlApplicationPanels.ResumeLayout(false);
        this.tpgTemplateExplorer.ResumeLayout(false);
        this.tpgTemplateExplorer.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tpmTemplateExplorerTabs)).EndInit();
        this.tpgTemplatesOfNonExistedTemplateExplorerPanel.ResumeLayout(false);
        this.pnlBelowButtonHolder.ResumeLayout(false);
        this.pnlBelowButtonHolder.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ContextMenuStrip layersContextMenu;
    private System.Windows.Forms.ToolStripMenuItem tsmiLayerSingleProperties;
    private System.Windows.Forms.ContextMenuStrip saveMenu;
    private System.Windows.Forms.ToolStripMenuItem tsmiSave;
    private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
    private System.Windows.Forms.ToolStripMenuItem tsmiSaveImages;
    private System.Windows.Forms.ContextMenuStrip shareMenu;
    private System.Windows.Forms.ToolStripMenuItem tsmiShare;
    private System.Windows.Forms.ToolStripMenuItem tsmiMail;
    private System.Windows.Forms.ContextMenuStrip pagesContextMenu;
    private System.Windows.Forms.ToolStripMenuItem tsmiPageProperties;
    private System.Windows.Forms.ToolStripSeparator tsmiPagesSeparator1;
    private System.Windows.Forms.ToolStripMenuItem tsmiAddPage;
    private System.Windows.Forms.ToolStripMenuItem tsmiDuplicatePages;
    private System.Windows.Forms.ToolStripMenuItem tsmiRemovePages;
    private System.Windows.Forms.ToolStripMenuItem tsmiRefreshPage;
    private System.Windows.Forms.ToolStripSeparator tsmiPagesSeparator2;
    private System.Windows.Forms.ToolStripMenuItem tsmiMoveTop;
    private System.Windows.Forms.ToolStripMenuItem tsmiMoveUp;
    private System.Windows.Forms.ToolStripMenuItem tsmiMoveDown;
    private System.Windows.Forms.ToolStripMenuItem tsmiMoveBottom;
    private Dranefen.GUI.PanelsHost panTablesPanel;
    private Dranefen.GUI.HostedPanel tpgWorkArea;
    private Dranefen.GUI.Separator splitter;
    private System.Windows.Forms.Panel tlpLayersLayout;
    private Dranefen.GUI.TaskPanel tlpItemConfigurator;
    private System.Windows.Forms.Panel tlpItemConfiguratorContainer;
    private System.Windows.Forms.Panel pnlItemConfiguratorButtons;
    private Dranefen.GUI.Button btnCloseItemConfigurator;
    private Dranefen.GUI.Button btnResetItemConfiguration;
    private Dranefen.GUI.ProgressBar pbProgress;
    private System.Windows.Forms.Panel tlpProgressContainer;
    private Dranefen.GUI.ZoomControlBox zbRendering;
    private System.Windows.Forms.Panel tlpModuleSelector;
    private System.Windows.Forms.Panel pnlTemplateTitle;
    private System.Windows.Forms.Label labPages;
    private Dranefen.GUI.Header pnlApplicationPanelName;
    private System.Windows.Forms.Panel pnlPageNavigation;
    private Dranefen.GUI.IconButton btnPreviousLayer;
    private System.Windows.Forms.Panel pnlDarkBorder;
    private Dranefen.GUI.IconButton btnNextLayer;
    private System.Windows.Forms.Panel pnlToolbarBottomBorder;
    private Dranefen.GUI.IconButton btnNew;
    private Dranefen.GUI.IconButton btnOpen;
    private Dranefen.GUI.IconButton btnSave;
    private Dranefen.GUI.IconButton btnShare;
    private Dranefen.GUI.IconButton btnPrint;
    private System.Windows.Forms.Panel tlpProfailtyPanel;
    private Dranefen.GUI.TabbedPanelsHost tpmSidebarTabs;
    private Dranefen.GUI.HostedPanel tpgPages;
    private System.Windows.Forms.Panel pnlTemplateExplorers;
    private System.Windows.Forms.ListView lvwPages;
    private System.Windows.Forms.ColumnHeader colPageNameChnageNo;
    private System.Windows.Forms.ColumnHeader colPageName;
    private System.Windows.Forms.Panel pnlTemplateExplorerListBar;
    private System.Windows.Forms.Panel splTemplateExplorerLeftEdgeSep1;
    private Dranefen.GUI.IconButton btnMoveBottom;
    private Dranefen.GUI.IconButton btnMoveDown;
    private Dranefen.GUI.IconButton btnMoveUp;
    private Dranefen.GUI.IconButton btnMoveTop;
    private System.Windows.Forms.Panel tlpListLayerOperations;
    private System.Windows.Forms.Panel tlpListLowerColorShadowed;
    private Dranefen.GUI.Button btnRemovePages;
    private Dranefen.GUI.Button btnAddPage;
    private Dranefen.GUI.HostedPanel templateExplorerPanel;
    private Dranefen.GUI.HostedPanel tpgRecentlyOpened;
    private System.Windows.Forms.LinkLabel lnkOpenApp;
    private System.Windows.Forms.PictureBox pboxDragImage;
    private Dranefen.GUI.SimplePanel pnlNewOpenApplication;
    private System.Windows.Forms.LinkLabel lnSelectTemplate;
    private Dranefen.GUI.PanelsHost pnlApplicationPanels;
    private Dranefen.GUI.HostedPanel tpgTemplateExplorer;
    private Dranefen.GUI.TabbedPanelsHost tpmTemplateExplorerTabs;
    private Dranefen.GUI.HostedPanel tpgTemplatesOfNonExistedTemplateExplorerPanel;
    private System.Windows.Forms.Panel pnlTemplatesOfNonExistedTemplateExplorer;
    private System.Windows.Forms.Panel pnlBelowButtonHolder;
    private Dranefen.GUI.Button btnAcceptTemplateTemplatesOfNonExistedTemplateExplorerPanel;
    private Dranefen.GUI.Button btnResetTemplateTemplatesOfNonExistedTemplateExplorerPanel;
    private System.Windows.Forms.LinkLabel labTemplateExplorerTitle;
    private Dranefen.GUI.MenuItem smiLastSize;
    private Dranefen.GUI.MenuItem smiSurfaceSize;
    private Dranefen.GUI.MenuItem smiLayerSize;
    private Dranefen.GUI.MenuItem smiWindowWidth;
    private Dranefen.GUI.MenuItem smiWindowHeight;
    private Dranefen.GUI.MenuItem smiFitToWindow;
    private Dranefen.GUI.MenuItem smiWindowSize;
    private Dranefen.GUI.Components.ToolTip toolTip;
    private LayerPreviewBox layersLayout;
}
