namespace Dranefen.GUI
{
    /// <summary>
    /// Element and attribute names of a cached <see cref="FolderData"/>.
    /// </summary>
    internal static class Strings
    {
        public const string FolderPath = "FolderPath";
        public const string Patterns = "Patterns";
        public const string Pattern = "Pattern";
        public const string PatternCount = "PatternCount";
        public const string BinaryCount = "LastWriteTime";
        public const string SubFolders = "SubFolders";
        public const string SubFolderCount = "SubFolderCount";
        public const string Files = "Files";
        public const string FileCount = "FileCount";
        public const string FilePath = "FilePath";
    }
}
