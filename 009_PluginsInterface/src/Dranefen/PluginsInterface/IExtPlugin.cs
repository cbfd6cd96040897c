namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// external plugin must implement this interface to be a plugin
    /// </summary>
    public interface IExtPlugin
    {
        /// <summary>
        /// gets the name of the plugin
        /// </summary>
        string GetPluginName();

        /// <summary>
        /// gets the data of the plugin author
        /// </summary>
        string GetAuthorInformation();

        /// <summary>
        /// gets the type of the plugin
        /// </summary>
        string GetType();
    }
}
