using System;

/// <summary>
/// A file uploaded as a photo, and the ID the photo got
/// </summary>
public sealed class PhotoUploadedEventArgs : EventArgs
{
    private string photoId;
    private string path;

    public PhotoUploadedEventArgs(string photoId, string path)
    {
        this.photoId = photoId;
        this.path = path;
    }

    public string GetPhotoId()
    {
        return this.photoId;
    }

    public string GetPath()
    {
        return this.path;
    }
}
