/*
 * Plain serializable holder for an average color as an ARGB int, plus brightness and saturation
 * levels.
 */
using System;

namespace Dranefen.Imaging
{
  [Serializable]
  public class ImageStats
  {
    public int AverageColorArgb { get; set; }
    public double BrightnessLevel { get; set; }
    public double SaturationLevel { get; set; }
  }
}
