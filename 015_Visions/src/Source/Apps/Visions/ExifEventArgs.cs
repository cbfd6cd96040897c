/*
 * Event data carrying an array of image property items and an array of EXIF tags; both getters
 * return the same array references the constructor received.
 */
using System.Drawing.Imaging;
using Dranefen.Imaging;

#region * Events *

internal sealed class ExifEventArgs : System.EventArgs
{
    public ExifEventArgs(
        PropertyItem[] propertyItems,
        ExifTag[] tags)
    {
        this.propertyItems = propertyItems;
        this.tags = tags;
    }

    public PropertyItem[] GetPropertyItems()
    {
        return this.propertyItems;
    }

    public ExifTag[] GetExifTags()
    {
        return tags;
    }

    private PropertyItem[] propertyItems;
    private ExifTag[] tags;
}

#endregion
