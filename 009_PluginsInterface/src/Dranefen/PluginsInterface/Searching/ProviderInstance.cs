namespace Dranefen.PluginsInterface.Searching
{
    /// <summary>
    /// Represents a search provider instance which comprised of a plugin associated with a set of configurations.
    /// When a provider instance is registered with the <see cref="T:Dranefen.PluginsInterface.Searching.PluginsManager"/>,
    /// it can be used in the search process.
    /// </summary>
    public sealed class ProviderInstance
    {
        SearchingPluginBase _plugin;
        PluginParameters _parameters;

        /// <summary>
        /// Gets the parameters set with the plugin instance.
        /// </summary>
        public PluginParameters Parameters { get { return _parameters; } }
        /// <summary>
        /// Gets the plugin instance.
        /// </summary>
        public SearchingPluginBase Plugin { get { return _plugin; } }
    }
}
