using System.Drawing;

namespace Dranefen.GUI.Properties
{
    /// <summary>
    /// Images of the controls' own.
    /// </summary>
    internal static partial class Resources
    {
        /// <summary>The tile drawn behind the transparent parts of a picture.</summary>
        internal static Bitmap TransparentBackTile()
        {
            return Skin.Skin.Skin_AdvancedPictureBox_TransparentBack;
        }
    }
}
