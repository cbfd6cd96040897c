using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.Imaging;
using Dranefen.PluginsInterface.AutoDesigner;

/// <summary>
/// Shows a rendered page of a template and the places of its layers: a click on a layer, a drag of it and a drop of
/// pictures on it are told to the owner with the layers under the mouse.
/// </summary>
public sealed class LayerPreviewBox : AdvancedPictureBox {

    public delegate void LayerClickHandler(object sender, LayerClickEventArgs e);

    public delegate void LayerCallback(object sender, LayerListEventArgs e);

    public delegate void LayerDragHandler(object sender, LayerDragEventArgs e);

    public delegate void ContextRequestHandler(object sender, ContextRequestEventArgs e);

    /// <summary>
    /// The layer that was chosen, or <see langword="null"/>.
    /// </summary>
    public sealed class LayerClickEventArgs : EventArgs {
        Layer layer;

        public LayerClickEventArgs(Layer layer) {
            this.layer = layer;
        }

        public Layer GetLayer() {
            return layer;
        }
    }

    /// <summary>
    /// The layers under the mouse, the top one first.
    /// </summary>
    public class LayerListEventArgs : EventArgs {
        List<Layer> layers;

        public LayerListEventArgs(List<Layer> layers) {
            this.layers = layers;
        }

        public List<Layer> GetLayers() {
            return layers;
        }
    }

    /// <summary>
    /// The layers dragged and how far they were moved since the last drag event, in page pixels.
    /// </summary>
    public sealed class LayerDragEventArgs : LayerListEventArgs {
        Point offset;

        public LayerDragEventArgs(List<Layer> layers, Point offset)
            : base(layers) {
            this.offset = offset;
        }

        public Point GetDragOffset() {
            return offset;
        }
    }

    /// <summary>
    /// The layers something was dropped on, and the drop.
    /// </summary>
    public sealed class ContextRequestEventArgs : LayerListEventArgs {
        DragEventArgs location;

        public ContextRequestEventArgs(List<Layer> layers, DragEventArgs location)
            : base(layers) {
            this.location = location;
        }

        public DragEventArgs GetLocation() {
            return location;
        }
    }

    LayerClickHandler layerClick;
    LayerCallback layersHit;
    LayerCallback layerDragStart;
    LayerDragHandler layerDrag;
    LayerCallback layerDragEnd;
    ContextRequestHandler contextRequest;

    Page page;
    Layer selectedLayer;
    Size originalSize;
    Size scaledSize;
    bool showLayersBounds;

    List<Layer> pressedLayers = new List<Layer>();
    Point pressedLocation;
    Point lastDragLocation;
    bool dragging;

    public void AddLayerClickHandler(LayerClickHandler handler) {
        layerClick += handler;
    }

    public void AddLayersHitHandler(LayerCallback handler) {
        layersHit += handler;
    }

    public void AddLayerDragStartHandler(LayerCallback handler) {
        layerDragStart += handler;
    }

    public void AddLayerDragHandler(LayerDragHandler handler) {
        layerDrag += handler;
    }

    public void AddLayerDragEndHandler(LayerCallback handler) {
        layerDragEnd += handler;
    }

    public void AddContextRequestHandler(ContextRequestHandler handler) {
        contextRequest += handler;
    }

    /// <summary>
    /// Shows the layers of the page (<see langword="null"/>: none); no layer is chosen.
    /// </summary>
    public void LayoutLayers(Page page) {
        this.page = page;
        this.selectedLayer = null;
        Invalidate();
    }

    public Page GetLayoutPage() {
        return page;
    }

    /// <summary>
    /// Chooses the layer (<see langword="null"/>: none) and tells the owner.
    /// </summary>
    public void SelectLayer(Layer layer) {
        selectedLayer = layer;
        Invalidate();

        if (layerClick != null)
            layerClick(this, new LayerClickEventArgs(layer));
    }

    /// <summary>
    /// Chooses the layer picked from the menu of overlapping layers.
    /// </summary>
    public void CheckLayer(Layer layer) {
        SelectLayer(layer);
    }

    /// <summary>
    /// Sets the size of the page at its natural scale, the size its layers' places are given in.
    /// </summary>
    public void SetOriginalSize(Size size) {
        originalSize = size;
    }

    /// <summary>
    /// Sets the size the page is rendered and shown at.
    /// </summary>
    public void SetScaledSize(Size size) {
        scaledSize = size;
    }

    /// <summary>
    /// Sets whether the places of all layers are drawn, not only the chosen one's.
    /// </summary>
    public void SetShowLayersBounds(bool showLayersBounds) {
        this.showLayersBounds = showLayersBounds;
        Invalidate();
    }

    /// <summary>
    /// Returns the bounds of the layer's place in the control, or <see cref="Rectangle.Empty"/>.
    /// </summary>
    public Rectangle GetLayerBounds(Layer layer) {
        PointF[] points = GetScreenPoints(layer);

        if (points == null)
            return Rectangle.Empty;

        using (GraphicsPath path = new GraphicsPath()) {
            path.AddPolygon(points);
            return Rectangle.Round(path.GetBounds());
        }
    }

    PointF[] GetScreenPoints(Layer layer) {
        if (layer == null || page == null || Image == null || layer.MetaData.BoundingPoints == null || layer.MetaData.BoundingPoints.Length < 3)
            return null;

        PointF[] points = FlipFactory.FlipPoints(page.FlipHorizontally, page.FlipVertically, originalSize, layer.MetaData.BoundingPoints);
        float scaleX = originalSize.Width > 0 && scaledSize.Width > 0 ? (float)scaledSize.Width / originalSize.Width : 1f;
        float scaleY = originalSize.Height > 0 && scaledSize.Height > 0 ? (float)scaledSize.Height / originalSize.Height : 1f;
        PointF[] result = new PointF[points.Length];

        for (int index = 0; index < points.Length; index++)
            result[index] = ImageToScreen(new PointF(points[index].X * scaleX, points[index].Y * scaleY));

        return result;
    }

    /// <summary>
    /// Returns the visible, configurable layers whose place holds the point of the control, the top one first.
    /// </summary>
    List<Layer> GetLayersAt(Point location) {
        List<Layer> layers = new List<Layer>();

        if (page == null)
            return layers;

        foreach (KeyValuePair<String, Layer> pair in page.Layers) {
            PointF[] points = pair.Value.Visible && pair.Value.Configurable ? GetScreenPoints(pair.Value) : null;

            if (points == null)
                continue;

            using (GraphicsPath path = new GraphicsPath()) {
                path.AddPolygon(points);

                if (path.IsVisible(location))
                    layers.Insert(0, pair.Value);
            }
        }

        return layers;
    }

    protected override void OnMouseDown(MouseEventArgs e) {
        pressedLayers = e.Button == MouseButtons.Left ? GetLayersAt(e.Location) : new List<Layer>();
        pressedLocation = lastDragLocation = e.Location;
        dragging = false;

        if (pressedLayers.Count == 0)
            base.OnMouseDown(e);
    }

    protected override void OnMouseMove(MouseEventArgs e) {
        if (pressedLayers.Count > 0 && e.Button == MouseButtons.Left) {
            Size dragSize = SystemInformation.DragSize;

            if (!dragging && (Math.Abs(e.X - pressedLocation.X) > dragSize.Width || Math.Abs(e.Y - pressedLocation.Y) > dragSize.Height)) {
                dragging = true;

                if (layerDragStart != null)
                    layerDragStart(this, new LayerListEventArgs(pressedLayers));
            }

            if (dragging && layerDrag != null) {
                float scale = Zoom * (originalSize.Width > 0 && scaledSize.Width > 0 ? (float)scaledSize.Width / originalSize.Width : 1f);
                Point offset = new Point((int)Math.Round((e.X - lastDragLocation.X) / scale), (int)Math.Round((e.Y - lastDragLocation.Y) / scale));

                if (offset != Point.Empty) {
                    layerDrag(this, new LayerDragEventArgs(pressedLayers, offset));
                    lastDragLocation = e.Location;
                }
            }
        }

        base.OnMouseMove(e);
    }

    protected override void OnMouseUp(MouseEventArgs e) {
        List<Layer> layers = pressedLayers;
        pressedLayers = new List<Layer>();

        if (dragging) {
            dragging = false;

            if (layerDragEnd != null)
                layerDragEnd(this, new LayerListEventArgs(layers));
        } else if (layers.Count > 0 && layersHit != null) {
            layersHit(this, new LayerListEventArgs(layers));
        }

        base.OnMouseUp(e);
    }

    protected override void OnDragEnter(DragEventArgs e) {
        base.OnDragEnter(e);
        e.Effect = GetLayersAt(PointToClient(new Point(e.X, e.Y))).Count > 0 ? DragDropEffects.Copy & e.AllowedEffect : DragDropEffects.None;
    }

    protected override void OnDragOver(DragEventArgs e) {
        base.OnDragOver(e);
        e.Effect = GetLayersAt(PointToClient(new Point(e.X, e.Y))).Count > 0 ? DragDropEffects.Copy & e.AllowedEffect : DragDropEffects.None;
    }

    protected override void OnDragDrop(DragEventArgs e) {
        base.OnDragDrop(e);
        List<Layer> layers = GetLayersAt(PointToClient(new Point(e.X, e.Y)));

        if (layers.Count > 0 && contextRequest != null)
            contextRequest(this, new ContextRequestEventArgs(layers, e));
    }

    protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);

        if (page == null || Image == null)
            return;

        using (Pen boundsPen = new Pen(Color.FromArgb(160, Color.White), 1f))
        using (Pen selectedPen = new Pen(Color.Orange, 2f)) {
            boundsPen.DashStyle = DashStyle.Dash;

            foreach (KeyValuePair<String, Layer> pair in page.Layers) {
                bool selected = pair.Value == selectedLayer;

                if (!selected && !(showLayersBounds && pair.Value.Visible && pair.Value.Configurable))
                    continue;

                PointF[] points = GetScreenPoints(pair.Value);

                if (points != null)
                    e.Graphics.DrawPolygon(selected ? selectedPen : boundsPen, points);
            }
        }
    }
}
