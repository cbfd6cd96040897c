/*
 * Shows a captioned strip of preview images for enabled auto-designer plugins of one type and
 * category, and turns clicks on those images into plugin events. LoadPlugins fills the flow panel
 * once and tags each image with its plugin instance. A single click raises the selected event and
 * a double click raises the opened event, each passing that tag. Subscribers register through
 * explicit add and remove methods that update the two delegate fields with a compare-and-swap
 * loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Dranefen.GUI;
using Dranefen.PluginServices;
using Dranefen.PluginServices.AutoDesigner;
using Dranefen.PluginsInterface.AutoDesigner;

#region RecentlyUsedDesignersBrowser

public sealed class PluginImagePanel : UserControl
{
    #region IDisposable

    protected override void Dispose( bool disposing )
    {
        if( disposing && (components != null) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }
    #endregion

    #region * Construction *

    public PluginImagePanel()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.recentlyUsedDesigns = new ImagesFlowPanel();
        ((System.ComponentModel.ISupportInitialize)(this.recentlyUsedDesigns)).BeginInit();
        this.SuspendLayout();

        // 
        // label1
        // 
        this.label1.AutoEllipsis = true;
        this.label1.Dock = System.Windows.Forms.DockStyle.Top;
        this.label1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
        this.label1.Location = new System.Drawing.Point(0, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(300, 20);
        this.label1.TabIndex = 1;
        this.label1.Text = "Most Recently Used";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        // 
        // recentlyUsedDesigns
        // 
        this.recentlyUsedDesigns.AllowDragDrop = false;
        this.recentlyUsedDesigns.AllowDragOutside = false;
        this.recentlyUsedDesigns.AllowDropInside = false;
        this.recentlyUsedDesigns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.recentlyUsedDesigns.AutoHeight = true;
        this.recentlyUsedDesigns.AutoHorizontalSpacing = true;
        this.recentlyUsedDesigns.BaseColor = System.Drawing.Color.Gainsboro;
        this.recentlyUsedDesigns.BaseColorType = Dranefen.GUI.SkinType.Custom;
        this.recentlyUsedDesigns.DragStartDistance = new System.Drawing.Size(5, 5);
        this.recentlyUsedDesigns.HorizontalSpacing = 63;
        this.recentlyUsedDesigns.ImageBorderColor = System.Drawing.Color.Transparent;
        this.recentlyUsedDesigns.ImageSize = new System.Drawing.Size(150, 125);
        this.recentlyUsedDesigns.IncludeCaptionInSelection = true;
        this.recentlyUsedDesigns.Location = new System.Drawing.Point(3, 27);
        this.recentlyUsedDesigns.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
        this.recentlyUsedDesigns.Name = "recentlyUsedDesigns";
        this.recentlyUsedDesigns.SelectionEnabled = false;
        this.recentlyUsedDesigns.Size = new System.Drawing.Size(294, 121);
        this.recentlyUsedDesigns.TabIndex = 0;
        this.recentlyUsedDesigns.Text = "imagesListBox1";
        this.recentlyUsedDesigns.UsePaintedBorder = false;
        this.recentlyUsedDesigns.VerticalSpacing = 2;
        this.recentlyUsedDesigns.ImageMouseDoubleClick += delegate(object sender, ImageMouseEventArgs e)
                                                          {
                                                              OnDesignerDoubleClick(this, new PluginEventArgs(e.Image.Tag as AutoDesignerPluginBase));
                                                          };
        this.recentlyUsedDesigns.ImageMouseClick += new ImagesFlowPanel.ImageMouseHandler(recentlyUsedDesigns_ImageMouseClick);

        // 
        // RecentlyUsedDesigns
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.recentlyUsedDesigns);
        this.Controls.Add(this.label1);
        this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        this.Name = "RecentlyUsedDesigns";
        this.Size = new System.Drawing.Size(300, 154);
        ((System.ComponentModel.ISupportInitialize)(this.recentlyUsedDesigns)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
    
    #region * Events *

    /// <summary>
    /// Lock-free subscribe: combine the handler with a snapshot of the field and publish the result
    /// only if the field still holds that snapshot. If another thread changed the field in between,
    /// CompareExchange returns the newer value and the loop retries from it.
    /// </summary>
    public void AddPluginSelectedHandler(EventHandler<PluginEventArgs> handler)
    {
        var func = this.designerClick;
        var comparand = default(EventHandler<PluginEventArgs>);

        do
        {
            comparand = func;
            var combination = (EventHandler<PluginEventArgs>)Delegate.Combine(comparand, handler);
            func = Interlocked.CompareExchange(ref this.designerClick, combination, comparand);
        }
        while (func != comparand);
    }

    /// <summary>
    /// Same retry loop but with Delegate.Remove; removing a handler that was never added leaves the
    /// list as it was.
    /// </summary>
    public void RemovePluginSelectedHandler(EventHandler<PluginEventArgs> handler)
    {
        var func = this.designerClick;
        var comparand = default(EventHandler<PluginEventArgs>);

        do
        {
            comparand = func;
            var removal = (EventHandler<PluginEventArgs>)Delegate.Remove(comparand, handler);
            func = Interlocked.CompareExchange(ref this.designerClick, removal, comparand);
        }
        while (func != comparand);
    }

    /// <summary>
    /// Same pattern as the selected-handler methods, applied to the double-click field.
    /// </summary>
    public void AddPluginOpenedHandler(EventHandler<PluginEventArgs> handler)
    {
        var func = this.designerDoubleClick;
        var comparand = default(EventHandler<PluginEventArgs>);

        do
        {
            comparand = func;
            var combination = (EventHandler<PluginEventArgs>)Delegate.Combine(comparand, handler);
            func = Interlocked.CompareExchange(ref this.designerDoubleClick, combination, comparand);
        }
        while (func != comparand);
    }

    public void RemovePluginOpenedHandler(EventHandler<PluginEventArgs> handler)
    {
        var func = this.designerDoubleClick;
        var comparand = default(EventHandler<PluginEventArgs>);

        do
        {
            comparand = func;
            var removal = (EventHandler<PluginEventArgs>)Delegate.Remove(comparand, handler);
            func = Interlocked.CompareExchange(ref this.designerDoubleClick, removal, comparand);
        }
        while (func != comparand);
    }

    /// <summary>
    /// Raised by the image click handler below; with no subscribers the click is ignored.
    /// </summary>
    private void OnDesignerClick(object sender, PluginEventArgs e)
    {
        if (this.designerClick != null)
        {
            this.designerClick(sender, e);
        }
    }

    /// <summary>
    /// Raised from the double-click delegate wired in InitializeComponent.
    /// </summary>
    private void OnDesignerDoubleClick(object sender, PluginEventArgs e)
    {
        if (this.designerDoubleClick != null)
        {
            this.designerDoubleClick(sender, e);
        }
    }
    #endregion

    #region * Public Members *

    /// <summary>
    /// Runs once per panel: after the first call, later calls return at once even with a different
    /// type or caption.
    /// </summary>
    public void LoadPlugins( string type, string caption )
    {
        if ( this.loaded )
            return;

        var pluginControllers = Dranefen.PluginServices.PluginsManager.AutoDesignerPlugins;

        #region Create Images Set

        this.recentlyUsedDesigns.Images.Clear( true );
        // The caption labels the panel and also filters plugins. For example, caption "Logos"
        // shows only enabled designers of the requested type whose Category is "Logos".
        this.label1.Text = caption;
        foreach( AutoDesignerPluginController pluginController in pluginControllers )
        {
            if( !pluginController.Enabled )
                continue;

            var designer = pluginController.Instance;

            if( designer.Type != type )
                continue;

            if( designer.Category == caption )
            {
                // A designer without a preview image gets a bitmap from the resources instead.
                var img = null != designer.PreviewImage ? designer.PreviewImage : ImageResources4.GetBitmap24();
                var egImage = new GraphicImage( recentlyUsedDesigns, img );
                egImage.Caption = designer.Title;
                // The click handlers cast this tag back with "as", so a tag of another type would
                // produce an event with a null plugin.
                egImage.Tag = designer;

                this.recentlyUsedDesigns.Images.Add( egImage );
            }
        }

        #endregion

        this.loaded = true;
    }


    private void recentlyUsedDesigns_ImageMouseClick( object sender, ImageMouseEventArgs e )
    {
        OnDesignerClick( this, new PluginEventArgs( e.Image.Tag as AutoDesignerPluginBase ) );
    }

    /// <summary>
    /// Zero until LoadPlugins has added images.
    /// </summary>
    public int GetImageCount()
    {
        return this.recentlyUsedDesigns.Images.Count;
    }

    #endregion

    #region Private Data Members
    private System.ComponentModel.IContainer components;
    ImagesFlowPanel recentlyUsedDesigns;
    private System.Windows.Forms.Label label1;

    private EventHandler<PluginEventArgs> designerDoubleClick = null;
    private EventHandler<PluginEventArgs> designerClick = null;
    private bool loaded;

    #endregion
}

#endregion
