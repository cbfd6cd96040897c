namespace Dranefen.Showroom {
    /// <summary>
    /// Defines all type of items.
    /// </summary>
    public enum ItemTypes {
        Camera,
        Thumbnail,
        Board,
        Undefined,
    }
}
