/// <summary>
/// How a <see cref="Dranefen.Visions.ThumbnailOptions"/> gives the new size: in pixels, or as a multiple of the picture's size.
/// </summary>
public enum ResizeMode
{
    Absolute,
    Relative
}
