/*
 * A WinForms user control that shows a captioned strip of plugin preview thumbnails. SetImages
 * keeps only the plugin controllers that are enabled, browsable and match the requested type and
 * category, renders a preview for each one and stores the controller in the thumbnail's Tag.
 * UpdatePreview later reads those Tags back to redraw every thumbnail from a new source bitmap.
 * GetPreviewBitmap picks the drawing style from the plugin's preview type, and CreateThumbnail
 * scales images to the panel's image size under a lock shared by all instances. Left-button clicks
 * and double clicks on a thumbnail are raised again to subscribers, carrying the plugin taken from
 * the Tag.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Dranefen.GUI;
using Dranefen.Thumbnails;
using Dranefen.PluginsInterface;
using Dranefen.PluginServices;
using Dranefen.PluginServices.Artwork;
using Dranefen.PluginServices.Filtering;
using Dranefen.PluginsInterface.Artwork;
using Dranefen.PluginsInterface.Filtering;

[ToolboxItem(false)]
internal sealed class PluginPreviewPanel : UserControl
{
    private IContainer components;
    private Label captionLabel;
    private ImagesFlowPanel imagesFlowPanel;
    private SimplePanel captionPanel;
    private EventHandler<PluginEventArgs2> ImageClick;
    private EventHandler<PluginEventArgs2> ImageDoubleClick;
    /// <summary>
    /// A static lock object, so thumbnail creation is serialized across every instance of this
    /// control, not just within one.
    /// </summary>
    private static object criticalSection = new object();

    public PluginPreviewPanel()
    {
        InitializeComponent();
    }

    protected override void Dispose(Boolean disposing)
    {
        if (disposing)
            if (components != null)
                components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        imagesFlowPanel = new ImagesFlowPanel();
        captionLabel = new Label();
        captionPanel = new SimplePanel();
        ((ISupportInitialize)(imagesFlowPanel)).BeginInit();
        captionPanel.SuspendLayout();
        SuspendLayout();
        imagesFlowPanel.AllowDragDrop = false;
        imagesFlowPanel.AutoHeight = true;
        imagesFlowPanel.DragStartDistance = new Size(5, 5);
        imagesFlowPanel.Font = new Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        imagesFlowPanel.HorizontalSpacing = 5;
        imagesFlowPanel.ImageCaptionHeight = 18;
        imagesFlowPanel.ImageFitType = ThumbnailFitTypes.Shrink;
        imagesFlowPanel.ImageSeparatorHeight = 2;
        imagesFlowPanel.ImageSize = new Size(64, 64);
        imagesFlowPanel.Location = new Point(0, 23);
        imagesFlowPanel.Margin = new Padding(3, 3, 3, 6);
        imagesFlowPanel.MinimumSize = new Size(100, 50);
        imagesFlowPanel.Name = "imagesFlowPanel";
        imagesFlowPanel.SelectionEnabled = false;
        imagesFlowPanel.Size = new Size(288, 77);
        imagesFlowPanel.TabIndex = 0;
        imagesFlowPanel.Text = "imagesFlowPanel";
        imagesFlowPanel.VerticalSpacing = 5;
        imagesFlowPanel.ImageMouseClick += imagesFlowPanel_ImageMouseClick;
        imagesFlowPanel.ImageMouseDoubleClick += imagesFlowPanel_ImageMouseDoubleClick;
        captionLabel.BackColor = Color.Transparent;
        captionLabel.Dock = DockStyle.Top;
        captionLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
        captionLabel.ForeColor = Color.FromArgb(0x30, 0x30, 0x30);
        captionLabel.Location = new Point(0, 1);
        captionLabel.Name = "captionLabel";
        captionLabel.Padding = new Padding(3, 0, 0, 0);
        captionLabel.Size = new Size(0x123, 0x10);
        captionLabel.TabIndex = 3;
        captionLabel.Text = "Caption";
        captionLabel.TextAlign = ContentAlignment.MiddleLeft;
        captionPanel.BackColor = Color.Transparent;
        captionPanel.BackgroundImage = ImageResources2.GetBitmap33();
        captionPanel.BackgroundImageLayout = ImageLayout.Stretch;
        captionPanel.BottomBorderColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
        captionPanel.Controls.Add(captionLabel);
        captionPanel.DefaultBorderColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
        captionPanel.Dock = DockStyle.Top;
        captionPanel.LeftBorderColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
        captionPanel.Location = new Point(0, 0);
        captionPanel.Name = "captionPanel";
        captionPanel.Padding = new Padding(0, 1, 0, 1);
        captionPanel.RightBorderColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
        captionPanel.Size = new Size(0x123, 0x12);
        captionPanel.TabIndex = 5;
        captionPanel.TopBorderColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = false;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Controls.Add(captionPanel);
        Controls.Add(imagesFlowPanel);
        Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
        Name = "PluginsThumbnailPanel";
        Size = new Size(0x123, 0x6a);
        ((ISupportInitialize)(imagesFlowPanel)).EndInit();
        captionPanel.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    /// This is a lock-free add. It combines the handler into a snapshot of the field, and
    /// CompareExchange stores the result only if the field still holds that snapshot. If another
    /// thread changed the field meanwhile, the loop retries with the newer value, so no concurrent
    /// subscription is lost.
    /// </summary>
    public void AddImageMouseClick(EventHandler<PluginEventArgs2> value)
    {
        EventHandler<PluginEventArgs2> eventHandler1 = ImageClick;
        EventHandler<PluginEventArgs2> eventHandler2;
        do
        {
            eventHandler2 = eventHandler1;
            EventHandler<PluginEventArgs2> eventHandler3 = (EventHandler<PluginEventArgs2>)Delegate.Combine(eventHandler2, value);
            eventHandler1 = Interlocked.CompareExchange(ref ImageClick, eventHandler3, eventHandler2);
        } while (eventHandler1 != eventHandler2);
    }

    /// <summary>
    /// This uses the same retry loop as the add methods, but with Delegate.Remove. Removing a
    /// handler that was never added leaves the invocation list as it was.
    /// </summary>
    public void RemoveImageMouseClick(EventHandler<PluginEventArgs2> value)
    {
        EventHandler<PluginEventArgs2> eventHandler1 = ImageClick;
        EventHandler<PluginEventArgs2> eventHandler2;
        do
        {
            eventHandler2 = eventHandler1;
            EventHandler<PluginEventArgs2> eventHandler3 = (EventHandler<PluginEventArgs2>)Delegate.Remove(eventHandler2, value);
            eventHandler1 = Interlocked.CompareExchange(ref ImageClick, eventHandler3, eventHandler2);
        } while (eventHandler1 != eventHandler2);
    }

    public void AddImageMouseDoubleClick(EventHandler<PluginEventArgs2> value)
    {
        EventHandler<PluginEventArgs2> eventHandler1 = ImageDoubleClick;
        EventHandler<PluginEventArgs2> eventHandler2;
        do
        {
            eventHandler2 = eventHandler1;
            EventHandler<PluginEventArgs2> eventHandler3 = (EventHandler<PluginEventArgs2>)Delegate.Combine(eventHandler2, value);
            eventHandler1 = Interlocked.CompareExchange(ref ImageDoubleClick, eventHandler3, eventHandler2);
        } while (eventHandler1 != eventHandler2);
    }

    public void RemoveImageMouseDoubleClick(EventHandler<PluginEventArgs2> value)
    {
        EventHandler<PluginEventArgs2> eventHandler1 = ImageDoubleClick;
        EventHandler<PluginEventArgs2> eventHandler2;
        do
        {
            eventHandler2 = eventHandler1;
            EventHandler<PluginEventArgs2> eventHandler3 = (EventHandler<PluginEventArgs2>)Delegate.Remove(eventHandler2, value);
            eventHandler1 = Interlocked.CompareExchange(ref ImageDoubleClick, eventHandler3, eventHandler2);
        } while (eventHandler1 != eventHandler2);
    }

    /// <summary>
    /// Raised from the flow panel's mouse handler with this control as the sender. When nobody has
    /// subscribed, nothing happens.
    /// </summary>
    private void OnImageMouseClick(object sender, PluginEventArgs2 e)
    {
        if (ImageClick != null)
            ImageClick(sender, e);
    }

    private void OnImageMouseDoubleClick(object sender, PluginEventArgs2 e)
    {
        if (ImageDoubleClick != null)
            ImageDoubleClick(sender, e);
    }

    /// <summary>
    /// The caption is used twice: as the label text and as the category filter below. Images are
    /// added without repositioning, and the layout is done once after the loop.
    /// </summary>
    public void SetImages(CategorizedPluginControllers plugins, String pluginCategory, String caption, Bitmap originalBitmap, Boolean applyFilter)
    {
        imagesFlowPanel.Images.Clear(true);
        captionLabel.Text = caption;
        foreach (BasePluginController pluginController in plugins)
        {
            PreviewEnabledPluginBase previewPlugin = pluginController.BaseInstance as PreviewEnabledPluginBase;
            if (!pluginController.Enabled)
                continue;
            if (!previewPlugin.Browsable)
                continue;
            // Both filters must match. For example, a call with pluginCategory "X" and caption "Y"
            // keeps only plugins whose Type is "X" and whose Category is "Y".
            if (previewPlugin.Type != pluginCategory)
                continue;
            if (previewPlugin.Category != caption)
                continue;
            Bitmap bitmap = null;
            if (applyFilter)
                bitmap = GetPreviewBitmap(originalBitmap, pluginController, previewPlugin);
            else
                bitmap = new Bitmap(1, 1);
            GraphicImage graphicImage = new GraphicImage(imagesFlowPanel, bitmap);
            graphicImage.Caption = previewPlugin.Title;
            // The controller stored here is the only link back to the plugin. UpdatePreview and
            // both click handlers depend on it.
            graphicImage.Tag = pluginController;
            imagesFlowPanel.Images.Add(graphicImage, false);
        }
        imagesFlowPanel.RepositionImages();
    }

    /// <summary>
    /// Each thumbnail is re-rendered from the new source. A null preview leaves that thumbnail's
    /// current image in place. This happens for a SourcePreviewImage plugin with no PreviewImage,
    /// or for a preview type the switch does not list.
    /// </summary>
    public void UpdatePreview(Bitmap bitmap)
    {
        foreach (GraphicImage graphicImage in imagesFlowPanel.Images)
        {
            BasePluginController pluginController = graphicImage.Tag as BasePluginController;
            Bitmap previewBitmap = GetPreviewBitmap(bitmap, pluginController, pluginController.BaseInstance as PreviewEnabledPluginBase);
            if (previewBitmap == null)
                continue;
            graphicImage.UpdateImage(previewBitmap);
        }
    }

    private Bitmap GetPreviewBitmap(Bitmap originalBitmap, BasePluginController controller, PreviewEnabledPluginBase plugin)
    {
        Bitmap bitmap = null;
        // Preview types not listed in this switch fall through and return null.
        switch (plugin.PreviewImageType)
        {
            case PreviewImageTypes.SourcePreviewImage:
                if (plugin.PreviewImage != null)
                    bitmap = CreateThumbnail(plugin.PreviewImage);
                break;
            case PreviewImageTypes.DynamicSingle:
                bitmap = CreateThumbnail(originalBitmap);
                // The whole thumbnail is a single selection, so the plugin is applied to every
                // pixel.
                Rectangle[] selectionRectangles = new Rectangle[] { new Rectangle(0, 0, bitmap.Width, bitmap.Height) };
                if (plugin is FilteringPluginBase)
                    FilterProcessor.Apply(bitmap, plugin as FilteringPluginBase, plugin.PreviewParameters, selectionRectangles);
                else if (plugin is ArtworkPluginBase)
                    ArtworkProcessor.Apply(bitmap, plugin as ArtworkPluginBase, plugin.PreviewParameters, selectionRectangles, 1d);
                break;
            case PreviewImageTypes.DynamicSquare:
                bitmap = CreateThumbnail(originalBitmap);
                // The selection is the centre half of the thumbnail. For a 64x48 thumbnail it runs
                // from (16,12) to (48,36). The white outline is drawn after the plugin runs, so
                // the outline itself is not processed.
                Rectangle selectArea = Rectangle.FromLTRB((Int32)(0.25F * bitmap.Width), (Int32)(0.25F * bitmap.Height), (Int32)(0.75F * bitmap.Width), (Int32)(0.75F * bitmap.Height));
                if (plugin is FilteringPluginBase)
                    FilterProcessor.Apply(bitmap, plugin as FilteringPluginBase, plugin.PreviewParameters, new Rectangle[] { selectArea });
                else if (plugin is ArtworkPluginBase)
                    ArtworkProcessor.Apply(bitmap, plugin as ArtworkPluginBase, plugin.PreviewParameters, selectArea, 1d);
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.DrawRectangle(Pens.White, selectArea);
                graphics.Dispose();
                graphics = null;
                break;
            case PreviewImageTypes.DynamicBeforeAfter:
                bitmap = CreateThumbnail(originalBitmap);
                // Only the right half is processed. At width 64 that is x 32 to 64, and the left
                // half stays as the unchanged "before" view. The white divider line is drawn at x
                // = 32, after processing.
                Rectangle[] selectionRectangles1 = new Rectangle[] { Rectangle.FromLTRB(bitmap.Width / 2, 0, bitmap.Width, bitmap.Height) };
                if (plugin is FilteringPluginBase)
                    FilterProcessor.Apply(bitmap, plugin as FilteringPluginBase, plugin.PreviewParameters, selectionRectangles1);
                else if (plugin is ArtworkPluginBase)
                    ArtworkProcessor.Apply(bitmap, plugin as ArtworkPluginBase, plugin.PreviewParameters, selectionRectangles1, 1d);
                Graphics graphics1 = Graphics.FromImage(bitmap);
                graphics1.DrawLine(Pens.White, new Point(bitmap.Width / 2, 0), new Point(bitmap.Width / 2, bitmap.Height));
                graphics1.Dispose();
                graphics1 = null;
                break;
        }
        return bitmap;
    }

    /// <summary>
    /// The thumbnail uses the panel's current ImageSize with the Fit type, so a change to ImageSize
    /// affects every preview rendered afterwards.
    /// </summary>
    private Bitmap CreateThumbnail(Bitmap bitmap)
    {
        lock (criticalSection)
            return ThumbnailCreator.FromImage(bitmap, new ThumbnailAttributes() { Size = imagesFlowPanel.ImageSize, FitType = ThumbnailFitTypes.Fit });
    }

    /// <summary>
    /// Only the left button raises the event; right and middle clicks are ignored.
    /// </summary>
    private void imagesFlowPanel_ImageMouseClick(object sender, ImageMouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
            OnImageMouseClick(this, new PluginEventArgs2((e.Image.Tag as BasePluginController).BaseInstance as PreviewEnabledPluginBase));
    }

    private void imagesFlowPanel_ImageMouseDoubleClick(object sender, ImageMouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
            OnImageMouseDoubleClick(this, new PluginEventArgs2((e.Image.Tag as BasePluginController).BaseInstance as PreviewEnabledPluginBase));
    }

    /// <summary>
    /// The setter passes the size straight to the flow panel and does not re-render existing
    /// thumbnails. The new size takes effect for previews from the next SetImages or UpdatePreview
    /// call.
    /// </summary>
    public Size ImageSize
    {
        get
        {
            return imagesFlowPanel.ImageSize;
        }
        set
        {
            imagesFlowPanel.ImageSize = value;
        }
    }
}
