using System.Windows.Forms;

namespace Dranefen.Global
{
    public static partial class MainApplication
    {
        /// <summary>
        /// Backs files up to the user's Box.net account, into folders named after their own folders, with progress.
        /// </summary>
        public static void ShowBackupDialog(Control owner, string[] files)
        {
            using (BackupDialog dialog = new BackupDialog(files))
                dialog.ShowDialog(owner);
        }
    }
}
