using System.Drawing;

/// <summary>
/// The icons of the slideshow's buttons and menu items, drawn as glyphs.
/// </summary>
internal static class ButtonIcons
{
    public static Image Play() { return Glyph("\u25B6"); }
    public static Image Pause() { return Glyph("\u2016"); }
    public static Image StartPlay() { return Play(); }
    public static Image StopPlay() { return Glyph("\u25A0"); }
    public static Image MoveFirst() { return Glyph("|\u25C0"); }
    public static Image MoveFirstIcon() { return MoveFirst(); }
    public static Image MovePrevious() { return Glyph("\u25C0"); }
    public static Image MovePreviousIcon() { return MovePrevious(); }
    public static Image MoveNext() { return Play(); }
    public static Image MoveNextIcon() { return MoveNext(); }
    public static Image MoveLast() { return Glyph("\u25B6|"); }
    public static Image MoveLastIcon() { return MoveLast(); }
    public static Image FullScreenEnter() { return Glyph("\u25A1"); }
    public static Image FullScreenEnterIcon() { return FullScreenEnter(); }
    public static Image FullScreenExit() { return Glyph("\u25A3"); }
    public static Image FullScreenExitIcon() { return FullScreenExit(); }
    public static Image ControlPanelAttached() { return Glyph("\u25AC"); }
    public static Image ControlPanelDetached() { return Glyph("\u25AD"); }
    public static Image CloseIcon() { return Glyph("\u00D7"); }

    private static Image Glyph(string text)
    {
        Bitmap bitmap = new Bitmap(16, 16);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        using (Font font = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold))
        {
            StringFormat format = new StringFormat();
            format.Alignment = format.LineAlignment = StringAlignment.Center;
            graphics.DrawString(text, font, Brushes.Black, new RectangleF(0, 0, 16, 16), format);
        }
        return bitmap;
    }
}
