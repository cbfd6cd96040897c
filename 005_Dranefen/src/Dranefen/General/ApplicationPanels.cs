namespace Dranefen.General
{
    /// <summary>
    /// The panels of the application's main window.
    /// </summary>
    public enum ApplicationPanels
    {
        Editor,
        UploadPhotos,
        Tools,
        History,
        Illustrate
    }

    /// <summary>
    /// The pages of the preferences dialog.
    /// </summary>
    public enum ApplicationPreferencesPanels
    {
        Default,
        Application,
        Editor,
        History,
        Upload,
        Connection,
        Plugins,
        Box
    }
}
