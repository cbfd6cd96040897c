namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// Provides a base class for AutoDesigner templates.
    /// </summary>
    public abstract class AutoDesignerPluginBase : PreviewEnabledPluginBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AutoDesignerPluginBase"/> class.
        /// </summary>
        /// <param name="configuration">Configuration of the plugin.</param>
        public AutoDesignerPluginBase(StateEnabledPluginConfiguration configuration) : base(configuration) { }
    }
}
