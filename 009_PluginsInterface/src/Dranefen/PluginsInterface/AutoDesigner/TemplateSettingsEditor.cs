namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// A settings editor of a template that stays open while its pages are edited and can show saved settings.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class TemplateSettingsEditor : PluginSettingsEditor
    {
        /// <summary>
        /// Shows the given settings.
        /// </summary>
        /// <param name="parameters">The settings, as <see cref="PluginSettingsEditor.Parameters"/> gave them.</param>
        public virtual void LoadSettings(PluginParameters parameters)
        {
        }
    }
}
