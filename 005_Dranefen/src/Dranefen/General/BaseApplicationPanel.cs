using System;
using System.Windows.Forms;

namespace Dranefen.General
{
    /// <summary>
    /// A panel of the application's main window (a tab such as the editor or the history).
    /// </summary>
    public class BaseApplicationPanel : UserControl
    {
        private IApplicationHost m_Host;
        private bool m_HostAnnounced;

        /// <summary>
        /// Creates a panel shown by the given host.
        /// </summary>
        public BaseApplicationPanel(IApplicationHost host)
        {
            m_Host = host;
        }

        /// <summary>Raised once the panel sits in its host's window and <see cref="Host"/> can be used.</summary>
        public event EventHandler HostChanged;

        /// <summary>Raised when the panel asks the host to open a picture in the editor.</summary>
        public event EventHandler<BitmapEventArgs> EditRequest;

        /// <summary>Raised when the panel changed a file the other panels may show.</summary>
        public event EventHandler<FileEventArgs> FileEventOccured;

        /// <summary>The window that shows the panel.</summary>
        public IApplicationHost Host
        {
            get { return m_Host; }
        }

        /// <summary>Restores what the panel showed when the program last ran.</summary>
        public virtual void LoadPanelState()
        {
        }

        /// <summary>Keeps what the panel shows for the next run.</summary>
        public virtual void SavePanelState()
        {
        }

        /// <summary>Brings the panel back to its first state.</summary>
        public virtual void ResetPanel()
        {
        }

        /// <summary>Stops whatever the panel runs in the background.</summary>
        public virtual void AbortAllOperations()
        {
        }

        /// <summary>A key went down while the panel is the active one.</summary>
        public virtual void OnKeyDownPreview(KeyEventArgs e)
        {
        }

        /// <summary>A key went up while the panel is the active one.</summary>
        public virtual void OnKeyUpPreview(KeyEventArgs e)
        {
        }

        /// <summary>Another panel of the host changed a file.</summary>
        public virtual void OnHostReportsFileEvent(BaseApplicationPanel source, FileEventArgs e)
        {
        }

        /// <summary>Asks the host to open a picture in the editor.</summary>
        protected virtual void OnEditRequest(object sender, BitmapEventArgs e)
        {
            if (EditRequest != null)
                EditRequest(sender, e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (!m_HostAnnounced && Parent != null && m_Host != null)
            {
                m_HostAnnounced = true;
                if (HostChanged != null)
                    HostChanged(this, EventArgs.Empty);
            }
        }
    }
}
