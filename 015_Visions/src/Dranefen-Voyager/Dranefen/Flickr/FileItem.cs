/// <summary>
/// A file to upload as a new photo, or in place of an existing one
/// </summary>
public sealed class FileItem : Dranefen.Flickr.PhotoUploadDetails
{
	public FileItem(string path, string title, string description, string privacySetting = null) : base(path, title, description, privacySetting) {}

	public FileItem(string path, string photoId) : base(path, photoId) {}
}
