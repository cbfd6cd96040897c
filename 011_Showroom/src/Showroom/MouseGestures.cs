namespace Dranefen.Showroom {
    /// <summary>
    /// Defines all directional mouse gestures.
    /// </summary>
    public enum MouseGestures {
        None,
        UpRight,
        Up,
        UpLeft,
        Left,
        Right,
        DownLeft,
        Down,
        DownRight,
    }
}
