namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// specfies the required conform for the indexing plugins
    /// </summary>
    public interface IIndexingPlugin
        : IExtPlugin
    {
        /// <summary>
        /// generates the data to be contained in the control element of the document
        /// </summary>
        string Generate(string filename);

        /// <summary>
        /// handle the deletion of the affected file
        /// </summary>
        void DeleteFile(string filename);

        /// <summary>
        /// handle the moving of the affected file
        /// </summary>
        void MoveFile(string currentName, string targetName);

        /// <summary>
        /// handle the copying of the file 
        /// </summary>
        void CopyFile(string currentName, string targetName);

        /// <summary>
        /// handle the creation of the file
        /// </summary>
        void CreateFile(string filename);
    }
}
