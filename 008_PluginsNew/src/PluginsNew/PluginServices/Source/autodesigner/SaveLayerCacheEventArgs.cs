using System;

using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.PluginServices.AutoDesigner
{
	/// <summary>
	/// This class contains information on save layer events.
	/// </summary>
	public sealed class SaveLayerCacheEventArgs
		: System.EventArgs
	{
		/// <summary>
		/// Initializes a new instance of SaveLayerCacheEventArgs.
		/// </summary>
		/// <param name="layer">The processed layer.</param>
		/// <param name="resultSurface">The surface the layer was drawn to.</param>
		public SaveLayerCacheEventArgs( Layer layer, TargetSurface resultSurface )
		{
			this._layer = layer;
			this._resultSurface = resultSurface;
		}

		/// <summary>
		/// Contains the processed layer with the layer attributes applied.
		/// </summary>
		public TargetSurface ResultSurface
		{
			get { return _resultSurface; }
		}

		/// <summary>
		/// Indicates if either the layer is actually saved out. 
		/// </summary>
		public bool Saved
		{
			get { return this._saved; }
			set { this._saved = value; }
		}

		/// <summary>
		/// Gets the current layer.
		/// </summary>
		public Layer Layer
		{
			get { return this._layer; }
		}

		#region Variables

		private readonly TargetSurface _resultSurface;
		private bool _saved;
		private readonly Layer _layer;

		#endregion Variables
	}
}
