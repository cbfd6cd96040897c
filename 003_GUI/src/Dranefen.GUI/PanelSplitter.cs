using System.ComponentModel;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// The bar between two docked panels that the mouse drags to resize them.
    /// </summary>
    [ToolboxItem(true)]
    public class PanelSplitter : Splitter
    {
    }
}
