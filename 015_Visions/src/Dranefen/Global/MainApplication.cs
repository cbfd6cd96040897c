using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dranefen.Global.UsageStatistics;

namespace Dranefen.Global
{
    /// <summary>
    /// What the whole program shares: its settings, where it runs from, and the links, help and desktop services it opens.
    /// </summary>
    public static partial class MainApplication
    {
        private static GlobalConfiguration m_Configuration;

        /// <summary>The program's own settings.</summary>
        public static GlobalConfiguration Configuration
        {
            get
            {
                if (m_Configuration == null)
                    m_Configuration = new GlobalConfiguration();
                return m_Configuration;
            }
        }

        /// <summary>The release stage of this build, as <c>UpdateUtils.StageFromString</c> reads it.</summary>
        public static string ApplicationStage
        {
            get { return "Final"; }
        }

        /// <summary>The folder the program runs from.</summary>
        public static string ApplicationLocation
        {
            get { return Path.GetDirectoryName(typeof(MainApplication).Assembly.Location); }
        }

        /// <summary>The font family the program writes its titles in.</summary>
        public static string DranefenFontName
        {
            get { return "Tahoma"; }
        }

        /// <summary>The base address of the vendor's services (a setting).</summary>
        public static string ServicesBaseUrl
        {
            get { return Configuration.ServicesBaseUrl; }
        }

        /// <summary>Writes the program's settings.</summary>
        public static void SaveConfiguration()
        {
            Configuration.SaveConfiguration();
        }

        /// <summary>Opens the help.</summary>
        public static void ShowHelp(Control owner)
        {
            ShowHelp(owner, ApplicationHelpTopics.Visions);
        }

        /// <summary>Opens the help page of a topic.</summary>
        public static void ShowHelp(Control owner, ApplicationHelpTopics topic)
        {
            OpenLink(new Uri(new Uri(ServicesBaseUrl), "help/" + topic + ".html").ToString(), owner);
        }

        /// <summary>Opens the page of the program's add-ons.</summary>
        public static void OpenAddonsLink(Control owner)
        {
            OpenLink(new Uri(new Uri(ServicesBaseUrl), "addons/").ToString(), owner);
        }

        /// <summary>Opens a web address or a mail link with the desktop's own program.</summary>
        public static void OpenLink(string url, Control owner)
        {
            try
            {
                FileStart(url);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(owner, string.Format("{0} could not be opened.\n\n{1}", url, e.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Opens a file or an address with the program the desktop uses for it.</summary>
        public static void FileStart(string path)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + path + "\"") { UseShellExecute = false });
            else
                Process.Start(path);
        }

        /// <summary>Makes a picture the desktop's wallpaper.</summary>
        public static void SetWallpaper(string path, Control owner)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start(new ProcessStartInfo("gsettings", "set org.gnome.desktop.background picture-uri \"" + new Uri(Path.GetFullPath(path)) + "\"") { UseShellExecute = false });
                else
                    NativeMethods.SystemParametersInfo(NativeMethods.SPI_SETDESKWALLPAPER, 0, Path.GetFullPath(path), NativeMethods.SPIF_UPDATEINIFILE | NativeMethods.SPIF_SENDCHANGE);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(owner, string.Format("The wallpaper could not be set.\n\n{0}", e.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A new file name in the program's temporary folder, with the extension of <paramref name="source"/> if given.
        /// </summary>
        public static string GetTempFileName(string source)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Visions");
            Directory.CreateDirectory(folder);
            string extension = string.IsNullOrEmpty(source) ? ".tmp" : Path.GetExtension(source);
            return Path.Combine(folder, Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>A new file name in the program's temporary folder.</summary>
        public static string GetTempFileName()
        {
            return GetTempFileName(null);
        }

        /// <summary>Whether the program runs in a remote (terminal) session, where slideshows are not shown.</summary>
        public static bool IsTerminalSession()
        {
            return SystemInformation.TerminalServerSession;
        }

        /// <summary>Whether a printer is installed; tells the user when none is.</summary>
        public static bool CheckAvailablePrinters(Control owner)
        {
            if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0)
                return true;
            System.Windows.Forms.MessageBox.Show(owner, "No printer is installed.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>Puts the main window where and as large as it was when the program last closed.</summary>
        public static void LoadMainFormMetrics(Form form, bool loadState)
        {
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            form.Size = new Size(Math.Min(Configuration.MainFormWindowWidth, screen.Width), Math.Min(Configuration.MainFormWindowHeight, screen.Height));

            Point location = new Point(Configuration.MainFormWindowLocationX, Configuration.MainFormWindowLocationY);
            if (location.X >= 0 && location.Y >= 0 && screen.Contains(location))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = location;
            }
            else
                form.StartPosition = FormStartPosition.CenterScreen;

            if (loadState && Configuration.MainFormWindowState != FormWindowState.Minimized)
                form.WindowState = Configuration.MainFormWindowState;
        }

        /// <summary>Tells the usage statistics that the program started.</summary>
        public static void NotifyLaunch(Form form)
        {
            UsageStatisticsManager.SendUsageInformation(false);
        }

        /// <summary>The purchase prompt of the full version: nothing is bought here, so the answer is always "not upgraded".</summary>
        public static void ShowUpgradeNowDialog(Control owner, int package, ref bool upgraded, bool showAlways)
        {
            upgraded = false;
        }

        private static class NativeMethods
        {
            public const int SPI_SETDESKWALLPAPER = 20;
            public const int SPIF_UPDATEINIFILE = 1;
            public const int SPIF_SENDCHANGE = 2;

            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern int SystemParametersInfo(int action, int param, string value, int winIni);
        }
    }
}
