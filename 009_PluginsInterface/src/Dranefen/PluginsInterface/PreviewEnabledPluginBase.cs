using Dranefen.General.Controls;

namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// Provides a base class for plugins that provide file result preview.
    /// </summary>
    public abstract class PreviewEnabledPluginBase : ParameterizedPluginBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PreviewEnabledPluginBase"/> class.
        /// </summary>
        /// <param name="configuration">Configuration of the plugin.</param>
        public PreviewEnabledPluginBase(StateEnabledPluginConfiguration configuration) : base(configuration) { }

        /// <summary>
        /// Gets the preview image that is the result of the plugin's process.
        /// </summary>
        public abstract System.Drawing.Bitmap PreviewImage { get; }
        
        /// <summary>
        /// Gets the preview image type.
        /// </summary>
        public abstract PreviewImageTypes PreviewImageType { get; }
        
        /// <summary>
        /// Gets the preview plugin's parameters.
        /// </summary>
        public abstract PluginParameters PreviewParameters { get; }
    }
}
