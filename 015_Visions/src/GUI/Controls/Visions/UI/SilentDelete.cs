/*
 * Event arguments that carry one preview-enabled plugin, stored once by the constructor and
 * returned unchanged by GetPlugin to event handlers.
 */
using System;
using System.Windows.Forms;

internal sealed class PluginEventArgs2 : EventArgs
{
    Dranefen.PluginsInterface.PreviewEnabledPluginBase _plugin;

    public PluginEventArgs2(Dranefen.PluginsInterface.PreviewEnabledPluginBase Plugin)
    {
        this._plugin = Plugin;
    }

    public Dranefen.PluginsInterface.PreviewEnabledPluginBase GetPlugin()
    {
        return this._plugin;
    }
}
