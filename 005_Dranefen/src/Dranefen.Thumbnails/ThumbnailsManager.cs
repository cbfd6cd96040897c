using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Xml;
using Dranefen.General;

namespace Dranefen.Thumbnails
{
    /// <summary>
    /// Makes the thumbnails of picture files and keeps them in the thumbnails folder, so that each is made once
    /// for as long as its picture does not change.
    /// </summary>
    public static class ThumbnailsManager
    {
        private static readonly object m_SyncRoot = new object();
        private static Dictionary<string, ThumbnailData> m_Thumbnails = new Dictionary<string, ThumbnailData>();
        private static InterpolationMode m_ThumbnailsQuality = InterpolationMode.HighQualityBicubic;
        private static string m_ThumbnailsFolder;

        /// <summary>
        /// Gets or sets how pictures are resampled when thumbnails are made.
        /// </summary>
        public static InterpolationMode ThumbnailsQuality
        {
            get { return m_ThumbnailsQuality; }
            set { m_ThumbnailsQuality = value; }
        }

        private static string ThumbnailsFolder
        {
            get
            {
                if (m_ThumbnailsFolder == null) m_ThumbnailsFolder = Path.Combine(Globals.CustomLocalAppData, "Thumbnails");
                return m_ThumbnailsFolder;
            }
        }

        private static string DataFile
        {
            get { return Path.Combine(ThumbnailsFolder, "thumbnails.xml"); }
        }

        /// <summary>
        /// Returns the thumbnail of the picture file for the given size, made now when there is none yet
        /// or the picture changed since.
        /// </summary>
        /// <param name="path">The picture's file.</param>
        /// <param name="size">The size the thumbnail fits in.</param>
        public static ThumbnailData GetThumbnail(string path, Size size)
        {
            path = Path.GetFullPath(path);
            string key = string.Format(CultureInfo.InvariantCulture, "{0}|{1}x{2}", path, size.Width, size.Height);
            DateTime modified = File.GetLastWriteTimeUtc(path);
            ThumbnailData data;
            lock (m_SyncRoot)
            {
                if (m_Thumbnails.TryGetValue(key, out data) && data.SourceModified == modified && File.Exists(data.ThumbnailPath))
                    return data;
            }

            Directory.CreateDirectory(ThumbnailsFolder);
            string thumbnailPath = Path.Combine(ThumbnailsFolder, Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap thumbnail = ThumbnailCreator.FromFile(path, new ThumbnailAttributes(size, ThumbnailFitTypes.Shrink) { LeaveEmptyRegions = false }))
                thumbnail.Save(thumbnailPath, ImageFormat.Png);
            data = new ThumbnailData(path, size, modified, thumbnailPath);
            lock (m_SyncRoot)
            {
                ThumbnailData old;
                if (m_Thumbnails.TryGetValue(key, out old) && old.ThumbnailPath != thumbnailPath) File.Delete(old.ThumbnailPath);
                m_Thumbnails[key] = data;
            }
            return data;
        }

        /// <summary>
        /// Writes the list of the kept thumbnails to the thumbnails folder.
        /// </summary>
        public static void SaveThumbnailsData()
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("thumbnails");
            document.AppendChild(root);
            lock (m_SyncRoot)
            {
                foreach (ThumbnailData data in m_Thumbnails.Values)
                {
                    XmlElement element = document.CreateElement("thumbnail");
                    element.SetAttribute("source", data.SourcePath);
                    element.SetAttribute("width", data.Size.Width.ToString(CultureInfo.InvariantCulture));
                    element.SetAttribute("height", data.Size.Height.ToString(CultureInfo.InvariantCulture));
                    element.SetAttribute("modified", data.SourceModified.Ticks.ToString(CultureInfo.InvariantCulture));
                    element.SetAttribute("file", Path.GetFileName(data.ThumbnailPath));
                    root.AppendChild(element);
                }
            }
            Directory.CreateDirectory(ThumbnailsFolder);
            document.Save(DataFile);
        }

        /// <summary>
        /// Reads the list of the kept thumbnails from the thumbnails folder, leaving out those whose file is gone.
        /// </summary>
        public static void LoadThumbnailsData()
        {
            Dictionary<string, ThumbnailData> thumbnails = new Dictionary<string, ThumbnailData>();
            if (File.Exists(DataFile))
            {
                XmlDocument document = new XmlDocument();
                try
                {
                    document.Load(DataFile);
                }
                catch (XmlException)
                {
                    document = null;
                }
                if (document != null)
                    foreach (XmlElement element in document.SelectNodes("/thumbnails/thumbnail"))
                    {
                        Size size = new Size(int.Parse(element.GetAttribute("width"), CultureInfo.InvariantCulture), int.Parse(element.GetAttribute("height"), CultureInfo.InvariantCulture));
                        ThumbnailData data = new ThumbnailData(element.GetAttribute("source"), size,
                            new DateTime(long.Parse(element.GetAttribute("modified"), CultureInfo.InvariantCulture), DateTimeKind.Utc),
                            Path.Combine(ThumbnailsFolder, element.GetAttribute("file")));
                        if (File.Exists(data.ThumbnailPath))
                            thumbnails[string.Format(CultureInfo.InvariantCulture, "{0}|{1}x{2}", data.SourcePath, size.Width, size.Height)] = data;
                    }
            }
            lock (m_SyncRoot)
                m_Thumbnails = thumbnails;
        }
    }
}
