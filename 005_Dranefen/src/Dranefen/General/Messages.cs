namespace Dranefen.General
{
    /// <summary>
    /// The texts of the program's common messages.
    /// </summary>
    public static class Messages
    {
        public const string Question = "Question";
        public const string FileIOError = "File error";
        public const string ImageDoesNotExist = "The image does not exist.";
        public const string ImageCouldntBeLoaded = "The image {0} could not be loaded.\n\n{1}";
        public const string UnsavedArtworkWillBeLost = "The changes to the current image are not saved and will be lost. Save them first?";
    }
}
