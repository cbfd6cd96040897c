/*
 * Gives SearchingConfiguration a parameterless constructor by passing a fixed argument to the base
 * constructor.
 */
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Searching;

namespace SearchSettings
{
	internal class SearchingDefaults : SearchingConfiguration
	{
		#region Constructors

		public SearchingDefaults()
			: base("")
		{
		}

		#endregion
	}
}
