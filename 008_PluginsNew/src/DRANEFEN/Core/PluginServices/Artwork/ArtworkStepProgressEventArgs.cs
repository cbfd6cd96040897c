using Dranefen.PluginsInterface.Artwork;
using Dranefen.PluginServices.Filtering;

namespace Dranefen.PluginServices.Artwork {
	/// <summary>
	/// Progress of a step of an artwork.
	/// </summary>
	public class ArtworkStepProgressEventArgs : ProgressEventArgs
	{
    private ArtworkPluginBase step;

    /// <summary>Initializes a new instance for the plugin of the step and its progress.</summary>
    public ArtworkStepProgressEventArgs(ArtworkPluginBase step, long done, long total) : base(done, total)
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
