using System.Drawing;

namespace Dranefen.GUI.Properties
{
    internal static partial class Resources
    {
        internal const string NoResultsFoundLabel = "No folders found";
        internal const string FoundCountLabel = "{0} folder{1} found";
        internal const string PluralSuffix = "s";
        internal const string SearchingLabel = "Searching...";
        internal const string InitializingLabel = "Initializing...";
        internal const string FolderLabel = "Folder cache: {0:0}% hits";

        /// <summary>The image of the button that closes the list of folders found.</summary>
        internal static Bitmap CloseIcon
        {
            get { return Skin.Skin.Skin_MinusOff; }
        }
    }
}
