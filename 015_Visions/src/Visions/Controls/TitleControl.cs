/*
 * A Windows Forms user control kept out of the designer toolbox, whose InitializeView sets up its
 * layout by calling InitializeComponent.
 */
using System.Windows.Forms;

namespace Visions.Controls
{
    [global::System.ComponentModel.ToolboxItem(false)]
    internal sealed partial class TitleControl : UserControl
    {
        /// <summary>
        /// NoInlining keeps InitializeView as its own call frame, so the JIT never folds it into
        /// its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeView()
        {
            {
                this.InitializeComponent();
                return;
            }
        }
    }
}
