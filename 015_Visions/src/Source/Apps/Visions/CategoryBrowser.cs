/*
 * Shows one preview panel per subcategory of a chosen category in a scrolling list, and passes the
 * panels' image clicks and double clicks on to subscribers. PopulateCategory, or ShowCategory with
 * 64x64 images, disposes the previous panels, asks the controller for subcategory names and builds
 * one panel for each name. RefreshThumbnails redraws the existing panels instead of rebuilding
 * them. Handlers live in two delegate fields that are updated with compare-and-swap loops and are
 * raised with this browser as the sender. A load timestamp lets callers ask, through IsNewerThan,
 * whether content was loaded after a given time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Dranefen.GUI;

using Dranefen.PluginServices;

#region Designers browser

/// <summary>
/// Keeps the control out of the designer toolbox.
/// </summary>
[ToolboxItem(false)]
internal sealed class CategoryBrowser : UserControl
{
    #region Private Members

    private IContainer components;
    private ControlsList designersList;
    /// <summary>
    /// Single-click subscribers, managed only through the Add and Remove methods below rather than
    /// an event declaration.
    /// </summary>
    private EventHandler<PluginEventArgs2> designerClick;
    private EventHandler<PluginEventArgs2> designerDoubleClick;
    /// <summary>
    /// Starts at MinValue, so IsNewerThan returns false for every test time until the first
    /// timestamped load.
    /// </summary>
    private DateTime lastLoadTime = DateTime.MinValue;

    #endregion


    #region Construction

    public CategoryBrowser()
    {
        this.Initialize();
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void Initialize()
    {
        this.designersList = new Dranefen.GUI.ControlsList();
        // Layout is suspended while the child list and fonts are set, then resumed without forcing
        // an immediate layout pass.
        SuspendLayout();

        //
        // designersList
        //
        this.designersList.AutoScroll = true;
        this.designersList.Dock = DockStyle.Fill;
        this.designersList.Location = new Point(0, 0);
        this.designersList.MouseWheelOn = true;
        this.designersList.Name = "designersList";
        this.designersList.Size = new Size(355, 150);
        this.designersList.TabIndex = 1;
        this.designersList.VerticalSpacing = 0;

        //
        // this
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.designersList);
        this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 177);
        this.Name = "DesignersBrowser";
        this.Size = new Size(355, 150);
        ResumeLayout(false);
    }

    #endregion


    #region Events

    /// <summary>
    /// Reads the current delegate and builds the combined one. CompareExchange stores it only if
    /// the field still holds the value that was read; otherwise it returns the newer value and the
    /// loop retries. This way a concurrent add or remove is never overwritten.
    /// </summary>
    public void AddPluginSelectedHandler(EventHandler<PluginEventArgs2> handler)
    {
        var func = this.designerClick;
        var comparand = default(EventHandler<PluginEventArgs2>);

        do
        {
            comparand = func;
            var combination = (EventHandler<PluginEventArgs2>)Delegate.Combine(comparand, handler);
            func = Interlocked.CompareExchange(ref this.designerClick, combination, comparand);
        }
        while (func != comparand);
    }

    /// <summary>
    /// Same retry loop as the add method. Removing a handler that was never added leaves the
    /// invocation list unchanged.
    /// </summary>
    public void RemovePluginSelectedHandler(EventHandler<PluginEventArgs2> handler)
    {
        var func = this.designerClick;
        var comparand = default(EventHandler<PluginEventArgs2>);

        do
        {
            comparand = func;
            var removal = (EventHandler<PluginEventArgs2>)Delegate.Remove(comparand, handler);
            func = Interlocked.CompareExchange(ref this.designerClick, removal, comparand);
        }
        while (func != comparand);
    }

    public void AddPluginActivatedHandler(EventHandler<PluginEventArgs2> handler)
    {
        var func = this.designerDoubleClick;
        var comparand = default(EventHandler<PluginEventArgs2>);

        do
        {
            comparand = func;
            var combination = (EventHandler<PluginEventArgs2>)Delegate.Combine(comparand, handler);
            func = Interlocked.CompareExchange(ref this.designerDoubleClick, combination, comparand);
        }
        while (func != comparand);
    }

    public void RemovePluginActivatedHandler(EventHandler<PluginEventArgs2> handler)
    {
        var func = this.designerDoubleClick;
        var comparand = default(EventHandler<PluginEventArgs2>);

        do
        {
            comparand = func;
            var removal = (EventHandler<PluginEventArgs2>)Delegate.Remove(comparand, handler);
            func = Interlocked.CompareExchange(ref this.designerDoubleClick, removal, comparand);
        }
        while (func != comparand);
    }

    /// <summary>
    /// Does nothing when there are no subscribers. Callers in this class pass the browser itself as
    /// the sender.
    /// </summary>
    private void RaiseDesignerClick(
        object sender,
        PluginEventArgs2 e)
    {
        if (this.designerClick != null)
        {
            this.designerClick(sender, e);
        }
    }

    private void RaiseDesignerDoubleClick(
        object sender,
        PluginEventArgs2 e)
    {
        if (this.designerDoubleClick != null)
        {
            this.designerDoubleClick(sender, e);
        }
    }

    #endregion


    #region Public Members

    /// <summary>
    /// Convenience entry point that always uses 64x64 preview images.
    /// </summary>
    public void ShowCategory(
        CategorizedPluginControllers controller,
        string category,
        Bitmap defaultImage,
        bool searchInSubcategories)
    {
        this.PopulateCategory(
            controller,
            category,
            defaultImage,
            new Size(64, 64),
            searchInSubcategories);
    }

    public void PopulateCategory(
        CategorizedPluginControllers controller,
        string category,
        Bitmap defaultImage,
        Size imageSize,
        bool searchInSubcategories)
    {
        this.Cursor = Cursors.WaitCursor;

        // The panels are snapshotted into an array before the list is cleared, so they can be
        // disposed after they no longer belong to the collection.
        var oldIcons = new Control[this.designersList.Controls.Count];
        this.designersList.Controls.CopyTo(oldIcons, 0);
        this.designersList.Controls.Clear();
        foreach (var oldIcon in oldIcons)
        {
            oldIcon.Dispose();
        }

        // A null result leaves the list empty. Otherwise each returned name becomes one panel, in
        // the order given.
        var categories = controller.GetCategories(category);
        if (categories != null)
        {
            var handler = default(string);

            foreach (var namedCategory in categories)
            {
                handler = namedCategory;
                this.AddDesignerIcon(
                    controller,
                    defaultImage,
                    category,
                    handler,
                    imageSize,
                    searchInSubcategories);
            }
        }

        // Only loads that search subcategories update the timestamp, so a plain load does not make
        // IsNewerThan return true.
        if (searchInSubcategories)
        {
            this.lastLoadTime = DateTime.Now;
        }

        this.Cursor = Cursors.Default;
    }

    public void RefreshThumbnails(Bitmap defaultImage)
    {
        this.Cursor = Cursors.WaitCursor;

        // The cast holds because AddDesignerIcon is the only code here that adds children to the
        // list.
        foreach (PluginPreviewPanel designerIcon in this.designersList.Controls)
        {
            designerIcon.UpdatePreview(defaultImage);
        }
        // A refresh always updates the timestamp, whatever the last load's search setting was.
        this.lastLoadTime = DateTime.Now;
        this.Cursor = Cursors.Default;
    }

    #endregion


    #region Helpers

    /// <summary>
    /// Both click routes replace the panel as sender with this browser before raising. The panel
    /// gets the parent category and one subcategory name, and loads its own images from the
    /// controller.
    /// </summary>
    private void AddDesignerIcon(
        CategorizedPluginControllers controller,
        Bitmap defaultImage,
        string category,
        string subcategory,
        Size imageSize,
        bool searchInSubcategories)
    {
        var designerIcon = new PluginPreviewPanel();
        designerIcon.ImageSize = imageSize;
        designerIcon.AddImageMouseClick(this.ControllerClick);
        designerIcon.AddImageMouseDoubleClick((s, e) => RaiseDesignerDoubleClick(this, e));
        designerIcon.SetImages(
            controller,
            category,
            subcategory,
            defaultImage,
            searchInSubcategories);
        this.designersList.Controls.Add(designerIcon);
    }

    private void ControllerClick(object sender, PluginEventArgs2 e)
    {
        this.RaiseDesignerClick(this, e);
    }

    /// <summary>
    /// The comparison is strict, so a load at exactly the test time returns false. For example, a
    /// load at 10:00:00 tested against 10:00:00 gives false.
    /// </summary>
    public bool IsNewerThan(DateTime testTime)
    {
        return this.lastLoadTime > testTime;
    }

    #endregion
}

#endregion
