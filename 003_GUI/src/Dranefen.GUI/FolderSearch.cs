using System;
using System.Collections.Generic;
using System.IO;

namespace Dranefen.IO
{
    /// <summary>
    /// Data of a folder found by a search.
    /// </summary>
    public class FolderSuggestEventArgs : EventArgs
    {
        private readonly string m_Folder;

        public FolderSuggestEventArgs(string folder)
        {
            m_Folder = folder;
        }

        public string Folder
        {
            get { return m_Folder; }
        }
    }

    /// <summary>
    /// Data of a started folder search: the text searched.
    /// </summary>
    public class FolderSearchStartedEventArgs : EventArgs
    {
        private readonly string m_Text;

        public FolderSearchStartedEventArgs(string text)
        {
            m_Text = text;
        }

        public string Text
        {
            get { return m_Text; }
        }
    }

    /// <summary>
    /// Data of a finished folder search: how many folders were found.
    /// </summary>
    public class FolderSearchFinishedEventArgs : EventArgs
    {
        private readonly int m_TotalFound;

        public FolderSearchFinishedEventArgs(int totalFound)
        {
            m_TotalFound = totalFound;
        }

        public int TotalFound
        {
            get { return m_TotalFound; }
        }
    }

    /// <summary>
    /// The sub-folders of the folders searched so far, read again only when a folder changed; counts how often
    /// the cache answered (hits) and the disk had to be read (misses).
    /// </summary>
    public static class FolderCacheCollectionPart
    {
        private static readonly Dictionary<string, KeyValuePair<DateTime, string[]>> m_Folders = new Dictionary<string, KeyValuePair<DateTime, string[]>>();

        public static int HitCount;
        public static int MissCount;

        /// <summary>Gets the sub-folders of a folder; none when it cannot be read.</summary>
        public static string[] GetSubFolders(string folder)
        {
            DateTime written = Directory.GetLastWriteTimeUtc(folder);
            lock (m_Folders)
            {
                KeyValuePair<DateTime, string[]> cached;
                if (m_Folders.TryGetValue(folder, out cached) && cached.Key == written)
                {
                    HitCount++;
                    return cached.Value;
                }
            }
            string[] subFolders;
            try
            {
                subFolders = Directory.GetDirectories(folder);
            }
            catch (Exception)
            {
                subFolders = new string[0];
            }
            lock (m_Folders)
            {
                MissCount++;
                m_Folders[folder] = new KeyValuePair<DateTime, string[]>(written, subFolders);
            }
            return subFolders;
        }
    }
}
