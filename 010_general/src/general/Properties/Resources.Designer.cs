namespace Dranefen.General.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The product icons of the shell extension's menus.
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
                    resourceMan = new ResourceManager("Dranefen.General.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap VACLogoSmall
        {
            get { return (Bitmap)ResourceManager.GetObject("VACLogoSmall", resourceCulture); }
        }

        internal static Bitmap VoicemeeterLogo
        {
            get { return (Bitmap)ResourceManager.GetObject("VoicemeeterLogo", resourceCulture); }
        }

        internal static Bitmap VPSLogoSmall
        {
            get { return (Bitmap)ResourceManager.GetObject("VPSLogoSmall", resourceCulture); }
        }
    }
}
