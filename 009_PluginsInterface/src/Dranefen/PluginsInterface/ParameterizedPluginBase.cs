namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// Provides a base class for plugins that work with <see cref="PluginParameters"/>.
    /// </summary>
    public abstract class ParameterizedPluginBase : PluginBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterizedPluginBase"/> class.
        /// </summary>
        /// <param name="configuration">Configuration of the plugin.</param>
        public ParameterizedPluginBase(StateEnabledPluginConfiguration configuration) : base(configuration) { }

        /// <summary>
        /// Gets the parameters the plugin uses when none are given.
        /// </summary>
        public abstract PluginParameters DefaultParameters { get; }

        /// <summary>
        /// Creates the editor of the plugin's parameters; this one has no controls and gives the default parameters.
        /// </summary>
        public virtual PluginSettingsEditor CreateSettingsDialog()
        {
            return new PluginSettingsEditor();
        }
    }
}
