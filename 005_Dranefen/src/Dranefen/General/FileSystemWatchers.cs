using System;
using System.Collections.Generic;
using System.IO;

namespace Dranefen.General
{
    /// <summary>
    /// Watches folders and reports every change of their content through one event.
    /// </summary>
    public static class FileSystemWatchers
    {
        private static readonly Dictionary<string, FileSystemWatcher> m_Watchers = new Dictionary<string, FileSystemWatcher>();

        /// <summary>Raised, on a worker thread, when a file or folder of a watched folder changes.</summary>
        public static event EventHandler<ContentChangedEventArgs> FileSystemContentChanged;

        /// <summary>Starts watching a folder and its subfolders.</summary>
        public static void AddWatcher(string path)
        {
            lock (m_Watchers)
            {
                if (m_Watchers.ContainsKey(path) || !Directory.Exists(path))
                    return;

                FileSystemWatcher watcher = new FileSystemWatcher(path);
                watcher.IncludeSubdirectories = true;
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.Size;
                watcher.Created += delegate(object sender, FileSystemEventArgs e) { OnChanged(path, e); };
                watcher.Deleted += delegate(object sender, FileSystemEventArgs e) { OnChanged(path, e); };
                watcher.Changed += delegate(object sender, FileSystemEventArgs e) { OnChanged(path, e); };
                watcher.Renamed += delegate(object sender, RenamedEventArgs e) { OnChanged(path, e); };
                watcher.EnableRaisingEvents = true;
                m_Watchers.Add(path, watcher);
            }
        }

        /// <summary>Stops watching every folder.</summary>
        public static void RemoveAllWatchers()
        {
            lock (m_Watchers)
            {
                foreach (FileSystemWatcher watcher in m_Watchers.Values)
                    watcher.Dispose();
                m_Watchers.Clear();
            }
        }

        private static void OnChanged(string path, FileSystemEventArgs e)
        {
            EventHandler<ContentChangedEventArgs> handler = FileSystemContentChanged;
            if (handler != null)
                handler(null, new ContentChangedEventArgs(path, e));
        }
    }

    /// <summary>
    /// A change in a watched folder.
    /// </summary>
    public class ContentChangedEventArgs : EventArgs
    {
        private readonly string m_Path;
        private readonly FileSystemEventArgs m_EventArgs;

        public ContentChangedEventArgs(string path, FileSystemEventArgs eventArgs)
        {
            m_Path = path;
            m_EventArgs = eventArgs;
        }

        /// <summary>The watched folder.</summary>
        public string Path
        {
            get { return m_Path; }
        }

        /// <summary>What changed.</summary>
        public FileSystemEventArgs EventArgs
        {
            get { return m_EventArgs; }
        }
    }
}
