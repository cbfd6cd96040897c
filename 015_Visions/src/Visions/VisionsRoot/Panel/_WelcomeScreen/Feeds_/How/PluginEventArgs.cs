/*
 * Event data that carries one plugin. SetPlugin can replace it after construction, so a handler
 * can change what GetPlugin later returns.
 */
using System;

using Dranefen.PluginsInterface.AutoDesigner;

public sealed class PluginEventArgs : EventArgs
{

	private AutoDesignerPluginBase plugin;

	public PluginEventArgs(AutoDesignerPluginBase ap)
	{
		plugin = ap;
	}

	public AutoDesignerPluginBase GetPlugin()
	{
		return plugin;
	}

	public void SetPlugin(AutoDesignerPluginBase value)
	{
		plugin = value;
	}

}
