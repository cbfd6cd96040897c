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

        /// <summary>
        /// Gets the parameters shared by all pages of the template.
        /// </summary>
        public abstract TemplateGlobalParameters TemplateGlobalParameters { get; }

        /// <summary>
        /// Gets the kinds of page the template can make.
        /// </summary>
        public abstract PageType[] PageTypes { get; }

        /// <summary>
        /// Makes a new page of the given kind.
        /// </summary>
        public abstract Page GenerateCustomPage(PageType pageType);

        /// <summary>
        /// Adds the pages a new project of the template starts with.
        /// </summary>
        /// <param name="pages">The pages to add to.</param>
        /// <param name="parameters">The settings chosen for the project, or <see langword="null"/>.</param>
        public abstract void FillDefaultPages(PagesContainer pages, PluginParameters parameters);

        /// <summary>
        /// Creates the editor of the template's settings, or returns <see langword="null"/> when it has none.
        /// </summary>
        public override PluginSettingsEditor CreateSettingsDialog()
        {
            return null;
        }
    }
}
