using System;
using Dranefen.General;

namespace Dranefen.Global
{
    /// <summary>
    /// The host of a panel shown in a window of its own, outside the main window: it has no other panels to switch to.
    /// </summary>
    public class VirtualHost : IApplicationHost
    {
        public event EventHandler<ApplicationPanelEventArgs> ActivePanelChanged
        {
            add { }
            remove { }
        }

        public BaseApplicationPanel ActivePanel
        {
            get { return null; }
        }

        public void SwitchPanel(ApplicationPanels panel)
        {
        }
    }
}
