// Stand-in for the vendor's online print-ordering service, which cannot be reached from here: it takes no orders and
// tells the user so.
using System.Windows.Forms;

namespace Dranefen.Global
{
    public static partial class MainApplication
    {
        /// <summary>Would order paper prints of the pictures from the vendor's service, which is not available.</summary>
        public static void ShowOrderPrintsDialog(Control owner, params string[] files)
        {
            System.Windows.Forms.MessageBox.Show(owner, "Ordering prints online is not available.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Would order paper prints of the pictures from the vendor's service, which is not available.</summary>
        public static void ShowOrderPrintsDialog(Control owner, System.Collections.Generic.List<string> files)
        {
            ShowOrderPrintsDialog(owner, files.ToArray());
        }
    }
}
