namespace ProviderOrdering
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Dranefen.PluginsInterface;
	using Dranefen.PluginsInterface.Searching;
	
	/// <summary>
	/// A comparer for searching plugins
	/// </summary>
	internal sealed class ProviderCostComparer : IComparer<ProviderInstance> {
		
		#region IComparer implementation
		
		/// <summary>
		/// Provides sorting for two plugins by their cost
		/// </summary>
		/// <param name="e">The plugin to check</param>
		/// <param name="p">The plugin to check against</param>
		/// <returns>A negative value, zero or a positive value as the first plugin's cost is lower than, equal to or higher than the second's</returns>
		public int Compare(ProviderInstance e, ProviderInstance p) {
			return e.Plugin.Cost.CompareTo(p.Plugin.Cost);
		}
		
		#endregion IComparer implementation
		
	}
}
