using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.PluginServices.AutoDesigner
{
	/// <summary>
	/// Draws the pages of a template layer by layer, bottom first, on a thread of its own.
	/// </summary>
	/// <remarks>
	/// Before a layer is drawn the processor asks <see cref="RequestLayerFromCache"/> for a surface kept from an earlier
	/// drawing; a layer that took at least <see cref="CachingThreshold"/> milliseconds to draw is offered to
	/// <see cref="TrySavingLayerToCache"/>, which keeps its surface when it sets <see cref="SaveLayerCacheEventArgs.Saved"/>.
	/// </remarks>
	public sealed class AutoDesignerProcessor
	{
		/// <summary>
		/// Occurs when the drawing of a page starts.
		/// </summary>
		public event EventHandler ProcessStarted;

		/// <summary>
		/// Occurs when a page is drawn.
		/// </summary>
		public event EventHandler<AutoDesignerProcessEventArgs> ProcessFinished;

		/// <summary>
		/// Occurs when a page could not be drawn.
		/// </summary>
		public event EventHandler<AutoDesignerProcessFailedEventArgs> ProcessFailed;

		/// <summary>
		/// Occurs when the drawing of a page stopped on <see cref="Abort"/>.
		/// </summary>
		public event EventHandler ProcessAborted;

		/// <summary>
		/// Occurs before a layer is drawn.
		/// </summary>
		public event EventHandler<LayerProcessEventArgs> LayerProcessStarted;

		/// <summary>
		/// Occurs when a layer is drawn onto the page.
		/// </summary>
		public event EventHandler<LayerProcessEventArgs> LayerProcessFinished;

		/// <summary>
		/// Occurs when a layer could not be drawn, before <see cref="ProcessFailed"/>.
		/// </summary>
		public event EventHandler<LayerProcessFailedEventArgs> LayerProcessFailed;

		/// <summary>
		/// Occurs before a layer is drawn, to take its surface from a cache.
		/// </summary>
		public event EventHandler<CachedLayerEventArgs> RequestLayerFromCache;

		/// <summary>
		/// Occurs when a layer that took long to draw may be kept in a cache.
		/// </summary>
		public event EventHandler<SaveLayerCacheEventArgs> TrySavingLayerToCache;

		private int _cachingThreshold;
		private ProcessRun _currentRun;

		/// <summary>
		/// Gets or sets how many milliseconds a layer takes to draw before its surface is offered to the cache.
		/// </summary>
		public int CachingThreshold
		{
			get { return this._cachingThreshold; }
			set { this._cachingThreshold = value; }
		}

		/// <summary>
		/// Stops the drawing going on, and starts drawing the page.
		/// </summary>
		/// <param name="plugin">The template of the page.</param>
		/// <param name="page">The page to draw.</param>
		/// <param name="parameters">The settings of the project.</param>
		/// <param name="scalingFactor">The scale the page is drawn at; 1 is the template's own size.</param>
		public void ProcessPage( AutoDesignerPluginBase plugin, Page page, PluginParameters parameters, double scalingFactor )
		{
			this.Abort();
			ProcessRun run = new ProcessRun( this, plugin, page, scalingFactor );
			this._currentRun = run;
			Thread thread = new Thread( run.Execute );
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Stops the drawing going on, if any; it ends with <see cref="ProcessAborted"/>.
		/// </summary>
		public void Abort()
		{
			ProcessRun run = this._currentRun;
			if( run != null )
				run.Aborted = true;
			this._currentRun = null;
		}

		private sealed class ProcessRun
		{
			private readonly AutoDesignerProcessor _owner;
			private readonly AutoDesignerPluginBase _plugin;
			private readonly Page _page;
			private readonly double _scalingFactor;
			public volatile bool Aborted;

			public ProcessRun( AutoDesignerProcessor owner, AutoDesignerPluginBase plugin, Page page, double scalingFactor )
			{
				this._owner = owner;
				this._plugin = plugin;
				this._page = page;
				this._scalingFactor = scalingFactor;
			}

			public void Execute()
			{
				Bitmap result = null;
				try
				{
					Raise( this._owner.ProcessStarted, EventArgs.Empty );
					TemplateGlobalParameters templateParams = this._plugin.TemplateGlobalParameters;
					ProcessParameters processParams = new ProcessParameters();
					processParams.ScalingFactor = this._scalingFactor;
					processParams.ScaledSurfaceSize = new Size( (int)(templateParams.SurfaceSize.Width * this._scalingFactor),
						(int)(templateParams.SurfaceSize.Height * this._scalingFactor) );

					result = new Bitmap( Math.Max( 1, processParams.ScaledSurfaceSize.Width ), Math.Max( 1, processParams.ScaledSurfaceSize.Height ),
						PixelFormat.Format32bppArgb );
					using( Graphics graphics = Graphics.FromImage( result ) )
					{
						graphics.Clear( Color.White );
						int index = 0;
						foreach( KeyValuePair<string, Layer> pair in this._page.Layers )
						{
							if( this.Aborted )
								break;
							ProcessLayer( graphics, pair.Value, index++, templateParams, processParams );
						}
					}

					if( this.Aborted )
					{
						result.Dispose();
						Raise( this._owner.ProcessAborted, EventArgs.Empty );
						return;
					}

					Dictionary<Page, Bitmap> pages = new Dictionary<Page, Bitmap>();
					pages.Add( this._page, result );
					Raise( this._owner.ProcessFinished, new AutoDesignerProcessEventArgs( pages ) );
				}
				catch( Exception exception )
				{
					if( result != null )
						result.Dispose();
					if( this.Aborted )
						Raise( this._owner.ProcessAborted, EventArgs.Empty );
					else
						Raise( this._owner.ProcessFailed, new AutoDesignerProcessFailedEventArgs( exception ) );
				}
			}

			private void ProcessLayer( Graphics graphics, Layer layer, int index, TemplateGlobalParameters templateParams, ProcessParameters processParams )
			{
				Raise( this._owner.LayerProcessStarted, new LayerProcessEventArgs( this._page, layer, index, null ) );

				TargetSurface surface = null;
				bool owned = true;
				try
				{
					if( layer.Visible && layer.DependsOn.DependenciesVisible )
					{
						CachedLayerEventArgs cached = new CachedLayerEventArgs( layer );
						Raise( this._owner.RequestLayerFromCache, cached );
						if( cached.CachedResult != null )
						{
							surface = cached.CachedResult;
							owned = false;
						}
						else
						{
							Stopwatch watch = Stopwatch.StartNew();
							surface = layer.Item.Draw( this._page, layer.Configuration, templateParams, processParams );
							if( surface != null && surface.Surface != null && watch.ElapsedMilliseconds >= this._owner.CachingThreshold )
							{
								SaveLayerCacheEventArgs save = new SaveLayerCacheEventArgs( layer, surface );
								Raise( this._owner.TrySavingLayerToCache, save );
								owned = !save.Saved;
							}
						}

						if( surface != null && surface.Surface != null )
						{
							lock( surface.Surface )
								graphics.DrawImage( surface.Surface, new Rectangle( surface.Location, surface.Surface.Size ) );
						}
					}
				}
				catch( Exception exception )
				{
					Raise( this._owner.LayerProcessFailed, new LayerProcessFailedEventArgs( exception, this._page, layer, index, surface ) );
					if( owned && surface != null && surface.Surface != null )
						surface.Surface.Dispose();
					throw;
				}

				Raise( this._owner.LayerProcessFinished, new LayerProcessEventArgs( this._page, layer, index, surface ) );
				if( owned && surface != null && surface.Surface != null )
					surface.Surface.Dispose();
			}

			private void Raise<T>( EventHandler<T> handler, T e ) where T : EventArgs
			{
				if( handler != null )
					handler( this._owner, e );
			}

			private void Raise( EventHandler handler, EventArgs e )
			{
				if( handler != null )
					handler( this._owner, e );
			}
		}
	}
}
