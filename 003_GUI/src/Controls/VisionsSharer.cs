using System.ComponentModel;
using System.Windows.Forms;

namespace Dranefen.GUI.Controls
{
    /// <summary>
    /// The place at the top right of the main window, under the upgrade label, kept for the program's sharing links.
    /// </summary>
    [ToolboxItem(true)]
    public class VisionsSharer : UserControl
    {
    }
}
