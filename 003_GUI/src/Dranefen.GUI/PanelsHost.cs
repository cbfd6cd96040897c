using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Holds several <see cref="HostedPanel"/>s and shows one of them, the <see cref="SelectedPanel"/>.
    /// </summary>
    [ToolboxItem(true)]
    public class PanelsHost : System.Windows.Forms.Panel, ISupportInitialize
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
        /// Data of the selection events: the panel that is (being) selected.
        /// </summary>
        public class HostedPanelEventArgs : EventArgs
        {
            private readonly HostedPanel m_SelectedPanel;

            public HostedPanelEventArgs(HostedPanel selectedPanel)
            {
                m_SelectedPanel = selectedPanel;
            }

            public HostedPanel SelectedPanel
            {
                get { return m_SelectedPanel; }
            }
        }

        public delegate void SelectedPanelChangedHandler(object sender, HostedPanelEventArgs e);

        /// <summary>
        /// The panels of a host, in the order of their tabs.
        /// </summary>
        public sealed class HostedPanelCollection : Collection<HostedPanel>
        {
            private readonly PanelsHost m_Host;

            internal HostedPanelCollection(PanelsHost host)
            {
                m_Host = host;
            }

            protected override void InsertItem(int index, HostedPanel item)
            {
                if (Contains(item))
                    return;
                base.InsertItem(index, item);
                m_Host.OnPanelAdded(item);
            }

            protected override void RemoveItem(int index)
            {
                HostedPanel item = this[index];
                base.RemoveItem(index);
                m_Host.OnPanelRemoved(item);
            }

            protected override void ClearItems()
            {
                while (Count > 0)
                    RemoveItem(Count - 1);
            }

            protected override void SetItem(int index, HostedPanel item)
            {
                RemoveItem(index);
                InsertItem(index, item);
            }
        }

        private readonly HostedPanelCollection m_HostedPanels;
        private HostedPanel m_SelectedPanel;

        public PanelsHost()
        {
            m_HostedPanels = new HostedPanelCollection(this);
        }

        /// <summary>
        /// Occurs before the selected panel changes.
        /// </summary>
        public event SelectedPanelChangedHandler SelectedPanelChanging;

        /// <summary>
        /// Occurs after the selected panel changed.
        /// </summary>
        public event SelectedPanelChangedHandler SelectedPanelChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HostedPanelCollection HostedPanels
        {
            get { return m_HostedPanels; }
        }

        /// <summary>
        /// Gets or sets the panel that is shown; it must be one of <see cref="HostedPanels"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HostedPanel SelectedPanel
        {
            get { return m_SelectedPanel; }
            set
            {
                if (value == m_SelectedPanel || (value != null && !m_HostedPanels.Contains(value)))
                    return;
                HostedPanelEventArgs e = new HostedPanelEventArgs(value);
                if (SelectedPanelChanging != null)
                    SelectedPanelChanging(this, e);
                m_SelectedPanel = value;
                foreach (HostedPanel panel in m_HostedPanels)
                    panel.Visible = panel == value;
                if (value != null)
                    value.BringToFront();
                PerformLayout();
                OnSelectedPanelChanged(e);
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected panel in <see cref="HostedPanels"/>, -1 for none.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get { return m_SelectedPanel == null ? -1 : m_HostedPanels.IndexOf(m_SelectedPanel); }
            set { SelectedPanel = value >= 0 && value < m_HostedPanels.Count ? m_HostedPanels[value] : null; }
        }

        protected virtual void OnSelectedPanelChanged(HostedPanelEventArgs e)
        {
            if (SelectedPanelChanged != null)
                SelectedPanelChanged(this, e);
        }

        /// <summary>
        /// Gets the area where the selected panel is shown.
        /// </summary>
        protected virtual Rectangle GetPanelsRectangle()
        {
            return DisplayRectangle;
        }

        /// <summary>
        /// Called when the tab of a panel (text, image, visibility) changes.
        /// </summary>
        protected internal virtual void OnHostedPanelChanged(HostedPanel panel)
        {
        }

        protected virtual void OnPanelAdded(HostedPanel panel)
        {
            panel.Host = this;
            panel.Visible = false;
            if (!Controls.Contains(panel))
                Controls.Add(panel);
            if (m_SelectedPanel == null)
                SelectedPanel = panel;
            OnHostedPanelChanged(panel);
        }

        protected virtual void OnPanelRemoved(HostedPanel panel)
        {
            panel.Host = null;
            if (Controls.Contains(panel))
                Controls.Remove(panel);
            if (panel == m_SelectedPanel)
            {
                m_SelectedPanel = null;
                SelectedPanel = m_HostedPanels.Count > 0 ? m_HostedPanels[0] : null;
                if (m_SelectedPanel == null)
                    OnSelectedPanelChanged(new HostedPanelEventArgs(null));
            }
            OnHostedPanelChanged(panel);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            HostedPanel panel = e.Control as HostedPanel;
            if (panel != null)
                m_HostedPanels.Add(panel);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            HostedPanel panel = e.Control as HostedPanel;
            if (panel != null)
                m_HostedPanels.Remove(panel);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_SelectedPanel != null)
                m_SelectedPanel.Bounds = GetPanelsRectangle();
        }
    }
}
