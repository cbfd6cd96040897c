using System;
using System.Collections.Generic;

namespace Dranefen.Showroom {
    /// <summary>
    /// Represents a dictionary with collections of thumbnails.
    /// </summary>
    public sealed class ThumbnailsDictionary : IUpdatableThumbnailsDictionary {
        private Dictionary<string, List<Thumbnail>> thumbnails = new Dictionary<string, List<Thumbnail>>();

        /// <summary>
        /// Gets the thumbnails count.
        /// </summary>
        /// <returns></returns>
        public int GetThumbnailsCount() {
            int count = 0;

            foreach (var pair in thumbnails) {
                count += pair.Value.Count;
            }

            return count;
        }

        /// <summary>
        /// Gets the thunmbnail collection usning the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The thumbnail collection.</returns>
        public List<Thumbnail> GetThumbnail(string path) {
            if (thumbnails.ContainsKey(path)) {
                return thumbnails[path];
            }

            return null;
        }

        /// <summary>
        /// Gets whether the specified path exists in the dictionary.
        /// </summary>
        /// <param name="path">The path to the file.</param>
        /// <returns><c>true</c> if the path exists; otherwise, <c>false</c>.</returns>
        public bool ContainsPath(string path) {
            return thumbnails.ContainsKey(path);
        }

        #region IUpdatableThumbnailsDictionary Members

        /// <summary>
        /// Adds the specified thumbnail.
        /// </summary>
        /// <param name="thumbnail">The thumbnail.</param>
        void IUpdatableThumbnailsDictionary.Add(Thumbnail thumbnail) {
            string path = thumbnail.Info.FullName;

            if (!thumbnails.ContainsKey(path)) {
                thumbnails.Add(path, new List<Thumbnail>());
            }

            try {
                thumbnails[path].Add(thumbnail);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Removes the specified thumbnail.
        /// </summary>
        /// <param name="thumbnail">The thumbnail.</param>
        void IUpdatableThumbnailsDictionary.Remove(Thumbnail thumbnail) {
            string path = thumbnail.Info.FullName;

            if (!thumbnails.ContainsKey(path)) {
                return;
            }

            if (thumbnails[path].Count == 1) {
                thumbnails[path].Remove(thumbnail);
                thumbnails.Remove(path);
            }
            else {
                thumbnails[path].Remove(thumbnail);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        void IUpdatableThumbnailsDictionary.Clear(Thumbnail thumbnail) {
            thumbnails.Clear();
        }
        #endregion
    }
}
