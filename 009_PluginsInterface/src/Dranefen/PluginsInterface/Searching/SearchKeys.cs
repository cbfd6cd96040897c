namespace Dranefen.PluginsInterface.Searching
{
    /// <summary>
    /// Keys used by the searching plugins.
    /// </summary>
    public static class SearchKeys
    {
        /// <summary>
        /// Name of the folder that holds the searching plugins' configurations.
        /// </summary>
        public const string Status = "Searching";
    }
}
