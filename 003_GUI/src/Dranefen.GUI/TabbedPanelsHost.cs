using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// <see cref="PanelsHost"/> with a row of <see cref="TabButton"/>s, one for each panel whose tab is visible.
    /// </summary>
    [ToolboxItem(true)]
    public class TabbedPanelsHost : PanelsHost
    {
        /// <summary>
        /// How the widths of the tabs are chosen.
        /// </summary>
        public enum ItemsSizeModes
        {
            /// <summary>Each tab has the width of <see cref="ItemSize"/>.</summary>
            SizeToFit,
            /// <summary>Each tab is as wide as its text and image.</summary>
            FitToText,
            /// <summary>The tabs share the width of the host, at most <see cref="ItemSize"/> wide each.</summary>
            Fill,
            /// <summary>The tabs share the whole width of the host.</summary>
            FillWholeWidth
        }

        /// <summary>
        /// The panels whose tabs are shown, in order.
        /// </summary>
        protected internal List<HostedPanel> m_ActiveHostedPanels = new List<HostedPanel>();

        private readonly Dictionary<HostedPanel, TabButton> m_Tabs = new Dictionary<HostedPanel, TabButton>();
        private Size m_ItemSize = new Size(100, 24);
        private Font m_ItemFont;
        private ContentAlignment m_ItemTextAlign = ContentAlignment.MiddleCenter;
        private ItemsSizeModes m_ItemsSizeMode = ItemsSizeModes.SizeToFit;
        private bool m_SelectTabOnDragEnter;

        public Size ItemSize
        {
            get { return m_ItemSize; }
            set
            {
                m_ItemSize = value;
                PerformLayout();
            }
        }

        public Font ItemFont
        {
            get { return m_ItemFont ?? Font; }
            set
            {
                m_ItemFont = value;
                foreach (TabButton tab in m_Tabs.Values)
                    tab.Font = ItemFont;
                PerformLayout();
            }
        }

        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment ItemTextAlign
        {
            get { return m_ItemTextAlign; }
            set
            {
                m_ItemTextAlign = value;
                foreach (TabButton tab in m_Tabs.Values)
                    tab.TextAlign = value;
            }
        }

        [DefaultValue(typeof(ItemsSizeModes), "SizeToFit")]
        public ItemsSizeModes ItemsSizeMode
        {
            get { return m_ItemsSizeMode; }
            set
            {
                m_ItemsSizeMode = value;
                PerformLayout();
            }
        }

        /// <summary>
        /// Gets or sets whether dragging over a tab selects its panel.
        /// </summary>
        [DefaultValue(false)]
        public bool SelectTabOnDragEnter
        {
            get { return m_SelectTabOnDragEnter; }
            set { m_SelectTabOnDragEnter = value; }
        }

        /// <summary>
        /// Selects the panel of a tab.
        /// </summary>
        public void SelectTab(TabButton tab)
        {
            if (tab != null && tab.RelatedPanel != null)
                SelectedPanel = tab.RelatedPanel;
        }

        protected override Rectangle GetPanelsRectangle()
        {
            Rectangle rectangle = DisplayRectangle;
            if (m_ActiveHostedPanels.Count > 0)
            {
                rectangle.Y += m_ItemSize.Height;
                rectangle.Height -= m_ItemSize.Height;
            }
            return rectangle;
        }

        protected internal override void OnHostedPanelChanged(HostedPanel panel)
        {
            TabButton tab;
            bool hosted = HostedPanels.Contains(panel);
            m_ActiveHostedPanels = new List<HostedPanel>();
            foreach (HostedPanel hostedPanel in HostedPanels)
            {
                if (hostedPanel.TabVisible)
                    m_ActiveHostedPanels.Add(hostedPanel);
            }

            if (!m_Tabs.TryGetValue(panel, out tab) && hosted)
            {
                tab = new TabButton();
                tab.RelatedPanel = panel;
                tab.Font = ItemFont;
                tab.TextAlign = m_ItemTextAlign;
                tab.Click += OnTabClick;
                m_Tabs.Add(panel, tab);
                Controls.Add(tab);
            }
            else if (tab != null && !hosted)
            {
                m_Tabs.Remove(panel);
                Controls.Remove(tab);
                tab.Dispose();
                tab = null;
            }

            if (tab != null)
            {
                tab.Text = panel.Text;
                tab.Image = panel.Image;
                tab.ImageAlignment = StringAlignment.Near;
                if (panel.TabFontColor != Color.Empty)
                    tab.ForeColor = panel.TabFontColor;
                tab.Visible = panel.TabVisible;
            }

            UpdateTabSkins();
            PerformLayout();
        }

        private void OnTabClick(object sender, EventArgs e)
        {
            SelectTab((TabButton)sender);
        }

        protected override void OnSelectedPanelChanged(HostedPanelEventArgs e)
        {
            UpdateTabSkins();
            base.OnSelectedPanelChanged(e);
        }

        private void UpdateTabSkins()
        {
            foreach (KeyValuePair<HostedPanel, TabButton> pair in m_Tabs)
            {
                if (pair.Key == SelectedPanel)
                    pair.Value.ApplySelectedSkin();
                else
                    pair.Value.ApplyNormalSkin();
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_Tabs == null || m_ActiveHostedPanels.Count == 0)
                return;

            Rectangle area = DisplayRectangle;
            int count = m_ActiveHostedPanels.Count;
            int x = area.X;
            for (int i = 0; i < count; i++)
            {
                HostedPanel panel = m_ActiveHostedPanels[i];
                TabButton tab;
                if (!m_Tabs.TryGetValue(panel, out tab))
                    continue;
                int width;
                if (panel.TabWidth > 0)
                    width = panel.TabWidth;
                else if (m_ItemsSizeMode == ItemsSizeModes.FitToText)
                    width = TextRenderer.MeasureText(panel.Text, ItemFont).Width + 16 + (panel.Image != null ? panel.Image.Width + 4 : 0);
                else if (m_ItemsSizeMode == ItemsSizeModes.FillWholeWidth)
                    width = (area.Right - x) / (count - i);
                else if (m_ItemsSizeMode == ItemsSizeModes.Fill)
                    width = Math.Min(m_ItemSize.Width, (area.Right - x) / (count - i));
                else
                    width = m_ItemSize.Width;
                tab.Bounds = new Rectangle(x, area.Y, width, m_ItemSize.Height);
                x += width;
            }
        }
    }
}
