namespace Translations
{
    /// <summary>
    /// Texts of the photo's dates editor
    /// </summary>
    internal static class Strings
    {
        internal const string No_permission_to_delete = "You may not change the dates of this photo.";
        internal const string Could_not_save = "The dates could not be saved: ";
        internal const string Error = "Error";
        internal const string Year_should_not_be_bigger_than_0 = "The year should not be later than {0}.";
        internal const string Invalid_data = "Invalid date";
        internal const string Could_not_read_date_taken = "The date the photo was taken could not be read from its EXIF data.";
        internal const string Information = "Information";
        internal const string Save = "Save the dates";
    }
}
