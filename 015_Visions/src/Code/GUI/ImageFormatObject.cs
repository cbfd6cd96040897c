/// <summary>
/// A picture format as the format lists show it: its title and the search patterns of its files.
/// </summary>
public sealed class ImageFormatObject
{
    private readonly string m_Title;
    private readonly string m_Extensions;

    public ImageFormatObject(string title, string extensions, string[] extensionsArray)
    {
        m_Title = title;
        m_Extensions = extensions;
    }

    /// <summary>The title of the format, a key of <c>Extensions.SupportedImageFormats</c>.</summary>
    public string Title
    {
        get { return m_Title; }
    }

    public override string ToString()
    {
        return m_Title + " (" + m_Extensions + ")";
    }
}
