using System;
using System.Runtime.InteropServices;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.Plugins.Filtering {
  /// <summary>
  /// Parameters of the <see cref="EmbossFilter"/>.
  /// </summary>
  public sealed class EmbossParameters : PluginParameters
  {
    private int angle;
    private float depth;

    public EmbossParameters(int angle, float depth)
    {
      this.angle = angle;
      this.depth = depth;
    }

    /// <summary>
    /// Gets the direction the light comes from, in degrees (0 is from the left, 90 from the top).
    /// </summary>
    public int Angle { get { return angle; } }

    /// <summary>
    /// Gets how strongly differences of brightness are raised.
    /// </summary>
    public float Depth { get { return depth; } }
  }

  /// <summary>
  /// Emboss: each pixel becomes mid grey raised by the difference of brightness between its neighbours
  /// towards and away from the light.
  /// </summary>
  [Guid("c4a8e2f6-9b3d-4c7a-8e1f-6d2b7a9c0e55"), Key("emboss")]
  public sealed class EmbossFilter : PixelFilterBase
  {
    public EmbossFilter() : base("emboss") { }

    public override string Title { get { return "Emboss"; } }

    public override string Category { get { return "Stylize"; } }

    public override bool RequiresSourceCopy { get { return true; } }

    public override PluginParameters DefaultParameters { get { return new EmbossParameters(135, 1f); } }

    protected override int FilterPixel(Surface source, Surface destination, int x, int y, PluginParameters parameters)
    {
      EmbossParameters emboss = (EmbossParameters)parameters;
      double radians = emboss.Angle * Math.PI / 180d;
      int dx = (int)Math.Round(Math.Cos(radians)), dy = (int)Math.Round(Math.Sin(radians));
      Func<int, int, int> luminance = delegate(int i, int j)
      {
        int c = source[Math.Min(Math.Max(i, source.Bounds.Left), source.Bounds.Right - 1), Math.Min(Math.Max(j, source.Bounds.Top), source.Bounds.Bottom - 1)];
        return (299 * ((c >> 16) & 0xFF) + 587 * ((c >> 8) & 0xFF) + 114 * (c & 0xFF)) / 1000;
      };
      int l = 128 + (int)(emboss.Depth * (luminance(x + dx, y + dy) - luminance(x - dx, y - dy)));
      return ToArgb((source[x, y] >> 24) & 0xFF, l, l, l);
    }
  }
}
