/*
 * Plugin configuration that keeps dialog state in its parameters. LoadDefaults first runs the base
 * defaults and then registers an empty value list for the state key. The DialogState property
 * converts through DialogState.FromStateString when read and through ToStateString when written.
 */
using System.Runtime.CompilerServices;
using Dranefen.General.Controls;

namespace Dranefen.PluginsInterface
{
	public class StateEnabledPluginConfiguration : PluginConfiguration
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StateEnabledPluginConfiguration(string settingsFilename)
			: base(settingsFilename)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LoadDefaults()
		{
			base.LoadDefaults();
			base.Parameters.SetDefaultParameter("", new string[0]);
		}

		public DialogState DialogState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return DialogState.FromStateString(base.Parameters.GetParameterValues(""));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.Parameters.SetParameter("", DialogState.ToStateString(value));
			}
		}
	}
}
