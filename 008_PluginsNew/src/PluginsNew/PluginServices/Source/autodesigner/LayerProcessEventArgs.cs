using System;
using Dranefen.PluginsInterface.AutoDesigner;


namespace Dranefen.PluginServices.AutoDesigner
{
	/// <summary>
	/// Contains information for when a layer is processed.
	/// </summary>
	public partial class LayerProcessEventArgs
		: System.EventArgs
	{
		/// <summary>
		/// The output target surface where the layer is processed on.
		/// </summary>
		public TargetSurface ResultSurface
		{
			get { return _resultSurface; }
		}

		/// <summary>
		/// The current processed page.
		/// </summary>
		public Page Page
		{
			get { return this._page; }
		}

		/// <summary>
		/// The current processed layer.
		/// </summary>
		public Layer Layer
		{
			get { return this._layer; }
		}

		/// <summary>
		/// The index of the current processing layer.
		/// </summary>
		public int Index
		{
			get { return this._index; }
		}

		#region variables

		private readonly TargetSurface _resultSurface;
		private readonly Page _page;
		private readonly Layer _layer;
		private readonly int _index;

		#endregion
	}
}
