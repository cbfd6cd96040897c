using System;
using Dranefen.PluginsInterface.AutoDesigner;


namespace Dranefen.PluginServices.AutoDesigner
{
	public partial class LayerProcessEventArgs
	{
		#region Constructor

		public LayerProcessEventArgs( Page page, Layer layer, int index, TargetSurface resultSurface )
		{
			this._page = page;
			this._layer = layer;
			this._index = index;
			this._resultSurface = resultSurface;
		}

		#endregion Constructor
	}
}
