/// <summary>
/// The pages of a template project that are saved, sent or printed. <see cref="PrintScaleControl"/> names its three
/// buttons <see cref="Cover"/> (the selected pages), <see cref="Multiple"/> (the page shown) and <see cref="Single"/>
/// (all pages).
/// </summary>
public enum PageScope {
    AllPages,
    SelectedPages,
    CurrentPage,
    Cover = SelectedPages,
    Multiple = CurrentPage,
    Single = AllPages
}
