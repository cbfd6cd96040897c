/// <summary>
/// The commands the file list and the showroom's thumbnail menus apply to a picture.
/// </summary>
public enum CommandId
{
    RotateRight,
    RotateLeft,
    FlipHorizontal,
    FlipVertical,
    MirrorHorizontal,
    MirrorVertical,
    Resize800x600,
    Resize1024x768,
    Resize1280x960,
    Resize1600x1200,
    Resize1920x1440,
    ResizeDefault,
    Enlarge,
    Shrink,
    Grayscale,
    Sepia,
    Negative,
    IncreaseContrast,
    DecreaseBrightness,
    DecreaseHue,
    IncreaseSaturation,
    DecreaseSaturation,
    ResetCustomization,
    BringToFront,
    IncreaseBrightness,
    DecreaseContrast,
    IncreaseHue,
    SendToBack,
    RestoreLayer
}
