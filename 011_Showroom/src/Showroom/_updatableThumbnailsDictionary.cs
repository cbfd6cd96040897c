using SlimDX.Direct3D9;

namespace Dranefen.Showroom {
    /// <summary>
    /// Defines an updatable thumbnails dictionary.
    /// </summary>
    public interface IUpdatableThumbnailsDictionary {
        /// <summary>
        /// Adds the specified thumbnail.
        /// </summary>
        /// <param name="thumbnail">The thumbnail.</param>
        void Add(Thumbnail thumbnail);

        /// <summary>
        /// Removes the specified thumbnail.
        /// </summary>
        /// <param name="thumbnail">The thumbnail.</param>
        void Remove(Thumbnail thumbnail);

        /// <summary>
        /// Clears this instance.
        /// </summary>
        /// <param name="thumbnail">The thumbnail.</param>
        void Clear(Thumbnail thumbnail);
    }
}
