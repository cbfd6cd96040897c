namespace Dranefen.Thumbnails
{
    /// <summary>
    /// The sizes (in pixels, the longer side) in which thumbnails are made.
    /// </summary>
    public enum ThumbnailSize
    {
        None = 0,
        Size64 = 64,
        Size128 = 128,
        Size256 = 256,
        Size512 = 512,
        Size1024 = 1024
    }
}
