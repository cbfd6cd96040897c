using System.Runtime.InteropServices;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.Plugins.Filtering {
  /// <summary>
  /// Replaces each pixel by its luminance (ITU-R BT.601 weights); alpha stays.
  /// </summary>
  [Guid("8c2b1e47-6f0d-4b6b-8e0a-3d9f4c2a5b22"), Key("grayscale")]
  public sealed class GrayscaleFilter : PixelFilterBase
  {
    public GrayscaleFilter() : base("grayscale") { }

    public override string Title { get { return "Grayscale"; } }

    public override string Category { get { return "Colors"; } }

    protected override int FilterPixel(Surface source, Surface destination, int x, int y, PluginParameters parameters)
    {
      int c = destination[x, y];
      int l = (299 * ((c >> 16) & 0xFF) + 587 * ((c >> 8) & 0xFF) + 114 * (c & 0xFF) + 500) / 1000;
      return ToArgb((c >> 24) & 0xFF, l, l, l);
    }
  }
}
