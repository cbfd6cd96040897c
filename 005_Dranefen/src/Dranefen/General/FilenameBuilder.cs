namespace Dranefen.General
{
    /// <summary>
    /// The name of a file that can be read but not changed.
    /// </summary>
    public interface IReadonlyFilenameBuilder
    {
        /// <summary>The full path of the file.</summary>
        string FullName { get; }
    }

    /// <summary>
    /// The name of a file that follows the file as it is moved or renamed.
    /// </summary>
    public sealed class FilenameBuilder : IReadonlyFilenameBuilder
    {
        private string m_FullName;

        public FilenameBuilder(string fullName)
        {
            m_FullName = fullName;
        }

        /// <summary>The full path of the file.</summary>
        public string FullName
        {
            get { return m_FullName; }
            set { m_FullName = value; }
        }

        /// <summary>Returns a builder of the same name.</summary>
        public FilenameBuilder Clone()
        {
            return new FilenameBuilder(m_FullName);
        }

        public static explicit operator string(FilenameBuilder filename)
        {
            return filename.m_FullName;
        }
    }

    /// <summary>
    /// The dates of a file.
    /// </summary>
    public sealed class FileDateTime
    {
        /// <summary>When the file was created.</summary>
        public System.DateTime Created;

        /// <summary>When the file was last written.</summary>
        public System.DateTime LastModified;

        /// <summary>When the file was last read.</summary>
        public System.DateTime LastAccessed;
    }
}
