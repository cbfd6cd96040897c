using System.Collections.Generic;

namespace Dranefen.Showroom.Albums
{
    /// <summary>
    /// Albums in their order; an album's index is its position here
    /// </summary>
    internal sealed class AlbumsList : List<Album>
    {
    }
}
