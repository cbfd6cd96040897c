using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Dranefen.General;

namespace Dranefen.GUI
{
    /// <summary>
    /// The constructor, the nested types, the events and the public selection methods of the picture box.
    /// </summary>
    public partial class AdvancedPictureBox : ZoomableControl
    {
        #region Nested types

        public enum FitTypes { None, BestFit, FitToOriginalSize, Full, Magnify, Resize, Dimensions }

        public enum SelectionTypes
        {
            Normal, Ratio, Fixed,
            Default = Normal, Free = Normal, OnlyPoint = Normal, Aspect = Ratio, Rectangle = Ratio, Square = Fixed,
            StretchToSize, FitToSize, FillImageInSize
        }

        public enum SelectionShapes { Rectangle, Ellipse }

        public enum BackgroundTypes { None, Solid, Linear, Reflected, Radial }

        public enum SelectionBoundingBoxes { None, TopLeft, Top, TopRight, Left, Right, BottomLeft, Bottom, BottomRight }

        /// <summary>One shape of the selection and how it was combined with the shapes before it.</summary>
        public class SelectionPathItem
        {
            private GraphicsPath path;
            private CombineMode mode;

            public SelectionPathItem(GraphicsPath path, CombineMode mode)
            {
                this.path = path;
                this.mode = mode;
            }

            public GraphicsPath GetPath() { return path; }
            public CombineMode GetCombineMode() { return mode; }
        }

        private sealed class SelectionGraphicsPath : SelectionPathItem
        {
            public SelectionGraphicsPath(GraphicsPath path, CombineMode mode) : base(path, mode) { }
        }

        public class DragOutsideEventArgs : EventArgs
        {
            public DragOutsideEventArgs(Bitmap image)
            {
                DragData = new DataObject(DataFormats.Bitmap, image);
            }

            public DragDropEffects Effect { get; set; }
            public object DragData { get; set; }
        }

        #endregion

        #region Fields of the other parts

        private bool selectionIsEmpty { get { return !hasSelection; } set { hasSelection = !value; } }

        private int imageTrackerSize = 150;
        private bool allowSelection = true;
        private bool allowComplexSelection = true;
        private bool showPageMargins = true;
        private int pageShadowOffset = 20;
        private Color pageBorderColor = Color.FromArgb(255, 50, 50, 50);
        private float pageBorderWidth = 1.0f;
        private Color pageShadowColor = Color.FromArgb(50, 0, 0, 0);
        private Pen pageBorderPen;
        private SolidBrush pageShadowBrush;
        private bool allowSelectionTransform;
        private bool relativeSelectionTransform;
        private bool drawSelection = true;
        private bool allowDraggingOutside;
        private float backgroundAngle = 90.0f;
        private bool imageSupportsAlpha;
        private TextureBrush alphaBackgroundBrush;
        private Bitmap pageShadowBottomImage;
        private Bitmap pageShadowRightImage;
        private float selectionGripSize = 7f;
        private SizeF selectionTransformScale;
        private PointF selectionTransformTranslation;
        private bool zoomEnabled = true;

        #endregion

        #region Constructor

        public AdvancedPictureBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            zoom = 1f;
            zoomSteps = 0.02f;
            maximumZoom = 40f;
            minimumZoom = 0.1f;
            showImageTracker = true;
            keepImageTrackerInBounds = true;
            imageTrackerLocation = new Point(10, 10);
            zoomBoxBorderColor = Color.White;
            zoomBoxBorderWidth = 1f;
            imageTrackerBorderColor = Color.White;
            imageTrackerBorderWidth = 2f;
            imageTrackerTransparency = 0.8f;
            selectionAspectRatio = 1f;
            selectionFixedSize = new Size(100, 100);
            selectionType = SelectionTypes.Normal;
            selectionHatchStyle = HatchStyle.LargeCheckerBoard;
            backgroundType = BackgroundTypes.Reflected;
            backgroundColor = Color.White;
            backgroundCheckerColor = Color.LightGray;
            resampleLockObject = new object();
            selectionRegion = new Region();
            selectionRegion.MakeEmpty();
            selectionPath = new GraphicsPath();
            pathItems = new List<SelectionPathItem>();
            selectionBoundingBoxes = new RectangleF[0];
            ResetSelectionOnSameLocation = true;

            hScrollBar = new HScrollBar();
            vScrollBar = new VScrollBar();
            hScrollBar.Maximum = vScrollBar.Maximum = hScrollBar.LargeChange - 1;
            hScrollBar.Visible = vScrollBar.Visible = false;
            hScrollBar.ValueChanged += HScrollBar_ValueChanged;
            vScrollBar.ValueChanged += VScrollBar_ValueChanged;
            Controls.Add(hScrollBar);
            Controls.Add(vScrollBar);

            selectionTimer = new Timer();
            selectionTimer.Interval = 300;
            selectionTimer.Tick += OnCombStripeTick;
            selectionTimer.Enabled = true;

            CreatePens();
            InitializeCombStripe();
            InitializeSelectionGrips();
            FitScrollBars();
            BuildBackgroundGradient();
        }

        #endregion

        #region Events

        public event EventHandler ZoomChanged { add { zoomChangedHandler += value; } remove { zoomChangedHandler -= value; } }
        public event EventHandler ImageChanged { add { imageChangedHandler += value; } remove { imageChangedHandler -= value; } }
        public event EventHandler ScrollOffsetChanged { add { scrollOffsetChangedHandler += value; } remove { scrollOffsetChangedHandler -= value; } }
        public event EventHandler SelectionChanged { add { selectionChangedHandler += value; } remove { selectionChangedHandler -= value; } }
        public event EventHandler AllowSelectionTransformChanged;
        public event EventHandler ImageTrackerMoved { add { imageTrackerMovedHandler += value; } remove { imageTrackerMovedHandler -= value; } }
        public event EventHandler ZoomBoxMoved { add { zoomBoxMovedHandler += value; } remove { zoomBoxMovedHandler -= value; } }
        public event EventHandler<ContextEventArgs> ImageContextMenuShowing { add { contextMenuOpeningHandler += value; } remove { contextMenuOpeningHandler -= value; } }
        public event EventHandler<ContextEventArgs> ImageTrackerContextMenuShowing;
        public event EventHandler<DragOutsideEventArgs> DragOutside { add { dragOutsideHandler += value; } remove { dragOutsideHandler -= value; } }

        protected virtual void OnZoomChanged(object sender, EventArgs e) { if (zoomChangedHandler != null) zoomChangedHandler(sender, e); }
        protected virtual void OnImageChanged(object sender, EventArgs e) { if (imageChangedHandler != null) imageChangedHandler(sender, e); }
        protected virtual void OnScrollOffsetChanged(object sender, EventArgs e) { if (scrollOffsetChangedHandler != null) scrollOffsetChangedHandler(sender, e); }
        protected virtual void OnSelectionChanged(object sender, EventArgs e) { if (selectionChangedHandler != null) selectionChangedHandler(sender, e); }
        protected virtual void OnAllowSelectionTransformChanged(object sender, EventArgs e) { if (AllowSelectionTransformChanged != null) AllowSelectionTransformChanged(sender, e); }
        protected virtual void OnImageTrackerMoved(object sender, EventArgs e) { if (imageTrackerMovedHandler != null) imageTrackerMovedHandler(sender, e); }
        protected virtual void OnImageContextMenuShowing(object sender, ContextEventArgs e) { if (contextMenuOpeningHandler != null) contextMenuOpeningHandler(sender, e); }
        protected virtual void OnImageTrackerContextMenuShowing(object sender, ContextEventArgs e) { if (ImageTrackerContextMenuShowing != null) ImageTrackerContextMenuShowing(sender, e); }
        protected virtual void OnDragOutside(object sender, DragOutsideEventArgs e) { if (dragOutsideHandler != null) dragOutsideHandler(sender, e); }

        #endregion

        #region Public methods

        /// <summary>Whether the mouse wheel zooms the image.</summary>
        [DefaultValue(true)]
        public bool ZoomEnabled
        {
            get { return zoomEnabled; }
            set { zoomEnabled = value; }
        }

        /// <summary>Zooms the image so that it fits the client area as the fit type says.</summary>
        public void Fit(FitTypes fitType)
        {
            Fit(fitType, true);
        }

        /// <summary>Zooms the image as the fit type says; <paramref name="center"/> centres it afterwards.</summary>
        public void Fit(FitTypes fitType, bool center)
        {
            if (image == null || fitType == FitTypes.None)
                return;

            float fitZoom = GetFitZoom();

            switch (fitType)
            {
                case FitTypes.FitToOriginalSize:
                    Zoom = 1f;
                    break;
                case FitTypes.BestFit:
                case FitTypes.Dimensions:
                    Zoom = Math.Min(fitZoom, 1f);
                    break;
                default:
                    Zoom = fitZoom;
                    break;
            }

            if (center)
            {
                scrollRatio = new PointF(0.5f, 0.5f);
                Zoom = Zoom;
            }
        }

        /// <summary>Selects the whole image.</summary>
        public void SelectAll()
        {
            if (image == null)
                return;

            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new Rectangle(Point.Empty, imageSize));
            selectionRegion.MakeEmpty();
            selectionRegion.Union(path);
            pathItems.Clear();
            pathItems.Add(new SelectionGraphicsPath(path, CombineMode.Union));
            selectionIsEmpty = false;
            UpdateSelectionBounds();
            OnSelectionChanged(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>Selects what is not selected and deselects what is.</summary>
        public void InvertSelection()
        {
            if (image == null)
                return;

            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new Rectangle(Point.Empty, imageSize));
            selectionRegion.Xor(path);
            pathItems.Add(new SelectionGraphicsPath(path, CombineMode.Xor));
            using (Graphics graphics = CreateGraphics())
                selectionIsEmpty = selectionRegion.IsEmpty(graphics);
            UpdateSelectionBounds();
            OnSelectionChanged(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>Removes the selection.</summary>
        public void Deselect()
        {
            selectionRegion.MakeEmpty();
            selectionPath.Reset();
            pathItems.Clear();
            selectionIsEmpty = true;
            UpdateSelectionBounds();
            OnSelectionChanged(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>The selection scaled by the factors, e.g. from a preview onto the full-size image.</summary>
        public Region GetScaledSelection(float scaleX, float scaleY)
        {
            Region region = selectionRegion.Clone();
            using (Matrix matrix = new Matrix())
            {
                matrix.Scale(scaleX, scaleY);
                region.Transform(matrix);
            }
            return region;
        }

        /// <summary>Makes the copy of the image drawn at zooms below 1.</summary>
        public void SetResampledImage()
        {
            Bitmap old = ResampledImage;
            ResampledImage = null;
            Memory.DisposeObject(old);

            if (image == null || zoom >= 1f)
                return;

            Size size = ZoomedImageSize;
            if (size.Width < 1 || size.Height < 1)
                return;

            Bitmap resampled = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(resampled))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                lock (ImageLockObject)
                    g.DrawImage(image, new Rectangle(Point.Empty, size));
            }
            ResampledImage = resampled;
        }

        #endregion

        #region Helpers of the other parts

        private float GetFitZoom()
        {
            if (imageSize.Width == 0 || imageSize.Height == 0)
                return zoom;
            float fit = Math.Min((float)ClientRectangle.Width / imageSize.Width, (float)ClientRectangle.Height / imageSize.Height);
            return (float)Math.Floor(fit / zoomSteps) * zoomSteps;
        }

        private void CalculateMinMaxZoom()
        {
            float fit = GetFitZoom();
            if (image != null && fit > 0f && fit < minimumZoom)
                minimumZoom = fit;
        }

        private void PrepareImage(Bitmap value)
        {
            CheckAlphaSupport(value);
            SetImageTracker();
            SetZoomBox();
        }

        /// <summary>
        /// Keeps the selection as the rectangles of its scans (regions made of paths combine wrongly in Mono's GDI+
        /// off multiples of 8 pixels) and updates its rectangles, bounds and outline.
        /// </summary>
        private void UpdateSelectionBounds()
        {
            using (Matrix identity = new Matrix())
                selectionBoundingBoxes = selectionRegion.GetRegionScans(identity);
            selectionRegion.MakeEmpty();
            foreach (RectangleF scan in selectionBoundingBoxes)
                selectionRegion.Union(scan);
            selectionBounds = GetScansBounds(selectionRegion);
            RebuildSelectionArea();
        }

        /// <summary>The bounds of the region from its scans; they are exact where GetBounds may round.</summary>
        private static RectangleF GetScansBounds(Region region)
        {
            RectangleF bounds = RectangleF.Empty;
            using (Matrix identity = new Matrix())
                foreach (RectangleF scan in region.GetRegionScans(identity))
                    bounds = bounds.IsEmpty ? scan : RectangleF.Union(bounds, scan);
            return bounds;
        }

        private void UpdateSelectionRectangles() { UpdateSelectionBounds(); }

        private void ResetInvRegionCache()
        {
            RebuildSelectionArea();
            Invalidate();
        }

        private void CreateTransformGrips() { InitializeSelectionGrips(); }

        private void UpdateTransformGrips() { DrawSelectionHandles(); }

        private void GenerateImageTracker() { SetImageTracker(); }

        private void GenerateCheckerImage() { BuildBackgroundGradient(); }

        private void UpdateCombStripe()
        {
            selectionPen = new Pen(selectionHatchBrush);
        }

        private void UpdateScrollbarsCentered() { FitScrollBars(); }

        private void ApplyFitOnResize(object sender, EventArgs e) { Fit(fitOnResize); }

        private void RefreshControl(Control control) { control.Invalidate(); }

        private float RoundValue(float value) { return (float)Math.Round(value); }

        private static Rectangle GetClientArea(Control control) { return control.ClientRectangle; }

        private int GetHorizontalScrollBarHeight() { return SystemInformation.HorizontalScrollBarHeight; }

        private static void SetScrollBarVisible(ScrollBar scrollBar, bool visible) { scrollBar.Visible = visible; }

        private static void SetScrollBarRange(ScrollBar scrollBar, int range) { scrollBar.Minimum = range; }

        private Bitmap GetImageTrackerTopImage() { return Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_T; }
        private Bitmap GetImageTrackerLeftImage() { return Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_L; }
        private Bitmap GetImageTrackerBottomImage() { return Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_B; }
        private static int GetImageHeight(Image value) { return value.Height; }

        private bool CanScrollImage() { return IsScrollbarVisible; }
        private bool CanScrollImageHorizontally() { return IsHScrollbarVisible; }
        private bool CanScrollImageVertically() { return IsVScrollbarVisible; }
        private Size GetZoomedImageSize() { return ZoomedImageSize; }

        private void PerformImageTrackerMove(MouseEventArgs e) { MoveImageTracker(e); }
        private void PerformZoomBoxMove(MouseEventArgs e) { MoveImageFromTracker(e); }
        private void PerformImageMove(MouseEventArgs e) { MoveImage(e); }
        private void PerformSelectionTransformation(MouseEventArgs e) { ResizeSelection(e); }
        private void PerformSelection(MouseEventArgs e) { CalculateSelection(e); }
        private void RefreshSelectionBounds() { UpdateSelectionBounds(); }

        private void RaiseZoomBoxMoved(AdvancedPictureBox box, object sender, EventArgs e) { if (box.zoomBoxMovedHandler != null) box.zoomBoxMovedHandler(sender, e); }
        private void BaseOnKeyDown(AdvancedPictureBox box, KeyEventArgs e) { base.OnKeyDown(e); }
        private void BaseOnKeyUp(AdvancedPictureBox box, KeyEventArgs e) { base.OnKeyUp(e); }
        private static void InvalidateControl(Control control) { control.Invalidate(); }
        private static void DisposeObject(object value) { Memory.DisposeObject(value); }
        private static void ResetPath(GraphicsPath path) { path.Reset(); }
        private static void AddEllipse(GraphicsPath path, Rectangle rectangle) { path.AddEllipse(rectangle); }
        private static void ScaleMatrix(Matrix matrix, float x, float y) { matrix.Scale(x, y); }
        private static void TransformRegion(Region region, Matrix matrix) { region.Transform(matrix); }
        private static Point GetMouseLocation(MouseEventArgs e) { return e.Location; }
        private static int Abs(int value) { return Math.Abs(value); }
        private static double Round(double value) { return Math.Round(value); }
        private static int GetBitmapWidth(Bitmap bitmap) { return bitmap.Width; }
        private static int GetBitmapHeight(Bitmap bitmap) { return bitmap.Height; }
        private static bool PointsDiffer(Point a, Point b) { return a != b; }

        #endregion
    }
}
