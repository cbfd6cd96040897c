namespace Dranefen.PluginsInterface.Artwork
{
    /// <summary>
    /// Provides a base class for plugins that draw artwork onto a bitmap.
    /// </summary>
    public abstract class ArtworkPluginBase : PreviewEnabledPluginBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArtworkPluginBase"/> class.
        /// </summary>
        /// <param name="configuration">Configuration of the plugin.</param>
        public ArtworkPluginBase(StateEnabledPluginConfiguration configuration) : base(configuration) { }
    }
}
