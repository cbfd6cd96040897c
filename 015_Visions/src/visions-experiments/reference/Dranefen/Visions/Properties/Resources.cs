namespace Dranefen.Visions.Properties
{
    /// <summary>
    /// Texts of the photo's title and description editor
    /// </summary>
    internal static class Resources
    {
        internal const string error_DescTagsNotUpdated = "The title and description were not changed: the photo was not found.";
        internal const string error_OperationFail = "The operation failed: ";
        internal const string error_DescTagsChange = "Title and description";
        internal const string ttip_Cancel = "Undo the changes";
        internal const string ttip_Apply = "Save the title and description";
    }
}
