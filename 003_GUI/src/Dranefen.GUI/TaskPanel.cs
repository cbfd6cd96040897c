using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Panel with a caption that folds it (collapsed, it keeps the height of its caption).
    /// </summary>
    [ToolboxItem(true)]
    public class TaskPanel : HostedPanel, ISupportInitialize
    {
        /// <summary>Nothing to do before the designer sets the properties.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Nothing to do after the designer has set the properties.</summary>
        public void EndInit()
        {
        }

        /// <summary>
        /// Folding state of a task panel.
        /// </summary>
        public enum StateTypes
        {
            Expanded,
            Collapsed,
            Down = Collapsed
        }

        private const int CaptionHeight = 22;

        private StateTypes m_State = StateTypes.Expanded;
        private bool m_EnableStateChange = true;
        private bool m_EnableMove;
        private int m_ExpandedHeight;

        public TaskPanel()
        {
            Padding = new Padding(3, CaptionHeight + 2, 3, 3);
        }

        protected override string DefaultSkinPath
        {
            get { return "Skin_Data_TaskPanel"; }
        }

        [DefaultValue(typeof(StateTypes), "Expanded")]
        public StateTypes State
        {
            get { return m_State; }
            set
            {
                if (m_State == value)
                    return;
                if (value == StateTypes.Collapsed)
                {
                    m_ExpandedHeight = Height;
                    m_State = value;
                    Height = Math.Max(MinimumSize.Height, CaptionHeight);
                }
                else
                {
                    m_State = value;
                    if (m_ExpandedHeight > 0)
                        Height = m_ExpandedHeight;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether a click on the caption folds or unfolds the panel.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableStateChange
        {
            get { return m_EnableStateChange; }
            set
            {
                m_EnableStateChange = value;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool EnableMove
        {
            get { return m_EnableMove; }
            set { m_EnableMove = value; }
        }

        /// <summary>
        /// Folds or unfolds the panel.
        /// </summary>
        protected virtual void OnStateButtonClick(object sender, EventArgs e)
        {
            State = m_State == StateTypes.Expanded ? StateTypes.Collapsed : StateTypes.Expanded;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (m_EnableStateChange && e.Button == MouseButtons.Left && e.Y < CaptionHeight)
                OnStateButtonClick(this, EventArgs.Empty);
            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            using (Brush brush = new SolidBrush(Color.FromArgb(40, SystemColors.ControlDark)))
                e.Graphics.FillRectangle(brush, caption);
            int x = 6;
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, new Rectangle(x, (CaptionHeight - 16) / 2, 16, 16));
                x += 20;
            }
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(TabFontColor != Color.Empty ? TabFontColor : ForeColor))
            using (Font font = new Font(Font, FontStyle.Bold))
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                e.Graphics.DrawString(Text, font, brush, new RectangleF(x, 0, Width - x - 20, CaptionHeight), format);
            }
            if (m_EnableStateChange)
            {
                int middle = CaptionHeight / 2;
                Point[] arrow = m_State == StateTypes.Expanded
                    ? new Point[] { new Point(Width - 16, middle + 2), new Point(Width - 12, middle - 2), new Point(Width - 8, middle + 2) }
                    : new Point[] { new Point(Width - 16, middle - 2), new Point(Width - 12, middle + 2), new Point(Width - 8, middle - 2) };
                using (Pen pen = new Pen(ForeColor, 2))
                    e.Graphics.DrawLines(pen, arrow);
            }
        }
    }
}
