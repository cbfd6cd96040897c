namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// Provides a base class for the parameters passed to plugins.
    /// </summary>
    public class PluginParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginParameters"/> class.
        /// </summary>
        public PluginParameters()
        {
        }

        /// <summary>
        /// Converts generic parameters to the parameters of the given plugin.
        /// </summary>
        /// <param name="plugin">The plugin the parameters are meant for.</param>
        /// <param name="parameters">The generic parameters.</param>
        /// <returns>The plugin's parameters, or <see langword="null"/> when the plugin takes no generic parameters.</returns>
        public static PluginParameters FromGenericForm(IGenericPlugin plugin, GenericParameters parameters)
        {
            if (plugin == null || parameters == null) return null;
            return plugin.ConvertGenericParameters(parameters);
        }
    }
}
