using System;
using System.Windows.Forms;

/// <summary>
/// Event args carrying an album.
/// </summary>
public sealed class AlbumEventArgs : EventArgs
{
    /// <summary>
    /// The album carried by the event.
    /// </summary>
    Dranefen.Showroom.Albums.Album _album;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="Album"></param>
    public AlbumEventArgs(Dranefen.Showroom.Albums.Album Album)
    {
        this._album = Album;
    }

    /// <summary>
    /// Get method for the album carried by the event.
    /// </summary>
    /// <returns>The album</returns>
    public Dranefen.Showroom.Albums.Album GetAlbum()
    {
        return this._album;
    }
}
