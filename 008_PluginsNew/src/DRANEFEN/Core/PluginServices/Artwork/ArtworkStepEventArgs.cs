using System;

using Dranefen.PluginsInterface.Artwork;

namespace Dranefen.PluginServices.Artwork {
	/// <summary>
	/// A step of an artwork: the plugin that runs in it.
	/// </summary>
	public class ArtworkStepEventArgs : EventArgs
	{
    private ArtworkPluginBase step;

    /// <summary>Initializes a new instance for the plugin of the step.</summary>
    public ArtworkStepEventArgs(ArtworkPluginBase step)
    {
      this.step = step;
    }

    /// <summary>The plugin that runs in the step.</summary>
    public ArtworkPluginBase Step
    {
      get { return step; }
    }
	}
}
