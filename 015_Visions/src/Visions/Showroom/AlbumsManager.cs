namespace Dranefen.Showroom.Albums
{
    /// <summary>
    /// Holds the albums of the program
    /// </summary>
    internal sealed class AlbumsManager
    {
        /// <summary>
        /// Albums
        /// </summary>
        private AlbumsList albums = new AlbumsList();

        /// <summary>
        /// Albums in their order
        /// </summary>
        public AlbumsList GetAlbums()
        {
            return this.albums;
        }
    }
}
