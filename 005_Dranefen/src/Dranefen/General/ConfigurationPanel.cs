using System.Windows.Forms;

namespace Dranefen.General
{
    /// <summary>
    /// A page of the preferences dialog that edits one configuration.
    /// </summary>
    public class ConfigurationPanel : UserControl
    {
        /// <summary>The title of the page.</summary>
        public virtual string Title
        {
            get { return string.Empty; }
        }

        /// <summary>What the page is about.</summary>
        public virtual string Description
        {
            get { return string.Empty; }
        }

        /// <summary>Shows the configuration's current values.</summary>
        public virtual void UpdateConfigurationPanel()
        {
        }
    }
}
