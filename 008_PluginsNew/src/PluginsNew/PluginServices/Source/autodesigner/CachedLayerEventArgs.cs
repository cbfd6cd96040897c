using System;

using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.PluginServices.AutoDesigner
{
	/// <summary>
	/// Contains information about if a layer was processed from cache.
	/// </summary>
	public sealed class CachedLayerEventArgs
		: System.EventArgs
	{
		/// <summary>
		/// Initializes a new instance of CachedLayerEventArgs.
		/// </summary>
		/// <param name="layer">The current layer.</param>
		public CachedLayerEventArgs( Layer layer )
		{
			this._layer = layer;
		}

		//  results

		/// <summary>
		/// The result created from the cached layer
		/// </summary>
		public TargetSurface CachedResult
		{
			get { return _cachedResult; }
			set { _cachedResult = value; }
		}

		/// <summary>
		/// Gets the current layer.
		/// </summary>
		public Layer Layer
		{
			get { return this._layer; }
		}
		//  Variables

	    private TargetSurface _cachedResult;
		private readonly Layer _layer;
	}
}
