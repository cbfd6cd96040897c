/*
 * Builds the panel's whole control tree, with a template-loaded view and a template-not-loaded
 * view, and wires their events to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Dranefen.General;

namespace Dranefen.AutoDesigner
{
    public partial class AutoDesignerPanel : BaseApplicationPanel
    {
        /// <summary>
        /// Containers are suspended before their children are configured and resumed afterwards, so
        /// docking is laid out in one pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmsPages = new ContextMenuStrip(this.components);
            this.tsmiSetTitle = new ToolStripMenuItem();
            this.tsmiShowPageLayers = new ToolStripMenuItem();
            this.tsmiRefreshPage = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.tsmiAddPage = new ToolStripMenuItem();
            this.tsmiRemovePage = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.tsmiMoveToTop = new ToolStripMenuItem();
            this.tsmiMoveUp = new ToolStripMenuItem();
            this.tsmiMoveDown = new ToolStripMenuItem();
            this.tsmiMoveToBottom = new ToolStripMenuItem();
            this.cmsPreview = new ContextMenuStrip(this.components);
            this.layersToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsmiShowPreviewImageTracker = new ToolStripMenuItem();
            this.tsmiShowLayersBounds = new ToolStripMenuItem();
            this.tsmiAutoFitPreview = new ToolStripMenuItem();
            this.cmsLayers = new ContextMenuStrip(this.components);
            this.phPanelStates = new Dranefen.GUI.PanelsHost();
            this.hpTemplateLoaded = new Dranefen.GUI.HostedPanel();
            this.pnlPreview = new Panel();
            this.pbrProgress = new Dranefen.GUI.ProgressBar();
            this.apbxPreview = new WorkingSurface();
            this.pnlStatusBar = new Panel();
            this.lnkClearCache = new LinkLabel();
            this.lblStatus = new Label();
            this.menuMain = new Dranefen.GUI.Menu();
            this.miFile = new Dranefen.GUI.MenuItem();
            this.miNew = new Dranefen.GUI.MenuItem();
            this.miOpen = new Dranefen.GUI.MenuItem();
            this.miSave = new Dranefen.GUI.MenuItem();
            this.miSaveAs = new Dranefen.GUI.MenuItem();
            this.miShare = new Dranefen.GUI.MenuItem();
            this.miSend = new Dranefen.GUI.MenuItem();
            this.miPrint = new Dranefen.GUI.MenuItem();
            this.miExport = new Dranefen.GUI.MenuItem();
            this.miClose = new Dranefen.GUI.MenuItem();
            this.miView = new Dranefen.GUI.MenuItem();
            this.miShowPreviewImageTracker = new Dranefen.GUI.MenuItem();
            this.miShowLayersBounds = new Dranefen.GUI.MenuItem();
            this.miAutoFitPreview = new Dranefen.GUI.MenuItem();
            this.pnlUpperPanel = new Panel();
            this.lblTemplateName = new Label();
            this.hdrPreview = new Dranefen.GUI.Header();
            this.pnlShortcuts = new Panel();
            this.zcbPreviewZoomBox = new Dranefen.GUI.ZoomControlBox();
            this.pnlActions = new Dranefen.GUI.SimplePanel();
            this.pnlActionsSeparator1 = new Panel();
            this.icbNext = new Dranefen.GUI.IconButton();
            this.pnlActionsSeparator3 = new Panel();
            this.icbPrevious = new Dranefen.GUI.IconButton();
            this.icbOrderPrints = new Dranefen.GUI.IconButton();
            this.pnlActionsSeparator2 = new Panel();
            this.icbExport = new Dranefen.GUI.IconButton();
            this.icbSend = new Dranefen.GUI.IconButton();
            this.icbPrint = new Dranefen.GUI.IconButton();
            this.icbNew = new Dranefen.GUI.IconButton();
            this.icbShare = new Dranefen.GUI.IconButton();
            this.icbOpen = new Dranefen.GUI.IconButton();
            this.icbSave = new Dranefen.GUI.IconButton();
            this.icbSaveAs = new Dranefen.GUI.IconButton();
            this.pnlSideBar = new Panel();
            this.tpnlControlTabs = new Dranefen.GUI.TabbedPanelsHost();
            this.hpPages = new Dranefen.GUI.HostedPanel();
            this.pnlPages = new Panel();
            this.lvPages = new ListView();
            this.chPageNumber = new ColumnHeader();
            this.chPageName = new ColumnHeader();
            this.chPageSource = new ColumnHeader();
            this.pnlPageOrder = new Panel();
            this.icbMoveBottom = new Dranefen.GUI.IconButton();
            this.icbMoveDown = new Dranefen.GUI.IconButton();
            this.icbMoveUp = new Dranefen.GUI.IconButton();
            this.icbMoveTop = new Dranefen.GUI.IconButton();
            this.pnlPageButtons = new Panel();
            this.btnRemove = new Dranefen.GUI.Button();
            this.btnAddPage = new Dranefen.GUI.Button();
            this.hpLayers = new Dranefen.GUI.HostedPanel();
            this.pnlLayers = new Panel();
            this.lvLayers = new ListView();
            this.chLayerName = new ColumnHeader();
            this.tskLayerProperties = new Dranefen.GUI.TaskPanel();
            this.pnlLayerProperties = new Panel();
            this.pnlLayerButtons = new Panel();
            this.btnLayerRight = new Dranefen.GUI.Button();
            this.btnLayerLeft = new Dranefen.GUI.Button();
            this.hpParameters = new Dranefen.GUI.HostedPanel();
            this.hpTemplateNotLoaded = new Dranefen.GUI.HostedPanel();
            this.lnkTemplateHint = new LinkLabel();
            this.lnkDropTemplate = new LinkLabel();
            this.pbxTemplateNotLoaded = new PictureBox();
            this.pnlTemplates = new Dranefen.GUI.SimplePanel();
            this.phTemplatesContainer = new Dranefen.GUI.PanelsHost();
            this.hpTemplates = new Dranefen.GUI.HostedPanel();
            this.tpnlTemplateTabs = new Dranefen.GUI.TabbedPanelsHost();
            this.hpTemplateParams = new Dranefen.GUI.HostedPanel();
            this.pnlTemplateParams = new Panel();
            this.pnlTemplateParamsButtons = new Panel();
            this.btnBack = new Dranefen.GUI.Button();
            this.btnStart = new Dranefen.GUI.Button();
            this.lnkWelcome = new LinkLabel();
            this.miUndo = new Dranefen.GUI.MenuItem();
            this.miRedo = new Dranefen.GUI.MenuItem();
            this.miSelectionOptions = new Dranefen.GUI.MenuItem();
            this.miCopyCanvas = new Dranefen.GUI.MenuItem();
            this.miRefreshCanvas = new Dranefen.GUI.MenuItem();
            this.miRotateCanvas = new Dranefen.GUI.MenuItem();
            this.miCanvasTracker = new Dranefen.GUI.MenuItem();
            this.toolTip = new Dranefen.GUI.Components.ToolTip();
            this.cmsPages.SuspendLayout();
            this.cmsPreview.SuspendLayout();
            this.phPanelStates.SuspendLayout();
            this.hpTemplateLoaded.SuspendLayout();
            this.pnlPreview.SuspendLayout();
            this.pnlStatusBar.SuspendLayout();
            ((ISupportInitialize)(this.menuMain)).BeginInit();
            this.menuMain.SuspendLayout();
            this.miFile.SuspendLayout();
            this.miView.SuspendLayout();
            this.pnlUpperPanel.SuspendLayout();
            this.pnlShortcuts.SuspendLayout();
            this.pnlActions.SuspendLayout();
            this.pnlSideBar.SuspendLayout();
            ((ISupportInitialize)(this.tpnlControlTabs)).BeginInit();
            this.tpnlControlTabs.SuspendLayout();
            this.hpPages.SuspendLayout();
            this.pnlPages.SuspendLayout();
            this.pnlPageOrder.SuspendLayout();
            this.pnlPageButtons.SuspendLayout();
            this.hpLayers.SuspendLayout();
            this.pnlLayers.SuspendLayout();
            ((ISupportInitialize)(this.tskLayerProperties)).BeginInit();
            this.tskLayerProperties.SuspendLayout();
            this.pnlLayerButtons.SuspendLayout();
            this.hpTemplateNotLoaded.SuspendLayout();
            ((ISupportInitialize)(this.pbxTemplateNotLoaded)).BeginInit();
            this.pnlTemplates.SuspendLayout();
            this.phTemplatesContainer.SuspendLayout();
            this.hpTemplates.SuspendLayout();
            ((ISupportInitialize)(this.tpnlTemplateTabs)).BeginInit();
            this.hpTemplateParams.SuspendLayout();
            this.pnlTemplateParamsButtons.SuspendLayout();
            base.SuspendLayout();
            // 
            // cmsPages
            // 
            this.cmsPages.Items.AddRange(new ToolStripItem[] {
                this.tsmiSetTitle,
                this.tsmiShowPageLayers,
                this.tsmiRefreshPage,
                this.toolStripMenuItem2,
                this.tsmiAddPage,
                this.tsmiRemovePage,
                this.toolStripMenuItem1,
                this.tsmiMoveToTop,
                this.tsmiMoveUp,
                this.tsmiMoveDown,
                this.tsmiMoveToBottom });
            this.cmsPages.Name = global::n.am("");
            this.cmsPages.Size = new Size(182, 214);
            this.toolTip.SetToolTip(this.cmsPages, "");
            // 
            // tsmiSetTitle
            // 
            this.tsmiSetTitle.Font = new Font(global::n.am(""), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tsmiSetTitle.Image = Dranefen.AutoDesigner.Properties.Resources.u3hBiMbP40();
            this.tsmiSetTitle.Name = global::n.am("dABzAG0AaQBTAGUAdABUAGkAdABsAGUA");
            this.tsmiSetTitle.Size = new Size(181, 22);
            this.tsmiSetTitle.Text = global::n.am("");
            this.tsmiSetTitle.Click += new EventHandler(this.OnSetTitleClick);
            // 
            // tsmiShowPageLayers
            // 
            this.tsmiShowPageLayers.Image = Dranefen.AutoDesigner.Properties.Resources.MZF8I9AYa();
            this.tsmiShowPageLayers.Name = global::n.am("dABzAG0AaQBTAGgAbwB3AFAAYQBnAGUATABhAHkAZQByAHMA");
            this.tsmiShowPageLayers.Size = new Size(181, 22);
            this.tsmiShowPageLayers.Text = global::n.am("UwBoAG8AdwAgAFAAYQBnAGUAIAAmAEwAYQB5AGUAcgBzAA==");
            this.tsmiShowPageLayers.Click += new EventHandler(this.OnShowPageLayersClick);
            // 
            // tsmiRefreshPage
            // 
            this.tsmiRefreshPage.Image = uOvVgXEfNN();
            this.tsmiRefreshPage.Name = global::n.am("dABzAG0AaQBSAGUAZgByAGUAcwBoAFAAYQBnAGUA");
            this.tsmiRefreshPage.Size = new Size(181, 22);
            this.tsmiRefreshPage.Text = global::n.am("JgBSAGUAZgByAGUAcwBoAA==");
            this.tsmiRefreshPage.Click += new EventHandler(this.OnRefreshPageClick);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = global::n.am("dABvAG8AbABTAHQAcgBpAHAATQBlAG4AdQBJAHQAZQBtADIA");
            this.toolStripMenuItem2.Size = new Size(178, 6);
            // 
            // tsmiAddPage
            // 
            this.tsmiAddPage.Image = Dranefen.AutoDesigner.Properties.Resources.vj();
            this.tsmiAddPage.Name = global::n.am("dABzAG0AaQBBAGQAZABQAGEAZwBlAA==");
            this.tsmiAddPage.Size = new Size(181, 22);
            this.tsmiAddPage.Text = global::n.am("");
            this.tsmiAddPage.Click += new EventHandler(this.OnAddPageMenuClick);
            // 
            // tsmiRemovePage
            // 
            this.tsmiRemovePage.Image = Dranefen.AutoDesigner.Properties.Resources.oiYBTt7CHc();
            this.tsmiRemovePage.Name = global::n.am("dABzAG0AaQBSAGUAbQBvAHYAZQBQAGEAZwBlAA==");
            this.tsmiRemovePage.Size = new Size(181, 22);
            this.tsmiRemovePage.Text = global::n.am("JgBSAGUAbQBvAHYAZQA=");
            this.tsmiRemovePage.Click += new EventHandler(this.OnRemovePageMenuClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = global::n.am("dABvAG8AbABTAHQAcgBpAHAATQBlAG4AdQBJAHQAZQBtADEA");
            this.toolStripMenuItem1.Size = new Size(178, 6);
            // 
            // tsmiMoveToTop
            // 
            this.tsmiMoveToTop.Image = Dranefen.AutoDesigner.Properties.Resources.M63B5Q1VDJ();
            this.tsmiMoveToTop.Name = global::n.am("dABzAG0AaQBNAG8AdgBlAFQAbwBUAG8AcAA=");
            this.tsmiMoveToTop.Size = new Size(181, 22);
            this.tsmiMoveToTop.Text = global::n.am("TQBvAHYAZQAgAHQAbwAgACYAVABvAHAA");
            this.tsmiMoveToTop.Click += new EventHandler(this.OnMoveToTopClick);
            // 
            // tsmiMoveUp
            // 
            this.tsmiMoveUp.Image = Q6oV5Faqqh();
            this.tsmiMoveUp.Name = global::n.am("dABzAG0AaQBNAG8AdgBlAFUAcAA=");
            this.tsmiMoveUp.Size = new Size(181, 22);
            this.tsmiMoveUp.Text = global::n.am("TQBvAHYAZQAgACYAVQBwAA==");
            this.tsmiMoveUp.Click += new EventHandler(this.OnMoveUpClick);
            // 
            // tsmiMoveDown
            // 
            this.tsmiMoveDown.Image = dLqVT1MrHf();
            this.tsmiMoveDown.Name = global::n.am("dABzAG0AaQBNAG8AdgBlAEQAbwB3AG4A");
            this.tsmiMoveDown.Size = new Size(181, 22);
            this.tsmiMoveDown.Text = global::n.am("TQBvAHYAZQAgACYARABvAHcAbgA=");
            this.tsmiMoveDown.Click += new EventHandler(this.OnMoveDownClick);
            // 
            // tsmiMoveToBottom
            // 
            this.tsmiMoveToBottom.Image = Dranefen.AutoDesigner.Properties.Resources.ngSYJTXLb();
            this.tsmiMoveToBottom.Name = global::n.am("dABzAG0AaQBNAG8AdgBlAFQAbwBCAG8AdAB0AG8AbQA=");
            this.tsmiMoveToBottom.Size = new Size(181, 22);
            this.tsmiMoveToBottom.Text = global::n.am("TQBvAHYAZQAgAHQAbwAgACYAQgBvAHQAdABvAG0A");
            this.tsmiMoveToBottom.Click += new EventHandler(this.OnMoveToBottomClick);
            // 
            // cmsPreview
            // 
            this.cmsPreview.Items.AddRange(new ToolStripItem[] {
                this.layersToolStripMenuItem,
                this.toolStripSeparator1,
                this.tsmiShowPreviewImageTracker,
                this.tsmiShowLayersBounds,
                this.tsmiAutoFitPreview });
            this.cmsPreview.Name = global::n.am("YwBtAHMAUAByAGUAdgBpAGUAdwA=");
            this.cmsPreview.Size = new Size(306, 98);
            this.toolTip.SetToolTip(this.cmsPreview, "");
            // 
            // layersToolStripMenuItem
            // 
            this.layersToolStripMenuItem.Name = global::n.am("bABhAHkAZQByAHMAVABvAG8AbABTAHQAcgBpAHAATQBlAG4AdQBJAHQAZQBtAA==");
            this.layersToolStripMenuItem.Size = new Size(305, 22);
            this.layersToolStripMenuItem.Text = global::n.am("");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = global::n.am("");
            this.toolStripSeparator1.Size = new Size(302, 6);
            // 
            // tsmiShowPreviewImageTracker
            // 
            this.tsmiShowPreviewImageTracker.CheckOnClick = true;
            this.tsmiShowPreviewImageTracker.Name = global::n.am("");
            this.tsmiShowPreviewImageTracker.ShortcutKeyDisplayString = global::n.am("QwB0AHIAbAArAFQA");
            this.tsmiShowPreviewImageTracker.Size = new Size(305, 22);
            this.tsmiShowPreviewImageTracker.Text = global::n.am("UwBoAG8AdwAgAFAAcgBlAHYAaQBlAHcAIABJAG0AYQBnAGUAIABUAHIAYQBjAGsAZQByAA==");
            this.tsmiShowPreviewImageTracker.Click += new EventHandler(this.OnShowPreviewImageTrackerMenuClick);
            // 
            // tsmiShowLayersBounds
            // 
            this.tsmiShowLayersBounds.CheckOnClick = true;
            this.tsmiShowLayersBounds.Name = global::n.am("dABzAG0AaQBTAGgAbwB3AEwAYQB5AGUAcgBzAEIAbwB1AG4AZABzAA==");
            this.tsmiShowLayersBounds.ShortcutKeyDisplayString = global::n.am("");
            this.tsmiShowLayersBounds.Size = new Size(305, 22);
            this.tsmiShowLayersBounds.Text = global::n.am("UwBoAG8AdwAgAEwAYQB5AGUAcgBzACAAQgBvAHUAbgBkAHMA");
            this.tsmiShowLayersBounds.Click += new EventHandler(this.OnShowLayersBoundsMenuClick);
            // 
            // tsmiAutoFitPreview
            // 
            this.tsmiAutoFitPreview.CheckOnClick = true;
            this.tsmiAutoFitPreview.Name = global::n.am("");
            this.tsmiAutoFitPreview.Size = new Size(305, 22);
            this.tsmiAutoFitPreview.Text = global::n.am("QQB1AHQAbwBtAGEAdABpAGMAYQBsAGwAeQAgAEYAaQB0ACAAUAByAGUAdgBpAGUAdwAgAEkAbQBhAGcAZQAgAHQAbwAgAFcAaQBuAGQAbwB3AA==");
            this.tsmiAutoFitPreview.Click += new EventHandler(this.OnAutoFitPreviewMenuClick);
            // 
            // cmsLayers
            // 
            this.cmsLayers.Name = global::n.am("YwBtAHMATABhAHkAZQByAHMA");
            this.cmsLayers.ShowImageMargin = false;
            this.cmsLayers.Size = new Size(36, 4);
            this.toolTip.SetToolTip(this.cmsLayers, "");
            // 
            // phPanelStates
            // 
            this.phPanelStates.BackColor = Color.White;
            this.phPanelStates.Controls.Add(this.hpTemplateLoaded);
            this.phPanelStates.Controls.Add(this.hpTemplateNotLoaded);
            this.phPanelStates.Dock = DockStyle.Fill;
            this.phPanelStates.Location = new Point(0, 0);
            this.phPanelStates.Name = global::n.am("cABoAFAAYQBuAGUAbABTAHQAYQB0AGUAcwA=");
            this.phPanelStates.SelectedIndex = 0;
            this.phPanelStates.SelectedPanel = this.hpTemplateLoaded;
            this.phPanelStates.Size = new Size(780, 500);
            this.phPanelStates.TabIndex = 17;
            this.toolTip.SetToolTip(this.phPanelStates, "");
            // 
            // hpTemplateLoaded
            // 
            this.hpTemplateLoaded.Controls.Add(this.pnlPreview);
            this.hpTemplateLoaded.Controls.Add(this.pnlActions);
            this.hpTemplateLoaded.Controls.Add(this.pnlSideBar);
            this.hpTemplateLoaded.Image = null;
            this.hpTemplateLoaded.Location = new Point(0, 0);
            this.hpTemplateLoaded.Name = global::n.am("aABwAFQAZQBtAHAAbABhAHQAZQBMAG8AYQBkAGUAZAA=");
            this.hpTemplateLoaded.Size = new Size(780, 500);
            this.hpTemplateLoaded.TabFontColor = Color.Empty;
            this.hpTemplateLoaded.Text = global::n.am("");
            this.toolTip.SetToolTip(this.hpTemplateLoaded, "");
            // 
            // pnlPreview
            // 
            this.pnlPreview.Controls.Add(this.pbrProgress);
            this.pnlPreview.Controls.Add(this.apbxPreview);
            this.pnlPreview.Controls.Add(this.pnlStatusBar);
            this.pnlPreview.Controls.Add(this.menuMain);
            this.pnlPreview.Controls.Add(this.pnlUpperPanel);
            this.pnlPreview.Dock = DockStyle.Fill;
            this.pnlPreview.Location = new Point(350, 0);
            this.pnlPreview.Name = global::n.am("cABuAGwAUAByAGUAdgBpAGUAdwA=");
            this.pnlPreview.Size = new Size(310, 500);
            this.pnlPreview.TabIndex = 1;
            this.toolTip.SetToolTip(this.pnlPreview, "");
            // 
            // pbrProgress
            // 
            this.pbrProgress.Dock = DockStyle.Bottom;
            this.pbrProgress.Location = new Point(0, 466);
            this.pbrProgress.Name = global::n.am("");
            this.pbrProgress.ProgressWrap = Dranefen.GUI.TextureWrapMode.Tile;
            tg(this.pbrProgress, false);
            this.pbrProgress.Size = new Size(310, 14);
            this.pbrProgress.TabIndex = 0;
            this.pbrProgress.TabStop = false;
            this.pbrProgress.Text = global::n.am("MAAlAA==");
            this.pbrProgress.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.pbrProgress, "");
            this.pbrProgress.TweenType = Dranefen.General.Tween.TweenType.Animated;
            th(this.pbrProgress, 0);
            ti(this.pbrProgress, global::n.am("ewAwAH0AJQA="));
            // 
            // apbxPreview
            // 
            this.apbxPreview.AllowComplexSelection = false;
            this.apbxPreview.AllowDrop = true;
            this.apbxPreview.AllowSelection = false;
            qZtV76OGu8(this.apbxPreview, false);
            this.apbxPreview.Cursor = Cursors.Default;
            this.apbxPreview.Dock = DockStyle.Fill;
            this.apbxPreview.ImageContextMenu = this.cmsPreview;
            OaMVYlwmjr(this.apbxPreview, this.cmsPreview);
            this.apbxPreview.Location = new Point(0, 72);
            this.apbxPreview.Name = global::n.am("YQBwAGIAeABQAHIAZQB2AGkAZQB3AA==");
            this.apbxPreview.Page = null;
            this.apbxPreview.SelectedLayer = null;
            this.apbxPreview.Selection = new Region();
            this.apbxPreview.Size = new Size(310, 408);
            tj(this.apbxPreview, new Size(0, 0));
            this.apbxPreview.SurfaceOriginalSize = new Size(0, 0);
            this.apbxPreview.TabIndex = 0;
            this.toolTip.SetToolTip(this.apbxPreview, "");
            this.apbxPreview.LayersClicked += new WorkingSurface.LayersHandler(this.OnPreviewLayersClicked);
            this.apbxPreview.ImageContextMenuShowing += new EventHandler<Dranefen.GUI.ContextEventArgs>(this.OnPreviewImageContextMenuShowing);
            this.apbxPreview.SelectedLayerChanged += new WorkingSurface.LayerHandler(this.OnPreviewSelectedLayerChanged);
            this.apbxPreview.ObjectDroppedOnLayer += new WorkingSurface.LayerDropHandler(this.OnPreviewObjectDroppedOnLayer);
            this.apbxPreview.HelpRequested += new HelpEventHandler(this.OnPreviewHelpRequested);
            // 
            // pnlStatusBar
            // 
            this.pnlStatusBar.Controls.Add(this.lnkClearCache);
            this.pnlStatusBar.Controls.Add(this.lblStatus);
            this.pnlStatusBar.Dock = DockStyle.Bottom;
            this.pnlStatusBar.Location = new Point(0, 480);
            this.pnlStatusBar.Name = global::n.am("");
            this.pnlStatusBar.Size = new Size(310, 20);
            this.pnlStatusBar.TabIndex = 18;
            this.toolTip.SetToolTip(this.pnlStatusBar, "");
            // 
            // lnkClearCache
            // 
            this.lnkClearCache.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lnkClearCache.LinkArea = new LinkArea(7, 2);
            this.lnkClearCache.Location = new Point(227, -1);
            this.lnkClearCache.Name = global::n.am("");
            this.lnkClearCache.Size = new Size(79, 19);
            this.lnkClearCache.TabIndex = 24;
            this.lnkClearCache.TabStop = true;
            this.lnkClearCache.Text = global::n.am("");
            this.lnkClearCache.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.lnkClearCache, global::n.am("QwBsAGUAYQByACAAQwBhAGMAaABlACAAKABBAGwAdAArAEMAKQA="));
            this.lnkClearCache.UseCompatibleTextRendering = true;
            this.lnkClearCache.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnClearCacheLinkClicked);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblStatus.Location = new Point(3, -1);
            this.lblStatus.Name = global::n.am("");
            this.lblStatus.Size = new Size(227, 19);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = global::n.am("");
            this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.lblStatus, "");
            // 
            // menuMain
            // 
            this.menuMain.BaseColor = Color.FromArgb(250, 250, 250);
            uj8VhoAGaf(this.menuMain, Dranefen.GUI.SkinType.Flat);
            this.menuMain.Controls.Add(this.miFile);
            this.menuMain.Controls.Add(this.miView);
            this.menuMain.Dock = DockStyle.Top;
            this.menuMain.ForeColor = Color.Black;
            this.menuMain.Location = new Point(0, 50);
            this.menuMain.Name = global::n.am("bQBlAG4AdQBNAGEAaQBuAA==");
            this.menuMain.Size = new Size(310, 22);
            this.menuMain.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBNAGUAbgB1AA==");
            this.menuMain.TabIndex = 15;
            this.menuMain.TabStop = false;
            this.menuMain.Text = global::n.am("");
            this.menuMain.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.menuMain, "");
            // 
            // miFile
            // 
            this.miFile.BackColor = Color.FromArgb(169, 221, 221, 221);
            this.miFile.BaseColor = Color.FromArgb(250, 250, 250);
            this.miFile.Controls.Add(this.miNew);
            this.miFile.Controls.Add(this.miOpen);
            this.miFile.Controls.Add(this.miSave);
            this.miFile.Controls.Add(this.miSaveAs);
            this.miFile.Controls.Add(this.miShare);
            this.miFile.Controls.Add(this.miSend);
            this.miFile.Controls.Add(this.miPrint);
            this.miFile.Controls.Add(this.miExport);
            this.miFile.Controls.Add(this.miClose);
            this.miFile.Image = null;
            this.miFile.ItemsWidth = 200;
            this.miFile.Location = new Point(0, 0);
            this.miFile.Name = global::n.am("");
            this.miFile.Size = new Size(54, 18);
            this.miFile.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBNAGUAbgB1AF8ARgBpAHIAcwB0AEwAZQB2AGUAbAA=");
            this.miFile.SpacingBetween = 1;
            this.miFile.SpacingRight = 1;
            this.miFile.TabIndex = 5;
            this.miFile.Text = global::n.am("");
            this.miFile.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miFile, "");
            // 
            // miNew
            // 
            this.miNew.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miNew.Image = lKOrVe6omG();
            this.miNew.ItemsWidth = 200;
            this.miNew.Location = new Point(0, 0);
            this.miNew.Name = global::n.am("bQBpAE4AZQB3AA==");
            this.miNew.ShortcutKeyDisplayString = global::n.am("");
            this.miNew.Size = new Size(70, 22);
            this.miNew.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miNew.SpacingBetween = 1;
            this.miNew.SpacingRight = 1;
            this.miNew.TabIndex = 0;
            this.miNew.Text = global::n.am("");
            this.miNew.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miNew, "");
            this.miNew.Click += new EventHandler(this.OnNewMenuClick);
            // 
            // miOpen
            // 
            this.miOpen.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miOpen.Image = gtFrJXNA3n();
            this.miOpen.ItemsWidth = 200;
            this.miOpen.Location = new Point(0, 0);
            this.miOpen.Name = global::n.am("");
            this.miOpen.ShortcutKeyDisplayString = global::n.am("");
            this.miOpen.Size = new Size(80, 22);
            this.miOpen.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miOpen.SpacingBetween = 1;
            this.miOpen.SpacingRight = 1;
            this.miOpen.TabIndex = 3;
            this.miOpen.Text = global::n.am("");
            this.miOpen.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miOpen, "");
            this.miOpen.Click += new EventHandler(this.OnOpenMenuClick);
            // 
            // miSave
            // 
            this.miSave.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miSave.Image = Dranefen.AutoDesigner.Properties.Resources.eqSBgMu7i9();
            this.miSave.ItemsWidth = 200;
            this.miSave.Location = new Point(0, 0);
            this.miSave.Name = global::n.am("bQBpAFMAYQB2AGUA");
            this.miSave.ShortcutKeyDisplayString = global::n.am("QwB0AHIAbAArAFMA");
            this.miSave.Size = new Size(80, 22);
            this.miSave.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miSave.SpacingBetween = 1;
            this.miSave.SpacingRight = 1;
            this.miSave.TabIndex = 5;
            this.miSave.Text = global::n.am("UwBhAHYAZQA=");
            this.miSave.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miSave, "");
            this.miSave.Click += new EventHandler(this.OnSaveMenuClick);
            // 
            // miSaveAs
            // 
            this.miSaveAs.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miSaveAs.Image = Dranefen.AutoDesigner.Properties.Resources.T81BSVnvIH();
            this.miSaveAs.ItemsWidth = 200;
            this.miSaveAs.Location = new Point(0, 0);
            this.miSaveAs.Name = global::n.am("bQBpAFMAYQB2AGUAQQBzAA==");
            this.miSaveAs.ShortcutKeyDisplayString = global::n.am("QwB0AHIAbAArAFMAaABpAGYAdAArAFMA");
            this.miSaveAs.Size = new Size(80, 22);
            this.miSaveAs.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miSaveAs.SpacingBetween = 1;
            this.miSaveAs.SpacingRight = 1;
            this.miSaveAs.TabIndex = 2;
            this.miSaveAs.Text = global::n.am("JgBTAGEAdgBlACAAQQBzAC4ALgAuAA==");
            this.miSaveAs.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miSaveAs, "");
            this.miSaveAs.Click += new EventHandler(this.OnSaveAsMenuClick);
            // 
            // miShare
            // 
            this.miShare.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miShare.Image = tp();
            this.miShare.ItemsWidth = 200;
            this.miShare.Location = new Point(0, 0);
            this.miShare.Name = global::n.am("");
            this.miShare.ShortcutKeyDisplayString = global::n.am("QwB0AHIAbAArAFUA");
            this.miShare.Size = new Size(80, 22);
            this.miShare.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miShare.SpacingBetween = 1;
            this.miShare.SpacingRight = 1;
            this.miShare.TabIndex = 7;
            this.miShare.Text = global::n.am("UwBoAGEAcgBlAC4ALgAuAA==");
            this.miShare.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miShare, "");
            this.miShare.Click += new EventHandler(this.OnShareMenuClick);
            // 
            // miSend
            // 
            this.miSend.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miSend.Image = kAYrOIP6H4();
            this.miSend.ItemsWidth = 200;
            this.miSend.Location = new Point(0, 0);
            this.miSend.Name = global::n.am("bQBpAFMAZQBuAGQA");
            this.miSend.ShortcutKeyDisplayString = global::n.am("QQBsAHQAKwBTAA==");
            this.miSend.Size = new Size(80, 22);
            this.miSend.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miSend.SpacingBetween = 1;
            this.miSend.SpacingRight = 1;
            this.miSend.TabIndex = 8;
            this.miSend.Text = global::n.am("");
            this.miSend.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miSend, "");
            this.miSend.Click += new EventHandler(this.OnSendMenuClick);
            // 
            // miPrint
            // 
            this.miPrint.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miPrint.Image = Dranefen.AutoDesigner.Properties.Resources.iQTBcvOmr9();
            this.miPrint.ItemsWidth = 200;
            this.miPrint.Location = new Point(0, 0);
            this.miPrint.Name = global::n.am("");
            this.miPrint.ShortcutKeyDisplayString = global::n.am("QwB0AHIAbAArAFAA");
            this.miPrint.Size = new Size(80, 22);
            this.miPrint.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miPrint.SpacingBetween = 1;
            this.miPrint.SpacingRight = 1;
            this.miPrint.TabIndex = 6;
            this.miPrint.Text = global::n.am("");
            this.miPrint.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miPrint, "");
            this.miPrint.Click += new EventHandler(this.OnPrintMenuClick);
            // 
            // miExport
            // 
            this.miExport.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miExport.Image = Dranefen.AutoDesigner.Properties.Resources.vl();
            this.miExport.ItemsWidth = 200;
            this.miExport.Location = new Point(0, 0);
            this.miExport.Name = global::n.am("");
            this.miExport.ShortcutKeyDisplayString = global::n.am("");
            this.miExport.Size = new Size(80, 22);
            this.miExport.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miExport.SpacingBetween = 1;
            this.miExport.SpacingRight = 1;
            this.miExport.TabIndex = 1;
            this.miExport.Text = global::n.am("RQB4AHAAbwByAHQALgAuAC4A");
            this.miExport.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miExport, "");
            this.miExport.Click += new EventHandler(this.OnExportMenuClick);
            // 
            // miClose
            // 
            this.miClose.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miClose.Image = y9art6XIBE();
            this.miClose.ItemsWidth = 200;
            this.miClose.Location = new Point(0, 0);
            this.miClose.Name = global::n.am("");
            this.miClose.ShortcutKeyDisplayString = global::n.am("");
            this.miClose.Size = new Size(80, 22);
            this.miClose.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miClose.SpacingBetween = 1;
            this.miClose.SpacingRight = 1;
            this.miClose.TabIndex = 4;
            this.miClose.Text = global::n.am("");
            this.miClose.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miClose, "");
            this.miClose.Click += new EventHandler(this.OnCloseMenuClick);
            // 
            // miView
            // 
            this.miView.BaseColor = Color.FromArgb(250, 250, 250);
            this.miView.Controls.Add(this.miShowPreviewImageTracker);
            this.miView.Controls.Add(this.miShowLayersBounds);
            this.miView.Controls.Add(this.miAutoFitPreview);
            this.miView.Image = null;
            this.miView.ItemsWidth = 250;
            this.miView.Location = new Point(59, 0);
            this.miView.Name = global::n.am("");
            this.miView.ShowCheckMargin = true;
            this.miView.Size = new Size(59, 18);
            this.miView.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBNAGUAbgB1AF8ARgBpAHIAcwB0AEwAZQB2AGUAbAA=");
            this.miView.SpacingBetween = 1;
            this.miView.SpacingRight = 1;
            this.miView.TabIndex = 6;
            this.miView.Text = global::n.am("VgBpAGUAdwA=");
            this.miView.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miView, "");
            // 
            // miShowPreviewImageTracker
            // 
            this.miShowPreviewImageTracker.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miShowPreviewImageTracker.Image = null;
            this.miShowPreviewImageTracker.ItemsWidth = 200;
            this.miShowPreviewImageTracker.Location = new Point(0, 0);
            this.miShowPreviewImageTracker.Name = global::n.am("");
            this.miShowPreviewImageTracker.ShortcutKeyDisplayString = global::n.am("QwB0AHIAbAArAFQA");
            this.miShowPreviewImageTracker.Size = new Size(80, 22);
            this.miShowPreviewImageTracker.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miShowPreviewImageTracker.SpacingBetween = 1;
            this.miShowPreviewImageTracker.SpacingRight = 1;
            this.miShowPreviewImageTracker.TabIndex = 0;
            this.miShowPreviewImageTracker.Text = global::n.am("UwBoAG8AdwAgAFAAcgBlAHYAaQBlAHcAIABJAG0AYQBnAGUAIABUAHIAYQBjAGsAZQByAA==");
            this.miShowPreviewImageTracker.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miShowPreviewImageTracker, "");
            this.miShowPreviewImageTracker.Click += new EventHandler(this.OnShowPreviewImageTrackerClick);
            // 
            // miShowLayersBounds
            // 
            this.miShowLayersBounds.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miShowLayersBounds.Image = null;
            this.miShowLayersBounds.ItemsWidth = 200;
            this.miShowLayersBounds.Location = new Point(0, 0);
            this.miShowLayersBounds.Name = global::n.am("");
            this.miShowLayersBounds.ShortcutKeyDisplayString = global::n.am("");
            this.miShowLayersBounds.Size = new Size(80, 22);
            this.miShowLayersBounds.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miShowLayersBounds.SpacingBetween = 1;
            this.miShowLayersBounds.SpacingRight = 1;
            this.miShowLayersBounds.TabIndex = 2;
            this.miShowLayersBounds.Text = global::n.am("UwBoAG8AdwAgAEwAYQB5AGUAcgBzACAAQgBvAHUAbgBkAHMA");
            this.miShowLayersBounds.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miShowLayersBounds, "");
            this.miShowLayersBounds.Click += new EventHandler(this.OnShowLayersBoundsClick);
            // 
            // miAutoFitPreview
            // 
            this.miAutoFitPreview.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miAutoFitPreview.Image = null;
            this.miAutoFitPreview.ItemsWidth = 200;
            this.miAutoFitPreview.Location = new Point(0, 0);
            this.miAutoFitPreview.Name = global::n.am("");
            this.miAutoFitPreview.Size = new Size(80, 22);
            this.miAutoFitPreview.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miAutoFitPreview.SpacingBetween = 1;
            this.miAutoFitPreview.SpacingRight = 1;
            this.miAutoFitPreview.TabIndex = 1;
            this.miAutoFitPreview.Text = global::n.am("QQB1AHQAbwBtAGEAdABpAGMAYQBsAGwAeQAgAEYAaQB0ACAAUAByAGUAdgBpAGUAdwAgAEkAbQBhAGcAZQAgAHQAbwAgAFcAaQBuAGQAbwB3AA==");
            this.miAutoFitPreview.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miAutoFitPreview, "");
            this.miAutoFitPreview.Click += new EventHandler(this.OnAutoFitPreviewClick);
            // 
            // pnlUpperPanel
            // 
            this.pnlUpperPanel.BackColor = u1NrMkKx01();
            this.pnlUpperPanel.Controls.Add(this.lblTemplateName);
            this.pnlUpperPanel.Controls.Add(this.hdrPreview);
            this.pnlUpperPanel.Controls.Add(this.pnlShortcuts);
            this.pnlUpperPanel.Dock = DockStyle.Top;
            this.pnlUpperPanel.Location = new Point(0, 0);
            this.pnlUpperPanel.Name = global::n.am("cABuAGwAVQBwAHAAZQByAFAAYQBuAGUAbAA=");
            this.pnlUpperPanel.Size = new Size(310, 50);
            this.pnlUpperPanel.TabIndex = 16;
            this.toolTip.SetToolTip(this.pnlUpperPanel, "");
            // 
            // lblTemplateName
            // 
            this.lblTemplateName.AutoEllipsis = true;
            this.lblTemplateName.BackColor = Color.FromArgb(255, 255, 255);
            this.lblTemplateName.Dock = DockStyle.Top;
            this.lblTemplateName.Location = new Point(0, 26);
            this.lblTemplateName.Name = global::n.am("");
            this.lblTemplateName.Size = new Size(127, 17);
            this.lblTemplateName.TabIndex = 12;
            this.lblTemplateName.Text = global::n.am("TgAvAEEA");
            this.toolTip.SetToolTip(this.lblTemplateName, "");
            // 
            // hdrPreview
            // 
            this.hdrPreview.BackColor = Color.FromArgb(255, 255, 255);
            this.hdrPreview.BaseColor = Color.FromArgb(64, 64, 64);
            uj8VhoAGaf(this.hdrPreview, Dranefen.GUI.SkinType.Flat);
            this.hdrPreview.Dock = DockStyle.Top;
            this.hdrPreview.Location = new Point(0, 0);
            this.hdrPreview.Name = global::n.am("");
            this.hdrPreview.Pushed = false;
            this.hdrPreview.Size = new Size(127, 26);
            this.hdrPreview.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBIAGUAYQBkAGUAcgA=");
            this.hdrPreview.Style = global::n.am("TQBlAGQAaQB1AG0ALgBDAG8AbABvAHIAZQBkAA==");
            this.hdrPreview.TabIndex = 11;
            this.hdrPreview.Text = global::n.am("");
            this.hdrPreview.TextAlign = ContentAlignment.BottomLeft;
            this.toolTip.SetToolTip(this.hdrPreview, "");
            // 
            // pnlShortcuts
            // 
            this.pnlShortcuts.BackColor = Color.White;
            this.pnlShortcuts.Controls.Add(this.zcbPreviewZoomBox);
            this.pnlShortcuts.Dock = DockStyle.Right;
            this.pnlShortcuts.Location = new Point(127, 0);
            this.pnlShortcuts.Name = global::n.am("cABuAGwAUwBoAG8AcgB0AGMAdQB0AHMA");
            this.pnlShortcuts.Size = new Size(183, 50);
            this.pnlShortcuts.TabIndex = 10;
            this.toolTip.SetToolTip(this.pnlShortcuts, "");
            // 
            // zcbPreviewZoomBox
            // 
            this.zcbPreviewZoomBox.Anchor = AnchorStyles.Right;
            this.zcbPreviewZoomBox.Location = new Point(6, 12);
            this.zcbPreviewZoomBox.Name = global::n.am("egBjAGIAUAByAGUAdgBpAGUAdwBaAG8AbwBtAEIAbwB4AA==");
            this.zcbPreviewZoomBox.Size = new Size(172, 27);
            this.zcbPreviewZoomBox.TabIndex = 23;
            this.toolTip.SetToolTip(this.zcbPreviewZoomBox, "");
            // 
            // pnlActions
            // 
            this.pnlActions.BackColor = Color.WhiteSmoke;
            this.pnlActions.BottomBorderColor = OrUr99diMn();
            this.pnlActions.Controls.Add(this.pnlActionsSeparator1);
            this.pnlActions.Controls.Add(this.icbNext);
            this.pnlActions.Controls.Add(this.pnlActionsSeparator3);
            this.pnlActions.Controls.Add(this.icbPrevious);
            this.pnlActions.Controls.Add(this.icbOrderPrints);
            this.pnlActions.Controls.Add(this.pnlActionsSeparator2);
            this.pnlActions.Controls.Add(this.icbExport);
            this.pnlActions.Controls.Add(this.icbSend);
            this.pnlActions.Controls.Add(this.icbPrint);
            this.pnlActions.Controls.Add(this.icbNew);
            this.pnlActions.Controls.Add(this.icbShare);
            this.pnlActions.Controls.Add(this.icbOpen);
            this.pnlActions.Controls.Add(this.icbSave);
            this.pnlActions.Controls.Add(this.icbSaveAs);
            this.pnlActions.Dock = DockStyle.Right;
            this.pnlActions.LeftBorderColor = Color.Gainsboro;
            this.pnlActions.Location = new Point(660, 0);
            this.pnlActions.Name = global::n.am("");
            this.pnlActions.Padding = new Padding(1, 0, 0, 0);
            this.pnlActions.RightBorderColor = Color.Gray;
            this.pnlActions.Size = new Size(120, 500);
            this.pnlActions.TabIndex = 19;
            this.toolTip.SetToolTip(this.pnlActions, "");
            this.pnlActions.TopBorderColor = Color.Gray;
            // 
            // pnlActionsSeparator1
            // 
            this.pnlActionsSeparator1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlActionsSeparator1.BackColor = tr();
            this.pnlActionsSeparator1.Location = new Point(11, 72);
            this.pnlActionsSeparator1.Name = global::n.am("");
            this.pnlActionsSeparator1.Size = new Size(99, 1);
            this.pnlActionsSeparator1.TabIndex = 27;
            this.toolTip.SetToolTip(this.pnlActionsSeparator1, "");
            // 
            // icbNext
            // 
            this.icbNext.BaseColor = Color.Empty;
            this.icbNext.Font = new Font(global::n.am(""), 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.icbNext.Image = Dranefen.AutoDesigner.Properties.Resources.n9lppvWHB();
            this.icbNext.Location = new Point(5, 36);
            this.icbNext.Name = global::n.am("");
            this.icbNext.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbNext.Size = new Size(110, 32);
            this.icbNext.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbNext.TabIndex = 1;
            this.icbNext.Text = global::n.am("");
            this.icbNext.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbNext, global::n.am(""));
            this.icbNext.Click += new EventHandler(this.OnNextClick);
            // 
            // pnlActionsSeparator3
            // 
            this.pnlActionsSeparator3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlActionsSeparator3.BackColor = Color.Gainsboro;
            this.pnlActionsSeparator3.Location = new Point(11, 348);
            this.pnlActionsSeparator3.Name = global::n.am("");
            this.pnlActionsSeparator3.Size = new Size(99, 1);
            this.pnlActionsSeparator3.TabIndex = 26;
            this.toolTip.SetToolTip(this.pnlActionsSeparator3, "");
            this.pnlActionsSeparator3.Visible = false;
            // 
            // icbPrevious
            // 
            this.icbPrevious.BaseColor = Color.Empty;
            this.icbPrevious.Font = new Font(global::n.am(""), 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.icbPrevious.Image = Dranefen.AutoDesigner.Properties.Resources.cB5clDqnV();
            this.icbPrevious.Location = new Point(5, 4);
            this.icbPrevious.Name = global::n.am("aQBjAGIAUAByAGUAdgBpAG8AdQBzAA==");
            this.icbPrevious.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbPrevious.Size = new Size(110, 32);
            this.icbPrevious.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbPrevious.TabIndex = 0;
            this.icbPrevious.Text = global::n.am("UAByAGUAdgBpAG8AdQBzACAAUABhAGcAZQA=");
            this.icbPrevious.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbPrevious, global::n.am(""));
            this.icbPrevious.Click += new EventHandler(this.OnPreviousClick);
            // 
            // icbOrderPrints
            // 
            this.icbOrderPrints.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.icbOrderPrints.BaseColor = Color.Empty;
            this.icbOrderPrints.Font = new Font(global::n.am(""), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.icbOrderPrints.ForeColor = Color.Fuchsia;
            this.icbOrderPrints.Image = Dranefen.AutoDesigner.Properties.Resources.W7JBGjcIZP();
            this.icbOrderPrints.Location = new Point(5, 352);
            this.icbOrderPrints.Name = global::n.am("aQBjAGIATwByAGQAZQByAFAAcgBpAG4AdABzAA==");
            this.icbOrderPrints.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbOrderPrints.Size = new Size(110, 32);
            this.icbOrderPrints.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbOrderPrints.TabIndex = 10;
            this.icbOrderPrints.Text = global::n.am("TwByAGQAZQByACAAUAByAGkAbgB0AHMAIQA=");
            this.icbOrderPrints.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbOrderPrints, global::n.am("TwByAGQAZQByACAAcAByAGkAbgB0AHMAIABvAGYAIAB5AG8AdQByACAAYwByAGUAYQB0AGkAbwBuAHMAIQA="));
            this.icbOrderPrints.Visible = false;
            this.icbOrderPrints.Click += new EventHandler(this.OnOrderPrintsClick);
            // 
            // pnlActionsSeparator2
            // 
            this.pnlActionsSeparator2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlActionsSeparator2.BackColor = Color.Gainsboro;
            this.pnlActionsSeparator2.Location = new Point(11, 210);
            this.pnlActionsSeparator2.Name = global::n.am("");
            this.pnlActionsSeparator2.Size = new Size(99, 1);
            this.pnlActionsSeparator2.TabIndex = 22;
            this.toolTip.SetToolTip(this.pnlActionsSeparator2, "");
            // 
            // icbExport
            // 
            this.icbExport.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.icbExport.BaseColor = Color.Empty;
            this.icbExport.Image = Dranefen.AutoDesigner.Properties.Resources.vm();
            this.icbExport.Location = new Point(5, 313);
            this.icbExport.Name = global::n.am("aQBjAGIARQB4AHAAbwByAHQA");
            this.icbExport.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbExport.Size = new Size(110, 32);
            this.icbExport.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbExport.TabIndex = 9;
            this.icbExport.Text = global::n.am("RQB4AHAAbwByAHQA");
            this.icbExport.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbExport, global::n.am("RQB4AHAAbwByAHQAIAAoAEMAdAByAGwAKwBFACkA"));
            this.icbExport.Click += new EventHandler(this.OnExportClick);
            // 
            // icbSend
            // 
            this.icbSend.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.icbSend.BaseColor = Color.Empty;
            this.icbSend.Image = Dranefen.AutoDesigner.Properties.Resources.mBJf0TaPY();
            this.icbSend.Location = new Point(5, 247);
            this.icbSend.Name = global::n.am("");
            this.icbSend.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbSend.Size = new Size(110, 32);
            this.icbSend.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbSend.TabIndex = 7;
            this.icbSend.Text = global::n.am("UwBlAG4AZAA=");
            this.icbSend.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbSend, global::n.am(""));
            this.icbSend.Click += new EventHandler(this.OnSendClick);
            // 
            // icbPrint
            // 
            this.icbPrint.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.icbPrint.BaseColor = Color.Empty;
            this.icbPrint.Image = yc6rSNUMro();
            this.icbPrint.Location = new Point(5, 280);
            this.icbPrint.Name = global::n.am("");
            this.icbPrint.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbPrint.Size = new Size(110, 32);
            this.icbPrint.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbPrint.TabIndex = 8;
            this.icbPrint.Text = global::n.am("UAByAGkAbgB0AA==");
            this.icbPrint.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbPrint, global::n.am("UAByAGkAbgB0ACAAKABDAHQAcgBsACsAUAApAA=="));
            this.icbPrint.Click += new EventHandler(this.OnPrintClick);
            // 
            // icbNew
            // 
            this.icbNew.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.icbNew.BaseColor = Color.Empty;
            this.icbNew.Image = Dranefen.AutoDesigner.Properties.Resources.hPCu7DEaL();
            this.icbNew.Location = new Point(5, 76);
            this.icbNew.Name = global::n.am("");
            this.icbNew.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbNew.Size = new Size(110, 32);
            this.icbNew.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbNew.TabIndex = 2;
            this.icbNew.Text = global::n.am("");
            this.icbNew.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbNew, global::n.am(""));
            this.icbNew.Click += new EventHandler(this.OnNewClick);
            // 
            // icbShare
            // 
            this.icbShare.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.icbShare.BaseColor = Color.Empty;
            this.icbShare.Image = ts();
            this.icbShare.Location = new Point(5, 214);
            this.icbShare.Name = global::n.am("");
            this.icbShare.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbShare.Size = new Size(110, 32);
            this.icbShare.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbShare.TabIndex = 6;
            this.icbShare.Text = global::n.am("UwBoAGEAcgBlAA==");
            this.icbShare.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbShare, global::n.am("UwBoAGEAcgBlACAAKABDAHQAcgBsACsAVQApAA=="));
            this.icbShare.Click += new EventHandler(this.OnShareClick);
            // 
            // icbOpen
            // 
            this.icbOpen.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.icbOpen.BaseColor = Color.Empty;
            this.icbOpen.Image = Dranefen.AutoDesigner.Properties.Resources.PYaWNYRoB();
            this.icbOpen.Location = new Point(5, 109);
            this.icbOpen.Name = global::n.am("");
            this.icbOpen.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbOpen.Size = new Size(110, 32);
            this.icbOpen.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbOpen.TabIndex = 3;
            this.icbOpen.Text = global::n.am("TwBwAGUAbgA=");
            this.icbOpen.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbOpen, global::n.am(""));
            this.icbOpen.Click += new EventHandler(this.OnOpenClick);
            // 
            // icbSave
            // 
            this.icbSave.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.icbSave.BaseColor = Color.Empty;
            this.icbSave.Image = Dranefen.AutoDesigner.Properties.Resources.hmBBXyQl0W();
            this.icbSave.Location = new Point(5, 142);
            this.icbSave.Name = global::n.am("");
            this.icbSave.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbSave.Size = new Size(110, 32);
            this.icbSave.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbSave.TabIndex = 4;
            this.icbSave.Text = global::n.am("UwBhAHYAZQA=");
            this.icbSave.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbSave, global::n.am(""));
            this.icbSave.Click += new EventHandler(this.OnSaveClick);
            // 
            // icbSaveAs
            // 
            this.icbSaveAs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.icbSaveAs.BaseColor = Color.Empty;
            this.icbSaveAs.Image = Dranefen.AutoDesigner.Properties.Resources.gZSBtBD31L();
            this.icbSaveAs.Location = new Point(5, 175);
            this.icbSaveAs.Name = global::n.am("aQBjAGIAUwBhAHYAZQBBAHMA");
            this.icbSaveAs.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbSaveAs.Size = new Size(110, 32);
            this.icbSaveAs.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbSaveAs.TabIndex = 5;
            this.icbSaveAs.Text = global::n.am("UwBhAHYAZQAgAEEAcwA=");
            this.icbSaveAs.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.icbSaveAs, global::n.am("UwBhAHYAZQAgAFAAcgBvAGoAZQBjAHQAIABBAHMAIAAoAEMAdAByAGwAKwBTAGgAaQBmAHQAKwBTACkA"));
            this.icbSaveAs.Click += new EventHandler(this.OnSaveAsClick);
            // 
            // pnlSideBar
            // 
            this.pnlSideBar.Controls.Add(this.tpnlControlTabs);
            this.pnlSideBar.Dock = DockStyle.Left;
            this.pnlSideBar.Location = new Point(0, 0);
            this.pnlSideBar.Name = global::n.am("");
            this.pnlSideBar.Size = new Size(350, 500);
            this.pnlSideBar.TabIndex = 0;
            this.toolTip.SetToolTip(this.pnlSideBar, "");
            // 
            // tpnlControlTabs
            // 
            this.tpnlControlTabs.Controls.Add(this.hpPages);
            this.tpnlControlTabs.Controls.Add(this.hpLayers);
            this.tpnlControlTabs.Controls.Add(this.hpParameters);
            this.tpnlControlTabs.Dock = DockStyle.Fill;
            this.tpnlControlTabs.ItemSize = new Size(90, 35);
            mVrr1S1kNO(this.tpnlControlTabs, Dranefen.GUI.TabbedPanelsHost.ItemsSizeModes.FillWholeWidth);
            OiorgCIfSx(this.tpnlControlTabs, ContentAlignment.MiddleLeft);
            this.tpnlControlTabs.Location = new Point(0, 0);
            this.tpnlControlTabs.Name = global::n.am("");
            this.tpnlControlTabs.SelectedIndex = 0;
            this.tpnlControlTabs.SelectedPanel = this.hpPages;
            this.tpnlControlTabs.Size = new Size(350, 500);
            this.tpnlControlTabs.TabIndex = 0;
            this.toolTip.SetToolTip(this.tpnlControlTabs, "");
            // 
            // hpPages
            // 
            this.hpPages.Controls.Add(this.pnlPages);
            this.hpPages.Image = Dranefen.AutoDesigner.Properties.Resources.aqXBPOtgGe();
            this.hpPages.Location = new Point(4, 39);
            this.hpPages.Name = global::n.am("");
            this.hpPages.Size = new Size(342, 457);
            this.hpPages.TabFontColor = Color.Empty;
            lGUrDyeQcD(this.hpPages, 90);
            this.hpPages.Text = global::n.am("");
            this.toolTip.SetToolTip(this.hpPages, "");
            this.hpPages.HelpRequested += new HelpEventHandler(this.OnPagesHelpRequested);
            // 
            // pnlPages
            // 
            this.pnlPages.Controls.Add(this.lvPages);
            this.pnlPages.Controls.Add(this.pnlPageOrder);
            this.pnlPages.Controls.Add(this.pnlPageButtons);
            this.pnlPages.Dock = DockStyle.Fill;
            this.pnlPages.Location = new Point(0, 0);
            this.pnlPages.Name = global::n.am("");
            this.pnlPages.Size = new Size(342, 457);
            this.pnlPages.TabIndex = 4;
            this.toolTip.SetToolTip(this.pnlPages, "");
            // 
            // lvPages
            // 
            this.lvPages.BorderStyle = BorderStyle.None;
            this.lvPages.Columns.AddRange(new ColumnHeader[] {
                this.chPageNumber,
                this.chPageName,
                this.chPageSource });
            this.lvPages.ContextMenuStrip = this.cmsPages;
            this.lvPages.Dock = DockStyle.Fill;
            this.lvPages.FullRowSelect = true;
            this.lvPages.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvPages.HideSelection = false;
            this.lvPages.Location = new Point(0, 0);
            this.lvPages.Name = global::n.am("");
            tt(this.lvPages, true);
            this.lvPages.Size = new Size(316, 423);
            this.lvPages.TabIndex = 2;
            this.toolTip.SetToolTip(this.lvPages, "");
            this.lvPages.UseCompatibleStateImageBehavior = false;
            this.lvPages.View = View.Details;
            qNcrIHMoSu(this.lvPages, new EventHandler(this.OnPagesDoubleClick));
            this.lvPages.SelectedIndexChanged += new EventHandler(this.OnPagesSelectedIndexChanged);
            this.lvPages.KeyDown += new KeyEventHandler(this.OnPagesKeyDown);
            // 
            // chPageNumber
            // 
            this.chPageNumber.Text = global::n.am("IwA=");
            this.chPageNumber.Width = 25;
            // 
            // chPageName
            // 
            this.chPageName.Text = global::n.am("");
            this.chPageName.Width = 200;
            // 
            // chPageSource
            // 
            this.chPageSource.Text = global::n.am("UwBvAHUAcgBjAGUA");
            this.chPageSource.Width = 70;
            // 
            // pnlPageOrder
            // 
            this.pnlPageOrder.BackColor = Color.WhiteSmoke;
            this.pnlPageOrder.Controls.Add(this.icbMoveBottom);
            this.pnlPageOrder.Controls.Add(this.icbMoveDown);
            this.pnlPageOrder.Controls.Add(this.icbMoveUp);
            this.pnlPageOrder.Controls.Add(this.icbMoveTop);
            this.pnlPageOrder.Dock = DockStyle.Right;
            this.pnlPageOrder.Location = new Point(316, 0);
            this.pnlPageOrder.Name = global::n.am("");
            this.pnlPageOrder.Size = new Size(26, 423);
            this.pnlPageOrder.TabIndex = 4;
            this.toolTip.SetToolTip(this.pnlPageOrder, "");
            // 
            // icbMoveBottom
            // 
            this.icbMoveBottom.Anchor = AnchorStyles.Top;
            this.icbMoveBottom.BaseColor = Color.Empty;
            this.icbMoveBottom.Image = Dranefen.AutoDesigner.Properties.Resources.ngSYJTXLb();
            this.icbMoveBottom.Location = new Point(1, 96);
            this.icbMoveBottom.Name = global::n.am("aQBjAGIATQBvAHYAZQBCAG8AdAB0AG8AbQA=");
            this.icbMoveBottom.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbMoveBottom.Size = new Size(24, 24);
            this.icbMoveBottom.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbMoveBottom.TabIndex = 3;
            this.icbMoveBottom.Text = global::n.am("QwByAHAA");
            this.icbMoveBottom.TextAlign = ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.icbMoveBottom, global::n.am("TQBvAHYAZQAgAFMAZQBsAGUAYwB0AGUAZAAgAFAAYQBnAGUAIAB0AG8AIABCAG8AdAB0AG8AbQA="));
            this.icbMoveBottom.Click += new EventHandler(this.OnMoveToBottomClick);
            // 
            // icbMoveDown
            // 
            this.icbMoveDown.Anchor = AnchorStyles.Top;
            this.icbMoveDown.BaseColor = Color.Empty;
            this.icbMoveDown.Image = Dranefen.AutoDesigner.Properties.Resources.XnUiwslu3();
            this.icbMoveDown.Location = new Point(1, 71);
            this.icbMoveDown.Name = global::n.am("aQBjAGIATQBvAHYAZQBEAG8AdwBuAA==");
            this.icbMoveDown.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbMoveDown.Size = new Size(24, 24);
            this.icbMoveDown.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbMoveDown.TabIndex = 2;
            this.icbMoveDown.Text = global::n.am("QwByAHAA");
            this.icbMoveDown.TextAlign = ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.icbMoveDown, global::n.am("TQBvAHYAZQAgAFMAZQBsAGUAYwB0AGUAZAAgAFAAYQBnAGUAIABEAG8AdwBuAA=="));
            this.icbMoveDown.Click += new EventHandler(this.OnMoveDownClick);
            // 
            // icbMoveUp
            // 
            this.icbMoveUp.Anchor = AnchorStyles.Top;
            this.icbMoveUp.BaseColor = Color.Empty;
            this.icbMoveUp.Image = Dranefen.AutoDesigner.Properties.Resources.vq();
            this.icbMoveUp.Location = new Point(1, 46);
            this.icbMoveUp.Name = global::n.am("aQBjAGIATQBvAHYAZQBVAHAA");
            this.icbMoveUp.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbMoveUp.Size = new Size(24, 24);
            this.icbMoveUp.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbMoveUp.TabIndex = 1;
            this.icbMoveUp.Text = global::n.am("QwByAHAA");
            this.icbMoveUp.TextAlign = ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.icbMoveUp, global::n.am("TQBvAHYAZQAgAFMAZQBsAGUAYwB0AGUAZAAgAFAAYQBnAGUAIABVAHAA"));
            this.icbMoveUp.Click += new EventHandler(this.OnMoveUpClick);
            // 
            // icbMoveTop
            // 
            this.icbMoveTop.Anchor = AnchorStyles.Top;
            this.icbMoveTop.BaseColor = Color.Empty;
            this.icbMoveTop.Image = Dranefen.AutoDesigner.Properties.Resources.M63B5Q1VDJ();
            this.icbMoveTop.Location = new Point(1, 21);
            this.icbMoveTop.Name = global::n.am("aQBjAGIATQBvAHYAZQBUAG8AcAA=");
            this.icbMoveTop.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
            this.icbMoveTop.Size = new Size(24, 24);
            this.icbMoveTop.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBJAGMAbwBuAEIAdQB0AHQAbwBuAA==");
            this.icbMoveTop.TabIndex = 0;
            this.icbMoveTop.Text = global::n.am("QwByAHAA");
            this.icbMoveTop.TextAlign = ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.icbMoveTop, global::n.am("TQBvAHYAZQAgAFMAZQBsAGUAYwB0AGUAZAAgAFAAYQBnAGUAIAB0AG8AIABUAG8AcAA="));
            this.icbMoveTop.Click += new EventHandler(this.OnMoveToTopClick);
            // 
            // pnlPageButtons
            // 
            this.pnlPageButtons.BackColor = Color.WhiteSmoke;
            this.pnlPageButtons.Controls.Add(this.btnRemove);
            this.pnlPageButtons.Controls.Add(this.btnAddPage);
            this.pnlPageButtons.Dock = DockStyle.Bottom;
            this.pnlPageButtons.Location = new Point(0, 423);
            this.pnlPageButtons.Name = global::n.am("");
            this.pnlPageButtons.Size = new Size(342, 34);
            this.pnlPageButtons.TabIndex = 3;
            this.toolTip.SetToolTip(this.pnlPageButtons, "");
            // 
            // btnRemove
            // 
            this.btnRemove.Image = OMurQNF5HZ();
            this.btnRemove.Location = new Point(88, 5);
            this.btnRemove.Name = global::n.am("YgB0AG4AUgBlAG0AbwB2AGUA");
            this.btnRemove.Size = new Size(80, 24);
            this.btnRemove.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = global::n.am("UgBlAG0AbwB2AGUA");
            this.btnRemove.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.btnRemove, global::n.am("UgBlAG0AbwB2AGUAIABTAGUAbABlAGMAdABlAGQAIABQAGEAZwBlAHMA"));
            this.btnRemove.Click += new EventHandler(this.OnRemovePagesClick);
            // 
            // btnAddPage
            // 
            this.btnAddPage.Image = Dranefen.AutoDesigner.Properties.Resources.vj();
            this.btnAddPage.Location = new Point(5, 5);
            this.btnAddPage.Name = global::n.am("YgB0AG4AQQBkAGQAUABhAGcAZQA=");
            this.btnAddPage.Size = new Size(80, 24);
            this.btnAddPage.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.btnAddPage.TabIndex = 0;
            this.btnAddPage.Text = global::n.am("");
            this.btnAddPage.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.btnAddPage, global::n.am("QQBkAGQAIABOAGUAdwAgAFAAYQBnAGUA"));
            this.btnAddPage.Click += new EventHandler(this.OnAddPageClick);
            // 
            // hpLayers
            // 
            this.hpLayers.Controls.Add(this.pnlLayers);
            this.hpLayers.Controls.Add(this.tskLayerProperties);
            this.hpLayers.Image = Dranefen.AutoDesigner.Properties.Resources.Qyla2sd1s();
            this.hpLayers.Location = new Point(4, 39);
            this.hpLayers.Name = global::n.am("");
            this.hpLayers.Size = new Size(342, 457);
            this.hpLayers.TabFontColor = Color.Empty;
            this.hpLayers.Text = global::n.am("");
            this.toolTip.SetToolTip(this.hpLayers, "");
            this.hpLayers.HelpRequested += new HelpEventHandler(this.OnLayersHelpRequested);
            // 
            // pnlLayers
            // 
            this.pnlLayers.Controls.Add(this.lvLayers);
            this.pnlLayers.Dock = DockStyle.Fill;
            this.pnlLayers.Location = new Point(0, 0);
            this.pnlLayers.Name = global::n.am("");
            this.pnlLayers.Size = new Size(342, 307);
            this.pnlLayers.TabIndex = 0;
            this.toolTip.SetToolTip(this.pnlLayers, "");
            // 
            // lvLayers
            // 
            this.lvLayers.Activation = ItemActivation.OneClick;
            this.lvLayers.BorderStyle = BorderStyle.None;
            this.lvLayers.CheckBoxes = true;
            this.lvLayers.Columns.AddRange(new ColumnHeader[] {
                this.chLayerName });
            this.lvLayers.Dock = DockStyle.Fill;
            this.lvLayers.FullRowSelect = true;
            this.lvLayers.HeaderStyle = ColumnHeaderStyle.None;
            this.lvLayers.HideSelection = false;
            this.lvLayers.Location = new Point(0, 0);
            this.lvLayers.Name = global::n.am("");
            this.lvLayers.Size = new Size(342, 307);
            this.lvLayers.TabIndex = 0;
            this.toolTip.SetToolTip(this.lvLayers, "");
            this.lvLayers.UseCompatibleStateImageBehavior = false;
            this.lvLayers.View = View.Details;
            qNcrIHMoSu(this.lvLayers, new EventHandler(this.OnLayersDoubleClick));
            this.lvLayers.ItemChecked += new ItemCheckedEventHandler(this.OnLayersItemChecked);
            // 
            // chLayerName
            // 
            this.chLayerName.Text = global::n.am("TgBhAG0AZQA=");
            this.chLayerName.Width = 330;
            // 
            // tskLayerProperties
            // 
            this.tskLayerProperties.Controls.Add(this.pnlLayerProperties);
            this.tskLayerProperties.Controls.Add(this.pnlLayerButtons);
            this.tskLayerProperties.Dock = DockStyle.Bottom;
            wk8reH1IIy(this.tskLayerProperties, true);
            ExArHmGckL(this.tskLayerProperties, false);
            this.tskLayerProperties.Location = new Point(0, 307);
            this.tskLayerProperties.MinimumSize = new Size(51, 34);
            this.tskLayerProperties.Name = global::n.am("");
            this.tskLayerProperties.Size = new Size(342, 150);
            this.tskLayerProperties.State = Dranefen.GUI.TaskPanel.StateTypes.Expanded;
            this.tskLayerProperties.TabIndex = 1;
            this.tskLayerProperties.TabStop = false;
            this.tskLayerProperties.Text = global::n.am("");
            this.toolTip.SetToolTip(this.tskLayerProperties, "");
            CHqrqqPZLe(this.tskLayerProperties, false);
            ghbrWtl3Jd(this.tskLayerProperties, new EventHandler(this.OnLayerPropertiesStateChanged));
            // 
            // pnlLayerProperties
            // 
            k4DrKtfVWl(this.pnlLayerProperties, true);
            this.pnlLayerProperties.Dock = DockStyle.Fill;
            this.pnlLayerProperties.Location = new Point(0, 0);
            this.pnlLayerProperties.Name = global::n.am("");
            this.pnlLayerProperties.Size = new Size(330, 92);
            this.pnlLayerProperties.TabIndex = 0;
            this.toolTip.SetToolTip(this.pnlLayerProperties, "");
            // 
            // pnlLayerButtons
            // 
            this.pnlLayerButtons.Controls.Add(this.btnLayerRight);
            this.pnlLayerButtons.Controls.Add(this.btnLayerLeft);
            this.pnlLayerButtons.Dock = DockStyle.Bottom;
            this.pnlLayerButtons.Location = new Point(0, 92);
            this.pnlLayerButtons.Name = global::n.am("");
            this.pnlLayerButtons.Size = new Size(330, 25);
            this.pnlLayerButtons.TabIndex = 2;
            this.toolTip.SetToolTip(this.pnlLayerButtons, "");
            // 
            // btnLayerRight
            // 
            this.btnLayerRight.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnLayerRight.Image = null;
            this.btnLayerRight.Location = new Point(247, 3);
            this.btnLayerRight.Name = global::n.am("");
            this.btnLayerRight.Size = new Size(80, 22);
            this.btnLayerRight.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.btnLayerRight.TabIndex = 1;
            this.btnLayerRight.Text = global::n.am("");
            this.btnLayerRight.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.btnLayerRight, "");
            this.btnLayerRight.Click += new EventHandler(this.OnLayerRightButtonClick);
            // 
            // btnLayerLeft
            // 
            this.btnLayerLeft.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnLayerLeft.Image = null;
            this.btnLayerLeft.Location = new Point(165, 3);
            this.btnLayerLeft.Name = global::n.am("");
            this.btnLayerLeft.Size = new Size(80, 22);
            this.btnLayerLeft.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.btnLayerLeft.TabIndex = 1;
            this.btnLayerLeft.Text = global::n.am("");
            this.btnLayerLeft.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.btnLayerLeft, "");
            this.btnLayerLeft.Click += new EventHandler(this.OnLayerLeftButtonClick);
            // 
            // hpParameters
            // 
            this.hpParameters.Image = YHYr8Hmddu();
            this.hpParameters.Location = new Point(4, 39);
            this.hpParameters.Name = global::n.am("");
            this.hpParameters.Size = new Size(342, 457);
            this.hpParameters.TabFontColor = Color.Empty;
            this.hpParameters.Text = global::n.am("UABhAHIAYQBtAGUAdABlAHIAcwA=");
            this.toolTip.SetToolTip(this.hpParameters, "");
            // 
            // hpTemplateNotLoaded
            // 
            this.hpTemplateNotLoaded.BackgroundImage = WOLrRDlnLy();
            this.hpTemplateNotLoaded.BackgroundImageLayout = ImageLayout.Stretch;
            this.hpTemplateNotLoaded.Controls.Add(this.lnkTemplateHint);
            this.hpTemplateNotLoaded.Controls.Add(this.lnkDropTemplate);
            this.hpTemplateNotLoaded.Controls.Add(this.pbxTemplateNotLoaded);
            this.hpTemplateNotLoaded.Controls.Add(this.pnlTemplates);
            this.hpTemplateNotLoaded.Controls.Add(this.lnkWelcome);
            this.hpTemplateNotLoaded.Image = null;
            this.hpTemplateNotLoaded.Location = new Point(0, 0);
            this.hpTemplateNotLoaded.Name = global::n.am("aABwAFQAZQBtAHAAbABhAHQAZQBOAG8AdABMAG8AYQBkAGUAZAA=");
            this.hpTemplateNotLoaded.Size = new Size(780, 500);
            this.hpTemplateNotLoaded.TabFontColor = Color.Empty;
            this.hpTemplateNotLoaded.Text = global::n.am("");
            this.toolTip.SetToolTip(this.hpTemplateNotLoaded, "");
            // 
            // lnkTemplateHint
            // 
            this.lnkTemplateHint.Anchor = AnchorStyles.Left;
            this.lnkTemplateHint.AutoSize = true;
            this.lnkTemplateHint.BackColor = Color.Transparent;
            this.lnkTemplateHint.LinkArea = new LinkArea(4, 14);
            this.lnkTemplateHint.Location = new Point(106, 332);
            this.lnkTemplateHint.Name = global::n.am("");
            this.lnkTemplateHint.Size = new Size(103, 18);
            this.lnkTemplateHint.TabIndex = 1;
            this.lnkTemplateHint.TabStop = true;
            this.lnkTemplateHint.Text = global::n.am("");
            this.lnkTemplateHint.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.lnkTemplateHint, "");
            this.lnkTemplateHint.UseCompatibleTextRendering = true;
            this.lnkTemplateHint.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnTemplateHintLinkClicked);
            // 
            // lnkDropTemplate
            // 
            this.lnkDropTemplate.AllowDrop = true;
            this.lnkDropTemplate.Anchor = AnchorStyles.Left;
            this.lnkDropTemplate.AutoSize = true;
            this.lnkDropTemplate.BackColor = Color.Transparent;
            this.lnkDropTemplate.LinkArea = new LinkArea(0, 4);
            this.lnkDropTemplate.Location = new Point(81, 314);
            this.lnkDropTemplate.Name = global::n.am("");
            this.lnkDropTemplate.Size = new Size(153, 18);
            this.lnkDropTemplate.TabIndex = 0;
            this.lnkDropTemplate.TabStop = true;
            this.lnkDropTemplate.Text = global::n.am("");
            this.lnkDropTemplate.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.lnkDropTemplate, "");
            this.lnkDropTemplate.UseCompatibleTextRendering = true;
            this.lnkDropTemplate.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnDropTemplateLinkClicked);
            this.lnkDropTemplate.DragDrop += new DragEventHandler(this.OnDropTemplateDragDrop);
            this.lnkDropTemplate.DragEnter += new DragEventHandler(this.OnDropTemplateDragEnter);
            // 
            // pbxTemplateNotLoaded
            // 
            this.pbxTemplateNotLoaded.Anchor = AnchorStyles.Left;
            this.pbxTemplateNotLoaded.BackColor = Color.Transparent;
            this.pbxTemplateNotLoaded.Image = eSorNSZa3B();
            this.pbxTemplateNotLoaded.Location = new Point(93, 187);
            this.pbxTemplateNotLoaded.Name = global::n.am("");
            this.pbxTemplateNotLoaded.Size = new Size(128, 128);
            this.pbxTemplateNotLoaded.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbxTemplateNotLoaded.TabIndex = 10;
            this.pbxTemplateNotLoaded.TabStop = false;
            this.toolTip.SetToolTip(this.pbxTemplateNotLoaded, "");
            // 
            // pnlTemplates
            // 
            this.pnlTemplates.BottomBorderColor = Color.Gray;
            this.pnlTemplates.Controls.Add(this.phTemplatesContainer);
            LmMrpKyJLI(this.pnlTemplates, tw());
            this.pnlTemplates.Dock = DockStyle.Fill;
            this.pnlTemplates.LeftBorderColor = tw();
            this.pnlTemplates.Location = new Point(314, 0);
            this.pnlTemplates.Name = global::n.am("");
            this.pnlTemplates.Padding = new Padding(1, 0, 0, 0);
            this.pnlTemplates.RightBorderColor = Color.Gray;
            this.pnlTemplates.Size = new Size(466, 500);
            this.pnlTemplates.TabIndex = 2;
            this.toolTip.SetToolTip(this.pnlTemplates, "");
            this.pnlTemplates.TopBorderColor = OrUr99diMn();
            // 
            // phTemplatesContainer
            // 
            this.phTemplatesContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.phTemplatesContainer.Controls.Add(this.hpTemplates);
            this.phTemplatesContainer.Controls.Add(this.hpTemplateParams);
            this.phTemplatesContainer.Location = new Point(10, 10);
            this.phTemplatesContainer.Name = global::n.am("cABoAFQAZQBtAHAAbABhAHQAZQBzAEMAbwBuAHQAYQBpAG4AZQByAA==");
            this.phTemplatesContainer.SelectedIndex = 0;
            this.phTemplatesContainer.SelectedPanel = this.hpTemplates;
            this.phTemplatesContainer.Size = new Size(444, 479);
            this.phTemplatesContainer.TabIndex = 1;
            this.toolTip.SetToolTip(this.phTemplatesContainer, "");
            // 
            // hpTemplates
            // 
            this.hpTemplates.Controls.Add(this.tpnlTemplateTabs);
            this.hpTemplates.Image = null;
            this.hpTemplates.Location = new Point(0, 0);
            this.hpTemplates.Name = global::n.am("");
            this.hpTemplates.Size = new Size(444, 479);
            this.hpTemplates.TabFontColor = Color.Empty;
            this.hpTemplates.Text = global::n.am("");
            this.toolTip.SetToolTip(this.hpTemplates, "");
            // 
            // tpnlTemplateTabs
            // 
            this.tpnlTemplateTabs.Dock = DockStyle.Fill;
            this.tpnlTemplateTabs.Font = new Font(global::n.am(""), 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)177);
            this.tpnlTemplateTabs.ItemSize = new Size(100, 40);
            mVrr1S1kNO(this.tpnlTemplateTabs, Dranefen.GUI.TabbedPanelsHost.ItemsSizeModes.FillWholeWidth);
            this.tpnlTemplateTabs.Location = new Point(0, 0);
            this.tpnlTemplateTabs.Name = global::n.am("");
            this.tpnlTemplateTabs.Padding = new Padding(5);
            this.tpnlTemplateTabs.SelectedIndex = -1;
            this.tpnlTemplateTabs.SelectedPanel = null;
            this.tpnlTemplateTabs.Size = new Size(444, 479);
            this.tpnlTemplateTabs.TabIndex = 0;
            this.toolTip.SetToolTip(this.tpnlTemplateTabs, "");
            // 
            // hpTemplateParams
            // 
            this.hpTemplateParams.Controls.Add(this.pnlTemplateParams);
            this.hpTemplateParams.Controls.Add(this.pnlTemplateParamsButtons);
            this.hpTemplateParams.Image = null;
            this.hpTemplateParams.Location = new Point(0, 0);
            this.hpTemplateParams.Name = global::n.am("aABwAFQAZQBtAHAAbABhAHQAZQBQAGEAcgBhAG0AcwA=");
            this.hpTemplateParams.Size = new Size(444, 479);
            this.hpTemplateParams.TabFontColor = Color.Empty;
            this.hpTemplateParams.Text = global::n.am("");
            this.toolTip.SetToolTip(this.hpTemplateParams, "");
            // 
            // pnlTemplateParams
            // 
            this.pnlTemplateParams.Dock = DockStyle.Fill;
            this.pnlTemplateParams.Location = new Point(0, 0);
            this.pnlTemplateParams.Name = global::n.am("");
            this.pnlTemplateParams.Size = new Size(444, 448);
            this.pnlTemplateParams.TabIndex = 0;
            this.toolTip.SetToolTip(this.pnlTemplateParams, "");
            // 
            // pnlTemplateParamsButtons
            // 
            this.pnlTemplateParamsButtons.Controls.Add(this.btnBack);
            this.pnlTemplateParamsButtons.Controls.Add(this.btnStart);
            this.pnlTemplateParamsButtons.Dock = DockStyle.Bottom;
            this.pnlTemplateParamsButtons.Location = new Point(0, 448);
            this.pnlTemplateParamsButtons.Name = global::n.am("");
            this.pnlTemplateParamsButtons.Size = new Size(444, 31);
            this.pnlTemplateParamsButtons.TabIndex = 0;
            this.toolTip.SetToolTip(this.pnlTemplateParamsButtons, "");
            // 
            // btnBack
            // 
            this.btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBack.Image = null;
            this.btnBack.Location = new Point(281, 9);
            this.btnBack.Name = global::n.am("");
            this.btnBack.Size = new Size(80, 22);
            this.btnBack.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = global::n.am("QgBhAGMAawA=");
            this.btnBack.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.btnBack, "");
            this.btnBack.Click += new EventHandler(this.OnBackClick);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnStart.Image = null;
            this.btnStart.Location = new Point(364, 9);
            this.btnStart.Name = global::n.am("YgB0AG4AUwB0AGEAcgB0AA==");
            this.btnStart.Size = new Size(80, 22);
            this.btnStart.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = global::n.am("UwB0AGEAcgB0AA==");
            this.btnStart.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.btnStart, "");
            this.btnStart.Click += new EventHandler(this.OnStartClick);
            // 
            // lnkWelcome
            // 
            this.lnkWelcome.AllowDrop = true;
            this.lnkWelcome.BackColor = pbKrnHoZSN();
            this.lnkWelcome.Dock = DockStyle.Left;
            this.lnkWelcome.Location = new Point(0, 0);
            this.lnkWelcome.Name = global::n.am("");
            this.lnkWelcome.Size = new Size(314, 500);
            this.lnkWelcome.TabIndex = 12;
            this.lnkWelcome.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lnkWelcome, "");
            // 
            // miUndo
            // 
            this.miUndo.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miUndo.Enabled = false;
            this.miUndo.Image = null;
            this.miUndo.ItemsWidth = 200;
            this.miUndo.Location = new Point(0, 0);
            this.miUndo.Name = global::n.am("");
            this.miUndo.ShortcutKeyDisplayString = global::n.am("");
            this.miUndo.Size = new Size(80, 22);
            this.miUndo.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miUndo.SpacingBetween = 1;
            this.miUndo.SpacingRight = 1;
            this.miUndo.TabIndex = 0;
            this.miUndo.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miUndo, "");
            // 
            // miRedo
            // 
            this.miRedo.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miRedo.Enabled = false;
            this.miRedo.Image = null;
            this.miRedo.ItemsWidth = 200;
            this.miRedo.Location = new Point(0, 0);
            this.miRedo.Name = global::n.am("");
            this.miRedo.ShortcutKeyDisplayString = global::n.am("");
            this.miRedo.Size = new Size(80, 22);
            this.miRedo.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miRedo.SpacingBetween = 1;
            this.miRedo.SpacingRight = 1;
            this.miRedo.TabIndex = 1;
            this.miRedo.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miRedo, "");
            // 
            // miSelectionOptions
            // 
            this.miSelectionOptions.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miSelectionOptions.Image = null;
            this.miSelectionOptions.ItemsWidth = 200;
            this.miSelectionOptions.Location = new Point(0, 0);
            this.miSelectionOptions.Name = global::n.am("bQBpAFMAZQBsAGUAYwB0AGkAbwBuAE8AcAB0AGkAbwBuAHMA");
            this.miSelectionOptions.Size = new Size(80, 22);
            this.miSelectionOptions.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miSelectionOptions.SpacingBetween = 1;
            this.miSelectionOptions.SpacingRight = 1;
            this.miSelectionOptions.TabIndex = 2;
            this.miSelectionOptions.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miSelectionOptions, "");
            // 
            // miCopyCanvas
            // 
            this.miCopyCanvas.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miCopyCanvas.Enabled = false;
            this.miCopyCanvas.Image = null;
            this.miCopyCanvas.ItemsWidth = 200;
            this.miCopyCanvas.Location = new Point(0, 0);
            this.miCopyCanvas.Name = global::n.am("");
            this.miCopyCanvas.ShortcutKeyDisplayString = global::n.am("QwB0AHIAbAArAFMAaABpAGYAdAArAEMA");
            this.miCopyCanvas.Size = new Size(70, 22);
            this.miCopyCanvas.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miCopyCanvas.SpacingBetween = 1;
            this.miCopyCanvas.SpacingRight = 1;
            this.miCopyCanvas.TabIndex = 0;
            this.miCopyCanvas.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miCopyCanvas, "");
            // 
            // miRefreshCanvas
            // 
            this.miRefreshCanvas.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miRefreshCanvas.Image = null;
            this.miRefreshCanvas.ItemsWidth = 200;
            this.miRefreshCanvas.Location = new Point(0, 0);
            this.miRefreshCanvas.Name = global::n.am("");
            this.miRefreshCanvas.ShortcutKeyDisplayString = global::n.am("QwB0AHIAbAArAFIA");
            this.miRefreshCanvas.Size = new Size(70, 22);
            this.miRefreshCanvas.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miRefreshCanvas.SpacingBetween = 1;
            this.miRefreshCanvas.SpacingRight = 1;
            this.miRefreshCanvas.TabIndex = 1;
            this.miRefreshCanvas.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miRefreshCanvas, "");
            // 
            // miRotateCanvas
            // 
            this.miRotateCanvas.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miRotateCanvas.Image = null;
            this.miRotateCanvas.ItemsWidth = 200;
            this.miRotateCanvas.Location = new Point(0, 0);
            this.miRotateCanvas.Name = global::n.am("bQBpAFIAbwB0AGEAdABlAEMAYQBuAHYAYQBzAA==");
            this.miRotateCanvas.ShortcutKeyDisplayString = global::n.am("QwB0AHIAbAArAFMAaABpAGYAdAArAFIA");
            this.miRotateCanvas.Size = new Size(70, 22);
            this.miRotateCanvas.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miRotateCanvas.SpacingBetween = 1;
            this.miRotateCanvas.SpacingRight = 1;
            this.miRotateCanvas.TabIndex = 4;
            this.miRotateCanvas.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miRotateCanvas, "");
            // 
            // miCanvasTracker
            // 
            this.miCanvasTracker.EffectsEnabled = Dranefen.GUI.ExpandedBoolean.False;
            this.miCanvasTracker.Image = null;
            this.miCanvasTracker.ItemsWidth = 200;
            this.miCanvasTracker.Location = new Point(0, 0);
            this.miCanvasTracker.Name = global::n.am("");
            this.miCanvasTracker.ShortcutKeyDisplayString = global::n.am("QwB0AHIAbAArAFQA");
            this.miCanvasTracker.Size = new Size(80, 22);
            this.miCanvasTracker.SkinPath = global::n.am("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.miCanvasTracker.SpacingBetween = 1;
            this.miCanvasTracker.SpacingRight = 1;
            this.miCanvasTracker.TabIndex = 0;
            this.miCanvasTracker.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.miCanvasTracker, "");
            // 
            // AutoDesignerPanel
            // 
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.phPanelStates);
            this.Font = new Font(global::n.am(""), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)177);
            base.Name = global::n.am("QQB1AHQAbwBEAGUAcwBpAGcAbgBlAHIAUABhAG4AZQBsAA==");
            base.Size = new Size(780, 500);
            this.toolTip.SetToolTip(this, "");
            this.HelpRequested += new HelpEventHandler(this.OnPanelHelpRequested);
            this.cmsPages.ResumeLayout(false);
            this.cmsPreview.ResumeLayout(false);
            this.phPanelStates.ResumeLayout(false);
            this.hpTemplateLoaded.ResumeLayout(false);
            this.pnlPreview.ResumeLayout(false);
            this.pnlPreview.PerformLayout();
            this.pnlStatusBar.ResumeLayout(false);
            ((ISupportInitialize)(this.menuMain)).EndInit();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.miFile.ResumeLayout(false);
            this.miFile.PerformLayout();
            this.miView.ResumeLayout(false);
            this.miView.PerformLayout();
            this.pnlUpperPanel.ResumeLayout(false);
            this.pnlUpperPanel.PerformLayout();
            this.pnlShortcuts.ResumeLayout(false);
            this.pnlActions.ResumeLayout(false);
            this.pnlActions.PerformLayout();
            this.pnlSideBar.ResumeLayout(false);
            ((ISupportInitialize)(this.tpnlControlTabs)).EndInit();
            this.tpnlControlTabs.ResumeLayout(false);
            this.tpnlControlTabs.PerformLayout();
            this.hpPages.ResumeLayout(false);
            this.pnlPages.ResumeLayout(false);
            this.pnlPageOrder.ResumeLayout(false);
            this.pnlPageOrder.PerformLayout();
            this.pnlPageButtons.ResumeLayout(false);
            this.pnlPageButtons.PerformLayout();
            this.hpLayers.ResumeLayout(false);
            this.hpLayers.PerformLayout();
            this.pnlLayers.ResumeLayout(false);
            ((ISupportInitialize)(this.tskLayerProperties)).EndInit();
            this.tskLayerProperties.ResumeLayout(false);
            this.pnlLayerButtons.ResumeLayout(false);
            this.pnlLayerButtons.PerformLayout();
            this.hpTemplateNotLoaded.ResumeLayout(false);
            this.hpTemplateNotLoaded.PerformLayout();
            ((ISupportInitialize)(this.pbxTemplateNotLoaded)).EndInit();
            this.pnlTemplates.ResumeLayout(false);
            this.phTemplatesContainer.ResumeLayout(false);
            this.hpTemplates.ResumeLayout(false);
            ((ISupportInitialize)(this.tpnlTemplateTabs)).EndInit();
            this.hpTemplateParams.ResumeLayout(false);
            this.pnlTemplateParamsButtons.ResumeLayout(false);
            this.pnlTemplateParamsButtons.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
