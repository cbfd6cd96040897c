namespace Dranefen.PluginsInterface.Searching
{
    /// <summary>
    /// Represents configurations without the control of persistence
    /// in the search process of a plugin.
    /// </summary>
    public class SearchingConfiguration : StateEnabledPluginConfiguration
    {
        /// <summary>
        /// Gets the root path of all configurations passed to plugins in the search process.
        /// </summary>
        public static string RootConfigurationPath { get { return string.Format(@"{0}/{1}", PluginConfiguration.RootConfigurationPath, SearchKeys.Status); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchingConfiguration"/> class, based on a specific provider name.
        /// </summary>
        /// <param name="providerName">The name of the provider for which the configuration is being initialized.</param>
        public SearchingConfiguration(string providerName)
            : base(string.Format("{0}\\{1}", RootConfigurationPath, providerName))
        {
        }
    }
}
