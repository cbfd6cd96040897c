using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Group of controls under a caption, framed by a line.
    /// </summary>
    [ToolboxItem(true)]
    public class GroupBox : BaseControl
    {
        private Color m_CaptionColor = Color.Empty;
        private SkinType m_CaptionColorType = SkinType.Inherit;
        private Font m_CaptionFont;

        public GroupBox()
        {
            Padding = new Padding(3, 20, 3, 3);
        }

        protected override string DefaultSkinPath
        {
            get { return null; }
        }

        public Color CaptionColor
        {
            get { return m_CaptionColor == Color.Empty ? ForeColor : m_CaptionColor; }
            set
            {
                m_CaptionColor = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof(SkinType), "Inherit")]
        public SkinType CaptionColorType
        {
            get { return m_CaptionColorType; }
            set { m_CaptionColorType = value; }
        }

        public Font CaptionFont
        {
            get { return m_CaptionFont ?? new Font(Font, FontStyle.Bold); }
            set
            {
                m_CaptionFont = value;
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
            Font font = CaptionFont;
            Size size = TextRenderer.MeasureText(Text, font);
            int middle = size.Height / 2;
            using (Pen pen = new Pen(SystemColors.ControlDark))
            {
                e.Graphics.DrawLine(pen, 0, middle, 4, middle);
                e.Graphics.DrawLine(pen, size.Width + 8, middle, Width - 1, middle);
                e.Graphics.DrawLine(pen, 0, middle, 0, Height - 1);
                e.Graphics.DrawLine(pen, Width - 1, middle, Width - 1, Height - 1);
                e.Graphics.DrawLine(pen, 0, Height - 1, Width - 1, Height - 1);
            }
            using (Brush brush = new SolidBrush(CaptionColor))
                e.Graphics.DrawString(Text, font, brush, 6, 0);
        }
    }
}
