using System.Runtime.InteropServices;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.Plugins.Filtering {
  /// <summary>
  /// Inverts the colour channels of each pixel; alpha stays.
  /// </summary>
  [Guid("5d0f6a0e-3b8e-4d8a-9a55-2f1c6e0b7a11"), Key("negative")]
  public sealed class NegativeFilter : PixelFilterBase
  {
    public NegativeFilter() : base("negative") { }

    public override string Title { get { return "Negative"; } }

    public override string Category { get { return "Colors"; } }

    protected override int FilterPixel(Surface source, Surface destination, int x, int y, PluginParameters parameters)
    {
      return destination[x, y] ^ 0x00FFFFFF;
    }
  }
}
