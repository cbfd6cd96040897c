using System.Drawing;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.PluginServices.Filtering {
	public sealed partial class FilterProcessor
	{
    /// <summary>
    /// Initializes a new instance of the <see cref="FilterProcessor"/> class with no bitmap loaded;
    /// use <see cref="LoadImage"/> before filtering.
    /// </summary>
    public FilterProcessor()
    {
      DetectProcessorCount();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FilterProcessor"/> class that filters the given bitmap.
    /// </summary>
    /// <param name="image">The bitmap to be modified.</param>
    public FilterProcessor(Bitmap image) : this()
    {
      bitmap = image;
    }

    private partial class PartCompletionTracker
    {
      public PartCompletionTracker(int partCount)
      {
        this.partCount = partCount;
        this.completed = new bool[partCount];
      }
    }

    private partial class FilterWorkItem
    {
      public FilterWorkItem(FilterProcessor.FilterContext filterContext, ProcessArguments arguments)
      {
        this.filterContext = filterContext;
        this.arguments = arguments;
      }
    }

    private partial class FilterContext
    {
      public FilterContext(Surface sourceSurface, Surface destinationSurface, FilteringPluginBase filter, PluginParameters parameters)
      {
        this.sourceSurface = sourceSurface;
        this.destinationSurface = destinationSurface;
        this.filter = filter;
        this.parameters = parameters;
      }
    }

    private partial class ProcessedPartData
    {
      public ProcessedPartData(int partCount, int id)
      {
        this.id = id;
        this.partTop = new int[partCount];
        this.partBottom = new int[partCount];
      }
    }
	}
}
