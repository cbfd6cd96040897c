using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dranefen.General.Imaging;

namespace Dranefen.General
{
    /// <summary>
    /// File lists, folder listings and the recycle bin.
    /// </summary>
    public static class Files
    {
        /// <summary>
        /// The folders of the operating system, which hold no pictures of the user's.
        /// </summary>
        public static IEnumerable<string> SystemFolders
        {
            get
            {
                List<string> folders = new List<string>();
                foreach (Environment.SpecialFolder folder in new Environment.SpecialFolder[] {
                    Environment.SpecialFolder.Windows, Environment.SpecialFolder.System, Environment.SpecialFolder.SystemX86,
                    Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86, Environment.SpecialFolder.CommonProgramFiles })
                    AddFolder(folders, Environment.GetFolderPath(folder));
                if (Path.DirectorySeparatorChar == '/')
                    foreach (string folder in new string[] { "/bin", "/boot", "/dev", "/etc", "/lib", "/proc", "/run", "/sbin", "/sys", "/usr", "/var" })
                        AddFolder(folders, folder);
                return folders;
            }
        }

        /// <summary>
        /// Lists the files of a folder that match any of the patterns ("*.jpg", …), each once; letter case does not matter.
        /// </summary>
        public static List<string> ListFilesRaw(string path, string[] patterns, SearchOption searchOption)
        {
            Regex[] matchers = new Regex[patterns.Length];
            for (int i = 0; i < patterns.Length; i++)
                matchers[i] = new Regex("^" + Regex.Escape(patterns[i]).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);

            List<string> files = new List<string>();
            string[] found;
            try
            {
                found = Directory.GetFiles(path, "*", searchOption);
            }
            catch (UnauthorizedAccessException)
            {
                return files;
            }
            catch (IOException)
            {
                return files;
            }
            foreach (string file in found)
            {
                string name = Path.GetFileName(file);
                foreach (Regex matcher in matchers)
                {
                    if (matcher.IsMatch(name))
                    {
                        files.Add(file);
                        break;
                    }
                }
            }
            files.Sort(StringComparer.OrdinalIgnoreCase);
            return files;
        }

        /// <summary>
        /// Lists the files of a folder that match any of the patterns.
        /// </summary>
        public static string[] ListFilesRawToArray(string path, string[] patterns, SearchOption searchOption)
        {
            return ListFilesRaw(path, patterns, searchOption).ToArray();
        }

        /// <summary>
        /// Lists the pictures of a folder.
        /// </summary>
        public static string[] GetFilesFromFolder(string folder, SearchOption searchOption)
        {
            return ListFilesRawToArray(folder, Extensions.GetSupportedImageFilesExtensions(), searchOption);
        }

        /// <summary>
        /// Writes the list of a folder's pictures to a temporary file and returns its path.
        /// </summary>
        public static string CreateImageListFromFolder(string folder, SearchOption searchOption)
        {
            return SaveListToTemp(GetFilesFromFolder(folder, searchOption));
        }

        /// <summary>
        /// Writes a list of files to a temporary file, one path a line, and returns its path.
        /// </summary>
        public static string SaveListToTemp(string[] files)
        {
            string listFile = Path.GetTempFileName();
            File.WriteAllLines(listFile, files, Encoding.UTF8);
            return listFile;
        }

        /// <summary>
        /// Reads a list of files written by <see cref="SaveListToTemp"/>; <c>null</c> when it can't be read.
        /// </summary>
        public static string[] LoadListFromTemp(string listFile)
        {
            if (!File.Exists(listFile))
                return null;

            List<string> files = new List<string>();
            foreach (string line in File.ReadAllLines(listFile, Encoding.UTF8))
                if (line.Trim().Length > 0)
                    files.Add(line.Trim());
            return files.ToArray();
        }

        /// <summary>
        /// Shows the name, size and dates of a file.
        /// </summary>
        public static void DisplayFilePropertiesWindow(string path)
        {
            FileInfo file = new FileInfo(path);
            System.Windows.Forms.MessageBox.Show(
                string.Format(CultureInfo.CurrentCulture, "{0}\n\nFolder: {1}\nSize: {2:N0} bytes\nCreated: {3}\nModified: {4}",
                    file.Name, file.DirectoryName, file.Length, file.CreationTime, file.LastWriteTime),
                "Properties", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The desktop's recycle bin (the trash of freedesktop.org desktops).
        /// </summary>
        public static class RecycleBin
        {
            /// <summary>
            /// Moves a file to the recycle bin, from where the user can restore it.
            /// </summary>
            public static void Send(string path)
            {
                string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
                if (string.IsNullOrEmpty(dataHome))
                    dataHome = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Path.Combine(".local", "share"));
                string trash = Path.Combine(dataHome, "Trash");
                string filesFolder = Path.Combine(trash, "files");
                string infoFolder = Path.Combine(trash, "info");
                Directory.CreateDirectory(filesFolder);
                Directory.CreateDirectory(infoFolder);

                string fullPath = Path.GetFullPath(path);
                string name = Path.GetFileName(fullPath);
                for (int i = 2; File.Exists(Path.Combine(filesFolder, name)) || File.Exists(Path.Combine(infoFolder, name + ".trashinfo")); i++)
                    name = Path.GetFileNameWithoutExtension(fullPath) + "." + i + Path.GetExtension(fullPath);

                File.WriteAllText(Path.Combine(infoFolder, name + ".trashinfo"),
                    "[Trash Info]\nPath=" + Uri.EscapeUriString(fullPath) + "\nDeletionDate=" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\n");
                File.Move(fullPath, Path.Combine(filesFolder, name));
            }
        }

        private static void AddFolder(List<string> folders, string folder)
        {
            if (!string.IsNullOrEmpty(folder) && !folders.Contains(folder))
                folders.Add(folder);
        }
    }
}
