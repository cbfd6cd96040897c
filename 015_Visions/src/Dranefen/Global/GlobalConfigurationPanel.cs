using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Dranefen.Global
{
    /// <summary>
    /// The program's settings page: the file types the program opens.
    /// </summary>
    public static class GlobalConfigurationPanel
    {
        /// <summary>
        /// Opens the system's dialog, with administrator rights, where the file types are given to the program.
        /// Systems other than Windows keep the file types in the desktop's own settings.
        /// </summary>
        public static void StartElevatedFileTypeDialog(IWin32Window owner)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                Dranefen.GUI.MsgBox.Show("The file types are given to a program in the desktop's own settings on this system.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information, owner as Control);
                return;
            }

            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo("control.exe", "/name Microsoft.DefaultPrograms /page pageDefaultProgram");
                startInfo.Verb = "runas";
                startInfo.UseShellExecute = true;
                Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // The user declined the administrator rights.
            }
        }
    }
}
