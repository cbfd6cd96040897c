using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using Dranefen.General;

namespace Dranefen.GUI
{
    /// <summary>
    /// Base of the skinned controls. The skin is an XML string of <see cref="Dranefen.Skin.Skin"/>
    /// named by <see cref="SkinPath"/> ("Skin_Data_Button"...): the name of its bitmap, the slice margins,
    /// the block of each state in the bitmap, the default values and the data of the control type.
    /// </summary>
    [ToolboxItem(false)]
    public class BaseControl : UserControl
    {
        public const int HT_HSCROLL = 6;
        public const int HT_VSCROLL = 7;

        private SkinDataStructure m_CurrentStructure = CreateEmptyStructure();
        private string m_SkinPath;
        private SkinType m_SkinType = SkinType.Inherit;
        private SkinType m_BaseColorType = SkinType.Inherit;
        private Color m_BaseColor = Color.Empty;
        private Color m_CurrentlyLoadedBaseColor = Color.Empty;
        private Color m_BorderColor = Color.Empty;
        private bool m_InitialSkinLoaded;
        private bool m_Pushed;
        private bool m_TransparentBackground;
        private bool m_MouseOver;
        private ExpandedBoolean m_EffectsEnabled = ExpandedBoolean.Default;
        private ExpandedBoolean m_ShadowEnabled = ExpandedBoolean.Default;
        private Color m_ShadowColor = Color.Empty;
        private Point m_ShadowOffset = new Point(1, 1);
        private ContentAlignment? m_TextAlign;
        private System.Timers.Timer m_EffectTimer = new System.Timers.Timer(40);

        public BaseControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        #region Properties

        /// <summary>
        /// Gets the skin used when <see cref="SkinPath"/> is not set or names no skin.
        /// </summary>
        protected virtual string DefaultSkinPath
        {
            get { return null; }
        }

        /// <summary>
        /// Gets or sets the name of the skin data of this control.
        /// </summary>
        public virtual string SkinPath
        {
            get { return string.IsNullOrEmpty(m_SkinPath) ? DefaultSkinPath : m_SkinPath; }
            set
            {
                m_SkinPath = value;
                if (m_InitialSkinLoaded)
                    UpdateSkin();
            }
        }

        [DefaultValue(typeof(SkinType), "Inherit")]
        public virtual SkinType SkinType
        {
            get { return m_SkinType; }
            set { m_SkinType = value; }
        }

        [DefaultValue(typeof(SkinType), "Inherit")]
        public SkinType BaseColorType
        {
            get { return m_BaseColorType; }
            set { m_BaseColorType = value; }
        }

        protected virtual Color DefaultBaseColor
        {
            get { return m_CurrentStructure.DefaultBaseColor; }
        }

        /// <summary>
        /// Gets or sets the color the base images of the skin are tinted with.
        /// </summary>
        public virtual Color BaseColor
        {
            get { return m_BaseColor == Color.Empty ? DefaultBaseColor : m_BaseColor; }
            set
            {
                m_BaseColor = value;
                ApplyBaseColor(false);
                Invalidate();
            }
        }

        [Browsable(false)]
        public Color CurrentlyLoadedBaseColor
        {
            get { return m_CurrentlyLoadedBaseColor; }
        }

        [Browsable(false)]
        public bool UseBaseColor
        {
            get { return m_CurrentStructure.UseBaseColor; }
        }

        [DefaultValue(false)]
        public virtual bool Pushed
        {
            get { return m_Pushed; }
            set
            {
                m_Pushed = value;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool TransparentBackground
        {
            get { return m_TransparentBackground; }
            set
            {
                m_TransparentBackground = value;
                Invalidate();
            }
        }

        public virtual ExpandedBoolean EffectsEnabled
        {
            get
            {
                if (m_EffectsEnabled == ExpandedBoolean.Default)
                    return m_CurrentStructure.DefaultShowEffects == ExpandedBoolean.True ? ExpandedBoolean.True : ExpandedBoolean.False;
                return m_EffectsEnabled;
            }
            set { m_EffectsEnabled = value; }
        }

        public virtual ContentAlignment TextAlign
        {
            get { return m_TextAlign ?? m_CurrentStructure.DefaultTextAlign; }
            set
            {
                m_TextAlign = value;
                Invalidate();
            }
        }

        public ExpandedBoolean ShadowEnabled
        {
            get { return m_ShadowEnabled == ExpandedBoolean.Default ? m_CurrentStructure.DefaultShadowEnabled : m_ShadowEnabled; }
            set
            {
                m_ShadowEnabled = value;
                Invalidate();
            }
        }

        public Color ShadowColor
        {
            get { return m_ShadowColor == Color.Empty ? (m_CurrentStructure.DefaultShadowColor == Color.Empty ? Color.FromArgb(80, Color.Black) : m_CurrentStructure.DefaultShadowColor) : m_ShadowColor; }
            set { m_ShadowColor = value; }
        }

        public Point ShadowOffset
        {
            get { return m_ShadowOffset; }
            set { m_ShadowOffset = value; }
        }

        [Browsable(false)]
        public SkinDataStructure CurrentStructure
        {
            get { return m_CurrentStructure; }
        }

        [Browsable(false)]
        public bool InitialSkinLoaded
        {
            get { return m_InitialSkinLoaded; }
        }

        [Browsable(false)]
        public System.Timers.Timer EffectTimer
        {
            get { return m_EffectTimer; }
        }

        /// <summary>
        /// Gets whether the mouse is over the control.
        /// </summary>
        protected bool IsMouseOver
        {
            get { return m_MouseOver; }
        }

        #endregion

        #region Skin loading

        private static SkinDataStructure CreateEmptyStructure()
        {
            SkinDataStructure structure = new SkinDataStructure();
            structure.ImageCoords = new ImageCoords();
            structure.Base = new ImagesStructure();
            structure.Normal = new ImagesStructure();
            structure.Hover = structure.Normal;
            structure.Active = structure.Normal;
            structure.Focus = structure.Normal;
            structure.Pushed = structure.Normal;
            structure.Disabled = structure.Normal;
            structure.DefaultTextAlign = ContentAlignment.MiddleCenter;
            structure.DefaultShowEffects = ExpandedBoolean.False;
            structure.DefaultShadowEnabled = ExpandedBoolean.False;
            structure.DefaultNormalAlwaysOn = ExpandedBoolean.True;
            structure.VerticalWrap = TextureWrapMode.Stretch;
            structure.HorizontalWrap = TextureWrapMode.Stretch;
            structure.CenterWrap = TextureWrapMode.Stretch;
            structure.EffectFPS = 25;
            return structure;
        }

        private static XmlNode LoadSkinXml(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            try
            {
                string xml = Dranefen.Skin.Skin.ResourceManager.GetString(path, Dranefen.Skin.Skin.Culture);
                if (string.IsNullOrEmpty(xml))
                    return null;
                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);
                return document.DocumentElement;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reloads the skin named by <see cref="SkinPath"/> (or the default skin) and redraws the control.
        /// </summary>
        public virtual void UpdateSkin()
        {
            string path = SkinPath;
            XmlNode xml = LoadSkinXml(path);
            if (xml == null && path != DefaultSkinPath)
            {
                path = DefaultSkinPath;
                xml = LoadSkinXml(path);
            }

            SkinDataStructure structure = CreateEmptyStructure();
            structure.SkinPath = path;
            structure.XmlData = xml;
            m_BorderColor = Color.Empty;
            m_CurrentStructure = structure;
            m_InitialSkinLoaded = true;

            if (xml != null)
                ReadSkinData(xml);

            XmlNode typeData = structure.TypeData;
            if (typeData == null)
                typeData = new XmlDocument().CreateElement("typedata");
            ReadTypeData(typeData);
            ApplyBaseColor(true);
            SetEffectFPS(structure.EffectFPS);

            if (AutoSize)
            {
                Size size = GetExpectedSize();
                if (size.Width > 0 && size.Height > 0)
                    Size = size;
            }
            Invalidate(true);
        }

        private void ReadSkinData(XmlNode xml)
        {
            SkinDataStructure structure = m_CurrentStructure;
            Padding margins = Padding.Empty;

            XmlNode graphics = xml["graphics"];
            if (graphics != null)
            {
                structure.ImageFileName = graphics.InnerText;
                try
                {
                    structure.SkinBitmap = Dranefen.Skin.Skin.ResourceManager.GetObject(structure.ImageFileName, Dranefen.Skin.Skin.Culture) as Bitmap;
                }
                catch (Exception)
                {
                    structure.SkinBitmap = null;
                }
            }
            if (xml["margins"] != null)
            {
                string[] parts = xml["margins"].InnerText.Split(',');
                margins = new Padding(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]));
            }
            m_Margins = margins;
            structure.HasNCArea = xml["ncarea"] != null && xml["ncarea"].InnerText == "true";
            if (xml["centerwrap"] != null)
                ReadWrapMode(ref structure.CenterWrap, xml["centerwrap"].InnerText);
            if (xml["horizontalwrap"] != null)
                ReadWrapMode(ref structure.HorizontalWrap, xml["horizontalwrap"].InnerText);
            if (xml["verticalwrap"] != null)
                ReadWrapMode(ref structure.VerticalWrap, xml["verticalwrap"].InnerText);

            if (xml["normal"] != null)
            {
                Rectangle block = Conversions.ParseRectangle(xml["normal"].InnerText);
                ImageCoords coords = structure.ImageCoords;
                coords.TopLeft = new Rectangle(0, 0, margins.Left, margins.Top);
                coords.Top = new Rectangle(margins.Left, 0, block.Width - margins.Horizontal, margins.Top);
                coords.TopRight = new Rectangle(block.Width - margins.Right, 0, margins.Right, margins.Top);
                coords.Left = new Rectangle(0, margins.Top, margins.Left, block.Height - margins.Vertical);
                coords.Center = new Rectangle(margins.Left, margins.Top, block.Width - margins.Horizontal, block.Height - margins.Vertical);
                coords.Right = new Rectangle(block.Width - margins.Right, margins.Top, margins.Right, block.Height - margins.Vertical);
                coords.BottomLeft = new Rectangle(0, block.Height - margins.Bottom, margins.Left, margins.Bottom);
                coords.Bottom = new Rectangle(margins.Left, block.Height - margins.Bottom, block.Width - margins.Horizontal, margins.Bottom);
                coords.BottomRight = new Rectangle(block.Width - margins.Right, block.Height - margins.Bottom, margins.Right, margins.Bottom);

                structure.Normal = new ImagesStructure();
                ReadImageBitmapData(xml["normal"], structure.Normal);
                structure.Hover = ReadStateImages(xml["hover"], ref structure.HoverAvailable);
                structure.Active = ReadStateImages(xml["active"], ref structure.ActiveAvailable);
                structure.Focus = ReadStateImages(xml["focus"], ref structure.FocusAvailable);
                bool available = false;
                structure.Pushed = ReadStateImages(xml["pushed"], ref available);
                structure.Disabled = ReadStateImages(xml["disabled"], ref available);
                structure.UseBaseColor = false;
                structure.Base = ReadStateImages(xml["base"], ref structure.UseBaseColor);
                if (!structure.UseBaseColor)
                    structure.Base = new ImagesStructure();
            }

            XmlNode defaults = xml["defaults"];
            if (defaults != null)
            {
                foreach (XmlNode node in defaults.ChildNodes)
                {
                    string text = node.InnerText;
                    switch (node.Name)
                    {
                        case "size":
                            Rectangle size = Conversions.ParseRectangle("0,0," + text);
                            structure.DefaultSize = size.Size;
                            break;
                        case "forecolor":
                            structure.DefaultForeColor = ColorTranslator.FromHtml(text);
                            break;
                        case "backcolor":
                            structure.DefaultBackColor = ColorTranslator.FromHtml(text);
                            break;
                        case "basecolor":
                            structure.DefaultBaseColor = ColorTranslator.FromHtml(text);
                            break;
                        case "bordercolor":
                            m_BorderColor = ColorTranslator.FromHtml(text);
                            break;
                        case "textalign":
                            structure.DefaultTextAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), text);
                            break;
                        case "effects":
                            structure.DefaultShowEffects = text == "true" ? ExpandedBoolean.True : ExpandedBoolean.False;
                            break;
                        case "shadow":
                            structure.DefaultShadowEnabled = text == "true" ? ExpandedBoolean.True : ExpandedBoolean.False;
                            break;
                    }
                }
            }
            structure.TypeData = xml["typedata"];
        }

        private Padding m_Margins;

        private ImagesStructure ReadStateImages(XmlNode node, ref bool available)
        {
            if (node == null)
                return m_CurrentStructure.Normal;
            available = true;
            ImagesStructure images = new ImagesStructure();
            ReadImageBitmapData(node, images);
            return images;
        }

        /// <summary>
        /// Does nothing here: the controls read the data of their type (the "typedata" node of the skin).
        /// </summary>
        protected virtual void ReadTypeData(XmlNode typeData)
        {
        }

        /// <summary>
        /// Reads the nine parts of a state: the node holds the block "x,y,width,height" of the state in the skin bitmap.
        /// </summary>
        protected void ReadImageBitmapData(XmlNode node, ImagesStructure images)
        {
            Bitmap skin = m_CurrentStructure.SkinBitmap;
            if (node == null || images == null || skin == null)
                return;
            Point offset = Conversions.ParseRectangle(node.InnerText).Location;
            ImageCoords coords = m_CurrentStructure.ImageCoords;
            images.TopLeft = CropImage(skin, coords.TopLeft, offset);
            images.Top = CropImage(skin, coords.Top, offset);
            images.TopRight = CropImage(skin, coords.TopRight, offset);
            images.Left = CropImage(skin, coords.Left, offset);
            images.Center = CropImage(skin, coords.Center, offset);
            images.Right = CropImage(skin, coords.Right, offset);
            images.BottomLeft = CropImage(skin, coords.BottomLeft, offset);
            images.Bottom = CropImage(skin, coords.Bottom, offset);
            images.BottomRight = CropImage(skin, coords.BottomRight, offset);
        }

        /// <summary>
        /// Reads a single image: the children "normal", "base" and "disabled" hold rectangles of the skin bitmap.
        /// </summary>
        protected void ReadSolidImageData(XmlNode node, SolidImageStructure images)
        {
            Bitmap skin = m_CurrentStructure.SkinBitmap;
            if (node == null || images == null || skin == null)
                return;
            foreach (XmlNode child in node.ChildNodes)
            {
                Rectangle rectangle = Conversions.ParseRectangle(child.InnerText);
                switch (child.Name)
                {
                    case "normal":
                        images.Normal = CropImage(skin, rectangle, Point.Empty);
                        break;
                    case "base":
                        images.Base = CropImage(skin, rectangle, Point.Empty);
                        break;
                    case "disabled":
                        images.Disabled = CropImage(skin, rectangle, Point.Empty);
                        break;
                }
            }
            if (images.Disabled == null && images.Normal != null)
                images.Disabled = (Bitmap)images.Normal.Clone();
            if (images.Base == null && images.Normal != null)
                images.Base = new Bitmap(images.Normal.Width, images.Normal.Height);
        }

        protected void ReadWrapMode(ref TextureWrapMode wrapMode, string value)
        {
            switch (value.ToLowerInvariant())
            {
                case "tile":
                    wrapMode = TextureWrapMode.Tile;
                    break;
                case "stretch":
                    wrapMode = TextureWrapMode.Stretch;
                    break;
                case "none":
                    wrapMode = TextureWrapMode.None;
                    break;
            }
        }

        /// <summary>
        /// Copies a part of a bitmap; the rectangle is moved by the offset.
        /// </summary>
        protected Bitmap CropImage(Bitmap source, Rectangle rectangle, Point offset)
        {
            if (source == null || rectangle.Width <= 0 || rectangle.Height <= 0)
                return null;
            rectangle.Offset(offset);
            rectangle.Intersect(new Rectangle(Point.Empty, source.Size));
            if (rectangle.Width <= 0 || rectangle.Height <= 0)
                return null;
            return source.Clone(rectangle, PixelFormat.Format32bppArgb);
        }

        protected virtual void ApplyBaseColor(bool force)
        {
            m_CurrentlyLoadedBaseColor = BaseColor;
        }

        /// <summary>
        /// Tints a base image with a color, keeping its transparency.
        /// </summary>
        protected void ApplyColorToBase(Bitmap image, Color color)
        {
            if (image == null || color == Color.Empty)
                return;
            SkinDataStructure.FillColor(image, color, false);
        }

        public virtual void SetEffectFPS(byte fps)
        {
            if (fps > 0)
                m_EffectTimer.Interval = 1000.0 / fps;
        }

        #endregion

        #region Sizes

        /// <summary>
        /// Gets the size the control asks for when it sizes itself; empty parts are free.
        /// </summary>
        protected virtual Size GetAutoSize()
        {
            return Size.Empty;
        }

        /// <summary>
        /// Gets the size the control should have: its auto size, else the default size of the skin, else its size.
        /// </summary>
        public Size GetExpectedSize()
        {
            Size size = GetAutoSize();
            if (size.Width <= 0)
                size.Width = Width;
            if (size.Height <= 0)
                size.Height = m_CurrentStructure.DefaultSize.Height > 0 && AutoSize ? m_CurrentStructure.DefaultSize.Height : Height;
            return size;
        }

        /// <summary>
        /// Gets the area inside the borders of the skin.
        /// </summary>
        public Rectangle GetClientRectangle()
        {
            Rectangle rectangle = ClientRectangle;
            if (m_CurrentStructure.HasNCArea)
            {
                rectangle.X += m_Margins.Left;
                rectangle.Y += m_Margins.Top;
                rectangle.Width -= m_Margins.Horizontal;
                rectangle.Height -= m_Margins.Vertical;
            }
            return rectangle;
        }

        /// <summary>
        /// Sizes the control so that the area inside its borders gets the given size.
        /// </summary>
        public void SetClientSize(Size size)
        {
            if (m_CurrentStructure.HasNCArea)
                size += new Size(m_Margins.Horizontal, m_Margins.Vertical);
            Size = size;
        }

        #endregion

        #region Painting

        /// <summary>
        /// Gets the images of the state the control is in.
        /// </summary>
        protected virtual ImagesStructure GetStateImages()
        {
            if (!Enabled)
                return m_CurrentStructure.Disabled;
            if (Pushed)
                return m_CurrentStructure.Pushed;
            if (m_MouseOver)
                return m_CurrentStructure.Hover;
            if (Focused && m_CurrentStructure.FocusAvailable)
                return m_CurrentStructure.Focus;
            return m_CurrentStructure.Normal;
        }

        protected override void OnCreateControl()
        {
            if (!m_InitialSkinLoaded)
                UpdateSkin();
            base.OnCreateControl();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (m_TransparentBackground || BackColor.A < 255)
            {
                if (Parent != null)
                {
                    GraphicsState state = e.Graphics.Save();
                    e.Graphics.TranslateTransform(-Left, -Top);
                    using (Brush brush = new SolidBrush(Parent.BackColor))
                        e.Graphics.FillRectangle(brush, Bounds);
                    e.Graphics.Restore(state);
                }
                if (m_TransparentBackground)
                    return;
            }
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!m_TransparentBackground)
            {
                ImagesStructure images = GetStateImages();
                if (UseBaseColor && !BaseColor.IsEmpty)
                    DrawImages(e, m_CurrentStructure.GetColoredBase(BaseColor), 1f);
                DrawImages(e, images, 1f);
                if (m_BorderColor != Color.Empty)
                {
                    using (Pen pen = new Pen(m_BorderColor))
                        e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
            base.OnPaint(e);
        }

        private void DrawImages(PaintEventArgs e, ImagesStructure images, float transparency)
        {
            if (images == null)
                return;
            DrawControlNonClient(e, images, transparency);
            DrawControl(e, images, transparency);
        }

        protected virtual void OnNonClientPaint(PaintEventArgs pevent)
        {
            DrawControlNonClient(pevent, GetStateImages(), 1f);
        }

        protected virtual void ClearNonClientBackground(PaintEventArgs pevent)
        {
            ClearNonClientBackground(pevent, BackColor);
        }

        protected virtual void ClearNonClientBackground(PaintEventArgs pevent, Color color)
        {
            Rectangle client = GetClientRectangle();
            using (Region region = new Region(new Rectangle(Point.Empty, Size)))
            using (Brush brush = new SolidBrush(color))
            {
                region.Exclude(client);
                pevent.Graphics.FillRegion(brush, region);
            }
        }

        protected virtual void OnWMNonClientHitTest(ref Message m)
        {
        }

        /// <summary>
        /// Draws the center part of the skin inside the borders.
        /// </summary>
        protected virtual void DrawControl(PaintEventArgs pevent, ImagesStructure images, float transparency)
        {
            Rectangle inner = new Rectangle(m_Margins.Left, m_Margins.Top, Width - m_Margins.Horizontal, Height - m_Margins.Vertical);
            DrawPart(pevent.Graphics, images.Center, inner, m_CurrentStructure.CenterWrap);
        }

        /// <summary>
        /// Draws the corners and edges of the skin.
        /// </summary>
        protected virtual void DrawControlNonClient(PaintEventArgs pevent, ImagesStructure images, float transparency)
        {
            Graphics g = pevent.Graphics;
            int w = Width, h = Height;
            Padding m = m_Margins;
            DrawPart(g, images.TopLeft, new Rectangle(0, 0, m.Left, m.Top), TextureWrapMode.Stretch);
            DrawPart(g, images.Top, new Rectangle(m.Left, 0, w - m.Horizontal, m.Top), m_CurrentStructure.HorizontalWrap);
            DrawPart(g, images.TopRight, new Rectangle(w - m.Right, 0, m.Right, m.Top), TextureWrapMode.Stretch);
            DrawPart(g, images.Left, new Rectangle(0, m.Top, m.Left, h - m.Vertical), m_CurrentStructure.VerticalWrap);
            DrawPart(g, images.Right, new Rectangle(w - m.Right, m.Top, m.Right, h - m.Vertical), m_CurrentStructure.VerticalWrap);
            DrawPart(g, images.BottomLeft, new Rectangle(0, h - m.Bottom, m.Left, m.Bottom), TextureWrapMode.Stretch);
            DrawPart(g, images.Bottom, new Rectangle(m.Left, h - m.Bottom, w - m.Horizontal, m.Bottom), m_CurrentStructure.HorizontalWrap);
            DrawPart(g, images.BottomRight, new Rectangle(w - m.Right, h - m.Bottom, m.Right, m.Bottom), TextureWrapMode.Stretch);
        }

        private static void DrawPart(Graphics g, Bitmap image, Rectangle rectangle, TextureWrapMode wrapMode)
        {
            if (image == null || rectangle.Width <= 0 || rectangle.Height <= 0)
                return;
            switch (wrapMode)
            {
                case TextureWrapMode.None:
                    g.DrawImageUnscaled(image, rectangle.Location);
                    break;
                case TextureWrapMode.Tile:
                    using (TextureBrush brush = new TextureBrush(image))
                    {
                        brush.TranslateTransform(rectangle.X, rectangle.Y);
                        g.FillRectangle(brush, rectangle);
                    }
                    break;
                default:
                    using (ImageAttributes attributes = new ImageAttributes())
                    {
                        attributes.SetWrapMode(WrapMode.TileFlipXY);
                        g.DrawImage(image, rectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws the text of the control inside its borders.
        /// </summary>
        protected void DrawText(PaintEventArgs pevent)
        {
            DrawText(pevent, GetClientRectangle());
        }

        /// <summary>
        /// Draws the text of the control in a rectangle, with its alignment and shadow.
        /// </summary>
        protected void DrawText(PaintEventArgs pevent, Rectangle rectangle)
        {
            if (string.IsNullOrEmpty(Text))
                return;
            using (StringFormat format = CreateStringFormat(TextAlign))
            {
                if (ShadowEnabled == ExpandedBoolean.True)
                {
                    RectangleF shadow = rectangle;
                    shadow.Offset(ShadowOffset);
                    using (Brush brush = new SolidBrush(ShadowColor))
                        pevent.Graphics.DrawString(Text, Font, brush, shadow, format);
                }
                using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                    pevent.Graphics.DrawString(Text, Font, brush, rectangle, format);
            }
        }

        internal static StringFormat CreateStringFormat(ContentAlignment alignment)
        {
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            int value = (int)alignment;
            if ((value & 0x111) != 0)
                format.Alignment = StringAlignment.Near;
            else if ((value & 0x222) != 0)
                format.Alignment = StringAlignment.Center;
            else
                format.Alignment = StringAlignment.Far;
            if (value <= 0x004)
                format.LineAlignment = StringAlignment.Near;
            else if (value <= 0x040)
                format.LineAlignment = StringAlignment.Center;
            else
                format.LineAlignment = StringAlignment.Far;
            return format;
        }

        #endregion

        #region State

        protected override void OnMouseEnter(EventArgs e)
        {
            m_MouseOver = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_MouseOver = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (m_InitialSkinLoaded && string.IsNullOrEmpty(m_SkinPath) && m_CurrentStructure.SkinPath != DefaultSkinPath)
                UpdateSkin();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 0x0084 && m_CurrentStructure.HasNCArea) // WM_NCHITTEST
                OnWMNonClientHitTest(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_EffectTimer.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
