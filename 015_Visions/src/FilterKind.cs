/// <summary>
/// The filters a <see cref="BitmapFilter"/> applies to the converted pictures.
/// </summary>
public enum FilterKind
{
    Blur,
    Emboss,
    Negative,
    Grayscale,
    Sepia
}
