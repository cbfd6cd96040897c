/// <summary>
/// The size pages are rendered at. Saving starts at the template's own size, sending at its size for the web and
/// printing at its size for the printer.
/// </summary>
public enum DisplayOptions {
    SourceSize,
    PrinterSurfaceSize,
    WebSurfaceSize,
    CustomSize,
    Save = SourceSize,
    Send = WebSurfaceSize,
    Print = PrinterSurfaceSize
}
