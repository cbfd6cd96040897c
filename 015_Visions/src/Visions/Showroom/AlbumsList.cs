using System.Collections.Generic;

namespace Dranefen.Showroom.Albums
{
    /// <summary>
    /// Albums in their order; an album's index is its position here
    /// </summary>
    public sealed class AlbumsList : List<Album>
    {
    }
}
