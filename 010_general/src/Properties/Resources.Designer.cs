namespace Dranefen.ShellExtensions.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The icons of the shell extension's commands.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Dranefen.ShellExtensions.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap BeginSlideshow
        {
            get { return (Bitmap)ResourceManager.GetObject("BeginSlideshow", resourceCulture); }
        }

        internal static Bitmap Print
        {
            get { return (Bitmap)ResourceManager.GetObject("Print", resourceCulture); }
        }

        internal static Bitmap Edit
        {
            get { return (Bitmap)ResourceManager.GetObject("Edit", resourceCulture); }
        }

        internal static Bitmap Share
        {
            get { return (Bitmap)ResourceManager.GetObject("Share", resourceCulture); }
        }

        internal static Bitmap Send
        {
            get { return (Bitmap)ResourceManager.GetObject("Send", resourceCulture); }
        }

        internal static Bitmap Backup
        {
            get { return (Bitmap)ResourceManager.GetObject("Backup", resourceCulture); }
        }

        internal static Bitmap Merge
        {
            get { return (Bitmap)ResourceManager.GetObject("Merge", resourceCulture); }
        }

        internal static Bitmap Preview
        {
            get { return (Bitmap)ResourceManager.GetObject("Preview", resourceCulture); }
        }

        internal static Bitmap Empty
        {
            get { return (Bitmap)ResourceManager.GetObject("Empty", resourceCulture); }
        }
    }
}
