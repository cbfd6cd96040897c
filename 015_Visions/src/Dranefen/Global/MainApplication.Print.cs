using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PrintPreviewDialog = Dranefen.GUI.Dialogs.PrintPreviewDialog;

namespace Dranefen.Global
{
    public static partial class MainApplication
    {
        /// <summary>Shows the print preview of the pictures, each frame on its own page.</summary>
        public static void ShowPrintDialog(IList<Image> images, string title, Control owner)
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.SetImage(new List<Image>(images));
                ShowPrintDialog(dialog, title, owner);
            }
        }

        /// <summary>Shows the print preview of the picture.</summary>
        public static void ShowPrintDialog(Bitmap image, string title, Control owner)
        {
            ShowPrintDialog(new List<Image> { image }, title, owner);
        }

        /// <summary>Shows the print preview of the picture files; the current one names the print job.</summary>
        public static void ShowPrintDialog(IEnumerable<string> files, string current, Control owner)
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.SetImage(new List<string>(files));
                ShowPrintDialog(dialog, Path.GetFileNameWithoutExtension(current), owner);
            }
        }

        private static void ShowPrintDialog(PrintPreviewDialog dialog, string title, Control owner)
        {
            dialog.DocumentName = title;
            dialog.ApplySettings(true);
            dialog.ShowDialog(owner);
        }
    }
}
