/*
 * Implements the template editor. A start page lists the installed plugins as one tab per type and
 * one image panel per category. Picking a plugin shows its settings editor if it has one, then
 * builds default pages and switches to the work area, which holds the page list, the rendered
 * preview of one page and a floating item-configuration panel. Rendering runs in an
 * AutoDesignerProcessor whose events come back on another thread and are marshalled to the UI.
 * Rendered layer surfaces are cached per layer and pixel factor in a LayerSurfaceCache. Saving and
 * opening go through TemplateUserState, exports render each page through a modal progress dialog,
 * and the ChangesSaved flag decides when closing, opening or starting a template must prompt
 * first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Dranefen.AutoDesigner;
using Dranefen.General;
using Dranefen.Imaging;
using Dranefen.Global;
using Dranefen.Global.Mail;
using Dranefen.GUI;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;
using Dranefen.PluginServices;
using Dranefen.PluginServices.AutoDesigner;

using PrintPreviewDialog = Dranefen.GUI.Dialogs.PrintPreviewDialog;

public sealed partial class AutoDesignerPanel : BaseApplicationPanel {


    # region Fields

    /// <summary>
    /// Cache of rendered layer surfaces keyed by layer plus pixel factor. The processor reads it
    /// through RequestLayerFromCache and fills it through TrySavingLayerToCache, and Invalidate,
    /// ResetPageSelection and CloseTemplate evict from it.
    /// </summary>
    LayerSurfaceCache busManager;

    /// <summary>
    /// Scale applied to the template surface for on-screen rendering; set per template by
    /// LoadDefaultScenePrintingMethod and part of every cache key.
    /// </summary>
    double pixelFactor = 1.0;

    /// <summary>
    /// Scale used when rendering pages for print, save, upload or mail; updated only when the
    /// options dialog in WorkWithAppConfigurator is confirmed.
    /// </summary>
    double printQuality = 1.0;

    AutoDesignerProcessor processor;

    AutoDesignerPluginBase currentPlugin;

    LayersContainer currentLayers;

    PagesContainer currentPages;

    /// <summary>
    /// Page whose layers are actually rendered: loadedPage with any CopyPage chain followed back to
    /// its source page.
    /// </summary>
    Page resultedPage;

    /// <summary>
    /// Page picked in the list, which can be a CopyPage; compared by ResetPageSelection to skip
    /// reselecting the same page.
    /// </summary>
    Page loadedPage;

    PluginParameters currentSettings;

    TemplateSettingsEditor templateSettingsEditor;

    Layer currentlyEditedLayer;

    ItemConfigurationEditor itemConfigurationEditor;

    /// <summary>
    /// One configuration editor per layer of the shown page; emptied on every page switch and on
    /// close, so editors never outlive their page.
    /// </summary>
    Dictionary<Layer, ItemConfigurationEditor> itemConfigurationEditorList = new Dictionary<Layer, ItemConfigurationEditor>();

    /// <summary>
    /// Path the template was opened from or last saved to; null means the next plain save has to
    /// ask for a file.
    /// </summary>
    String ApplicationFile;

    /// <summary>
    /// False after any edit; CheckForSaveChanges prompts only while it is false.
    /// </summary>
    bool ChangesSaved = true;

    /// <summary>
    /// Failing layer and page recorded by LayerProcessFailed so ProcessingError can name them;
    /// ProcessingStartup clears the layer for each new run.
    /// </summary>
    Layer proccessedLayer;

    Page proccessedPage;

    /// <summary>
    /// Set while MoveUp or MoveDown rewrites the list selection, so lvwPages_SelectedIndexChanged
    /// skips its command updates in the middle of a move.
    /// </summary>
    bool movingPages;

    /// <summary>
    /// Template surface size and that size multiplied by pixelFactor, both handed to the preview
    /// control.
    /// </summary>
    Size TransferOriginalSize;

    Size TransferScaledSize;

    /// <summary>
    /// Print preview dialog created on first print and reused afterwards.
    /// </summary>
    PrintPreviewDialog previewer;

    /// <summary>
    /// Passed as the validation flag of the progress dialog for each page the print preview asks
    /// for; PrintPages resets it to false and the first image request sets it to true.
    /// </summary>
    bool batchPrintCanceled;

    /// <summary>
    /// Guards LoadPluginPanels so the plugin tabs are built only once per panel.
    /// </summary>
    bool pluginsListed;

    AutoDesignerPluginBase selectedPlugin;

    PluginSettingsEditor pluginSettingsEditor;

    /// <summary>
    /// Static, so every panel instance reads the same configuration object.
    /// </summary>
    public static AutoDesignerConfiguration Options = new AutoDesignerConfiguration();

    # endregion


    # region Methods

    public AutoDesignerPanel(IApplicationHost h)
        : base(h) {
        // Must run first: every control used below is created here.
        InitializeComponent();

        // Creates the processor and wires its events before anything can ask for a render.
        InitApplicationPanel();
        // A new panel opens on the start page with the plugin list, not on the work area.
        panTablesPanel.SelectedPanel = tpgRecentlyOpened;

        // On a configuration save, any running render is aborted before the cache limit and
        // caching threshold change, then the preview options are reapplied.
        Options.ConfigurationSaved += (s, e) => {
            if (processor != null)
                processor.Abort();

            // ProcessCacheSize is in megabytes; the long literals keep the product from
            // overflowing int, e.g. 4096 MB gives 4,294,967,296 bytes, which is above
            // int.MaxValue.
            busManager.SetMaxSize(Options.ProcessCacheSize * 1024L * 1024L);
            processor.CachingThreshold = Options.CachingTimeThreshold;
            LayoutUpdate();
        };

        // Applies the current options to the preview once at startup; the event handler above
        // repeats this after later option changes.
        LayoutUpdate();

        // Same megabyte-to-byte conversion as in the configuration handler.
        busManager = new LayerSurfaceCache(Options.ProcessCacheSize * 1024L * 1024L);
        // Lets the zoom box under the preview drive the preview's zoom.
        zbRendering.ZoomableControl = layersLayout;

        // Fills the plugin tabs of the start page.
        LoadPluginPanels();
    }

    /// <summary>
    /// Pushes the three preview-related options (image tracker, layer bounds, fit on resize) into
    /// the preview control.
    /// </summary>
    void LayoutUpdate() {
        UpdateImageTracker();
        UpdateLayerOption();
        UpdateFitOnResize();
    }

    void UpdateImageTracker() {
        layersLayout.ShowImageTracker = Options.ShowImageTracker;
    }

    void UpdateFitOnResize() {
        // With the fit option on, the preview refits to the original size whenever it is resized;
        // otherwise it keeps its zoom.
        layersLayout.FitOnResize = Options.FitPreviewToWindow
                ? AdvancedPictureBox.FitTypes.FitToOriginalSize
                : AdvancedPictureBox.FitTypes.None;
    }

    void UpdateLayerOption() {
        layersLayout.SetShowLayersBounds(Options.ShowLayersBounds);
    }

    /// <summary>
    /// Rebuilds the page list from a container and shows the first page. The container must not be
    /// null because its Count is read.
    /// </summary>
    void ReloadPages(PagesContainer pages) {
        currentPages = pages;
        lvwPages.Items.Clear();

        // Brings the Pages tab forward so the new list is visible.
        tpmSidebarTabs.SelectedPanel = tpgPages;

        for (int index = 0; index < currentPages.Count; index++) {
            ListViewItem page = new PageListItem(currentPages, currentPages[index]);
            lvwPages.Items.Add(page);
        }

        // An empty container leaves no page shown; otherwise the first list item becomes the
        // loaded page.
        if (lvwPages.Items.Count > 0)
            ResetPageSelection((lvwPages.Items[0] as PageListItem).GetPage());
    }

    /// <summary>
    /// Also stores the new container in currentPages as a side effect; ReloadPages later assigns
    /// the same container again.
    /// </summary>
    PagesContainer GetDefaultPagesContainer(AutoDesignerPluginBase plugin, PluginParameters defaultTemplateParameters) {
        currentPages = new PagesContainer();
        plugin.FillDefaultPages(currentPages, defaultTemplateParameters);
        return currentPages;
    }

    /// <summary>
    /// Switches the shown page. Reselecting the already loaded page does nothing, which is why
    /// RefreshPage invalidates and reprocesses separately.
    /// </summary>
    void ResetPageSelection(Page page) {
        if (loadedPage == page)
            return;

        // Stops a render of the previous page so its result cannot land on the new one.
        processor.Abort();

        tlpItemConfigurator.Visible = false;

        // Editors are bound to layers of the previous page, so they are dropped here.
        this.itemConfigurationEditorList.Clear();

        loadedPage = page;
        // A CopyPage has no layers of its own to render, so the preview works on the page it
        // copies; e.g. a copy of a copy of page A renders A's layers.
        resultedPage = GetResultedPage(page);
        currentLayers = resultedPage.Layers;

        layersLayout.LayoutLayers(resultedPage);

        LayersUpdate();
        UpdatePageCommands();

        // Any later change to a layer's item configuration evicts that layer's cached surface, so
        // the next render redraws it instead of reusing the stale one.
        foreach (KeyValuePair<String, Layer> pair in currentLayers) {
            pair.Value.ItemConfigurationChanged +=
                    (s, e) => { busManager.Remove(s as Layer, pixelFactor); };
        }
    }

    /// <summary>
    /// Refreshes the page label, the previous and next buttons and the export commands from the
    /// current page and list state.
    /// </summary>
    void LayersUpdate() {
        if (loadedPage != null) {
            int currentIndex = currentPages.IndexOf(loadedPage);
            // Shows a 1-based position: the page at container index 2 is labelled 3.
            labPages.Text = String.Format(Language.Items["GUI_APPEditor_Pages"], currentIndex + 1, loadedPage.Title);

            // Previous is enabled only past the first page and Next only before the last, which
            // keeps the index arithmetic in the navigation handlers in range.
            btnPreviousLayer.Enabled = (currentIndex > 0);
            btnNextLayer.Enabled = (currentIndex < (currentPages.Count - 1));
        } else {
            labPages.Text = Language.Items["GUI_APPEditor_Pages0"];
            btnNextLayer.Enabled = false;
            btnPreviousLayer.Enabled = false;
            layersLayout.Image = null;
        }

        int pageCount = lvwPages.Items.Count;

        // With an empty list the preview also drops its layer layout.
        if (pageCount == 0)
            layersLayout.LayoutLayers(null);

        // Printing and saving images need at least one page.
        this.tsmiSaveImages.Enabled = this.btnPrint.Enabled = pageCount > 0;
    }

    /// <summary>
    /// Opens the configuration panel for a clicked layer; a null layer is ignored. The panel for
    /// the previous layer is closed first, which also clears its checkpoint.
    /// </summary>
    void ResetItemConfiguration(Layer layer) {
        if (layer != null) {
            ClearItemConfiguration();
            currentlyEditedLayer = layer;
            LoadItemConfigurationUI(layer);
        }
    }

    /// <summary>
    /// Puts the edited layer back to the configuration saved when its panel opened. Event calls on
    /// its editor are reset first, and the editor reloads only when the layer reports a successful
    /// restore.
    /// </summary>
    void RestoreItemConfiguration() {
        if (currentlyEditedLayer != null && currentlyEditedLayer.CheckpointSaved) {
            itemConfigurationEditorList[currentlyEditedLayer].ResetEventCalls();

            if (currentlyEditedLayer.RestoreCheckpointConfiguration())
                this.itemConfigurationEditor.LoadItem(currentlyEditedLayer);
        }
    }

    /// <summary>
    /// Shows the layer's editor in the floating panel, sizes the panel around it and places it next
    /// to the layer's bounds in the preview.
    /// </summary>
    void LoadItemConfigurationUI(Layer layer) {
        tlpItemConfiguratorContainer.Controls.Clear();

        ItemConfigurationEditor edit = GetItemConfigurationEditor(layer);

        this.itemConfigurationEditor = edit;
        tlpItemConfiguratorContainer.Controls.Add(edit);
        tlpItemConfigurator.Text = String.Format(Language.Items["GUI_APPEditor_ConfigurationTitle"],
                layer.MetaData.Category, layer.MetaData.Title);

        tlpItemConfigurator.Visible = true;
        // Panel size is the editor size plus room for borders, title and buttons; e.g. a 168x100
        // editor and 25-pixel button bar give 178 by 165.
        tlpItemConfigurator.Width = tlpItemConfiguratorContainer.Width + 10;
        tlpItemConfigurator.Height = tlpItemConfiguratorContainer.Height + pnlItemConfiguratorButtons.Height + 40;

        // Bounds come from currentlyEditedLayer, which ResetItemConfiguration has set to this same
        // layer.
        Rectangle layerRectangle = layersLayout.GetLayerBounds(currentlyEditedLayer);

        // Point is a value type, so the offsets below change this local copy and only take effect
        // when it is assigned back to the panel.
        Point layersControlPoints = layersLayout.Location;

        // Setting favorable to the right positioning of the card, relatively of the selected layer
        if (layerRectangle != Rectangle.Empty) {

            // Horizontal choice in order: right of the layer if it fits, else ending at the
            // layer's left edge, else centred over the layer. E.g. preview width 750, panel width
            // 178, layer Left 400 and Right 600: 778 exceeds 750, and 400 minus 178 is 222, so X
            // is offset by 222.
            if ((tlpItemConfigurator.Width + layerRectangle.Right) <= layersLayout.Width) {
                layersControlPoints.X += layerRectangle.Right;

            } else if ((layerRectangle.Left - tlpItemConfigurator.Width) >= 0) {
                layersControlPoints.X += layerRectangle.Left - tlpItemConfigurator.Width;

            } else {
                layersControlPoints.X += layerRectangle.Left + ((layerRectangle.Width - tlpItemConfigurator.Width) / 2);
            }

            // Vertical choice in order: top-aligned with the layer if the panel fits below that
            // line, else ending at the layer's top, else centred on the layer.
            if ((tlpItemConfigurator.Height + layerRectangle.Top) <= layersLayout.Height) {
                layersControlPoints.Y += layerRectangle.Top;

            } else if ((layerRectangle.Top - tlpItemConfigurator.Height) >= 0) {
                layersControlPoints.Y += layerRectangle.Top - tlpItemConfigurator.Height;

            } else {
                layersControlPoints.Y += layerRectangle.Top + ((layerRectangle.Height - tlpItemConfigurator.Height) / 2);
            }

        }

        tlpItemConfigurator.Location = layersControlPoints;

        // Saves the layer's current configuration as the checkpoint that the Reset button
        // restores.
        layer.SetCheckpointConfiguration();
    }

    /// <summary>
    /// Loads a plugin with its settings editor, parameters and pages into the work area. It closes
    /// the current template without prompting, so callers must have asked about unsaved changes
    /// already.
    /// </summary>
    void ReloadTemplateSetting(AutoDesignerPluginBase pluginInformation, TemplateSettingsEditor editor, PluginParameters defaultParameters, PagesContainer defaultPages, bool spawnPageReloader) {
        CloseTemplate(true);

        this.templateSettingsEditor = editor;
        currentSettings = defaultParameters;
        currentPlugin = pluginInformation;

        this.pnlApplicationPanelName.Text = pluginInformation.Title;
        // Picks the preview scale from the plugin's surface size before any page is laid out.
        this.pixelFactor = LoadDefaultScenePrintingMethod(pluginInformation.TemplateGlobalParameters.SurfaceSize);

        TransferOriginalSize = currentPlugin.TemplateGlobalParameters.SurfaceSize;
        // Scaled size truncates toward zero; e.g. a 3000x2000 surface at factor 0.5 gives
        // 1500x1000.
        TransferScaledSize = new Size((int)(TransferOriginalSize.Width * pixelFactor), (int)(TransferOriginalSize.Height * pixelFactor));

        layersLayout.SetOriginalSize(TransferOriginalSize);
        layersLayout.SetScaledSize(TransferScaledSize);
        // CloseTemplate has cleared loadedPage just above, so the first page is always laid out
        // here.
        ReloadPages(defaultPages);

        this.templateExplorerPanel.Controls.Clear();

        // Without a settings editor the Settings tab is hidden.
        if (editor != null) {

            this.templateExplorerPanel.TabVisible = true;

            editor.Dock = DockStyle.Top;
            // A settings change keeps the editor's parameters, marks the template unsaved, evicts
            // cached layers of every page that asks to be invalidated on configuration changes,
            // and re-renders the shown page.
            editor.SettingChanged += (s, e) => {
                currentSettings = this.templateSettingsEditor.Parameters;
                ChangesSaved = false;

                foreach (Page page in currentPages) {
                    if (page.InvalidateOnConfigurationChange)
                        Invalidate(page);
                }

                this.ProcessPage();
            };

            this.templateExplorerPanel.Controls.Add(editor);

        } else {
            this.templateExplorerPanel.TabVisible = false;

        }

        // Loading itself is not an edit; SelectTemplate sets the flag back to false afterwards
        // because a new template has never been saved.
        ChangesSaved = true;

        // OpenTemplateFile passes false and renders on its own after it has stored the file path.
        if (spawnPageReloader) {
            ProcessPage();
        }

    }

    /// <summary>
    /// Returns the layer's cached editor, or creates, wires and caches one.
    /// </summary>
    ItemConfigurationEditor GetItemConfigurationEditor(Layer layer) {
        ItemConfigurationEditor editor = null;

        if (itemConfigurationEditorList.ContainsKey(layer)) {
            editor = itemConfigurationEditorList[layer];
        } else {
            editor = layer.Item.CreateConfigurationEditor();
            editor.SettingChanged += new EventHandler(ItemConfigurationEditor_SettingChanged);

            // A layer with no configuration gets the editor's default one before the editor loads
            // it.
            if (layer.Configuration == null)
                layer.Configuration = editor.GenerateItem();

            // Loading happens with events suspended so filling the editor does not count as a user
            // change and does not start a render.
            editor.SuspendEvents();
            editor.LoadItem(layer);
            editor.ResumeEvents();

            itemConfigurationEditorList.Add(layer, editor);
        }

        return editor;
    }

    /// <summary>
    /// Starts an asynchronous render of the shown page with the current settings and scale; does
    /// nothing when no page is shown. The results arrive through the processor events wired in
    /// InitApplicationPanel.
    /// </summary>
    void ProcessPage() {
        if (resultedPage != null) {
            processor.ProcessPage(currentPlugin, resultedPage, currentSettings, pixelFactor);
        }
    }

    void InitApplicationPanel() {

        processor = new AutoDesignerProcessor();
        processor.CachingThreshold = Options.CachingTimeThreshold;

        processor.ProcessStarted += new EventHandler(ProcessingStartup);
        processor.ProcessFinished += new EventHandler<AutoDesignerProcessEventArgs>(ProcessingWorkDone);
        processor.ProcessFailed += new EventHandler<AutoDesignerProcessFailedEventArgs>(ProcessingError);
        processor.ProcessAborted += new EventHandler(ProcessingAbort);
        processor.LayerProcessFinished += new EventHandler<LayerProcessEventArgs>(LayerProcessingWorkDone);
        // Records which page and layer failed so the later ProcessFailed handler can report them.
        processor.LayerProcessFailed += (sender, e) => {
            this.proccessedPage = e.Page; this.proccessedLayer = e.Layer;
        };

        // Lets the processor reuse a cached surface for a layer at the current scale; when the
        // cache has none, CachedResult stays unset.
        processor.RequestLayerFromCache +=
                    (sender, e) => {
                        if (busManager.Contains(e.Layer, pixelFactor)) {
                            e.CachedResult = busManager.Get(e.Layer, pixelFactor);
                        }
                    };

        processor.TrySavingLayerToCache += new EventHandler<SaveLayerCacheEventArgs>(SaveLayerToCache);
    }

    /// <summary>
    /// Closes the configuration panel. Its checkpoint is dropped and the template is marked unsaved
    /// whenever a layer was being edited, even if nothing was changed.
    /// </summary>
    void ClearItemConfiguration() {
        if (currentlyEditedLayer != null) {
            currentlyEditedLayer.ClearCheckpointConfiguration();
            tlpItemConfigurator.Visible = false;
            ChangesSaved = false;
        }
    }

    /// <summary>
    /// Only returns to the start page; the loaded template stays until a plugin is picked, when
    /// ReloadTemplateSetting closes it.
    /// </summary>
    void NewTemplate() {
        if (CheckForSaveChanges())
            panTablesPanel.SelectedPanel = tpgRecentlyOpened;
    }

    public bool TryCloseTemplate() {
        return CloseTemplate(false);
    }

    /// <summary>
    /// Returns false only when the user declines the save prompt; force skips the prompt entirely.
    /// </summary>
    bool CloseTemplate(bool force) {
        if (!force && !CheckForSaveChanges())
            return false;

        ChangesSaved = true;
        ApplicationFile = null;
        panTablesPanel.SelectedPanel = tpgRecentlyOpened;

        // The render is stopped before the page and layer references it works on are dropped.
        if (processor != null)
            processor.Abort();

        tlpItemConfigurator.Visible = false;
        itemConfigurationEditor = null;
        currentlyEditedLayer = null;
        currentPlugin = null;
        resultedPage = null;
        loadedPage = null;
        currentPages = null;
        currentLayers = null;

        layersLayout.LayoutLayers(null);

        if (layersLayout.Image != null) {
            // Disposal is done under the preview's image lock, so it cannot overlap other code
            // holding that lock.
            lock (layersLayout.ImageLockObject) {
                layersLayout.Image.Dispose();
            }
            layersLayout.Image = null;
        }

        templateSettingsEditor = null;
        currentSettings = null;

        if (this.itemConfigurationEditor != null)
            this.itemConfigurationEditor.Dispose();

        if (itemConfigurationEditorList != null)
            itemConfigurationEditorList.Clear();

        // Cached surfaces belong to the closed template's layers.
        busManager.Clear();

        return true;
    }

    /// <summary>
    /// Opens a saved template: restores its state, finds the plugin by GUID, fills a settings
    /// editor, loads everything and renders the first page. A missing path or file returns
    /// silently.
    /// </summary>
    public void OpenTemplateFile(String applicationPath) {

        try {

            if (String.IsNullOrEmpty(applicationPath) || !File.Exists(applicationPath))
                return;

            this.Cursor = Cursors.WaitCursor;

            TemplateUserState state = TemplateUserState.Load(applicationPath);

            // An unknown GUID or a controller of another type ends up in the catch block below.
            AutoDesignerPluginController controller = PluginsManager.AutoDesignerPlugins[state.PluginGuid] as AutoDesignerPluginController;
            TemplateSettingsEditor settingsEditor = controller.Instance.CreateSettingsDialog() as TemplateSettingsEditor;

            if (settingsEditor != null) {
                // Settings are loaded with events suspended so loading does not mark the template
                // changed or start a render.
                settingsEditor.SuspendEvents();
                settingsEditor.LoadSettings(state.PluginParams);
                settingsEditor.ResumeEvents();
            }

            ReloadTemplateSetting(controller.Instance, settingsEditor, state.PluginParams, state.Pages, false);
            // Set after ReloadTemplateSetting, because the CloseTemplate it calls clears this
            // path.
            ApplicationFile = applicationPath;

            ProcessPage();

            panTablesPanel.SelectedPanel = tpgWorkArea;

        } catch (Exception e) {
            // Any failure reports the innermost exception's message and leaves no half-loaded
            // template behind.
            MsgBox.Show(String.Format(Language.Items["GUI_APPEditor_OpenTemplateError"], DescribeException(e)),
                  Language.Items["GUI_APPEditor_Error"], MessageBoxButtons.OK,
                  MessageBoxIcon.Error, this);
            CloseTemplate(true);
        } finally {
            this.Cursor = Cursors.Default;
        }

    }

    /// <summary>
    /// Follows InnerException to the deepest exception; e.g. a wrapper around an IOException yields
    /// the IOException's message.
    /// </summary>
    String DescribeException(Exception e) {
        if (e.InnerException != null)
            return DescribeException(e.InnerException);

        return e.Message;
    }

    /// <summary>
    /// Asks about unsaved changes first; cancelling either that prompt or the file dialog leaves
    /// the current template open.
    /// </summary>
    public void ShowOpenDialog() {
        if (!CheckForSaveChanges())
            return;

        OpenFileDialog dialog = new OpenFileDialog();
        dialog.Filter = Language.Items["GUI_APPEditor_OpenTemplateFilter"];

        DialogResult result = dialog.ShowDialog();

        if (result == DialogResult.OK)
            OpenTemplateFile(dialog.FileName);
    }

    /// <summary>
    /// True only when the user confirmed a file and writing it succeeded.
    /// </summary>
    bool SaveAppAs() {

        SaveFileDialog saveFile = new SaveFileDialog();
        saveFile.FileName = GenerateDefaultAppFilename(saveFile.InitialDirectory);
        saveFile.Filter = Language.Items["GUI_APPEditor_OpenTemplateFilter"];

        DialogResult result = saveFile.ShowDialog();

        return (result == DialogResult.OK && PerformSaving(saveFile.FileName));
    }

    /// <summary>
    /// Writes the plugin GUID, settings and pages to the path. On success the path is remembered
    /// and the template counts as saved; on failure the error is shown and false returned.
    /// </summary>
    bool PerformSaving(String applicationPath) {

        try {

            this.Cursor = Cursors.WaitCursor;

            // The GUID is found by matching the loaded plugin instance against the registered
            // controllers; First throws when none matches, which the catch turns into an error
            // message.
            TemplateUserState state = new TemplateUserState(PluginsManager.AutoDesignerPlugins.OfType<AutoDesignerPluginController>().First(c => c.Instance == currentPlugin).PluginGuid, currentSettings, currentPages);

            state.Save(applicationPath);
            ApplicationFile = applicationPath;
            ChangesSaved = true;

            return true;
        } catch (Exception e) {

            MsgBox.Show(String.Format(Language.Items["GUI_APPEditor_SaveTemplateError"], e.Message),
                    Language.Items["GUI_APPEditor_Error"], MessageBoxButtons.OK,
                    MessageBoxIcon.Error, this);
            return false;

        } finally {
            this.Cursor = Cursors.Default;
        }

    }

    /// <summary>
    /// Returns the first name not already on disk: the plain localized name, then the same name
    /// with 1, 2 and so on appended. E.g. when the plain name and the one with 1 both exist, the
    /// one with 2 is returned.
    /// </summary>
    String GenerateDefaultAppFilename(String path) {

        String newFile = Path.Combine(path, String.Format(@"{0}.{1}", Language.Items["GUI_APPEditor_NewTemplateFilename"],
                Language.Items["GUI_APPEditor_TemplateExtension"]));

        if (!File.Exists(newFile))
            return newFile;

        bool unique = false;
        int index = 1;

        do {
            newFile = Path.Combine(path, String.Format(@"{0}{1}.{2}", Language.Items["GUI_APPEditor_NewTemplateFilename"],
                    index, Language.Items["GUI_APPEditor_TemplateExtension"]));

            if (!File.Exists(newFile))
                unique = true;

            index++;

        } while (!unique);

        return newFile;
    }

    /// <summary>
    /// Saves to the known file, or asks for one when the template has never been saved.
    /// </summary>
    bool SaveApp() {

        if (String.IsNullOrEmpty(ApplicationFile))
            return SaveAppAs();

        return PerformSaving(ApplicationFile);

    }

    /// <summary>
    /// True means the caller may go on. Yes saves and goes on only if saving worked, No goes on
    /// without saving, and any other answer stops the caller.
    /// </summary>
    bool CheckForSaveChanges() {

        if (ChangesSaved)
            return true;

        // Brings the editor panel forward so the prompt appears over the template it refers to.
        if (Host != null)
            Host.SwitchPanel(ApplicationPanels.Editor);

        DialogResultType result = MsgBox.Show(Language.Items["GUI_APPEditor_SaveChangesTemplateMessage"],
                                                Language.Items["GUI_APPEditor_Template_Common"],
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, this);

        switch (result) {

            case DialogResultType.Yes:
                return SaveApp();
            case DialogResultType.No:
                return true;
            default:
                return false;
        }

    }

    /// <summary>
    /// Prints all, selected or the current page through the print preview, which asks for each
    /// page's image as it needs it.
    /// </summary>
    void PrintPages(PageScope requestTypes) {

        // Choosing selected pages with nothing selected shows a notice and prints nothing.
        if (requestTypes == PageScope.SelectedPages && this.lvwPages.SelectedItems.Count == 0) {
            MsgBox.Show(Language.Items["GUI_APPEditor_BatchPrintDialog_NoImagesSelectedForPrinting"], Language.Items["GUI_APPEditor_IDS_INFORMATION"],
            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
            return;
        }

        this.batchPrintCanceled = false;

        PagesContainer batchImage = FetchPagesContainerOfPages(requestTypes);

        // The preview takes plain objects as keys; each Page is handed back in the image request.
        List<Object> images = new List<object>(batchImage.Count);
        foreach (Page page in batchImage) {
            images.Add(page);
        }

        ShowPreviewDialog(images, new PrintPreviewDialog.ImageRequestHandler(BatchPrintPreviewDialog_ImageRequest), currentPlugin.Title, this);
    }

    /// <summary>
    /// Returns without showing anything when no printer is available. Orientation and paper size
    /// come from the plugin's print settings each time the shared previewer is shown.
    /// </summary>
    private void ShowPreviewDialog(List<Object> images, PrintPreviewDialog.ImageRequestHandler imageRequestHandler, String documentName, IWin32Window owner) {

        if (!MainApplication.CheckAvailablePrinters(owner as Control))
            return;

        if (previewer == null) {
            previewer = new PrintPreviewDialog();
        }

        previewer.PageSettings.Landscape = this.currentPlugin.TemplateGlobalParameters.PrintSetting.Landscape;
        previewer.PageSettings.PaperSize = this.currentPlugin.TemplateGlobalParameters.PrintSetting.PaperSize;

        previewer.SetImage(images, imageRequestHandler);
        previewer.ApplySettings(true);
        previewer.DocumentName = documentName;
        previewer.ShowDialog(owner);
    }

    /// <summary>
    /// Renders one page for the print preview. The request is re-run on the UI thread with Invoke,
    /// which waits, so e.Image is filled before the preview continues.
    /// </summary>
    void BatchPrintPreviewDialog_ImageRequest(object sender, PrintPreviewDialog.ImageRequestEventArgs e) {

        if (this.InvokeRequired) {
            PrintPreviewDialog.ImageRequestHandler handler = new PrintPreviewDialog.ImageRequestHandler(BatchPrintPreviewDialog_ImageRequest);
            this.Invoke(handler, new object[] { sender, e });
            return;
        }

        // A copy prints its source page's rendering.
        Page selectedPage = GetResultedPage(e.ImageKey as Page);

        DialogResult result;
        Dictionary<Page, Bitmap> resultImage = ActualLoadPage(selectedPage, printQuality, this.batchPrintCanceled, out result);

        // A cancelled or failed render leaves e.Image unset.
        if (result != DialogResult.OK) {
            return;
        }

        if (resultImage != null && resultImage.ContainsKey(selectedPage)) {
            e.Image = resultImage[selectedPage];
        }

        // The preview owns the bitmap and disposes it when done.
        e.DisposeOnFinish = true;
        this.batchPrintCanceled = true;
    }

    /// <summary>
    /// Disposes every bitmap in a render result; a null dictionary or null entries are skipped.
    /// </summary>
    void DisposeLoadedPages(Dictionary<Page, Bitmap> pages) {
        if (pages != null) {
            foreach (KeyValuePair<Page, Bitmap> resutPages in pages) {
                if (resutPages.Value != null)
                    resutPages.Value.Dispose();
            }
        }
    }

    /// <summary>
    /// Exports pages as image files. The current page is rendered first as the preview for the save
    /// dialog, then each page of the chosen scope is rendered at printQuality and written to a
    /// chosen folder.
    /// </summary>
    void SavePages() {

        Page temp = resultedPage;

        // The dialog preview uses the smaller of the two scales; e.g. printQuality 1.0 and
        // pixelFactor 0.4 render it at 0.4.
        double pannedRenderingPixelFactor = Math.Min(printQuality, pixelFactor);

        DialogResult result;

        Dictionary<Page, Bitmap> resultPages = this.ActualLoadPage(temp, pannedRenderingPixelFactor, false, out result);

        if (result != DialogResult.OK || (resultPages == null || resultPages.Count == 0))
            return;

        Bitmap[] images = this.GetResultedBitmaps(resultPages);

        if (images.Length == 0) {
            return;
        }

        SaveImageDialog dialog = new SaveImageDialog(images, ImageFormat.Jpeg, false);
        PrintScaleControl appImageConfigurer = new PrintScaleControl(currentPlugin.TemplateGlobalParameters, (this.lvwPages.Items.Count > 1 && this.lvwPages.SelectedItems.Count > 0), (this.lvwPages.Items.Count > 1), DisplayOptions.Save);

        dialog.SetExtendedConfiguration(appImageConfigurer);
        DialogResult saveResult = dialog.ShowDialog(this);

        // The scope button pressed in the dialog is checked whether or not the dialog was
        // confirmed.
        if (appImageConfigurer.GetPushedButton() == PageScope.SelectedPages && this.lvwPages.SelectedItems.Count == 0) {
            MsgBox.Show(Language.Items["GUI_APPEditor_BatchSaveDialog_NoImagesSelectedForPrinting"], Language.Items["GUI_APPEditor_IDS_INFORMATION"],
            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
            return;
        }

        images[0].Dispose();

        PagesContainer container = FetchPagesContainerOfPages(appImageConfigurer.GetPushedButton());

        if (saveResult == DialogResult.OK) {

            FolderBrowserDialog dialog1 = new FolderBrowserDialog();
            DialogResult result1 = dialog1.ShowDialog(this);

            if (result1 == DialogResult.OK) {
                try {

                    foreach (Page pageToSave in container) {
                        Page selectedPage = GetResultedPage(pageToSave);
                        DialogResult finalResult;

                        // The render result is keyed by the resolved source page, which is why the
                        // lookup below uses selectedPage rather than pageToSave.
                        Dictionary<Page, Bitmap> imageResult = ActualLoadPage(pageToSave, printQuality, true, out finalResult);

                        // A cancelled or failed render ends the batch; files already written stay.
                        if (finalResult != DialogResult.OK) {
                            break;
                        }

                        // File name is the 1-based page position, an underscore and the cleaned
                        // title; e.g. the first page titled Cover: A becomes 1_Cover A with the
                        // chosen format's extension.
                        String outputFilename = Path.Combine(dialog1.SelectedPath, String.Format(@"{0}_{1}.{2}", (currentPages.IndexOf(pageToSave) + 1),
                    RemoveInvalidFileNameChars(pageToSave.Title), ImagingHelpers.GetImageFormatExtension(dialog.TargetFormat)));

                        ImageEditor editor = new ImageEditor(imageResult[selectedPage]);
                        editor.SaveImage(outputFilename, dialog.TargetFormat, dialog.Parameters);

                        imageResult[selectedPage].Dispose();
                    }

                } catch (Exception x) {
                    MsgBox.Show(String.Format(Language.Items["GUI_APPEditor_BatchProcessError"], x.Message), Language.Items["GUI_APPEditor_ErrorSaving"],
                    MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                }
            }
        }

        DisposeLoadedPages(resultPages);

        dialog.Dispose();
        appImageConfigurer.Dispose();
    }

    /// <summary>
    /// Same flow as SavePages, but the files go to the temporary folder and are handed to the
    /// upload routine.
    /// </summary>
    void SharePages() {

        Page selectedPage = resultedPage;

        double pannedRenderingPixelFactor = Math.Min(printQuality, pixelFactor);

        DialogResult result;

        Dictionary<Page, Bitmap> resultPages = this.ActualLoadPage(selectedPage, pannedRenderingPixelFactor, false, out result);

        if (result != DialogResult.OK || (resultPages == null || resultPages.Count == 0))
            return;

        Bitmap[] images = this.GetResultedBitmaps(resultPages);

        if (images.Length == 0) {
            return;
        }

        SaveImageDialog dialog = new SaveImageDialog(images, ImageFormat.Jpeg, false);
        PrintScaleControl appImageConfigurer = new PrintScaleControl(currentPlugin.TemplateGlobalParameters, (this.lvwPages.Items.Count > 1 && this.lvwPages.SelectedItems.Count > 0), (this.lvwPages.Items.Count > 1), DisplayOptions.Send);

        dialog.SetExtendedConfiguration(appImageConfigurer);
        DialogResult saveResult = dialog.ShowDialog(this);

        if (appImageConfigurer.GetPushedButton() == PageScope.SelectedPages && this.lvwPages.SelectedItems.Count == 0) {
            MsgBox.Show(Language.Items["GUI_APPEditor_BatchSaveDialog_NoImagesSelectedForSending"], Language.Items["GUI_APPEditor_IDS_INFORMATION"],
            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
            return;
        }

        images[0].Dispose();

        String tempFolder = System.IO.Path.GetTempPath();

        if (saveResult == DialogResult.OK) {

            PagesContainer container = FetchPagesContainerOfPages(appImageConfigurer.GetPushedButton());

            // Sized for the whole scope; entries stay null when the loop breaks early, and the
            // cleanup skips those.
            FileItem[] imagesToSend = new FileItem[container.Count];
            int counter = 0;

            try {

                foreach (Page pageToSave in container) {
                    Page lookingPage = GetResultedPage(pageToSave);
                    DialogResult finalResult;

                    Dictionary<Page, Bitmap> imageResult = ActualLoadPage(pageToSave, printQuality, true, out finalResult);
                    if (finalResult != DialogResult.OK) {
                        break;
                    }

                    // The name without extension is also passed as the display name of the
                    // uploaded file.
                    String sendingName = String.Format(@"{0}_{1}", (currentPages.IndexOf(pageToSave) + 1), RemoveInvalidFileNameChars(pageToSave.Title));
                    String outputFilename = Path.Combine(tempFolder, String.Format(@"{0}.{1}", sendingName, ImagingHelpers.GetImageFormatExtension(dialog.TargetFormat)));

                    ImageEditor editor = new ImageEditor(imageResult[lookingPage]);

                    editor.SaveImage(outputFilename, dialog.TargetFormat, dialog.Parameters);

                    imageResult[lookingPage].Dispose();
                    imagesToSend[counter++] = new FileItem(outputFilename, sendingName, String.Empty);
                }

                PhotoBrowserPanel.TryUploadPhotos(imagesToSend, this);

            } catch (Exception x) {
                MsgBox.Show(String.Format(Language.Items["GUI_APPEditor_BatchProcessMailError"], x.Message), Language.Items["GUI_APPEditor_ErrorSending"],
                MessageBoxButtons.OK, MessageBoxIcon.Error, this);
            } finally {
                // Temporary files are deleted whether the upload succeeded, failed or was never
                // reached.
                if (imagesToSend != null) {
                    for (int index = 0; index < imagesToSend.Length; index++) {
                        if (imagesToSend[index] != null && File.Exists(imagesToSend[index].GetFilePath())) {
                            File.Delete(imagesToSend[index].GetFilePath());
                        }
                    }
                }
            }

        }

        DisposeLoadedPages(resultPages);

        dialog.Dispose();
        appImageConfigurer.Dispose();
    }

    /// <summary>
    /// Same flow as SharePages, but the temporary files are handed to the mail routine. Here the
    /// preview bitmap is disposed right after the dialog, before the scope check.
    /// </summary>
    void MailPages() {

        Page temp = resultedPage;

        double pannedRenderingPixelFactor = Math.Min(printQuality, pixelFactor);

        DialogResult result;

        Dictionary<Page, Bitmap> resultPages = this.ActualLoadPage(temp, pannedRenderingPixelFactor, false, out result);

        if (result != DialogResult.OK || (resultPages == null || resultPages.Count == 0))
            return;

        Bitmap[] images = this.GetResultedBitmaps(resultPages);

        if (images.Length == 0) {
            return;
        }

        SaveImageDialog dialog = new SaveImageDialog(images, ImageFormat.Jpeg, false);
        PrintScaleControl appImageConfigurer = new PrintScaleControl(currentPlugin.TemplateGlobalParameters, (this.lvwPages.Items.Count > 1 && this.lvwPages.SelectedItems.Count > 0), (this.lvwPages.Items.Count > 1), DisplayOptions.Send);

        dialog.SetExtendedConfiguration(appImageConfigurer);
        DialogResult saveResult = dialog.ShowDialog(this);
        images[0].Dispose();

        if (appImageConfigurer.GetPushedButton() == PageScope.SelectedPages && this.lvwPages.SelectedItems.Count == 0) {
            MsgBox.Show(Language.Items["GUI_APPEditor_BatchSaveDialog_NoImagesSelectedForSending"], Language.Items["GUI_APPEditor_IDS_INFORMATION"],
            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
            return;
        }

        String tempFolder = System.IO.Path.GetTempPath();

        if (saveResult == DialogResult.OK) {

            PagesContainer container = FetchPagesContainerOfPages(appImageConfigurer.GetPushedButton());

            String[] imagesToSend = new String[container.Count];
            int counter = 0;

            try {

                foreach (Page pageToSave in container) {
                    Page lookingPage = GetResultedPage(pageToSave);
                    DialogResult finalResult;

                    Dictionary<Page, Bitmap> imageResult = ActualLoadPage(pageToSave, printQuality, true, out finalResult);
                    if (finalResult != DialogResult.OK) {
                        break;
                    }

                    String sendingName = String.Format(@"{0}_{1}", (currentPages.IndexOf(pageToSave) + 1), RemoveInvalidFileNameChars(pageToSave.Title));
                    String outputFilename = Path.Combine(tempFolder, String.Format(@"{0}.{1}", sendingName, ImagingHelpers.GetImageFormatExtension(dialog.TargetFormat)));

                    ImageEditor editor = new ImageEditor(imageResult[lookingPage]);

                    editor.SaveImage(outputFilename, dialog.TargetFormat, dialog.Parameters);

                    imageResult[lookingPage].Dispose();
                    imagesToSend[counter++] = outputFilename;
                }

                ImageMailer.SendImages(imagesToSend, this);

            } catch (Exception x) {
                MsgBox.Show(String.Format(Language.Items["GUI_APPEditor_BatchProcessMailError"], x.Message), Language.Items["GUI_APPEditor_ErrorSending"],
                MessageBoxButtons.OK, MessageBoxIcon.Error, this);
            } finally {
                // Paths of files already written are deleted afterwards; null entries from an
                // early break are skipped.
                if (imagesToSend != null) {
                    for (int index = 0; index < imagesToSend.Length; index++) {
                        if (imagesToSend[index] != null)
                            File.Delete(imagesToSend[index]);
                    }
                }
            }

        }

        DisposeLoadedPages(resultPages);

        dialog.Dispose();
        appImageConfigurer.Dispose();
    }

    /// <summary>
    /// Maps a scope to pages. AllPages returns the live container itself, not a copy; SelectedPages
    /// collects the selected items in list order; CurrentPage holds the shown source page. Any
    /// other value returns null.
    /// </summary>
    PagesContainer FetchPagesContainerOfPages(PageScope requestType) {
        PagesContainer container = null;
        switch (requestType) {
            case PageScope.AllPages:
                container = currentPages;
                break;

            case PageScope.SelectedPages:
                container = new PagesContainer();
                foreach (PageListItem page in lvwPages.SelectedItems) {
                    container.AddPage(page.GetPage());
                }
                break;

            case PageScope.CurrentPage:
                container = new PagesContainer();
                container.AddPage(resultedPage);
                break;

        }
        return container;
    }

    /// <summary>
    /// Strips every character the file system rejects in file names; e.g. a title Cover: A becomes
    /// Cover A.
    /// </summary>
    string RemoveInvalidFileNameChars(string target) {
        string result = target;
        foreach (char forbidden in Path.GetInvalidFileNameChars()) {
            result = result.Replace(forbidden.ToString(), String.Empty);
        }
        return result;
    }

    /// <summary>
    /// Takes the bitmaps out of a render result, looking each key up through GetResultedPage; the
    /// order follows the dictionary's enumeration.
    /// </summary>
    Bitmap[] GetResultedBitmaps(Dictionary<Page, Bitmap> results) {
        Bitmap[] images = new Bitmap[results.Count];

        int index = 0;

        foreach (KeyValuePair<Page, Bitmap> q in results) {
            images[index++] = results[GetResultedPage(q.Key)];
        }

        return images;
    }

    /// <summary>
    /// Renders one page, resolved to its source, in a modal progress dialog that shares the layer
    /// cache. result carries the dialog's outcome, and the rendered pages are returned even when it
    /// is not OK, so callers check result first.
    /// </summary>
    Dictionary<Page, Bitmap> ActualLoadPage(Page page, double pannedRenderingPixelFactor, bool valitad, out DialogResult result) {
        PagesContainer actualPages = new PagesContainer();
        actualPages.AddPage(GetResultedPage(page));

        AutoDesignerProgressDialog m = new AutoDesignerProgressDialog(currentPlugin, actualPages, currentSettings, pannedRenderingPixelFactor, busManager, valitad);
        result = m.ShowDialog(this);

        return m.GetRenderedPages();
    }

    /// <summary>
    /// Inserts the number of pages chosen in the insert dialog, as new pages of a plugin type or as
    /// copies of an existing page, above or below an anchor in both the list and the container.
    /// </summary>
    void AddPages() {

        PageInsertDialog dialog = new PageInsertDialog(currentPlugin.PageTypes, currentPages);

        DialogResult result = dialog.ShowDialog(this);

        if (result == DialogResult.OK) {
            for (int index = 0; index < dialog.GetAddCount(); index++) {
                Page newPage = null;
                if (dialog.GetSourceKind() == PageInsertDialog.PageSourceKind.Customizable) {
                    newPage = currentPlugin.GenerateCustomPage(dialog.GetSelectedPageType());
                } else {
                    newPage = new CopyPage(dialog.GetSelectedPage());

                    // With the first copy, the page column is widened and a third untitled column
                    // added; width -2 makes WinForms size that column automatically.
                    if (this.lvwPages.Columns.Count == 2) {
                        this.lvwPages.Columns[1].Width = 220;
                        ColumnHeader columnHeader = new ColumnHeader();
                        columnHeader.Text = "";

                        this.lvwPages.Columns.Add(columnHeader);
                        columnHeader.Width = -2;

                    }
                }

                // Anchor is the first selected row, else the last row, else 0 on an empty list.
                // E.g. five rows and none selected gives 4: Below inserts at 5, Above at 4.
                int currentIndex = (((lvwPages.Items.Count > 0)) ?
                        ((lvwPages.SelectedIndices.Count > 0) ? lvwPages.SelectedIndices[0] : lvwPages.Items.Count - 1) : 0);

                ListViewItem newListedPage = new PageListItem(currentPages, newPage);

                if (dialog.GetInsertPosition() == PageInsertDialog.InsertPosition.Below) {
                    // Math.Min keeps the index within the list. The anchor is not moved inside the
                    // loop, so with a selected row several pages inserted Below each land right
                    // after it and push the earlier ones down.
                    lvwPages.Items.Insert(Math.Min(currentIndex + 1, lvwPages.Items.Count), newListedPage);
                    currentPages.InsertPageAfter(newPage, currentIndex);
                } else {
                    lvwPages.Items.Insert(currentIndex, newListedPage);
                    currentPages.InsertPageBefore(newPage, currentIndex);
                }

            }

            LayersUpdate();
            OrderThePagesCards();
            ChangesSaved = false;

            // When the list was empty before, the first page is selected and rendered.
            if (lvwPages.Items.Count == 1)
                RefreshPage(currentPages[0]);
        }
    }

    /// <summary>
    /// Removes the selected pages after confirmation. A source page that has copies needs its own
    /// answer: Yes removes it with all copies, No keeps it and its copies, Cancel aborts the whole
    /// removal. Apply-to-all reuses the answer for later pages.
    /// </summary>
    void RemovePages() {

        DialogResultType result = MsgBox.Show(Language.Items["GUI_APPEditor_RemovePagesMessage"], Language.Items["GUI_APPEditor_RemovePagesTitle"],
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, this);

        if (result != DialogResultType.Yes)
            return;

        this.SuspendLayout();

        bool answerForAll = false;
        DialogResultType allAnswer = DialogResultType.Yes;
        List<PageListItem> pagesToRemove = new List<PageListItem>(lvwPages.SelectedItems.Count);

        foreach (PageListItem item in lvwPages.SelectedItems) {
            // Skips copies already queued along with their source, e.g. A and its copy both
            // selected, with Yes for A.
            if (pagesToRemove.Contains(item))
                continue;

            Page page = item.GetPage();
            List<PageListItem> copies = GetCopiedPagesAmount(item);

            if (copies.Count > 0) {
                DialogResultType answer;

                if (answerForAll)
                    answer = allAnswer;
                else
                    answer = MsgBox.Show(String.Format(Language.Items["GUI_APPEditor_RemovePageWithCopiesMessage"], currentPages.IndexOf(page) + 1, page.Title),
                            Language.Items["GUI_APPEditor_RemovePageWithCopiesTitle"], MessageBoxButtons.YesNoCancel, Language.Items["GUI_APPEditor_ApplyToAll"],
                            false, true, null, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, this);

                if (answer == DialogResultType.YesToAll || answer == DialogResultType.NoToAll) {
                    answerForAll = true;
                    allAnswer = answer;
                }

                switch (answer) {
                    case DialogResultType.Yes:
                    case DialogResultType.YesToAll:
                        pagesToRemove.Add(item);
                        foreach (PageListItem copy in copies) {
                            if (!pagesToRemove.Contains(copy))
                                pagesToRemove.Add(copy);
                        }
                        continue;

                    case DialogResultType.Cancel:
                    case DialogResultType.Abort:
                        pagesToRemove.Clear();
                        this.ResumeLayout(true);
                        return;

                    default:
                        // No keeps the source page. Its selected copies are still removed on their
                        // own turn, because a CopyPage reports no copies of its own.
                        continue;
                }
            }

            pagesToRemove.Add(item);
        }

        // Becomes unsaved only when at least one page is actually removed.
        ChangesSaved = ChangesSaved && pagesToRemove.Count == 0;

        foreach (PageListItem item in pagesToRemove) {
            lvwPages.Items.Remove(item);
            Page page = item.GetPage();
            currentPages.RemovePage(page);

            // A removed page that is on screen also clears the preview image.
            if (layersLayout.GetLayoutPage() == page)
                layersLayout.Image = null;
        }

        this.ResumeLayout(true);

        // If the shown page was removed, the first remaining page is shown and rendered.
        if (lvwPages.Items.Count == 0) {
            resultedPage = null;
            loadedPage = null;
        } else if (currentPages.IndexOf(loadedPage) < 0)
            RefreshPage(currentPages[0]);

        LayersUpdate();
        OrderThePagesCards();
    }

    /// <summary>
    /// Calls OrderCard on every list item; the callers run it after each change of page order or
    /// count.
    /// </summary>
    void OrderThePagesCards() {
        foreach (PageListItem item in lvwPages.Items)
            item.OrderCard();
    }

    /// <summary>
    /// Moves every selected page one place up. Rows stay where they are; page objects are swapped
    /// between rows and in the container, and the selection moves with them. Returns false as soon
    /// as a selected row is already at the top, keeping swaps made before that.
    /// </summary>
    bool MoveUp() {

        movingPages = true;

        // Selected rows are visited from the top down, so adjacent selected rows move as a block:
        // rows 2 and 3 become 1 and 2.
        for (int index = 0; index < lvwPages.SelectedItems.Count; index++) {
            int i = lvwPages.Items.IndexOf(lvwPages.SelectedItems[index]);

            if (i <= 0) {
                movingPages = false;
                return false;
            }

            Page current = (lvwPages.SelectedItems[index] as PageListItem).GetPage();
            Page next = currentPages[i - 1];
            currentPages.Swap(current, next);
            ChangesSaved = false;

            (lvwPages.Items[i - 1] as PageListItem).SetPage(current);
            (lvwPages.Items[i - 1] as PageListItem).Selected = true;

            (lvwPages.Items[i] as PageListItem).SetPage(next);
            (lvwPages.Items[i] as PageListItem).Selected = false;
        }

        movingPages = false;

        return true;
    }

    bool MoveDown() {

        movingPages = true;

        // Visited from the bottom up for the same block reason as MoveUp.
        for (int index = lvwPages.SelectedItems.Count - 1; index >= 0; index--) {
            int i = lvwPages.Items.IndexOf(lvwPages.SelectedItems[index]);

            // A selected row already at the bottom stops the move and returns false.
            if (i >= lvwPages.Items.Count - 1) {
                movingPages = false;
                return false;
            }

            Page current = (lvwPages.SelectedItems[index] as PageListItem).GetPage();
            Page next = currentPages[i + 1];
            currentPages.Swap(current, next);
            ChangesSaved = false;

            (lvwPages.Items[i + 1] as PageListItem).SetPage(current);
            (lvwPages.Items[i + 1] as PageListItem).Selected = true;

            (lvwPages.Items[i] as PageListItem).SetPage(next);
            (lvwPages.Items[i] as PageListItem).Selected = false;
        }

        movingPages = false;

        return true;
    }

    /// <summary>
    /// Repeats single moves until one fails; e.g. a selection on row 3 takes three moves, and the
    /// fourth call returns false.
    /// </summary>
    void MoveTop() {
        while (MoveUp())
            ;
    }

    void MoveBottom() {
        while (MoveDown())
            ;
    }

    /// <summary>
    /// Follows CopyOf through any chain of copies to the first page that is not a CopyPage.
    /// </summary>
    Page GetResultedPage(Page source) {
        Page resultedPage = source;

        if (resultedPage is CopyPage) {
            return GetResultedPage((source as CopyPage).CopyOf);
        }

        return resultedPage;
    }

    /// <summary>
    /// Lists rows that are direct copies of this page, i.e. whose CopyOf is this exact page. A copy
    /// itself always gets an empty list.
    /// </summary>
    List<PageListItem> GetCopiedPagesAmount(PageListItem pageItem) {
        List<PageListItem> listResult = new List<PageListItem>();

        if (pageItem.GetPage() is CopyPage) {
            return listResult;
        }

        for (int index = 0; index < lvwPages.Items.Count; index++) {

            PageListItem foundPage = lvwPages.Items[index] as PageListItem;

            if (foundPage.GetPage() is CopyPage) {

                if ((foundPage.GetPage() as CopyPage).CopyOf == pageItem.GetPage()) {
                    listResult.Add(foundPage);
                }

            }
        }

        return listResult;
    }

    /// <summary>
    /// Commands that act on a selection need one; the move commands also need at least two pages.
    /// </summary>
    void UpdatePageCommands() {
        bool hasSelection = lvwPages.SelectedIndices.Count > 0;

        tsmiRemovePages.Enabled = btnRemovePages.Enabled = hasSelection;
        tsmiDuplicatePages.Enabled = tsmiPageProperties.Enabled = tsmiRefreshPage.Enabled = hasSelection;

        bool canMove = hasSelection && lvwPages.Items.Count > 1;

        btnMoveBottom.Enabled = btnMoveDown.Enabled = btnMoveTop.Enabled = btnMoveUp.Enabled =
                tsmiMoveDown.Enabled = tsmiMoveBottom.Enabled = tsmiMoveTop.Enabled = tsmiMoveUp.Enabled = canMove;
    }

    /// <summary>
    /// Needs a selected row. A confirmed edit of the shown page refreshes its label; a modification
    /// also evicts the source page's cached layers and re-renders.
    /// </summary>
    void ShowPageProperties() {
        Page page = (lvwPages.SelectedItems[0] as PageListItem).GetPage();

        PageEditForm dialog = new PageEditForm(page);
        DialogResult result = dialog.ShowDialog(this);

        if (result == DialogResult.OK) {

            if (page == loadedPage)
                LayersUpdate();

            if (dialog.IsModified()) {
                page = GetResultedPage(page);

                ChangesSaved = false;
                Invalidate(page);

                ProcessPage();
            }

        }
    }

    /// <summary>
    /// Shows the page, evicts its cached layers and renders it again; null is ignored.
    /// </summary>
    void RefreshPage(Page page) {
        if (page != null) {
            ResetPageSelection(page);
            Invalidate(page);
            ProcessPage();
        }
    }

    /// <summary>
    /// With scaled preview on, the factor fits the surface to the primary screen's working area;
    /// otherwise rendering is at full size.
    /// </summary>
    private double LoadDefaultScenePrintingMethod(Size surfaceSize) {
        if (Options.UseScaledPreview) {
            return ImagingHelpers.CalculateScalingFactor(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size, surfaceSize, false);
        }
        return 1;
    }

    /// <summary>
    /// Forwards a drop location on a layer to the current configuration editor and stores the
    /// configuration the editor then produces. itemConfigurationEditor must be set when this runs.
    /// </summary>
    internal void HandleLayerDrop(Layer layer, LayerPreviewBox.ContextRequestEventArgs e) {
        layersLayout.SelectLayer(layer);
        this.itemConfigurationEditor.ObjectDroppedOnLayer(e.GetLocation());
        layer.Configuration = itemConfigurationEditor.GenerateItem();
        ChangesSaved = false;
    }

    /// <summary>
    /// Shows the output options dialog. On OK the chosen scale becomes printQuality for later
    /// exports and the chosen scope is returned; otherwise the scope stays AllPages and false is
    /// returned.
    /// </summary>
    bool WorkWithAppConfigurator(out PageScope printerRequestTypes, DisplayOptions displayOptions) {
        printerRequestTypes = PageScope.AllPages;

        // The selected-pages and scope choices are offered only when there is more than one page,
        // and the first also needs a selection.
        OptionsDialog configurator = new OptionsDialog(currentPlugin.TemplateGlobalParameters, lvwPages.Items.Count > 1 && lvwPages.SelectedItems.Count > 0, lvwPages.Items.Count > 1, displayOptions);

        DialogResult result = configurator.ShowDialog(this);

        if (result == DialogResult.OK) {
            printQuality = configurator.previewPanel.GetScaleRatio();
            printerRequestTypes = configurator.previewPanel.GetPushedButton();

            return true;
        }

        return false;
    }

    void Print() {
        PageScope requestTypes;

        if (WorkWithAppConfigurator(out requestTypes, DisplayOptions.Print))
            PrintPages(requestTypes);
    }

    void SaveAsImages() {
        SavePages();
    }

    void ShareAsImages() {
        SharePages();
    }

    void SendAsImages() {
        MailPages();
    }

    /// <summary>
    /// Ctrl+N and Ctrl+O work on any page of the panel; the other shortcuts only while the work
    /// area is shown.
    /// </summary>
    public override void OnKeyDownPreview(KeyEventArgs e) {
        if (e.Modifiers == Keys.Control) {
            switch (e.KeyCode) {
                case Keys.N:
                    NewTemplate();
                    break;

                case Keys.O:
                    ShowOpenDialog();
                    break;
            }
        }

        if (panTablesPanel.SelectedPanel == tpgWorkArea) {

            if (e.KeyCode == Keys.F5)
                RefreshPage(resultedPage);

            // Modifiers must equal Control exactly, so Ctrl+Shift+S reaches only the Save As check
            // below and not plain Save.
            if (e.Modifiers == Keys.Control) {
                switch (e.KeyCode) {
                    case Keys.S:
                        SaveApp();
                        break;

                    case Keys.E:
                        SaveAsImages();
                        break;

                    case Keys.U:
                        ShareAsImages();
                        break;

                    case Keys.P:
                        Print();
                        break;

                    case Keys.X:
                        CloseTemplate(false);
                        break;

                    case Keys.Add:
                    case Keys.Oemplus:
                        // Each step doubles or halves the zoom; e.g. 1 becomes 2 and then 4.
                        layersLayout.Zoom = layersLayout.Zoom * 2f;
                        break;

                    case Keys.Subtract:
                    case Keys.OemMinus:
                        layersLayout.Zoom = layersLayout.Zoom / 2f;
                        break;
                }
            }

            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.S)
                SendAsImages();

            if (e.Modifiers == (Keys.Shift | Keys.Control) && e.KeyCode == Keys.S)
                SaveAppAs();
        }

        base.OnKeyDownPreview(e);
    }

    public override void AbortAllOperations() {
        if (processor != null)
            processor.Abort();

        base.AbortAllOperations();
    }

    /// <summary>
    /// The processor raises this off the UI thread, so it is re-run there before touching controls.
    /// The message names the page and layer when a layer failure was recorded.
    /// </summary>
    void ProcessingError(object sender, AutoDesignerProcessFailedEventArgs failInformation) {

        if (this.InvokeRequired) {
            this.Invoke(new EventHandler<AutoDesignerProcessFailedEventArgs>(ProcessingError), new object[] { sender, failInformation });
            return;
        }

        Cursor = Cursors.Default;
        pbProgress.Value = 0;
        pbProgress.Visible = false;

        // The preview image is cleared on failure.
        layersLayout.Image = null;

        String message = null;

        if (this.proccessedLayer != null && this.proccessedPage != null) {
            message = String.Format(Language.Items["GUI_APPEditor_ProcessError1"],
                    currentPages.IndexOf(proccessedPage) + 1, proccessedPage.Title,
                    proccessedLayer.MetaData.Title,
                    failInformation.Exception.Message);
        } else
            message = String.Format(Language.Items["GUI_APPEditor_ProcessError2"], failInformation.Exception.Message);

        MsgBox.Show(message, Language.Items["GUI_APPEditor_ProcessError3"], MessageBoxButtons.OK,
                MessageBoxIcon.Error, this);

    }


    /// <summary>
    /// Shows the finished render of the shown page. The old image is disposed only after the
    /// preview holds the new one.
    /// </summary>
    void ProcessingWorkDone(object sender, AutoDesignerProcessEventArgs arg) {
        if (this.InvokeRequired) {
            this.Invoke(new EventHandler<AutoDesignerProcessEventArgs>(ProcessingWorkDone), new object[] { sender, arg });
            return;
        }


        Cursor = Cursors.Default;
        pbProgress.Value = 100;
        pbProgress.Visible = false;

        Image temp = layersLayout.Image;
        layersLayout.Image = arg.Result[resultedPage];
        if (temp != null)
            temp.Dispose();

        if (Options.FitPreviewToWindow)
            layersLayout.Fit(AdvancedPictureBox.FitTypes.FitToOriginalSize, false);

    }

    /// <summary>
    /// proccessedLayer is cleared so a failure message never names a layer from an earlier run.
    /// </summary>
    void ProcessingStartup(object sender, EventArgs e) {

        if (this.InvokeRequired) {
            this.Invoke(new EventHandler(ProcessingStartup), new object[] { sender, e });
            return;
        }

        proccessedLayer = null;
        Cursor = Cursors.AppStarting;
        pbProgress.Value = 0;
        pbProgress.Visible = true;
    }

    void ProcessingAbort(object sender, EventArgs e) {
        if (this.InvokeRequired) {
            this.Invoke(new EventHandler(ProcessingAbort), new object[] { sender, e });
            return;
        }

        Cursor = Cursors.Default;
        pbProgress.Value = 0;
        pbProgress.Visible = false;
    }

    void LayerProcessingWorkDone(object sender, LayerProcessEventArgs e) {
        if (this.InvokeRequired) {
            this.Invoke(new EventHandler<LayerProcessEventArgs>(LayerProcessingWorkDone), new object[] { sender, e });
            return;
        }

        // Progress as a percentage of the page's layers; e.g. index 3 of 12 layers gives 25. The
        // float casts avoid integer division, which would give 0.
        pbProgress.Value = (int)((float)e.Index / (float)currentLayers.Count * 100f);
    }


    /// <summary>
    /// Stores a finished layer surface under the current scale and tells the processor it was kept.
    /// </summary>
    void SaveLayerToCache(Object sender, SaveLayerCacheEventArgs e) {
        busManager.Add(e.Layer, pixelFactor, e.ResultSurface);
        e.Saved = true;
    }

    /// <summary>
    /// Writes the editor's new configuration to its layer, then re-renders unless the editor
    /// reports that the change does not affect rendering.
    /// </summary>
    void ItemConfigurationEditor_SettingChanged(Object sender, EventArgs e) {
        if (this.InvokeRequired) {
            this.Invoke(new EventHandler(ItemConfigurationEditor_SettingChanged), sender, e);
            return;
        }

        ItemConfigurationEditor editor = sender as ItemConfigurationEditor;
        editor.LoadedLayer.Configuration = editor.GenerateItem();

        if (!editor.IsSettingsNeutral)
            ProcessPage();
    }

    /// <summary>
    /// Method invalidates the layers' cache, to update them all in the next proccessing call.
    /// </summary>
    /// <param name="page">The page to have it's layers invalidated</param>
    void Invalidate(Page page) {
        // Eviction uses the current pixelFactor only, matching the key that lookups and saves use.
        foreach (KeyValuePair<String, Layer> pair in page.Layers) {
            busManager.Remove(pair.Value, pixelFactor);
        }
    }

    public bool HasUnsavedChanges() {
        return !ChangesSaved;
    }

    /// <summary>
    /// Builds one tab per plugin type and, inside it, one image panel per category. Empty category
    /// panels and empty tabs are disposed instead of shown.
    /// </summary>
    void LoadPluginPanels() {
        if (pluginsListed)
            return;

        this.SuspendLayout();

        tpmTemplateExplorerTabs.HostedPanels.Clear();
        pnlApplicationPanels.SelectedPanel = tpgTemplateExplorer;

        ICollection<string> types = PluginsManager.AutoDesignerPlugins.GetTypes();

        foreach (string type in types) {
            HostedPanel typePanel = new HostedPanel();

            ICollection<string> categories = PluginsManager.AutoDesignerPlugins.GetCategories(type);

            foreach (string category in categories) {
                PluginImagePanel pluginPanel = new PluginImagePanel();
                pluginPanel.Dock = DockStyle.Top;
                pluginPanel.LoadPlugins(type, category);
                pluginPanel.AddPluginSelectedHandler(new EventHandler<PluginEventArgs>(PluginInformationFilled));

                if (pluginPanel.GetImageCount() > 0) {
                    typePanel.Controls.Add(pluginPanel);
                    // With Dock Top, child index 0 is docked last, so each new panel lands below
                    // the earlier ones and categories keep their enumeration order from top to
                    // bottom.
                    typePanel.Controls.SetChildIndex(pluginPanel, 0);
                } else {
                    pluginPanel.Dispose();
                }
            }

            typePanel.Text = type;
            typePanel.AutoScroll = true;

            if (typePanel.Controls.Count > 0)
                tpmTemplateExplorerTabs.HostedPanels.Add(typePanel);
            else
                typePanel.Dispose();
        }

        pluginsListed = true;
        this.ResumeLayout(true);

        // Without any usable plugin, a notice is shown, except in the designer.
        if (!this.DesignMode && tpmTemplateExplorerTabs.HostedPanels.Count == 0) {
            MsgBox.Show(Language.Items["GUI_APPEditor_NoTemplatesInstalled"], Language.Items["GUI_APPEditor_NoTemplatesTitle"],
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
        }
    }

    /// <summary>
    /// Null when the selected plugin offered no settings editor.
    /// </summary>
    public PluginParameters GetPluginParameters() {
        if (this.pluginSettingsEditor == null) {
            return null;
        }

        return this.pluginSettingsEditor.Parameters;
    }

    # endregion

    /// <summary>
    /// A plugin with a settings editor shows it first and waits for OK; one without opens straight
    /// away with no settings.
    /// </summary>
    private void PluginInformationFilled(object sender, PluginEventArgs e) {
        this.selectedPlugin = e.GetPlugin();

        if (!TrySelectingTemplateConfig()) {
            this.SelectTemplate();
        }
    }

    /// <summary>
    /// Creates the template from the selected plugin and its default pages, renders it and shows
    /// the work area. A settings editor that is not a TemplateSettingsEditor is passed as null,
    /// which hides the Settings tab.
    /// </summary>
    private void SelectTemplate() {
        this.pnlApplicationPanels.SelectedPanel = tpgTemplateExplorer;

        ReloadTemplateSetting(this.selectedPlugin, (this.pluginSettingsEditor as TemplateSettingsEditor), GetPluginParameters(), GetDefaultPagesContainer(this.selectedPlugin, GetPluginParameters()), true);

        this.panTablesPanel.SelectedPanel = tpgWorkArea;

        // A new template has never been saved, so the flag set by ReloadTemplateSetting is
        // overridden here.
        this.ChangesSaved = false;
    }


    private bool TrySelectingTemplateConfig() {
        this.pnlTemplatesOfNonExistedTemplateExplorer.Controls.Clear();

        // A fresh settings editor is created on every plugin pick.
        this.pluginSettingsEditor = this.selectedPlugin.CreateSettingsDialog();

        if (this.pluginSettingsEditor == null) {
            return false;
        }

        this.pluginSettingsEditor.Dock = DockStyle.Fill;
        this.pnlTemplatesOfNonExistedTemplateExplorer.Controls.Add(this.pluginSettingsEditor);

        this.pnlApplicationPanels.SelectedPanel = this.tpgTemplatesOfNonExistedTemplateExplorerPanel;

        return true;
    }

    void btnSelectTemplateExplorer_Click(object sender, EventArgs e) {
        this.SelectTemplate();
    }

    /// <summary>
    /// Cancel on the settings page returns to the plugin list without creating a template.
    /// </summary>
    private void btnTemplateTemplatesOfNonExistedTemplateExplorerPanel_Click(object sender, EventArgs e) {
        this.pnlApplicationPanels.SelectedPanel = tpgTemplateExplorer;
    }

    private void lnSelectTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        MainApplication.OpenAddonsLink(this);
    }

    void tsmiSave_Click(object sender, EventArgs e) {
        SaveApp();
    }

    void tsmiSaveAs_Click(object sender, EventArgs e) {
        SaveAppAs();
    }

    void tsmiSaveImages_Click(object sender, EventArgs e) {
        SaveAsImages();
    }

    void tsmiShare_Click(object sender, EventArgs e) {
        ShareAsImages();
    }

    void tsmiMail_Click(object sender, EventArgs e) {
        SendAsImages();
    }

    void tsmiPageProperties_Click(object sender, EventArgs e) {
        ShowPageProperties();
    }

    void tsmiAddPage_Click(object sender, EventArgs e) {
        AddPages();
    }

    void tsmiDuplicatePages_Click(object sender, EventArgs e) {
        // Each selected page gets a clone inserted right after it in both list and container; e.g.
        // the page on row 2 gets its clone on row 3.
        foreach (PageListItem item in lvwPages.SelectedItems) {
            Page copy = item.GetPage().Clone();
            int index = lvwPages.Items.IndexOf(item);

            ListViewItem newListedPage = new PageListItem(currentPages, copy);
            lvwPages.Items.Insert(Math.Min(index + 1, lvwPages.Items.Count), newListedPage);
            currentPages.InsertPageAfter(copy, index);
            ChangesSaved = false;
        }

        LayersUpdate();
        OrderThePagesCards();
    }

    void tsmiRemovePages_Click(object sender, EventArgs e) {
        RemovePages();
    }

    void tsmiRefreshPage_Click(object sender, EventArgs e) {
        // The Refresh item is enabled only with a selection, so the first selected row exists.
        RefreshPage((lvwPages.SelectedItems[0] as PageListItem).GetPage());
    }

    void MoveTop_Click(object sender, EventArgs e) {
        MoveTop();
        LayersUpdate();
        OrderThePagesCards();
    }

    void MoveBottom_Click(object sender, EventArgs e) {
        MoveBottom();
        LayersUpdate();
        OrderThePagesCards();
    }

    void MoveUp_Click(object sender, EventArgs e) {
        MoveUp();
        LayersUpdate();
        OrderThePagesCards();
    }

    void MoveDown_Click(object sender, EventArgs e) {
        MoveDown();
        LayersUpdate();
        OrderThePagesCards();
    }

    void tlpItemConfigurator_Close(object sender, EventArgs e) {
        ClearItemConfiguration();
    }

    void btnCloseItemConfigurator_Click(object sender, EventArgs e) {
        ClearItemConfiguration();
    }

    void btnResetItemConfiguration_Click(object sender, EventArgs e) {
        // Resetting deselects the layer, restores the checkpoint saved when the panel opened and
        // hides the panel.
        layersLayout.SelectLayer(null);
        RestoreItemConfiguration();
        tlpItemConfigurator.Visible = false;
    }

    private void btnNextLayer_Click(object sender, EventArgs e) {
        // LayersUpdate disables Next on the last page and Previous on the first, so index plus or
        // minus one stays in range.
        int index = currentPages.IndexOf(loadedPage);
        ResetPageSelection(currentPages[index + 1]);

        ProcessPage();
    }

    private void btnPreviousLayer_Click(object sender, EventArgs e) {
        int index = currentPages.IndexOf(loadedPage);
        ResetPageSelection(currentPages[index - 1]);

        ProcessPage();
    }

    void btnNew_Click(object sender, EventArgs e) {
        NewTemplate();
    }

    void btnOpen_Click(object sender, EventArgs e) {
        ShowOpenDialog();
    }

    void btnSave_Click(object sender, EventArgs e) {
        // Opens the save menu just below the button.
        saveMenu.Show(btnSave, new Point(0, btnSave.Height));
    }

    void btnShare_Click(object sender, EventArgs e) {
        shareMenu.Show(btnShare, new Point(0, btnShare.Height));
    }

    void btnPrint_Click(object sender, EventArgs e) {
        Print();
    }

    void btnAddPage_Click(object sender, EventArgs e) {
        AddPages();
    }

    void btnRemovePages_Click(object sender, EventArgs e) {
        RemovePages();
    }

    void tpgPages_HelpRequested(object sender, HelpEventArgs e) {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.TemplatePages);
    }

    void layersLayout_HelpRequested(object sender, HelpEventArgs e) {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.TemplateLayers);
    }

    void AutoDesignerPanel_HelpRequested(object sender, HelpEventArgs e) {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.TemplateEditor);
    }

    void lvwPages_ItemActivate(Object sender, EventArgs e) {
        // Activating a row shows that page and renders it.
        ResetPageSelection((lvwPages.SelectedItems[0] as PageListItem).GetPage());
        ProcessPage();
    }

    void lvwPages_SelectedIndexChanged(object sender, EventArgs e) {
        // Ignored during a page move, which changes the selection row by row.
        if (movingPages)
            return;

        UpdatePageCommands();
    }

    private void lvwPages_KeyDown(object sender, KeyEventArgs e) {
        // Ctrl with an arrow, Home or End moves the selection; Ctrl+A selects all rows and Ctrl+D
        // clears the selection.
        if (e.Control && lvwPages.SelectedIndices.Count > 0) {
            switch (e.KeyCode) {

                case Keys.Up:
                    this.MoveUp();
                    this.LayersUpdate();
                    this.OrderThePagesCards();
                    break;

                case Keys.Down:
                    this.MoveDown();
                    this.LayersUpdate();
                    this.OrderThePagesCards();
                    break;

                case Keys.Home:
                    this.MoveTop();
                    this.LayersUpdate();
                    this.OrderThePagesCards();
                    break;

                case Keys.End:
                    this.MoveBottom();
                    this.LayersUpdate();
                    this.OrderThePagesCards();
                    break;

                case Keys.A:
                    foreach (PageListItem item in lvwPages.Items) {
                        item.Selected = true;
                    }
                    break;

                case Keys.D:
                    foreach (PageListItem item in lvwPages.Items) {
                        item.Selected = false;
                    }
                    break;
            }
        }

    }

    void lnkOpenApp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        ShowOpenDialog();
    }

    /// <summary>
    /// Only the first dropped file is opened.
    /// </summary>
    void lnkOpenApp_DragDrop(object sender, DragEventArgs e) {
        if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
            String[] FileList = (String[])e.Data.GetData(DataFormats.FileDrop);
            if (FileList.Length > 0)
                OpenTemplateFile(FileList[0]);
        }
    }

    void openFil_DragEnter(object sender, DragEventArgs e) {
        if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
            String[] FileList = (String[])e.Data.GetData(DataFormats.FileDrop);
            if (FileList.Length > 0) {
                FileInfo FileReference = new FileInfo(FileList[0]);
                // The first file's extension must match the template extension exactly, including
                // case, for the drop to be accepted.
                if (FileReference.Extension == "." + Language.Items["GUI_APPEditor_TemplateExtension"]) {
                    e.Effect = DragDropEffects.Link;
                    return;
                }
            }
        }

        e.Effect = DragDropEffects.None;
    }

    void layersLayout_LayerClick(object sender, LayerPreviewBox.LayerClickEventArgs e) {
        ResetItemConfiguration(e.GetLayer());
    }

    /// <summary>
    /// When a click hits several layers, the context menu is rebuilt with one entry per layer; one
    /// hit selects that layer directly.
    /// </summary>
    void layersLayout_LayersHit(object sender, LayerPreviewBox.LayerListEventArgs e) {
        if (e.GetLayers().Count > 1) {
            ToolStripItemCollection items = layersContextMenu.Items;
            // Removal runs from the end down to index 1, so the first menu entry stays and
            // removing does not shift entries still to be visited.
            for (int index = items.Count - 1; index > 0; index--) {
                items.RemoveAt(index);
            }

            foreach (Layer layer in e.GetLayers()) {
                ToolStripItem item = new LayerMenuItem(layersLayout, layer);
                layersContextMenu.Items.Add(item);
            }

            layersContextMenu.Show(Control.MousePosition);
            return;
        }

        layersLayout.SelectLayer(e.GetLayers()[0]);
    }

    /// <summary>
    /// Drag events go only to layers that already have an editor; others are skipped.
    /// </summary>
    void layersLayout_DragStart(object sender, LayerPreviewBox.LayerListEventArgs e) {
        foreach (Layer layer in e.GetLayers()) {
            if (!this.itemConfigurationEditorList.ContainsKey(layer))
                continue;

            itemConfigurationEditorList[layer].LayerDragStart();
        }
    }

    void layersLayout_LayerDrag(object sender, LayerPreviewBox.LayerDragEventArgs e) {
        foreach (Layer layer in e.GetLayers()) {
            if (!this.itemConfigurationEditorList.ContainsKey(layer))
                continue;

            itemConfigurationEditorList[layer].LayerDragged(new LayerDraggedEvent(e.GetDragOffset()));
        }
    }

    void layersLayout_DragEnd(object sender, LayerPreviewBox.LayerListEventArgs e) {
        foreach (Layer layer in e.GetLayers()) {
            if (!this.itemConfigurationEditorList.ContainsKey(layer))
                continue;

            itemConfigurationEditorList[layer].LayerDragEnd();
        }
    }

    /// <summary>
    /// Several layers under the pointer get a chooser menu built the same way as for hits; a single
    /// layer takes the drop at once.
    /// </summary>
    void layersLayout_ContextRequest(object sender, LayerPreviewBox.ContextRequestEventArgs e) {
        if (e.GetLayers().Count > 1) {
            ToolStripItemCollection items = layersContextMenu.Items;
            for (int index = items.Count - 1; index > 0; index--) {
                items.RemoveAt(index);
            }

            foreach (Layer layer in e.GetLayers()) {
                ToolStripItem item = new LayerMenuItem2(this, e, layer);
                layersContextMenu.Items.Add(item);
            }

            layersContextMenu.Show(Control.MousePosition);
            return;
        }

        HandleLayerDrop(e.GetLayers()[0], e);
    }

    private void layersLayout_ImageContextMenuShowing(object sender, ContextEventArgs args) {
    }

}
