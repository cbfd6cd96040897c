using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.Global.Mail
{
    /// <summary>
    /// Sends images by mail through the desktop's own mail program: a new message with the images attached is opened
    /// by the system's handler (<c>xdg-email --attach</c>; where that is missing, <c>xdg-open mailto:</c> opens an empty
    /// message that names the files). The images are handed over as they are.
    /// </summary>
    public static class ImageMailer
    {
        /// <summary>Opens a new message with the images attached.</summary>
        public static void SendImages(string[] files, Control owner)
        {
            SendImages(new List<string>(files), owner);
        }

        /// <summary>Opens a new message with the images attached.</summary>
        public static void SendImages(List<string> files, Control owner)
        {
            StringBuilder names = new StringBuilder();
            StringBuilder arguments = new StringBuilder();
            foreach (string file in files)
            {
                names.Append(names.Length > 0 ? ", " : string.Empty).Append(Path.GetFileName(file));
                arguments.Append("--attach \"").Append(file).Append("\" ");
            }
            string subject = names.ToString();
            if (Start("xdg-email", arguments.Append("--subject \"").Append(subject).Append('"').ToString()))
                return;
            if (Start("xdg-open", "\"mailto:?subject=" + Uri.EscapeDataString(subject) + "\""))
                return;
            MsgBox.Show("No mail program could be started to send " + subject + ".", "Send by Mail", MessageBoxButtons.OK, MessageBoxIcon.Error, owner);
        }

        /// <summary>Opens a new message with the image attached.</summary>
        /// <param name="file">The image file.</param>
        /// <param name="owner">The window asking.</param>
        /// <param name="resize">Whether a smaller copy was to be sent; the image is handed over as it is.</param>
        /// <param name="readOnly">Whether the file is read-only; it is only read.</param>
        public static void SendImages(string file, Control owner, bool resize, bool readOnly)
        {
            SendImages(new string[] { file }, owner);
        }

        /// <summary>Deletes the smaller copies made for mails; the images are handed over as they are, so there are none.</summary>
        public static void ClearResizedImages()
        {
        }

        private static bool Start(string program, string arguments)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(program, arguments);
                info.UseShellExecute = false;
                Process.Start(info).Dispose();
                return true;
            }
            catch (Win32Exception)
            {
                return false;
            }
        }
    }
}
