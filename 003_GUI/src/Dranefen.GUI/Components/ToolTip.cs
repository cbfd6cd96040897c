using System.ComponentModel;

namespace Dranefen.GUI.Components
{
    /// <summary>
    /// Tool tip of the skinned controls.
    /// </summary>
    public class ToolTip : System.Windows.Forms.ToolTip
    {
        public ToolTip()
        {
        }

        public ToolTip(IContainer container) : base(container)
        {
        }
    }
}
