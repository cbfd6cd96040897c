using System.Drawing;
using SlimDX.Direct3D9;

namespace Dranefen.Showroom {
    /// <summary>
    /// Defines a texture manager.
    /// </summary>
    public interface ITextureManager {
        /// <summary>
        /// Updates the texture count.
        /// </summary>
        /// <param name="key">The key.</param>
        void UpdateTextureCount(int key);

        /// <summary>
        /// Loads the texture.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="texture">The texture.</param>
        /// <param name="aspectRatio">The aspect ratio.</param>
        void LoadTexture(int key, Texture texture, SizeF aspectRatio);

        /// <summary>
        /// Unloads the texture.
        /// </summary>
        /// <param name="key">The key.</param>
        void UnloadTexture(int key);

        /// <summary>
        /// Removes the texture.
        /// </summary>
        /// <param name="key">The key.</param>
        void RemoveTexture(int key);

        /// <summary>
        /// Gets whether the specified key exists in the texture dictionary.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns><c>true</c> if the key exists; otherwise, <c>false</c>.</returns>
        bool ContainsKey(int key);

        /// <summary>
        /// Gets the texture using the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The texture.</returns>
        Texture GetTexture(int key);

        /// <summary>
        /// Gets the aspect ratio using the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The aspect ratio.</returns>
        SizeF GetAspectRatio(int key);
    }
}
