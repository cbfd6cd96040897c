using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace Dranefen.General.Imaging
{
    /// <summary>
    /// The picture formats the program reads and writes, with their titles and file extensions.
    /// </summary>
    public static class Extensions
    {
        private static readonly string[] m_Titles = { "JPEG", "PNG", "Bitmap", "GIF", "TIFF" };
        private static readonly ImageFormat[] m_Formats = { ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Tiff };
        private static readonly string[][] m_Extensions =
        {
            new string[] { ".jpg", ".jpeg", ".jpe" },
            new string[] { ".png" },
            new string[] { ".bmp" },
            new string[] { ".gif" },
            new string[] { ".tif", ".tiff" }
        };

        /// <summary>Search patterns of the common picture files ("*.jpg", …).</summary>
        public static readonly string[] CommonFormatExtensions = GetSupportedImageFilesExtensions();

        /// <summary>The format of each title.</summary>
        public static readonly Dictionary<string, ImageFormat> SupportedImageFormats = new Dictionary<string, ImageFormat>();

        /// <summary>The title of each format.</summary>
        public static readonly Dictionary<ImageFormat, string> SupportedImageTitles = new Dictionary<ImageFormat, string>();

        static Extensions()
        {
            for (int i = 0; i < m_Titles.Length; i++)
            {
                SupportedImageFormats.Add(m_Titles[i], m_Formats[i]);
                SupportedImageTitles.Add(m_Formats[i], m_Titles[i]);
            }
        }

        /// <summary>An open-file dialog filter: all pictures, then each format.</summary>
        public static string SupportedFormatsFilter
        {
            get
            {
                string filter = "Pictures|" + string.Join(";", GetSupportedImageFilesExtensions());
                foreach (string title in m_Titles)
                    filter += "|" + title + "|" + GetFormatExtensions(title);
                return filter;
            }
        }

        /// <summary>Search patterns of every picture file the program reads ("*.jpg", …).</summary>
        public static string[] GetSupportedImageFilesExtensions()
        {
            return GetSupportedImageFilesExtensions("*", string.Empty);
        }

        /// <summary>Each extension of the picture files the program reads (".jpg", …) between a prefix and a suffix.</summary>
        public static string[] GetSupportedImageFilesExtensions(string prefix, string suffix)
        {
            List<string> result = new List<string>();
            foreach (string[] extensions in m_Extensions)
                foreach (string extension in extensions)
                    result.Add(prefix + extension + suffix);
            return result.ToArray();
        }

        /// <summary>The titles of the formats.</summary>
        public static string[] GetSupportedImageFilesTitles()
        {
            return (string[])m_Titles.Clone();
        }

        /// <summary>The search patterns of a format, as "*.jpg;*.jpeg".</summary>
        public static string GetFormatExtensions(string title)
        {
            return string.Join(";", GetFormatExtensionsArray(title));
        }

        /// <summary>The search patterns of a format.</summary>
        public static string[] GetFormatExtensionsArray(string title)
        {
            string[] extensions = m_Extensions[Array.IndexOf(m_Titles, title)];
            string[] result = new string[extensions.Length];
            for (int i = 0; i < extensions.Length; i++)
                result[i] = "*" + extensions[i];
            return result;
        }

        /// <summary>The title of the format of a picture file ("JPEG"), found by its extension; empty when the format is not one of the program's.</summary>
        public static string GetSupportedImagesFormatTitle(this string path)
        {
            string extension = System.IO.Path.GetExtension(path).ToLowerInvariant();
            for (int i = 0; i < m_Extensions.Length; i++)
                if (Array.IndexOf(m_Extensions[i], extension) >= 0) return m_Titles[i];
            return string.Empty;
        }

        /// <summary>The usual extension (".jpg") of the files an encoder writes.</summary>
        public static string GetDefaultExtension(ImageCodecInfo codec)
        {
            string first = codec.FilenameExtension.Split(';')[0];
            return first.Substring(first.IndexOf('.')).ToLowerInvariant();
        }
    }
}
