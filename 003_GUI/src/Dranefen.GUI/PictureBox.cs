using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.Thumbnails;

namespace Dranefen.GUI
{
    /// <summary>
    /// Skinned picture with an optional caption under it.
    /// </summary>
    [ToolboxItem(true)]
    public class PictureBox : BaseControl
    {
        /// <summary>
        /// How the picture is fitted in the box.
        /// </summary>
        public enum ImageFitTypes
        {
            Normal,
            Fit,
            KeepAspectRatio,
            Reset_Scaling
        }

        private Image m_Image;
        private ImageFitTypes m_PictureWrap = ImageFitTypes.Normal;
        private HorizontalAlignmentTypes m_HorizontalAlignment = HorizontalAlignmentTypes.Center;
        private VerticalAlignmentTypes m_VerticalAlignment = VerticalAlignmentTypes.Center;
        private int m_SeparatorHeight;
        private Size m_TextBoxSize = Size.Empty;
        private StringTrimming m_TextTrimming = StringTrimming.EllipsisCharacter;

        protected override string DefaultSkinPath
        {
            get { return "Skin_Data_PictureBox"; }
        }

        [DefaultValue(null)]
        public Image Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof(ImageFitTypes), "Normal")]
        public ImageFitTypes PictureWrap
        {
            get { return m_PictureWrap; }
            set
            {
                m_PictureWrap = value;
                Invalidate();
            }
        }

        public HorizontalAlignmentTypes PictureHorizontalAlignment
        {
            get { return m_HorizontalAlignment; }
            set
            {
                m_HorizontalAlignment = value;
                Invalidate();
            }
        }

        public VerticalAlignmentTypes PictureVerticalAlignment
        {
            get { return m_VerticalAlignment; }
            set
            {
                m_VerticalAlignment = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the space between the picture and its caption.
        /// </summary>
        [DefaultValue(0)]
        public int SeparatorHeight
        {
            get { return m_SeparatorHeight; }
            set
            {
                m_SeparatorHeight = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the size of the caption under the picture.
        /// </summary>
        public Size TextBoxSize
        {
            get { return m_TextBoxSize; }
            set
            {
                m_TextBoxSize = value;
                Invalidate();
            }
        }

        public StringTrimming TextTrimming
        {
            get { return m_TextTrimming; }
            set
            {
                m_TextTrimming = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle area = GetClientRectangle();
            if (!string.IsNullOrEmpty(Text))
            {
                int textHeight = m_TextBoxSize.Height > 0 ? m_TextBoxSize.Height : Font.Height;
                Rectangle textArea = new Rectangle(area.X, area.Bottom - textHeight, area.Width, textHeight);
                area.Height -= textHeight + m_SeparatorHeight;
                using (StringFormat format = CreateStringFormat(TextAlign))
                using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                {
                    format.Trimming = m_TextTrimming;
                    e.Graphics.DrawString(Text, Font, brush, textArea, format);
                }
            }
            if (m_Image == null || area.Width <= 0 || area.Height <= 0)
                return;

            Size size = m_Image.Size;
            if (m_PictureWrap == ImageFitTypes.Fit)
                size = area.Size;
            else if (m_PictureWrap == ImageFitTypes.KeepAspectRatio)
            {
                float scale = Math.Min((float)area.Width / size.Width, (float)area.Height / size.Height);
                size = new Size((int)(size.Width * scale), (int)(size.Height * scale));
            }

            int x = area.X, y = area.Y;
            if (m_HorizontalAlignment == HorizontalAlignmentTypes.Center)
                x += (area.Width - size.Width) / 2;
            else if (m_HorizontalAlignment == HorizontalAlignmentTypes.Right)
                x = area.Right - size.Width;
            if (m_VerticalAlignment == VerticalAlignmentTypes.Center)
                y += (area.Height - size.Height) / 2;
            else if (m_VerticalAlignment == VerticalAlignmentTypes.Bottom)
                y = area.Bottom - size.Height;

            e.Graphics.SetClip(area);
            e.Graphics.DrawImage(m_Image, new Rectangle(new Point(x, y), size));
            e.Graphics.ResetClip();
        }
    }
}
