/*
 * Caches a folder's listing: the files in its top level that match the search patterns, the full
 * paths of its immediate subfolders and a write time. The constructor that takes a path and
 * patterns reads all of this from disk and marks the data modified. Serialize writes it through
 * XmlSerializer, which calls WriteXml, and then clears the flag. Deserialize rebuilds an instance
 * through ReadXml, which reads the elements in the same order WriteXml writes them and also leaves
 * the flag clear.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Dranefen.General;
using System.Reflection;

namespace Dranefen.GUI
{
    [Obfuscation(Feature = "renaming", ApplyToMembers=true)]
    public class FolderData : IXmlSerializable
    {
        #region Variables and Properties
        
        #region Fields
            private FolderKey m_Key;
            private string m_Path;
            private string[] m_Patterns;
            private List<string> m_Files;
            private DateTime m_LastSavedWriteTime;
            private DirectoryInfo m_Info;
            private string[] m_SubFolders;
            
            // A flag indicating whether the folder data
            // has changed since it was last saved or loaded
            private bool m_Modified;
        #endregion

        #region Properties
            internal FolderKey Key
            {
                get { return m_Key; }
            }
            public string Path
            {
                get { return m_Path; }
            }
            public string[] Patterns
            {
                get { return m_Patterns; }
            }
            public List<string> Files
            {
                get { return m_Files; }
            }
            public DateTime LastSavedWriteTime
            {
                get { return m_LastSavedWriteTime; }
            }
            public DirectoryInfo Info
            {
                get { return m_Info; }
            }
            public string[] SubFolders
            {
                get { return m_SubFolders; }
            }
            public virtual bool Modified
            {
                get { return m_Modified; }
                // Settable only inside the assembly; LoadDetails sets it true, while ReadXml and
                // Serialize set it false.
                internal set { m_Modified = value; }
            }
        #endregion

        #endregion

        /// <summary>
        /// XmlSerializer needs this constructor; it creates the instance and then calls ReadXml, so
        /// every field stays null until then.
        /// </summary>
        public FolderData()
        {
        }

        public FolderData(string path, string[] patterns)
        {
            m_Path = path;
            m_Patterns = patterns;
            m_Key = new FolderKey(path, patterns);
            // Hits the file system; if the folder does not exist, GetDirectories in LoadDetails
            // throws.
            LoadDetails();
        }

        #region Logic
        // Loads the external folder details, which require more execution time to fetch.
        protected virtual void LoadDetails()
        {
            m_Info = new DirectoryInfo(m_Path);

            // load the current files:
            m_Files = Dranefen.General.Files.ListFilesRaw(m_Path, m_Patterns, System.IO.SearchOption.TopDirectoryOnly);

            // Only direct children are listed, matching the top-directory-only file search.
            DirectoryInfo[] children = m_Info.GetDirectories();
            m_SubFolders = new string[children.Length];
            for (int index = 0; index < children.Length; index++)
            {
                m_SubFolders[index] = children[index].FullName;
            }

            // Details read from disk have not been saved yet, so the data counts as modified.
            m_LastSavedWriteTime = m_Info.LastWriteTime;
            m_Modified = true;
        }
        #endregion

        #region IXmlSerializable Members
        
        public virtual XmlSchema GetSchema()
        {
            return null;
        }

        public virtual void ReadXml(XmlReader reader)
        {
            int count;

            // Steps into the wrapper element that XmlSerializer writes around the WriteXml
            // content.
            reader.ReadStartElement();
            m_Path = reader.ReadElementString(Strings.FolderPath);

            // The count is read while the reader still sits on the Patterns start tag; a missing
            // attribute makes int.Parse throw.
            count = int.Parse(reader.GetAttribute(Strings.PatternCount));
            reader.ReadStartElement(); // <Patterns>
            m_Patterns = new string[count];
            // With zero patterns, WriteXml writes Patterns as an empty element, which
            // ReadStartElement consumes whole, so there is no end tag to read. With two patterns,
            // ReadStartElement enters the element, two ReadElementString calls take the children
            // and ReadEndElement leaves it.
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                    m_Patterns[i] = reader.ReadElementString();
                reader.ReadEndElement(); // </Patterns>
            }
            m_Key = new FolderKey(m_Path, m_Patterns);

            // The value comes from DateTime.ToBinary in WriteXml, so FromBinary restores both the
            // ticks and the DateTime kind.
            m_LastSavedWriteTime = DateTime.FromBinary(long.Parse(reader.ReadElementString()));

            m_Info = new DirectoryInfo(m_Path);
            count = int.Parse(reader.GetAttribute(Strings.SubFolderCount));
            reader.ReadStartElement(); // <SubFolders>
            m_SubFolders = new string[count];
            if (count > 0)
            {
                for (int j = 0; j < count; j++)
                    m_SubFolders[j] = reader.ReadElementString();
                reader.ReadEndElement(); // </SubFolders>
            }

            count = int.Parse(reader.GetAttribute(Strings.FileCount));
            reader.ReadStartElement(); // <Files>
            m_Files = new List<string>(count);
            if (count > 0)
            {
                for (int k = 0; k < count; k++)
                    m_Files.Add(reader.ReadElementString());
                reader.ReadEndElement(); // </Files>
            }

            // Data just read matches the cache file, so it does not count as modified.
            m_Modified = false;
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString(Strings.FolderPath, m_Path);

            writer.WriteStartElement(Strings.Patterns);
            writer.WriteAttributeString(Strings.PatternCount, m_Patterns.Length.ToString());
            foreach (string pattern in m_Patterns)
            {
                writer.WriteElementString(Strings.Pattern, pattern);
            }
            writer.WriteEndElement(); // </Patterns>

            // We'll use the last write time to fetch our cached data:
            long binaryWriteTime = m_Info.LastWriteTime.ToBinary();
            // Taken from m_Info rather than m_LastSavedWriteTime; ReadXml loads it back into
            // LastSavedWriteTime.
            writer.WriteElementString(Strings.BinaryCount, binaryWriteTime.ToString());

            writer.WriteStartElement(Strings.SubFolders);
            writer.WriteAttributeString(Strings.SubFolderCount, m_SubFolders.Length.ToString());
            for (int s = 0; s < m_SubFolders.Length; s++)
                writer.WriteElementString(Strings.FolderPath, m_SubFolders[s]);
            writer.WriteEndElement(); // </SubFolders>

            writer.WriteStartElement(Strings.Files);
            writer.WriteAttributeString(Strings.FileCount, m_Files.Count.ToString());
            for (int t = 0; t < m_Files.Count; t++)
                writer.WriteElementString(Strings.FilePath, m_Files[t]);
            writer.WriteEndElement(); // </Files>
        }

        #region Serialization
        internal void Serialize(string targetFolder)
        {
            FileStream stream = null;
            try
            {
                var serializer = new XmlSerializer(GetType());
                // The argument is used as a file path, and File.Create replaces any existing file
                // there.
                stream = File.Create(targetFolder);
                serializer.Serialize(stream, this);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            // Reached only when serialization succeeds; an exception propagates once the stream is
            // closed and leaves the flag set.
            m_Modified = false;
        }

        internal static FolderData Deserialize(string targetFolder, FolderKey key, XmlSerializer serializer)
        {
            FileStream stream = null;
            FolderData obj = null;
            try
            {
                stream = File.Open(targetFolder, FileMode.Open);
                // The as cast yields null if the stream holds another type; read or XML errors
                // propagate after the finally block closes the stream.
                obj = serializer.Deserialize(stream) as FolderData;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return obj;
        }
        #endregion

        #endregion
    }
}
