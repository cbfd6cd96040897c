using System.Windows.Forms;

namespace Dranefen.General
{
    /// <summary>
    /// A page of the preferences dialog that edits one configuration.
    /// </summary>
    public class ConfigurationPanel : UserControl
    {
        /// <summary>Shows the configuration's current values.</summary>
        public virtual void UpdateConfigurationPanel()
        {
        }
    }
}
