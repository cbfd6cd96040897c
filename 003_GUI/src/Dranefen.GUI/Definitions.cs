using System;

namespace Dranefen.GUI
{
    /// <summary>
    /// Default values shared by the skinned controls.
    /// </summary>
    public static class Definitions
    {
        public const string DefaultButtonPath = "Skin_Data_Button";
        public const string DefaultProgressBarValueFormat = "{0}%";
    }

    /// <summary>
    /// Handles the change of a control's value.
    /// </summary>
    public delegate void ValueChangedHandler(object sender, EventArgs e);
}

namespace Dranefen.Thumbnails
{
    /// <summary>
    /// Horizontal placement of a picture in its box.
    /// </summary>
    public enum HorizontalAlignmentTypes
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Vertical placement of a picture in its box.
    /// </summary>
    public enum VerticalAlignmentTypes
    {
        Top,
        Center,
        Middle = Center,
        Bottom
    }
}
