using System;
using System.Drawing;
using Dranefen.FlickrServices;

/// <summary>
/// A photo downloaded into a file
/// </summary>
internal sealed class DownloadCompletedEventArgs : EventArgs
{
    private FullPhotoDetails photo;
    private string path;
    private Bitmap bitmap;

    public DownloadCompletedEventArgs(FullPhotoDetails photo, string path, Bitmap bitmap)
    {
        this.photo = photo;
        this.path = path;
        this.bitmap = bitmap;
    }
}
