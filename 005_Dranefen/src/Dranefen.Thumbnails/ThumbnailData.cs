using System;
using System.Drawing;

namespace Dranefen.Thumbnails
{
    /// <summary>
    /// A thumbnail kept in the thumbnails folder: the picture it was made of and the file it is kept in.
    /// </summary>
    public class ThumbnailData
    {
        private string m_SourcePath;
        private Size m_Size;
        private DateTime m_SourceModified;
        private string m_ThumbnailPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThumbnailData"/> class.
        /// </summary>
        /// <param name="sourcePath">The picture's file.</param>
        /// <param name="size">The size the thumbnail was made for.</param>
        /// <param name="sourceModified">When the picture's file was last written, when the thumbnail was made.</param>
        /// <param name="thumbnailPath">The file the thumbnail is kept in.</param>
        public ThumbnailData(string sourcePath, Size size, DateTime sourceModified, string thumbnailPath)
        {
            m_SourcePath = sourcePath;
            m_Size = size;
            m_SourceModified = sourceModified;
            m_ThumbnailPath = thumbnailPath;
        }

        /// <summary>Gets the picture's file.</summary>
        public string SourcePath { get { return m_SourcePath; } }

        /// <summary>Gets the size the thumbnail was made for.</summary>
        public Size Size { get { return m_Size; } }

        /// <summary>Gets when the picture's file was last written, when the thumbnail was made.</summary>
        public DateTime SourceModified { get { return m_SourceModified; } }

        /// <summary>Gets the file the thumbnail is kept in.</summary>
        public string ThumbnailPath { get { return m_ThumbnailPath; } }
    }
}
