using System;
using System.Runtime.InteropServices;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.Plugins.Filtering {
  /// <summary>
  /// Parameters of the <see cref="BlurFilter"/>.
  /// </summary>
  public sealed class BlurParameters : PluginParameters
  {
    private int radius;

    public BlurParameters(int radius)
    {
      this.radius = Math.Max(0, radius);
    }

    /// <summary>
    /// Gets the distance, in pixels, of the farthest neighbours averaged into a pixel.
    /// </summary>
    public int Radius { get { return radius; } }
  }

  /// <summary>
  /// Box blur: each pixel becomes the average of the square of pixels around it.
  /// </summary>
  [Guid("2f6a9c13-7d4e-4f1b-a2c8-5b7d6e4f8d44"), Key("blur")]
  public sealed class BlurFilter : PixelFilterBase
  {
    public BlurFilter() : base("blur") { }

    public override string Title { get { return "Blur"; } }

    public override string Category { get { return "Blur"; } }

    public override bool RequiresSourceCopy { get { return true; } }

    public override PluginParameters DefaultParameters { get { return new BlurParameters(2); } }

    protected override int FilterPixel(Surface source, Surface destination, int x, int y, PluginParameters parameters)
    {
      int radius = ((BlurParameters)parameters).Radius;
      int left = source.Bounds.Left, right = source.Bounds.Right - 1, top = source.Bounds.Top, bottom = source.Bounds.Bottom - 1;
      int a = 0, r = 0, g = 0, b = 0, n = 0;
      for (int j = Math.Max(top, y - radius); j <= Math.Min(bottom, y + radius); j++)
        for (int i = Math.Max(left, x - radius); i <= Math.Min(right, x + radius); i++)
        {
          int c = source[i, j];
          a += (c >> 24) & 0xFF; r += (c >> 16) & 0xFF; g += (c >> 8) & 0xFF; b += c & 0xFF;
          n++;
        }
      return ToArgb(a / n, r / n, g / n, b / n);
    }
  }
}
