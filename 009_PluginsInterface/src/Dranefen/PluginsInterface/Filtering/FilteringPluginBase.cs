using System.Drawing;

namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// Provides a base class for plugins that filter the pixels of a bitmap.
    /// </summary>
    public abstract class FilteringPluginBase : PreviewEnabledPluginBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilteringPluginBase"/> class.
        /// </summary>
        /// <param name="configuration">Configuration of the plugin.</param>
        public FilteringPluginBase(StateEnabledPluginConfiguration configuration) : base(configuration) { }

        /// <summary>
        /// Gets whether the filter can be applied to regions of the bitmap; otherwise the whole bitmap is filtered.
        /// </summary>
        public virtual bool SupportsRegionFiltering { get { return true; } }

        /// <summary>
        /// Gets whether parts of the bitmap can be filtered on several threads at once.
        /// </summary>
        public virtual bool MultiThreaded { get { return true; } }

        /// <summary>
        /// Gets whether the filter only works on a selected region of the image.
        /// </summary>
        public virtual bool RequiresRegion { get { return false; } }

        /// <summary>
        /// Gets whether the filter reads the original pixels from a copy of the source while it writes the destination.
        /// </summary>
        public virtual bool RequiresSourceCopy { get { return false; } }

        /// <summary>
        /// Filters show the loaded image filtered as their preview.
        /// </summary>
        public override Bitmap PreviewImage { get { return null; } }

        /// <summary>
        /// Filters show the loaded image filtered as their preview.
        /// </summary>
        public override PreviewImageTypes PreviewImageType { get { return PreviewImageTypes.DynamicSingle; } }

        /// <summary>
        /// Gets the parameters the preview is filtered with.
        /// </summary>
        public override PluginParameters PreviewParameters { get { return DefaultParameters; } }

        /// <summary>
        /// Called once before the parts are processed.
        /// </summary>
        /// <param name="source">Read-only copy of the original pixels, or <see langword="null"/> when <see cref="RequiresSourceCopy"/> is <see langword="false"/>.</param>
        /// <param name="destination">The surface being filtered.</param>
        /// <param name="parameters">Parameters of the filter.</param>
        /// <param name="arguments">The filtered regions and the number of threads.</param>
        public virtual void PreProcess(Surface source, Surface destination, PluginParameters parameters, ProcessArguments arguments)
        {
        }

        /// <summary>
        /// Filters one part of the regions: for each region i the rows from <see cref="IProcessedPartDetails.PartTop"/>[i]
        /// up to <see cref="IProcessedPartDetails.PartBottom"/>[i].
        /// </summary>
        /// <param name="source">Read-only copy of the original pixels, or <see langword="null"/> when <see cref="RequiresSourceCopy"/> is <see langword="false"/>.</param>
        /// <param name="destination">The surface being filtered.</param>
        /// <param name="parameters">Parameters of the filter.</param>
        /// <param name="arguments">The filtered regions and the number of threads.</param>
        /// <param name="part">The part to filter; its completed pixels are counted there.</param>
        public abstract void Process(Surface source, Surface destination, PluginParameters parameters, ProcessArguments arguments, IProcessedPartDetails part);

        /// <summary>
        /// Called once after all parts are processed, or when filtering was aborted.
        /// </summary>
        /// <param name="source">Read-only copy of the original pixels, or <see langword="null"/>.</param>
        /// <param name="destination">The surface being filtered.</param>
        /// <param name="parameters">Parameters of the filter.</param>
        /// <param name="arguments">The filtered regions and the number of threads.</param>
        public virtual void PostProcess(Surface source, Surface destination, PluginParameters parameters, ProcessArguments arguments)
        {
        }
    }
}
