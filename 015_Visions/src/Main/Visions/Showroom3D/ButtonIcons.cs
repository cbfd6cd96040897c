using System.Drawing;

/// <summary>
/// The icons of the slideshow's and the showroom view's buttons and menu items.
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


    // The showroom view's buttons and menu items; blank until the art is drawn.
    public static Image BoardEmpty() { return Blank(16); }
    public static Image BoardGeneralContextSetActive() { return Blank(16); }
    public static Image BoardLayoutGrid() { return Blank(16); }
    public static Image BoardLayoutShape() { return Blank(16); }
    public static Image BoardThumbnailMail() { return Blank(16); }
    public static Image BoardThumbnailPrint() { return Blank(16); }
    public static Image BoardsClear() { return Blank(16); }
    public static Image ChangeBackgroundColor() { return Blank(16); }
    public static Image CommandCloseBoard() { return Blank(16); }
    public static Image CommandNextBoard() { return Blank(16); }
    public static Image CommandPreviousBoard() { return Blank(16); }
    public static Image CommandRefresh() { return Blank(16); }
    public static Image CommandZoomIn() { return Blank(16); }
    public static Image CommandZoomOut() { return Blank(16); }
    public static Image CommandZoomReset() { return Blank(16); }
    public static Image DesktopBackground() { return Blank(16); }
    public static Image IMICreateMinusSmall() { return Blank(16); }
    public static Image IMICreatePlusSmall() { return Blank(16); }
    public static Image IconGear() { return Blank(16); }
    public static Image IconListCheck() { return Blank(16); }
    public static Image IconOptions() { return Blank(16); }
    public static Image IconZoom() { return Blank(16); }
    public static Image IgnoreEvents() { return Blank(16); }
    public static Image ImageMediumGrid() { return Blank(16); }
    public static Image ImageMerging() { return Blank(16); }
    public static Image ImageSingleBoard() { return Blank(16); }
    public static Image ImageThumbZoomMinus() { return Blank(16); }
    public static Image ImageThumbZoomPlus() { return Blank(16); }
    public static Image LayoutScreenFull() { return Blank(16); }
    public static Image OpenExplorer() { return Blank(16); }
    public static Image RemoveBoard() { return Blank(16); }
    public static Image ScreenDisabled() { return Blank(16); }
    public static Image ScreenFull() { return Blank(16); }
    public static Image SingleBoardIndicator() { return Blank(16); }
    public static Image Slideshow() { return Blank(16); }
    public static Image SortAscending() { return Blank(16); }
    public static Image ThumbnailScreenFull() { return Blank(16); }
    public static Image ToolBarBoardSelectionMode() { return Blank(16); }
    public static Image ToolBarClearSelection() { return Blank(16); }
    public static Image ToolBarCommunication() { return Blank(16); }
    public static Image ToolBarFileProperties() { return Blank(16); }
    public static Image ToolBarFitWindow() { return Blank(16); }
    public static Image ToolBarFullScreen() { return Blank(16); }
    public static Image ToolBarLightbox() { return Blank(16); }
    public static Image ToolBarStop() { return Blank(16); }
    public static Image ToolBarThumbnailBig() { return Blank(16); }
    public static Image ToolBarThumbnailSmall() { return Blank(16); }
    public static Image ToolbarNext() { return Blank(16); }
    public static Image ToolbarPrevious() { return Blank(16); }
    public static Image ViewClearSelection() { return Blank(16); }
    public static Image ViewOpenFile() { return Blank(16); }
    public static Image ViewRefreshFile() { return Blank(16); }
    public static Image ViewSelectAll() { return Blank(16); }
    public static Image ProgressBackground() { return Blank(48); }

    // The icons of the showroom's board overlays: folder, album, search and other boards.
    public static Bitmap FolderOverlay() { return Blank(32); }
    public static Bitmap AlbumOverlay() { return Blank(32); }
    public static Bitmap SearchOverlay() { return Blank(32); }
    public static Bitmap OtherBoardOverlay() { return Blank(32); }

    private static Bitmap Blank(int size)
    {
        return new Bitmap(size, size);
    }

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
