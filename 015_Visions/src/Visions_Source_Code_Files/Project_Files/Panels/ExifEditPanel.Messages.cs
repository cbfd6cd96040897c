/// <summary>
/// The texts and formats of the EXIF tag editor.
/// </summary>
internal sealed partial class ExifEditorControl
{
    private static class Event_Messages
    {
        public static class DialogMessages
        {
            public const string removeSelectedExifTags = "Remove the selected EXIF tags from the image?";
            public const string removeSelectedExifTagsTitle = "Remove EXIF tags";
            public const string removeExifSelectionFailed = "The EXIF tags could not be removed:\n{0}";
            public const string removeExifSelectionTitle = "Remove EXIF tags";
            public const string confirmAddTagInformation = "The tags have been added; select one and edit it to give it a value.";
            public const string confirmAddTagTitle = "Add EXIF tags";
            public const string confirmAddTagFailMessage = "No tag has been added.";
            public const string confirmAddTagFailTitle = "Add EXIF tags";
            public const string confirmAddTagExistsMultiple = "\n{0} of the tags are in the image already.";
            public const string confirmAddTagExists = "\nOne of the tags is in the image already.";
            public const string editBarTitle = "{0} ({1})";
            public const string editBarHex = "0x";
            public const string hexCodeFormatParameter = "X4";
            public const string exifSaveFailed = "The value could not be set; check that it fits the tag.";
            public const string exifSaveFailedTitle = "Edit EXIF tag";
        }
    }

    private static class Belteno_Exif_Messages
    {
        public const string exifInvalidDateTimeDescription = "The date of the tag could not be read; it is set to {0}.";
        public const string exifInvalidDateTimeTitle = "Edit EXIF tag";
    }

    private static class Visions_Control_Format_Parameters
    {
        public const string dateTimePickerExtractionFormat1 = "yyyyMMddHHmmss";
        public const string dateTimePickerExtractionFormat2 = "yyyyMMdd";
        public const string dateTimePickerExtractionFormat3 = "HHmmss";
        public const string smallestNonZeroValue = "1";
    }

    private static class Strings
    {
        public const string invalidValueMessage = "'{0}' is not a valid value for {1}; enter a number from {2} to {3}. The value is set back to ";
        public const string invalidData = "Invalid data";
        public const string zeroValueMessage = "The value must not be zero.";
    }
}
