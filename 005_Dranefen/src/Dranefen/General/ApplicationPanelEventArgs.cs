using System;

namespace Dranefen.General
{
    /// <summary>
    /// Names the panel an event is about.
    /// </summary>
    public class ApplicationPanelEventArgs : EventArgs
    {
        private readonly BaseApplicationPanel m_Panel;

        public ApplicationPanelEventArgs(BaseApplicationPanel panel)
        {
            m_Panel = panel;
        }

        /// <summary>The panel.</summary>
        public BaseApplicationPanel Panel
        {
            get { return m_Panel; }
        }
    }
}
