using System.Drawing;

namespace Dranefen.PluginsInterface
{
    /// <summary>
    ///  required for viewing plugins
    /// </summary>
    public interface IViewInPlugin
    {
        /// <summary>
        /// generates the preview window
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        System.Windows.Forms.Panel GeneratePreviewWindow(string filename);

        /// <summary>
        /// generates the details window
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        System.Windows.Forms.Panel GenerateDetailsWindow(string filename);

        /// <summary>
        /// generates the tile icon
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        Bitmap GenerateTileIcon(string filename);

        /// <summary>
        /// generates the details icon
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        Bitmap GenerateDetailsIcon(string filename);
    }
}
