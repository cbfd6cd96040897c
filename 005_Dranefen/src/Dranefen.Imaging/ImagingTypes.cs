namespace Dranefen.Imaging
{
    /// <summary>
    /// How an image is flipped.
    /// </summary>
    public enum FlipType
    {
        None,
        Horizontal,
        Vertical,
        HorizontalAndVertical
    }

    /// <summary>
    /// How an image is rotated, clockwise.
    /// </summary>
    public enum RotateType
    {
        None,
        RotateBy90Degrees,
        RotateBy180Degrees,
        RotateBy270Degrees
    }
}
