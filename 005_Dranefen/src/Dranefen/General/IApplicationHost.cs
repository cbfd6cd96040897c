using System;

namespace Dranefen.General
{
    /// <summary>
    /// The window that shows the application's panels.
    /// </summary>
    public interface IApplicationHost
    {
        /// <summary>Raised when another panel becomes the active one.</summary>
        event EventHandler<ApplicationPanelEventArgs> ActivePanelChanged;

        /// <summary>The panel the user works in.</summary>
        BaseApplicationPanel ActivePanel { get; }

        /// <summary>Shows the given panel.</summary>
        void SwitchPanel(ApplicationPanels panel);
    }
}
