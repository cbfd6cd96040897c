using System;
using Dranefen.PluginsInterface.AutoDesigner;


namespace Dranefen.PluginServices.AutoDesigner
{
	/// <summary>
	/// This provides information on when a layer process has failed
	/// </summary>
	public sealed class LayerProcessFailedEventArgs
		: LayerProcessEventArgs
	{
		#region Constructor

		/// <summary>
		/// Initialize a new instance of LayerProcessFailedEventArgs.
		/// </summary>
		/// <param name="exception">Offending exception.</param>
		/// <param name="page">The current processed page.</param>
		/// <param name="layer">The current processed layer.</param>
		/// <param name="layerIndex">The index of the current processing layer.</param>
		/// <param name="resultSurface">The output target surface.</param>
		public LayerProcessFailedEventArgs( Exception exception, Page page, Layer layer, int layerIndex, TargetSurface resultSurface )
			: base( page, layer, layerIndex, resultSurface )
		{
			this._exception = exception;
		}

		#endregion Constructor
		#region New properties

		/// <summary>
		/// The offending exception pushed out to the environment.
		/// </summary>
		public Exception Exception
		{
			get { return this._exception; }
		}

		#endregion New properties
		#region Variables

		private readonly Exception _exception;

		#endregion Variables
	}
}
