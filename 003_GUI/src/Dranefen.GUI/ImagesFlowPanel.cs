using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dranefen.Thumbnails;

namespace Dranefen.GUI
{
    /// <summary>
    /// Data of a mouse event on an image of an <see cref="ImagesFlowPanel"/>.
    /// </summary>
    public class ImageMouseEventArgs : MouseEventArgs
    {
        private readonly GraphicImage m_Image;

        public ImageMouseEventArgs(GraphicImage image, MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            m_Image = image;
        }

        public GraphicImage Image
        {
            get { return m_Image; }
        }
    }

    /// <summary>
    /// Shows <see cref="GraphicImage"/> thumbnails in rows that flow with the width of the panel and scroll
    /// down. A click selects an image (Ctrl adds or removes it, Shift takes the range from the last clicked one),
    /// dragging on the empty area draws a lasso, dragging the selection carries its <see cref="GraphicImagesList"/>.
    /// Hover and selection are drawn with the skin's Skin_ImagesFlowPanel_* images, or plain rectangles.
    /// </summary>
    [ToolboxItem(true)]
    public class ImagesFlowPanel : BaseControl, IGraphicImagesListHolder, ISupportInitialize
    {
        public delegate void ImageMouseHandler(object sender, ImageMouseEventArgs e);
        public delegate void ImageContextMenuShowHandler(object sender, ImageContextEventArgs e);
        public delegate void GeneralContextMenuShowingHandler(object sender, ContextEventArgs e);

        private readonly GraphicImagesList m_Images;
        private readonly GraphicImagesList m_Selection;
        private readonly GraphicImagesList m_CurrentSelection;
        private Size m_ImageSize = new Size(100, 100);
        private ThumbnailFitTypes m_ImageFitType = ThumbnailFitTypes.Fit;
        private int m_ImageCaptionHeight = 15;
        private Color m_ImageCaptionColor = SystemColors.ControlText;
        private StringFormat m_ImageCaptionFormat;
        private int m_ImageSeparatorHeight = 3;
        private bool m_ShowImageCaption = true;
        private bool m_UsePaintedBorder = true;
        private Color m_ImageBorderColor = Color.Silver;
        private bool m_AllowDragDrop = true;
        private bool m_AllowDragOutside = true;
        private bool m_AllowDropInside;
        private bool m_AutoHeight;
        private bool m_AutoHorizontalSpacing;
        private Size m_DragStartDistance = new Size(5, 5);
        private int m_HorizontalSpacing = 10;
        private int m_MinimalHorizontalSpacing = 5;
        private int m_VerticalSpacing = 10;
        private bool m_SelectionEnabled = true;
        private bool m_IncludeCaptionInSelection;
        private ContextMenuStrip m_GeneralContextMenu;
        private ContextMenuStrip m_ImageContextMenu;
        private readonly Pen m_KeyboardFocusPen = new Pen(Color.Gray) { DashStyle = DashStyle.Dot };
        private Bitmap m_BorderMaskImage, m_BorderImage, m_SelectedBorderImage, m_HoverBorderImage;
        private bool m_Initializing;

        private GraphicImage m_HoverImage;
        private GraphicImage m_KeyboardFocusedImage;
        private GraphicImage m_PressedImage;
        private Point m_MouseDownLocation;
        private bool m_IsLassoing;
        private Rectangle m_Lasso;
        private SelectionTypes m_SelectionType = SelectionTypes.Single;

        public ImagesFlowPanel()
        {
            m_Images = new GraphicImagesList(this);
            m_Selection = new GraphicImagesList(this, true);
            m_CurrentSelection = new GraphicImagesList(this, true);
            m_ImageCaptionFormat = new StringFormat(StringFormatFlags.NoWrap);
            m_ImageCaptionFormat.Alignment = StringAlignment.Center;
            m_ImageCaptionFormat.Trimming = StringTrimming.EllipsisCharacter;
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        #region Events

        public event ImageMouseHandler ImageMouseClick;
        public event ImageMouseHandler ImageMouseDoubleClick;
        public event ImageContextMenuShowHandler ImageContextShowing;
        public event GeneralContextMenuShowingHandler GeneralContextShowing;
        public event EventHandler<ImageEventArgs> ImageAdded;
        public event EventHandler<ImageEventArgs> ImageRemoved;
        public event EventHandler<ImageDropEventArgs> ImageDrop;
        public event EventHandler SelectedItemsChanged;

        #endregion

        #region Properties

        [Browsable(false)]
        public GraphicImagesList Images
        {
            get { return m_Images; }
        }

        [Browsable(false)]
        public GraphicImagesList Selection
        {
            get { return m_Selection; }
        }

        /// <summary>Gets or sets the size of the thumbnails; their captions come below.</summary>
        public Size ImageSize
        {
            get { return m_ImageSize; }
            set
            {
                m_ImageSize = value;
                OnImagesLookChanged();
            }
        }

        [Browsable(false)]
        public Size ScaledImageSize
        {
            get { return m_ImageSize; }
        }

        [DefaultValue(typeof(ThumbnailFitTypes), "Fit")]
        public ThumbnailFitTypes ImageFitType
        {
            get { return m_ImageFitType; }
            set
            {
                m_ImageFitType = value;
                OnImagesLookChanged();
            }
        }

        [DefaultValue(15)]
        public int ImageCaptionHeight
        {
            get { return m_ImageCaptionHeight; }
            set
            {
                m_ImageCaptionHeight = value;
                RepositionImages();
            }
        }

        public Color ImageCaptionColor
        {
            get { return m_ImageCaptionColor; }
            set
            {
                m_ImageCaptionColor = value;
                Invalidate();
            }
        }

        [Browsable(false)]
        public StringFormat ImageCaptionFormat
        {
            get { return m_ImageCaptionFormat; }
            set
            {
                m_ImageCaptionFormat = value;
                Invalidate();
            }
        }

        [DefaultValue(3)]
        public int ImageSeparatorHeight
        {
            get { return m_ImageSeparatorHeight; }
            set
            {
                m_ImageSeparatorHeight = value;
                RepositionImages();
            }
        }

        [DefaultValue(true)]
        public bool ShowImageCaption
        {
            get { return m_ShowImageCaption; }
            set
            {
                m_ShowImageCaption = value;
                RepositionImages();
            }
        }

        /// <summary>Gets or sets whether the frames come from the skin images rather than plain rectangles.</summary>
        [DefaultValue(true)]
        public bool UsePaintedBorder
        {
            get { return m_UsePaintedBorder; }
            set
            {
                m_UsePaintedBorder = value;
                OnImagesLookChanged();
            }
        }

        public Color ImageBorderColor
        {
            get { return m_ImageBorderColor; }
            set
            {
                m_ImageBorderColor = value;
                Invalidate();
            }
        }

        /// <summary>Gets or sets whether the selected images can be dragged.</summary>
        [DefaultValue(true)]
        public bool AllowDragDrop
        {
            get { return m_AllowDragDrop; }
            set { m_AllowDragDrop = value; }
        }

        /// <summary>Gets or sets whether the selected images can be dropped outside the panel.</summary>
        [DefaultValue(true)]
        public bool AllowDragOutside
        {
            get { return m_AllowDragOutside; }
            set { m_AllowDragOutside = value; }
        }

        /// <summary>Gets or sets whether images of the panel dropped on it raise <see cref="ImageDrop"/>.</summary>
        [DefaultValue(false)]
        public bool AllowDropInside
        {
            get { return m_AllowDropInside; }
            set
            {
                m_AllowDropInside = value;
                AllowDrop = value;
            }
        }

        /// <summary>Gets or sets whether the panel takes the height of all its rows instead of scrolling.</summary>
        [DefaultValue(false)]
        public bool AutoHeight
        {
            get { return m_AutoHeight; }
            set
            {
                m_AutoHeight = value;
                AutoScroll = !value;
                RepositionImages();
            }
        }

        /// <summary>Gets or sets whether the columns are spread over the width (at least <see cref="MinimalHorizontalSpacing"/> apart).</summary>
        [DefaultValue(false)]
        public bool AutoHorizontalSpacing
        {
            get { return m_AutoHorizontalSpacing; }
            set
            {
                m_AutoHorizontalSpacing = value;
                RepositionImages();
            }
        }

        public Size DragStartDistance
        {
            get { return m_DragStartDistance; }
            set { m_DragStartDistance = value; }
        }

        [DefaultValue(10)]
        public int HorizontalSpacing
        {
            get { return m_HorizontalSpacing; }
            set
            {
                m_HorizontalSpacing = value;
                RepositionImages();
            }
        }

        [DefaultValue(5)]
        public int MinimalHorizontalSpacing
        {
            get { return m_MinimalHorizontalSpacing; }
            set
            {
                m_MinimalHorizontalSpacing = value;
                RepositionImages();
            }
        }

        [DefaultValue(10)]
        public int VerticalSpacing
        {
            get { return m_VerticalSpacing; }
            set
            {
                m_VerticalSpacing = value;
                RepositionImages();
            }
        }

        [DefaultValue(true)]
        public bool SelectionEnabled
        {
            get { return m_SelectionEnabled; }
            set
            {
                m_SelectionEnabled = value;
                if (!value)
                    DeselectAll();
            }
        }

        /// <summary>Gets or sets whether the selection frame takes the caption in.</summary>
        [DefaultValue(false)]
        public bool IncludeCaptionInSelection
        {
            get { return m_IncludeCaptionInSelection; }
            set
            {
                m_IncludeCaptionInSelection = value;
                Invalidate();
            }
        }

        public ContextMenuStrip GeneralContextMenu
        {
            get { return m_GeneralContextMenu; }
            set { m_GeneralContextMenu = value; }
        }

        public ContextMenuStrip ImageContextMenu
        {
            get { return m_ImageContextMenu; }
            set { m_ImageContextMenu = value; }
        }

        /// <summary>Gets how the lasso being drawn changes the selection: replaces it, adds to it (Shift) or toggles (Ctrl).</summary>
        [Browsable(false)]
        public SelectionTypes SelectionType
        {
            get { return m_SelectionType; }
        }

        [Browsable(false)]
        public bool IsLassoing
        {
            get { return m_IsLassoing; }
        }

        /// <summary>Gets the image clicked last, the start of a Shift range.</summary>
        [Browsable(false)]
        public GraphicImage KeyboardFocusedImage
        {
            get { return m_KeyboardFocusedImage; }
        }

        [Browsable(false)]
        public Pen KeyboardFocusPen
        {
            get { return m_KeyboardFocusPen; }
        }

        protected override Color DefaultBaseColor
        {
            get { return SystemColors.Highlight; }
        }

        #endregion

        #region Layout

        /// <summary>Places the visible images in rows, left to right, and sets the scrolled (or own) height.</summary>
        public void RepositionImages()
        {
            if (m_Initializing)
                return;
            Size cell = GetCellSize();
            int width = ClientSize.Width;
            int spacing = m_HorizontalSpacing;
            int columns;
            if (m_AutoHorizontalSpacing)
            {
                columns = Math.Max(1, (width - m_MinimalHorizontalSpacing) / (cell.Width + m_MinimalHorizontalSpacing));
                spacing = Math.Max(m_MinimalHorizontalSpacing, (width - columns * cell.Width) / (columns + 1));
            }
            else
                columns = Math.Max(1, (width - spacing) / (cell.Width + spacing));

            int index = 0;
            foreach (GraphicImage image in m_Images)
            {
                if (!image.Visible)
                    continue;
                image.Location = new Point(spacing + index % columns * (cell.Width + spacing), m_VerticalSpacing + index / columns * (cell.Height + m_VerticalSpacing));
                index++;
            }
            int height = m_VerticalSpacing + (index + columns - 1) / columns * (cell.Height + m_VerticalSpacing);
            if (m_AutoHeight)
                Height = height + Height - ClientSize.Height;
            else
                AutoScrollMinSize = new Size(0, height);
            Invalidate();
        }

        /// <summary>Gets the visible image at a point of the client area, or <b>null</b>.</summary>
        public GraphicImage GetImageAt(Point location)
        {
            foreach (GraphicImage image in m_Images)
            {
                if (image.Visible && GetImageBounds(image).Contains(location))
                    return image;
            }
            return null;
        }

        /// <summary>Gets the rectangle of an image and its caption in the client area.</summary>
        public Rectangle GetImageBounds(GraphicImage image)
        {
            Point location = image.Location;
            location.Offset(AutoScrollPosition);
            return new Rectangle(location, GetCellSize());
        }

        private Size GetCellSize()
        {
            Size size = ScaledImageSize;
            if (m_ShowImageCaption)
                size.Height += m_ImageSeparatorHeight + m_ImageCaptionHeight;
            return size;
        }

        private void OnImagesLookChanged()
        {
            DisposeBorderImages();
            if (!m_Initializing)
            {
                foreach (GraphicImage image in m_Images)
                    image.UpdateImage();
            }
            RepositionImages();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RepositionImages();
        }

        #endregion

        #region Selection

        public void DeselectAll()
        {
            if (m_Selection.Count == 0)
                return;
            m_Selection.Clear();
            OnSelectedItemsChanged(this, EventArgs.Empty);
        }

        protected internal virtual void OnSelectedItemsChanged(object sender, EventArgs e)
        {
            Invalidate();
            if (SelectedItemsChanged != null)
                SelectedItemsChanged(sender, e);
        }

        private void SelectRange(GraphicImage from, GraphicImage to)
        {
            int start = m_Images.IndexOf(from), end = m_Images.IndexOf(to);
            m_Selection.Clear();
            for (int i = Math.Min(start, end); i <= Math.Max(start, end); i++)
            {
                if (m_Images[i].Visible)
                    m_Selection.Add(m_Images[i]);
            }
            OnSelectedItemsChanged(this, EventArgs.Empty);
        }

        private void EndLasso()
        {
            if (m_SelectionType == SelectionTypes.Single)
                m_Selection.Clear();
            foreach (GraphicImage image in m_CurrentSelection)
            {
                if (m_SelectionType == SelectionTypes.Multiple && m_Selection.Contains(image))
                    m_Selection.Remove(image);
                else if (!m_Selection.Contains(image))
                    m_Selection.Add(image);
            }
            m_IsLassoing = false;
            m_CurrentSelection.Clear();
            m_SelectionType = SelectionTypes.Single;
            OnSelectedItemsChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            GraphicImage image = GetImageAt(e.Location);
            m_PressedImage = image;
            m_MouseDownLocation = e.Location;
            if (!m_SelectionEnabled)
                return;
            if (image == null)
            {
                if (e.Button != MouseButtons.Left)
                    return;
                m_IsLassoing = true;
                m_SelectionType = (ModifierKeys & Keys.Control) != 0 ? SelectionTypes.Multiple
                    : (ModifierKeys & Keys.Shift) != 0 ? SelectionTypes.Range : SelectionTypes.Single;
                m_Lasso = new Rectangle(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y, 0, 0);
                Invalidate();
            }
            else if (e.Button == MouseButtons.Left && (ModifierKeys & Keys.Control) != 0)
            {
                if (image.Selected)
                    image.Deselect();
                else
                    image.Select();
                m_KeyboardFocusedImage = image;
            }
            else if (e.Button == MouseButtons.Left && (ModifierKeys & Keys.Shift) != 0 && m_KeyboardFocusedImage != null)
                SelectRange(m_KeyboardFocusedImage, image);
            else if (!image.Selected)
            {
                m_Selection.Clear();
                image.Select();
                m_KeyboardFocusedImage = image;
            }
            else
                m_KeyboardFocusedImage = image;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_IsLassoing)
            {
                Point start = m_Lasso.Location;
                Point end = new Point(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y);
                m_Lasso = new Rectangle(start, new Size(end.X - start.X, end.Y - start.Y));
                Rectangle lasso = GetLassoRectangle();
                m_CurrentSelection.Clear();
                foreach (GraphicImage image in m_Images)
                {
                    if (image.Visible && GetImageBounds(image).IntersectsWith(lasso))
                        m_CurrentSelection.Add(image);
                }
                Invalidate();
                return;
            }
            if (m_PressedImage != null && e.Button == MouseButtons.Left && (m_AllowDragDrop || m_AllowDragOutside) &&
                (Math.Abs(e.X - m_MouseDownLocation.X) >= m_DragStartDistance.Width || Math.Abs(e.Y - m_MouseDownLocation.Y) >= m_DragStartDistance.Height))
            {
                DragImages(m_PressedImage);
                return;
            }
            GraphicImage hover = GetImageAt(e.Location);
            if (hover != m_HoverImage)
                SetHoverImage(hover);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_IsLassoing)
                EndLasso();
            else if (m_PressedImage != null && e.Button == MouseButtons.Left && ModifierKeys == Keys.None && m_SelectionEnabled && m_Selection.Count > 1)
            {
                m_Selection.Clear();
                m_PressedImage.Select();
            }
            m_PressedImage = null;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHoverImage(null);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            GraphicImage image = GetImageAt(e.Location);
            if (e.Button == MouseButtons.Left && image != null)
            {
                if (ImageMouseClick != null)
                    ImageMouseClick(this, new ImageMouseEventArgs(image, e));
            }
            else if (e.Button == MouseButtons.Right && image != null)
            {
                ImageContextEventArgs args = new ImageContextEventArgs(image, e.Location);
                if (ImageContextShowing != null)
                    ImageContextShowing(this, args);
                if (!args.Cancel && m_ImageContextMenu != null)
                    m_ImageContextMenu.Show(this, e.Location);
            }
            else if (e.Button == MouseButtons.Right)
            {
                ContextEventArgs args = new ContextEventArgs(e.Location);
                if (GeneralContextShowing != null)
                    GeneralContextShowing(this, args);
                if (!args.Cancel && m_GeneralContextMenu != null)
                    m_GeneralContextMenu.Show(this, e.Location);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            GraphicImage image = GetImageAt(e.Location);
            if (e.Button == MouseButtons.Left && image != null && ImageMouseDoubleClick != null)
                ImageMouseDoubleClick(this, new ImageMouseEventArgs(image, e));
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        private void SetHoverImage(GraphicImage image)
        {
            if (m_HoverImage != null)
                m_HoverImage.IsHover = false;
            m_HoverImage = image;
            if (image != null)
                image.IsHover = true;
            Invalidate();
        }

        private Rectangle GetLassoRectangle()
        {
            Rectangle lasso = Rectangle.FromLTRB(Math.Min(m_Lasso.Left, m_Lasso.Right), Math.Min(m_Lasso.Top, m_Lasso.Bottom),
                Math.Max(m_Lasso.Left, m_Lasso.Right), Math.Max(m_Lasso.Top, m_Lasso.Bottom));
            lasso.Offset(AutoScrollPosition);
            return lasso;
        }

        #endregion

        #region Drag and drop

        private void DragImages(GraphicImage pressed)
        {
            m_PressedImage = null;
            GraphicImagesList dragged = m_Selection;
            if (!m_Selection.Contains(pressed))
            {
                dragged = new GraphicImagesList(this, true);
                dragged.Add(pressed);
            }
            foreach (GraphicImage image in dragged)
                image.IsDragged = true;
            Invalidate();
            try
            {
                DoDragDrop(dragged, m_AllowDragOutside ? DragDropEffects.All | DragDropEffects.Link : DragDropEffects.Move);
            }
            finally
            {
                foreach (GraphicImage image in dragged)
                    image.IsDragged = false;
                Invalidate();
            }
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            GraphicImagesList images = drgevent.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;
            if (m_AllowDropInside && images != null && images.Parent == this)
                drgevent.Effect = DragDropEffects.Move;
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            GraphicImagesList images = drgevent.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;
            if (!m_AllowDropInside || images == null || images.Parent != this || images.Count == 0 || ImageDrop == null)
                return;
            ImageDropEventArgs args = new ImageDropEventArgs();
            args.DraggedImage = images[0];
            args.DropLocation = PointToClient(new Point(drgevent.X, drgevent.Y));
            ImageDrop(this, args);
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size frame = m_IncludeCaptionInSelection ? GetCellSize() : ScaledImageSize;
            foreach (GraphicImage image in m_Images)
            {
                if (!image.Visible || image.Image == null)
                    continue;
                Rectangle bounds = GetImageBounds(image);
                if (bounds.IntersectsWith(e.ClipRectangle))
                    image.RenderIn0DegOpacity(e, bounds.Location, frame);
            }
            if (m_IsLassoing)
            {
                Rectangle lasso = GetLassoRectangle();
                using (Brush brush = new SolidBrush(Color.FromArgb(40, BaseColor)))
                    e.Graphics.FillRectangle(brush, lasso);
                using (Pen pen = new Pen(BaseColor))
                    e.Graphics.DrawRectangle(pen, lasso);
            }
        }

        #endregion

        #region IGraphicImagesListHolder

        public void OnAdd(GraphicImage image, bool reposition)
        {
            if (reposition)
                RepositionImages();
            if (ImageAdded != null)
                ImageAdded(this, new ImageEventArgs(image));
        }

        public void OnRemove(GraphicImage image, bool reposition)
        {
            m_Selection.Remove(image);
            m_CurrentSelection.Remove(image);
            if (image == m_HoverImage)
                m_HoverImage = null;
            if (image == m_KeyboardFocusedImage)
                m_KeyboardFocusedImage = null;
            if (reposition)
                RepositionImages();
            if (ImageRemoved != null)
                ImageRemoved(this, new ImageEventArgs(image));
        }

        public void OnClear()
        {
            m_Selection.Clear();
            m_CurrentSelection.Clear();
            m_HoverImage = m_KeyboardFocusedImage = m_PressedImage = null;
            RepositionImages();
        }

        GraphicImagesList IGraphicImagesListHolder.CurrentSelection
        {
            get { return m_CurrentSelection; }
        }

        Bitmap IGraphicImagesListHolder.BorderMaskImage
        {
            get { return m_BorderMaskImage ?? (m_BorderMaskImage = CreateBorderImage("Mask")); }
        }

        Bitmap IGraphicImagesListHolder.BorderImage
        {
            get { return m_BorderImage ?? (m_BorderImage = CreateBorderImage("Border")); }
        }

        Bitmap IGraphicImagesListHolder.SelectedBorderImage
        {
            get { return m_SelectedBorderImage ?? (m_SelectedBorderImage = CreateBorderImage("Selected")); }
        }

        Bitmap IGraphicImagesListHolder.HoverBorderImage
        {
            get { return m_HoverBorderImage ?? (m_HoverBorderImage = CreateBorderImage("Hover")); }
        }

        /// <summary>
        /// Makes a frame of the thumbnail size from the nine Skin_ImagesFlowPanel_{kind}_* images: the corners
        /// as they are, the edges and the center stretched.
        /// </summary>
        private Bitmap CreateBorderImage(string kind)
        {
            string[] parts = { "TopLeft", "Top", "TopRight", "Left", "Center", "Right", "BottomLeft", "Bottom", "BottomRight" };
            Bitmap[] images = new Bitmap[9];
            for (int i = 0; i < 9; i++)
                images[i] = (Bitmap)Skin.Skin.ResourceManager.GetObject("Skin_ImagesFlowPanel_" + kind + "_" + parts[i]);
            Size size = ScaledImageSize;
            Bitmap result = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.NearestNeighbor;
                g.PixelOffsetMode = PixelOffsetMode.Half;
                int[] columns = { 0, images[0].Width, size.Width - images[2].Width, size.Width };
                int[] rows = { 0, images[0].Height, size.Height - images[6].Height, size.Height };
                for (int i = 0; i < 9; i++)
                {
                    Rectangle target = Rectangle.FromLTRB(columns[i % 3], rows[i / 3], columns[i % 3 + 1], rows[i / 3 + 1]);
                    if (target.Width > 0 && target.Height > 0)
                        g.DrawImage(images[i], target);
                    images[i].Dispose();
                }
            }
            return result;
        }

        private void DisposeBorderImages()
        {
            foreach (Bitmap image in new Bitmap[] { m_BorderMaskImage, m_BorderImage, m_SelectedBorderImage, m_HoverBorderImage })
            {
                if (image != null)
                    image.Dispose();
            }
            m_BorderMaskImage = m_BorderImage = m_SelectedBorderImage = m_HoverBorderImage = null;
        }

        #endregion

        #region ISupportInitialize

        public void BeginInit()
        {
            m_Initializing = true;
        }

        public void EndInit()
        {
            m_Initializing = false;
            RepositionImages();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Images.Clear(true);
                DisposeBorderImages();
                m_KeyboardFocusPen.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
