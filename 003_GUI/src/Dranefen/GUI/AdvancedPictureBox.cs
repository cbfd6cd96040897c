/*
 * A Windows Forms user control that shows a bitmap at an adjustable zoom, with scrolling, an image
 * tracker overlay and settings for selections. Assigning Image stores the bitmap and its size
 * under a lock, recomputes the zoom limits and then re-applies Zoom. Zoom snaps the value to the
 * ZoomSteps grid, clamps it and computes the scroll ranges, then assigns ScrollOffset.
 * ScrollOffset clamps or centres the image on each axis, syncs the scrollbars and records
 * scrollRatio, which the next zoom change uses to keep the same relative view.
 * ImageTrackerLocation is pulled back inside the client area when KeepImageTrackerInBounds is set.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#endregion

namespace Dranefen.GUI
{
    [ToolboxItem(true)]
    public partial class AdvancedPictureBox : UserControl
    {
        #region Fields

        /// <summary>
        /// Current scale factor; the Zoom setter keeps it on the zoomSteps grid and within
        /// minimumZoom and maximumZoom.
        /// </summary>
        private float zoom;
        /// <summary>
        /// Grid that every requested zoom is rounded onto; a step of 0.02 allows 1.00, 1.02, 1.04
        /// and so on.
        /// </summary>
        private float zoomSteps;
        private Bitmap image;
        private Bitmap imageTrackerTopRow;
        private Bitmap imageTrackerMiddleRow;
        /// <summary>
        /// Pixel position of the image's top-left corner relative to the control; zero or negative
        /// on an axis that scrolls, and a positive centring margin on an axis where the image fits.
        /// </summary>
        private Point scrollOffset;
        private Point mouseDownLocation;
        private Point lastMouseLocation;
        private Point currentMouseLocation;
        private HScrollBar hScrollBar;
        private VScrollBar vScrollBar;
        private int lastScrollValue;
        /// <summary>
        /// Top-left point of the tracker's inner area; the skin border images are drawn around it,
        /// which is why the bounds checks add their widths and heights.
        /// </summary>
        private Point imageTrackerLocation;
        private Rectangle zoomBox;
        private bool showImageTracker;
        private Color zoomBoxBorderColor;
        private float zoomBoxBorderWidth;
        private Color imageTrackerBorderColor;
        private float imageTrackerBorderWidth;
        private float imageTrackerTransparency;
        private AdvancedPictureBox.FitTypes fitOnResize;
        private bool keepImageTrackerInBounds;
        private ContextMenuStrip imageContextMenu;
        private ContextMenuStrip selectionContextMenu;
        private bool selectionActive;
        private Pen selectionPen;
        private bool hasSelection;
        private TextureBrush selectionTextureBrush;
        private HatchBrush selectionHatchBrush;
        private Region selectionRegion;
        private GraphicsPath selectionPath;
        private Region selectionOutlineRegion;
        private bool useHatchBrush;
        private HatchStyle selectionHatchStyle;
        private Timer selectionTimer;
        private AdvancedPictureBox.SelectionShapes selectionShape;
        private bool isMouseInside;
        /// <summary>
        /// Upper and lower limits applied after snapping; if the minimum is larger than the
        /// maximum, the minimum wins because it is applied second.
        /// </summary>
        private float maximumZoom;
        private float minimumZoom;
        private RectangleF[] selectionBoundingBoxes;
        private float selectionAspectRatio;
        private Size selectionFixedSize;
        private AdvancedPictureBox.SelectionTypes selectionType;
        private bool isSelectionInverted;
        private int hatchOffset;
        private Color selectionBorderColor;
        private Color selectionFillColor;
        private float selectionBorderWidth;
        private Pen selectionBorderPen;
        private Brush selectionFillBrush;
        private bool selectionBrushesCreated;
        /// <summary>
        /// Scroll position as a fraction of the scroll range on each axis, written by ScrollOffset
        /// and read by Zoom to restore the same relative view.
        /// </summary>
        private PointF scrollRatio;
        private Bitmap selectionBoundingBoxBitmap;
        private Bitmap selectionHashMarkBitmap;
        private List<AdvancedPictureBox.SelectionPathItem> pathItems;
        private RectangleF[] transformedBoundingBoxes;
        private RectangleF selectionBounds;
        private RectangleF originalSelectionBounds;
        private float selectionScale;
        private bool isPathClosed;
        private RectangleF selectionRectangle;
        private RectangleF previousSelectionRectangle;
        private Region invalidRegion;
        private Color highlightColor;
        private Color hotHighlightColor;
        private SolidBrush highlightBrush;
        private SolidBrush hotHighlightBrush;
        private Pen highlightPen;
        private Pen hotHighlightPen;
        private bool isHighlighting;
        private Region clipRegion;
        private bool isPanning;
        private bool isSpaceDown;
        private bool isMouseDown;
        private object resampleLockObject;
        /// <summary>
        /// Copy of the image's size, written together with image inside the lock; Size.Empty when
        /// there is no image.
        /// </summary>
        private Size imageSize;
        private AdvancedPictureBox.BackgroundTypes backgroundType;
        private Brush backgroundBrush;
        private Color backgroundCheckerColor;
        private Color backgroundColor;
        private float previousZoom;
        protected bool IsSelecting;
        protected bool ResetSelectionOnSameLocation;
        protected Point SelectionOffset;
        protected bool IsSelectionMoving;
        protected bool IsSelectionTransforming;
        protected AdvancedPictureBox.SelectionBoundingBoxes SelectionBoundingBox;
        protected bool IsImageMoving;
        protected bool IsImageTrackerMoving;
        protected bool IsZoomBoxMoving;
        protected Bitmap ResampledImage;
        /// <summary>
        /// Most negative scroll offset on each axis, i.e. visible width or height minus zoomed
        /// size; negative only when the image is larger than the view.
        /// </summary>
        internal int scrollRangeX;
        internal int scrollRangeY;
        private SizeF resampleScale;
        private PointF resampleOffset;
        /// <summary>
        /// Backing delegates for the control's notifications, such as the ZoomChanged and
        /// ScrollOffsetChanged raises in the setters below.
        /// </summary>
        private EventHandler zoomChangedHandler;
        private EventHandler imageChangedHandler;
        private EventHandler scrollOffsetChangedHandler;
        private EventHandler selectionChangedHandler;
        private EventHandler selectionFinishedHandler;
        private EventHandler imageTrackerMovedHandler;
        private EventHandler zoomBoxMovedHandler;
        private EventHandler<ContextEventArgs> contextMenuOpeningHandler;
        private EventHandler<ContextEventArgs> contextMenuClosingHandler;
        private EventHandler<AdvancedPictureBox.DragOutsideEventArgs> dragOutsideHandler;

        #endregion

        #region Constructors and Destructor

        #region Static Constructor

        static AdvancedPictureBox() { }

        #endregion

        #endregion

        #region Properties

        #region ZoomedImageSize Property

        /// <summary>
        /// Size of the image after the zoom has been applied.
        /// </summary>
        private Size ZoomedImageSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each side is scaled by Zoom and truncated toward zero: a 640x480 image at zoom
                // 0.33 gives 211x158.
                Size c = this.ImageSize;
                return new Size((int)(c.Width * this.Zoom),
                    (int)(this.ImageSize.Height * this.Zoom));
            }
        }

        #endregion

        #region IsScrollbarVisible Property

        /// <summary>
        /// Determines if one of the scrollbars is visible.
        /// </summary>
        private bool IsScrollbarVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.IsHScrollbarVisible || this.IsVScrollbarVisible;
            }
        }

        #endregion

        #region IsHScrollbarVisible Property

        /// <summary>
        /// Determines if the horizontal scrollbar is visible.
        /// </summary>
        private bool IsHScrollbarVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int e;
                Size size = this.ZoomedImageSize;

                // If the image is taller than the client area a vertical bar will appear, so its
                // width is reserved before testing the width.
                e = ((size.Height > this.ClientRectangle.Height) ?
                    SystemInformation.VerticalScrollBarWidth : 0);

                // Example: zoomed 790x900 in an 800x600 client with a 17-pixel bar gives 790 >
                // 783, so a horizontal bar is needed although 790 alone would fit.
                return ZoomedImageSize.Width >
                    GetClientArea(this).Width - e;
            }
        }

        #endregion

        #region IsVScrollbarVisible Property

        /// <summary>
        /// Determines if the vertical scrollbar is visible.
        /// </summary>
        private bool IsVScrollbarVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int e;
                Size size = this.ZoomedImageSize;

                // Mirror of the horizontal test: a horizontal bar is expected when the image is
                // wider than the client, so its height is taken off first.
                e = ((size.Width > this.ClientRectangle.Width) ?
                    this.GetHorizontalScrollBarHeight() : 0);

                return ZoomedImageSize.Height >
                    GetClientArea(this).Height - e;
            }
        }

        #endregion

        #region SelectionAspectRatio Property

        /// <summary>
        /// The selection aspect ratio.
        /// </summary>
        [DefaultValue(1.0f)]
        public float SelectionAspectRatio
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.selectionAspectRatio;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Written as a negated comparison so that zero, negative values and NaN all fall
                // back to 1.0.
                if (!(value > 0.0f))
                {
                    this.selectionAspectRatio = 1.0f;
                }
                else
                {
                    this.selectionAspectRatio = value;
                }
            }
        }

        #endregion

        #region SelectionFixedSize Property

        /// <summary>
        /// The fixed size of the selection.
        /// </summary>
        [DefaultValue(typeof(Size), "100,100")]
        public Size SelectionFixedSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.selectionFixedSize;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The test is to avoid an empty Size, for retaining 
                // some sane size, e.g. for displaying it in the 
                // PropertyGrid.

                if (value != Size.Empty)
                {
                    this.selectionFixedSize = value;
                }
                else
                {
                    this.selectionFixedSize = new Size(100, 100);
                }
            }
        }

        #endregion

        #region SelectionType Property

        /// <summary>
        /// The selection type.
        /// </summary>
        [DefaultValue(typeof(AdvancedPictureBox.SelectionTypes), "Normal")]
        public SelectionTypes SelectionType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return selectionType;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.selectionType = value;
            }
        }

        #endregion

        #region SelectionShape Property

        /// <summary>
        /// The selection shape. 
        /// Determines whether the shape is reactangular, or if it
        /// has rounded edges.
        /// </summary>
        [DefaultValue(typeof(AdvancedPictureBox.SelectionShapes),
            "Rectangle")]
        public SelectionShapes SelectionShape
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.selectionShape;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.selectionShape = value;
            }
        }

        #endregion

        #region Zoom Property

        /// <summary>
        /// Zoom value of the image.
        /// </summary>
        [DefaultValue(1f)]
        public float Zoom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.zoom;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                #region Use special zoom steps

                float x;

                // While a selection is being transformed the requested zoom is dropped entirely,
                // with nothing stored or raised.
                if (IsSelectionTransforming)
                {
                    // Don't do anything while the selection is being
                    // transformed.
                    return;
                }

                // Rounds to the nearest multiple of the step: 1.234 with a step of 0.02 is 61.7
                // steps, rounded to 62, giving 1.24. Math.Round on a double rounds an exact .5 to
                // the even neighbour.
                x = (float)Math.Round((double)(value / this.zoomSteps)) *
                    this.zoomSteps;

                // The change flag compares the snapped value with the stored zoom before the
                // clamps below run.
                bool g = !(this.zoom == x);

                this.zoom = x;

                if (this.image != null)
                {
                    // With an image loaded, a zoom that would make either side smaller than one
                    // pixel returns here; the snapped value is already stored at this point, and
                    // clamping, scrolling and the change event are skipped.
                    if (this.zoom * this.ImageSize.Width < 1f)
                        return;

                    if (this.zoom * this.ImageSize.Height < 1f)
                        return;
                }

                if (this.zoom > this.maximumZoom)
                    this.zoom = this.maximumZoom;

                if (this.zoom < this.minimumZoom)
                    this.zoom = this.minimumZoom;

                if (this.Image != null)
                {
                    // Horizontal range is client width minus the vertical bar width minus the
                    // zoomed width: an 800-pixel client, a 17-pixel bar and a 1200-pixel image
                    // give -417. The vertical range below takes its height from GetClientArea.
                    this.scrollRangeX = -this.ZoomedImageSize.Width +
                       this.ClientRectangle.Width -
                       SystemInformation.VerticalScrollBarWidth;

                    this.scrollRangeY = -this.ZoomedImageSize.Height +
                        GetClientArea(this).Height -
                        SystemInformation.HorizontalScrollBarHeight;

                    // When any bar is shown, the stored ratio puts the view at the same relative
                    // place: a ratio of 0.5 with a new range of -600 gives an offset of -300. X is
                    // rounded with Math.Round, Y through RoundValue.
                    if (this.IsScrollbarVisible)
                    {
                        this.ScrollOffset = new Point(
                            (int)Math.Round((double)(this.scrollRangeX *
                                this.scrollRatio.X)),
                            (int)this.RoundValue(this.scrollRangeY * this.scrollRatio.Y));
                    }
                    else
                    {
                        // With no bars the offset starts at half the range; the ScrollOffset
                        // setter then replaces it with its own centring margin on each axis that
                        // has no bar.
                        this.ScrollOffset = new Point(
                            (int)(this.scrollRangeX * 0.5f),
                            (int)(this.scrollRangeY * 0.5f));
                    }
                }

                // These run on every accepted assignment, even when the zoom is unchanged, which
                // is what lets "Zoom = Zoom" elsewhere act as a layout refresh.
                this.UpdateScrollbarsCentered();

                this.SetPageShadowImages();

                // The resampled bitmap is rebuilt and ZoomChanged raised only when the snapped
                // value differed from the previous zoom.
                if (g)
                {
                    this.SetResampledImage();
                    OnZoomChanged(this, EventArgs.Empty);
                }

                #endregion
            }
        }

        #endregion

        #region ZoomSteps Property

        /// <summary>
        /// The zoom step.
        /// </summary>
        [DefaultValue(0.02f)]
        public float ZoomSteps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.zoomSteps;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.zoomSteps != value)
                {
                    this.zoomSteps = value;
                    // Re-assigning the current zoom snaps it onto the new grid: 1.24 with a new
                    // step of 0.1 is 12.4 steps, rounded to 12, giving about 1.2.
                    this.Zoom = this.zoom;
                }
            }
        }

        #endregion

        #region Image Property

        /// <summary>
        /// Image being displayed by the AdvancedPictureBox.
        /// </summary>
        [DefaultValue(null)]
        public Bitmap Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.image;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the same Bitmap instance only repaints; no zoom recalculation,
                // resampling or ImageChanged happens, even if that bitmap's pixels have changed.
                if (this.image == value)
                {
                    // Didn't change.
                    RefreshControl(this);
                    return;
                }

                // image and imageSize are updated together inside the lock, so a null image always
                // pairs with Size.Empty.
                lock (this.ImageLockObject)
                {
                    this.image = value;

                    if (this.image != null)
                    {
                        this.imageSize = this.image.Size;
                    }
                    else
                    {
                        this.imageSize = Size.Empty;
                    }
                }

                // 注意位置！ 放在 lock 语句块之外
                CalculateMinMaxZoom();
                // Re-applying the zoom clamps it to the limits just computed and rebuilds the
                // scroll ranges for the new size. When the stored zoom is already on the step grid
                // the setter sees no change and skips resampling, which is why SetResampledImage
                // is called explicitly below.
                this.Zoom = this.Zoom;
                PrepareImage(this.image);
                SetResampledImage();
                // Raised only after the resampled image has been rebuilt for the new bitmap.
                OnImageChanged(this, EventArgs.Empty);

                RefreshControl(this);
            }
        }

        #endregion

        #region ScrollOffset Property

        /// <summary>
        /// The offset of the scroll bar.
        /// </summary>
        [DefaultValue(typeof(Point), "0,0")]
        public Point ScrollOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.scrollOffset;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The change flag compares the requested point, before any clamping or centring,
                // with the old offset.
                bool x = !(this.scrollOffset == value);

                this.scrollOffset = value;

                if (this.Image != null)
                {
                    #region Horizontal-ScrollBar

                    // Without an image nothing is clamped or synced; the value is stored as given
                    // and only the change event below can fire.
                    if (this.IsHScrollbarVisible)
                    {
                        hScrollBar.Visible = true;

                        // Clamped to the range [scrollRangeX, 0]: 0 shows the left edge,
                        // scrollRangeX shows the right edge.
                        if (scrollOffset.X >= 0)
                            scrollOffset.X = 0;
                        if (scrollOffset.X <= scrollRangeX)
                            scrollOffset.X = scrollRangeX;

                        hScrollBar.Minimum = scrollRangeX;
                        // The bar's value is the offset mirrored into the range: with a range of
                        // -417, offset 0 gives -417 (the minimum) and offset -100 gives -317.
                        hScrollBar.Value = scrollRangeX - scrollOffset.X;
                    }
                    else
                    {
                        // When the image fits horizontally it is centred: an 800-pixel client and
                        // a 400-pixel image give an offset of 200, whatever was requested.
                        scrollOffset.X = (this.ClientRectangle.Width - this.ZoomedImageSize.Width) / 2;
                        hScrollBar.Visible = false;
                    }

                    #endregion

                    #region Vertical ScrollBar

                    if (this.IsVScrollbarVisible)
                    {
                        // Same clamp, centring and value mapping as the horizontal axis, with the
                        // bar's visibility and range set through helpers.
                        SetScrollBarVisible(vScrollBar, true);

                        if (scrollOffset.Y >= 0)
                            scrollOffset.Y = 0;
                        if (scrollOffset.Y <= scrollRangeY)
                            scrollOffset.Y = scrollRangeY;

                        SetScrollBarRange(vScrollBar, scrollRangeY);
                        vScrollBar.Value = scrollRangeY - scrollOffset.Y;
                    }
                    else
                    {
                        scrollOffset.Y = (this.ClientRectangle.Height - this.ZoomedImageSize.Height) / 2;
                        SetScrollBarVisible(vScrollBar, false);
                    }

                    #endregion

                    // Ratio of offset to range on each axis, e.g. -100 / -417 ≈ 0.24, stored for
                    // the next zoom change to reuse.
                    scrollRatio = new PointF((float)scrollOffset.X / scrollRangeX, (float)scrollOffset.Y / scrollRangeY);

                    UpdateScrollbarsCentered();
                    SetZoomBox();
                    RefreshControl(this);
                }

                // Raised whether or not an image is present.
                if (x)
                {
                    OnScrollOffsetChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region ShowImageTracker Property

        /// <summary>
        /// Determines if the image tracker is shown or hidden.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowImageTracker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showImageTracker;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a repaint is requested; the tracker's position and the zoom box are left as
                // they are.
                showImageTracker = value;
                this.Invalidate();
            }
        }

        #endregion

        #region ZoomBoxBorderColor Property

        /// <summary>
        /// The ZoomBox's border color.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        public Color ZoomBoxBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.zoomBoxBorderColor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.zoomBoxBorderColor = value;
                this.Invalidate();
            }
        }

        #endregion

        #region ZoomBoxBorderWidth Property

        /// <summary>
        /// The ZoomBox's border width.
        /// </summary>
        [DefaultValue(1f)]
        public float ZoomBoxBorderWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.zoomBoxBorderWidth;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.zoomBoxBorderWidth = value;
                this.Invalidate();
            }
        }

        #endregion

        #region ImageTrackerBorderColor Property

        /// <summary>
        /// The ImageTracker's border color.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        public Color ImageTrackerBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.imageTrackerBorderColor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Repaints through RefreshControl, whereas the other border settings use
                // Invalidate.
                this.imageTrackerBorderColor = value;
                RefreshControl(this);
            }
        }

        #endregion

        #region ImageTrackerBorderWidth Property

        /// <summary>
        /// The ImageTracker's border width.
        /// </summary>
        [DefaultValue(2f)]
        public float ImageTrackerBorderWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.imageTrackerBorderWidth;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.imageTrackerBorderWidth = value;
                this.Invalidate();
            }
        }

        #endregion

        #region ImageTrackerTransparency Property

        /// <summary>
        /// The transparency of the ImageTracker surface.
        /// </summary>
        [DefaultValue(0.8f)]
        public float ImageTrackerTransparency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.imageTrackerTransparency;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Values outside 0 to 1, and NaN, are ignored without changing the stored
                // transparency.
                if (value >= 0.0f && value <= 1.0f)
                {
                    this.imageTrackerTransparency = value;
                    this.Invalidate();
                }
            }
        }

        #endregion

        #region ImageTrackerLocation Property

        /// <summary>
        /// The location of the ImageTracker.
        /// Note that the location must be set for left, top point.
        /// </summary>
        [DefaultValue(typeof(Point), "10,10")]
        public Point ImageTrackerLocation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.imageTrackerLocation;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The requested point is stored first; without an image it is kept unclamped and
                // no repaint is requested.
                this.imageTrackerLocation = value;

                if (this.Image != null)
                {
                    if (this.KeepImageTrackerInBounds)
                    {
                        // Make sure that ImageTracker is within bounds.

                        if (this.imageTrackerLocation.X + imageTrackerTopRow.Width +
                            Dranefen.Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_R.Width >
                            this.ClientRectangle.Width -
                            SystemInformation.VerticalScrollBarWidth)
                        {
                            this.imageTrackerLocation.X = GetClientArea(this).Width -
                                SystemInformation.VerticalScrollBarWidth -
                                imageTrackerTopRow.Width -
                                Dranefen.Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_R.Width;
                        }

                        // Bottom edge: the tracker plus its bottom border must end above the
                        // horizontal scrollbar; otherwise it is moved up to that limit.
                        if (this.imageTrackerLocation.Y + imageTrackerTopRow.Height +
                            ((Image)this.GetImageTrackerBottomImage()).Height >
                            this.ClientRectangle.Height -
                            SystemInformation.HorizontalScrollBarHeight)
                        {
                            this.imageTrackerLocation.Y = this.ClientRectangle.Height -
                                GetHorizontalScrollBarHeight() - imageTrackerTopRow.Height -
                                ((Image)this.GetImageTrackerBottomImage()).Height;
                        }

                        // The left and top checks run after the right and bottom ones, so in a
                        // client too small for the tracker it stays pinned at the top-left border.
                        // Example: a 200-pixel client, 17-pixel bar, 150-pixel row and 10-pixel
                        // right border cap X at 23; a 30-pixel left border then raises it to 30.
                        if (this.imageTrackerLocation.X <
                            ((Image)this.GetImageTrackerLeftImage()).Width)
                        {
                            this.imageTrackerLocation.X =
                                Dranefen.Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_L.Width;
                        }

                        if (this.imageTrackerLocation.Y <
                            GetImageHeight(this.GetImageTrackerTopImage()))
                        {
                            this.imageTrackerLocation.Y =
                                Dranefen.Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_T.Height;
                        }
                    }

                    // The zoom box is recomputed from the new tracker position before repainting.
                    this.SetZoomBox();
                    this.Invalidate();
                }
            }
        }

        #endregion

        #region FitOnResize Property

        /// <summary>
        /// Determines the fit mode that is applied on resize.
        /// </summary>
        [DefaultValue(typeof(AdvancedPictureBox.FitTypes), "None")]
        public FitTypes FitOnResize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fitOnResize;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                fitOnResize = value;
                // The chosen fit is applied immediately through the same handler that runs on
                // resize, with empty event arguments.
                ApplyFitOnResize(this, EventArgs.Empty);
            }
        }

        #endregion

        #region KeepImageTrackerInBounds Property

        /// <summary>
        /// Determines whether the ImageTracker can be moved outside
        /// the client area.
        /// </summary>
        [DefaultValue(true)]
        public bool KeepImageTrackerInBounds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.keepImageTrackerInBounds;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.keepImageTrackerInBounds = value;
                // Re-assigning the current location re-runs the bounds check, so turning the
                // option on pulls an outlying tracker back inside at once.
                this.ImageTrackerLocation = this.ImageTrackerLocation;
            }
        }

        #endregion

        #endregion

    }
}
