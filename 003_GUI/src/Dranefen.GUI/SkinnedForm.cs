using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Form drawn by the program: a caption with its buttons, a border, and the <see cref="ContainerPanel"/>
    /// that holds the controls. <see cref="SkinDesign"/> gives the skins and base colors its controls inherit.
    /// </summary>
    public class SkinnedForm : Form
    {
        /// <summary>
        /// Skin and base color that the controls of one kind inherit.
        /// </summary>
        public sealed class ControlSkinDesign
        {
            public string Path;
            public Color BaseColor = Color.Empty;
        }

        /// <summary>
        /// Skins and base colors of the controls of the form.
        /// </summary>
        public sealed class SkinDesignStructure
        {
            private readonly SkinnedForm m_Form;

            public ControlSkinDesign Button = new ControlSkinDesign();
            public ControlSkinDesign IconButton = new ControlSkinDesign();
            public ControlSkinDesign Panel = new ControlSkinDesign();
            public ControlSkinDesign RadioButton = new ControlSkinDesign();
            public ControlSkinDesign ProgressBar = new ControlSkinDesign();
            public ControlSkinDesign VerticalTrackBar = new ControlSkinDesign();
            public ControlSkinDesign HorizontalTrackBar = new ControlSkinDesign();
            public ControlSkinDesign TabButton = new ControlSkinDesign();
            public ControlSkinDesign Menu = new ControlSkinDesign();
            public Color BasicBaseColor = Color.FromArgb(51, 51, 51);

            internal SkinDesignStructure(SkinnedForm form)
            {
                m_Form = form;
            }

            /// <summary>
            /// Gives every kind of control the base color and redraws the controls of the form with it.
            /// </summary>
            public void ApplyColorToAll(Color color)
            {
                BasicBaseColor = color;
                foreach (ControlSkinDesign design in new ControlSkinDesign[] { Button, IconButton, Panel, RadioButton, ProgressBar, VerticalTrackBar, HorizontalTrackBar, TabButton, Menu })
                    design.BaseColor = color;
                UpdateSkins(m_Form);
                m_Form.Invalidate();
            }

            private static void UpdateSkins(Control parent)
            {
                foreach (Control control in parent.Controls)
                {
                    BaseControl skinned = control as BaseControl;
                    if (skinned != null && skinned.InitialSkinLoaded)
                        skinned.UpdateSkin();
                    UpdateSkins(control);
                }
            }
        }

        private const int BorderWidth = 4;
        private const int CaptionButtonSize = 18;

        private readonly SkinDesignStructure m_SkinDesign;
        private readonly System.Windows.Forms.Panel m_ContainerPanel;
        private Font m_CaptionFont;
        private int m_CaptionHeight = 25;
        private bool m_CanSize = true;
        private bool m_CanClose = true;
        private Point m_DragStart;
        private Rectangle m_DragBounds;
        private int m_DragMode;

        public SkinnedForm()
        {
            m_SkinDesign = new SkinDesignStructure(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.FromArgb(238, 238, 238);
            m_CaptionFont = new Font(Font, FontStyle.Bold);

            m_ContainerPanel = new System.Windows.Forms.Panel();
            m_ContainerPanel.Name = "ContainerPanel";
            m_ContainerPanel.Dock = DockStyle.Fill;
            UpdatePadding();
            Controls.Add(m_ContainerPanel);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SkinDesignStructure SkinDesign
        {
            get { return m_SkinDesign; }
        }

        /// <summary>
        /// Gets the panel that holds the controls of the form.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.Panel ContainerPanel
        {
            get { return m_ContainerPanel; }
        }

        public Font CaptionFont
        {
            get { return m_CaptionFont; }
            set
            {
                m_CaptionFont = value;
                Invalidate();
            }
        }

        [DefaultValue(25)]
        public int CaptionHeight
        {
            get { return m_CaptionHeight; }
            set
            {
                m_CaptionHeight = value;
                UpdatePadding();
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether the user can resize (and maximize) the form.
        /// </summary>
        [DefaultValue(true)]
        public bool CanSize
        {
            get { return m_CanSize; }
            set
            {
                m_CanSize = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether the caption shows the close button.
        /// </summary>
        [DefaultValue(true)]
        public bool CanClose
        {
            get { return m_CanClose; }
            set
            {
                m_CanClose = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets the rectangle of the form that the container panel fills.
        /// </summary>
        public Rectangle GetContainerPanelRectangle()
        {
            return new Rectangle(BorderWidth, m_CaptionHeight, ClientSize.Width - 2 * BorderWidth, ClientSize.Height - m_CaptionHeight - BorderWidth);
        }

        /// <summary>
        /// Shows an error message over the form.
        /// </summary>
        public DialogResultType ShowException(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner)
        {
            return MsgBox.Show(message, caption, buttons, icon, owner as Control ?? this);
        }

        private void UpdatePadding()
        {
            Padding = new Padding(BorderWidth, m_CaptionHeight, BorderWidth, BorderWidth);
        }

        private Rectangle GetCaptionButton(int index)
        {
            return new Rectangle(ClientSize.Width - BorderWidth - (index + 1) * (CaptionButtonSize + 2), (m_CaptionHeight - CaptionButtonSize) / 2, CaptionButtonSize, CaptionButtonSize);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle caption = new Rectangle(0, 0, ClientSize.Width, m_CaptionHeight);
            using (Brush brush = new SolidBrush(SkinDesign.BasicBaseColor))
                g.FillRectangle(brush, caption);
            using (Pen pen = new Pen(SkinDesign.BasicBaseColor))
                g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);

            int x = BorderWidth + 2;
            if (ShowIcon && Icon != null)
            {
                g.DrawIcon(Icon, new Rectangle(x, (m_CaptionHeight - 16) / 2, 16, 16));
                x += 20;
            }
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap;
                g.DrawString(Text, m_CaptionFont, Brushes.White, new RectangleF(x, 0, ClientSize.Width - x - 3 * (CaptionButtonSize + 2), m_CaptionHeight), format);
            }

            using (Pen pen = new Pen(Color.White, 2))
            {
                int index = 0;
                if (m_CanClose)
                {
                    Rectangle r = GetCaptionButton(index++);
                    r.Inflate(-5, -5);
                    g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
                    g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
                }
                if (m_CanSize && MaximizeBox)
                {
                    Rectangle r = GetCaptionButton(index++);
                    r.Inflate(-5, -5);
                    g.DrawRectangle(pen, r);
                }
                if (MinimizeBox)
                {
                    Rectangle r = GetCaptionButton(index++);
                    r.Inflate(-5, -5);
                    g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                }
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            m_DragStart = PointToScreen(e.Location);
            m_DragBounds = Bounds;
            if (m_CanSize && e.X >= ClientSize.Width - 2 * BorderWidth && e.Y >= ClientSize.Height - 2 * BorderWidth)
                m_DragMode = 2;
            else if (e.Y < m_CaptionHeight)
                m_DragMode = 1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point screen = PointToScreen(e.Location);
            Size delta = new Size(screen.X - m_DragStart.X, screen.Y - m_DragStart.Y);
            if (m_DragMode == 1)
                Location = m_DragBounds.Location + delta;
            else if (m_DragMode == 2)
                Size = m_DragBounds.Size + delta;
            else
                Cursor = m_CanSize && e.X >= ClientSize.Width - 2 * BorderWidth && e.Y >= ClientSize.Height - 2 * BorderWidth ? System.Windows.Forms.Cursors.SizeNWSE : System.Windows.Forms.Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int mode = m_DragMode;
            m_DragMode = 0;
            if (mode == 2 || e.Button != MouseButtons.Left)
                return;
            int index = 0;
            if (m_CanClose && GetCaptionButton(index++).Contains(e.Location))
                Close();
            else if (m_CanSize && MaximizeBox && GetCaptionButton(index++).Contains(e.Location))
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            else if (MinimizeBox && GetCaptionButton(index).Contains(e.Location))
                WindowState = FormWindowState.Minimized;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (m_CanSize && MaximizeBox && e.Y < m_CaptionHeight)
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }
    }
}
