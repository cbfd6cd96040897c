using System.Runtime.InteropServices;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.Plugins.Filtering {
  /// <summary>
  /// Tones each pixel brown with the usual sepia matrix; alpha stays.
  /// </summary>
  [Guid("b7e4d3a9-1c5f-4e2d-9f6b-4a8e5d3c6c33"), Key("sepia")]
  public sealed class SepiaFilter : PixelFilterBase
  {
    public SepiaFilter() : base("sepia") { }

    public override string Title { get { return "Sepia"; } }

    public override string Category { get { return "Colors"; } }

    protected override int FilterPixel(Surface source, Surface destination, int x, int y, PluginParameters parameters)
    {
      int c = destination[x, y];
      int r = (c >> 16) & 0xFF, g = (c >> 8) & 0xFF, b = c & 0xFF;
      return ToArgb((c >> 24) & 0xFF,
        (393 * r + 769 * g + 189 * b) / 1000,
        (349 * r + 686 * g + 168 * b) / 1000,
        (272 * r + 534 * g + 131 * b) / 1000);
    }
  }
}
