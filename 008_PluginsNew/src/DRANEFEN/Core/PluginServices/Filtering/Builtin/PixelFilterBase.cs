using System.IO;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.Plugins.Filtering {
  /// <summary>
  /// Base of the built-in filters that compute each pixel from the pixel alone: walks the rows of the part given
  /// to a thread and counts the completed pixels.
  /// </summary>
  public abstract class PixelFilterBase : FilteringPluginBase
  {
    /// <summary>
    /// Initializes a new instance with its configuration kept under the given name.
    /// </summary>
    /// <param name="name">Name of the filter's configuration file.</param>
    protected PixelFilterBase(string name)
      : base(new StateEnabledPluginConfiguration(Path.Combine(PluginConfiguration.RootConfigurationPath, Path.Combine("Filtering", name))))
    {
    }

    /// <summary>
    /// Filters have no parameters unless a derived filter says otherwise.
    /// </summary>
    public override PluginParameters DefaultParameters { get { return new PluginParameters(); } }

    /// <summary>
    /// The built-in filters are listed under "Filters".
    /// </summary>
    public override string Type { get { return "Filters"; } }

    /// <summary>
    /// Filters the rows of the part, pixel by pixel.
    /// </summary>
    public override void Process(Surface source, Surface destination, PluginParameters parameters, ProcessArguments arguments, IProcessedPartDetails part)
    {
      for (int i = 0; i < arguments.Bounds.Length; i++)
      {
        int left = arguments.Bounds[i].Left, right = arguments.Bounds[i].Right;
        for (int y = part.PartTop[i]; y < part.PartBottom[i]; y++)
        {
          for (int x = left; x < right; x++)
            destination[x, y] = FilterPixel(source, destination, x, y, parameters);
          part.CompletedPixels += right - left;
        }
      }
    }

    /// <summary>
    /// Returns the filtered ARGB value of the pixel at the given bitmap coordinates.
    /// </summary>
    /// <param name="source">Read-only copy of the original pixels, when <see cref="FilteringPluginBase.RequiresSourceCopy"/>.</param>
    /// <param name="destination">The surface being filtered.</param>
    /// <param name="x">Column of the pixel.</param>
    /// <param name="y">Row of the pixel.</param>
    /// <param name="parameters">Parameters of the filter.</param>
    protected abstract int FilterPixel(Surface source, Surface destination, int x, int y, PluginParameters parameters);

    /// <summary>
    /// Composes an ARGB value, clamping each channel to 0..255.
    /// </summary>
    protected static int ToArgb(int a, int r, int g, int b)
    {
      return (Clamp(a) << 24) | (Clamp(r) << 16) | (Clamp(g) << 8) | Clamp(b);
    }

    private static int Clamp(int v)
    {
      return v < 0 ? 0 : (v > 255 ? 255 : v);
    }
  }
}
