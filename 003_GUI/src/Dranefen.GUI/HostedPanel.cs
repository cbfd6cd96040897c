using System.ComponentModel;
using System.Drawing;

namespace Dranefen.GUI
{
    /// <summary>
    /// Panel shown by a <see cref="PanelsHost"/>; a <see cref="TabbedPanelsHost"/> gives it a tab with its text and image.
    /// </summary>
    [ToolboxItem(true)]
    public class HostedPanel : Panel
    {
        private Image m_Image;
        private Color m_TabFontColor = Color.Empty;
        private bool m_TabVisible = true;
        private int m_TabWidth;
        private bool m_EnableClose;
        private Color m_DefaultBorderColor = Color.Empty;
        private PanelsHost m_Host;

        /// <summary>
        /// Gets or sets the image of the tab.
        /// </summary>
        [DefaultValue(null)]
        public Image Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                OnTabChanged();
            }
        }

        /// <summary>
        /// Gets or sets the color of the text of the tab.
        /// </summary>
        public Color TabFontColor
        {
            get { return m_TabFontColor; }
            set
            {
                m_TabFontColor = value;
                OnTabChanged();
            }
        }

        [DefaultValue(true)]
        public bool TabVisible
        {
            get { return m_TabVisible; }
            set
            {
                m_TabVisible = value;
                OnTabChanged();
            }
        }

        /// <summary>
        /// Gets or sets the width of the tab; 0 lets the host size it.
        /// </summary>
        [DefaultValue(0)]
        public int TabWidth
        {
            get { return m_TabWidth; }
            set
            {
                m_TabWidth = value;
                OnTabChanged();
            }
        }

        [DefaultValue(false)]
        public bool EnableClose
        {
            get { return m_EnableClose; }
            set { m_EnableClose = value; }
        }

        public Color DefaultBorderColor
        {
            get { return m_DefaultBorderColor; }
            set
            {
                m_DefaultBorderColor = value;
                Invalidate();
            }
        }

        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string SkinPath
        {
            get { return base.SkinPath; }
            set { base.SkinPath = value; }
        }

        /// <summary>
        /// Gets the host that shows the panel.
        /// </summary>
        [Browsable(false)]
        public PanelsHost Host
        {
            get { return m_Host; }
            internal set { m_Host = value; }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                OnTabChanged();
            }
        }

        /// <summary>
        /// Removes the panel from its host.
        /// </summary>
        public void Close()
        {
            if (m_Host != null)
                m_Host.HostedPanels.Remove(this);
        }

        private void OnTabChanged()
        {
            if (m_Host != null)
                m_Host.OnHostedPanelChanged(this);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_DefaultBorderColor != Color.Empty)
            {
                using (Pen pen = new Pen(m_DefaultBorderColor))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
