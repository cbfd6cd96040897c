namespace Dranefen.GUI
{
    /// <summary>
    /// How a link label lays out its text.
    /// </summary>
    public enum LinkStyle
    {
        SingleLine,
        MultiLine,
        Ellipsis
    }
}
