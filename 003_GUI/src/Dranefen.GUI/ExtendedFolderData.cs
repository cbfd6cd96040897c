using System.Drawing;
using System.Xml.Serialization;

namespace Dranefen.GUI
{
    /// <summary>
    /// The <see cref="FolderData"/> of a <see cref="FolderTreeView"/> node, with its previews and expanded state.
    /// </summary>
    public class ExtendedFolderData : FolderData
    {
        private Image m_SmallImage;
        private Bitmap m_MediumImage;
        private Bitmap m_LargeImage;
        private bool m_IsExpanded;

        public ExtendedFolderData()
        {
        }

        public ExtendedFolderData(string path, string[] patterns)
            : base(path, patterns)
        {
        }

        public Image SmallImage
        {
            get { return m_SmallImage; }
            set { m_SmallImage = value; }
        }

        public Bitmap MediumImage
        {
            get { return m_MediumImage; }
            set { m_MediumImage = value; }
        }

        public Bitmap LargeImage
        {
            get { return m_LargeImage; }
            set { m_LargeImage = value; }
        }

        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                m_IsExpanded = value;
                Modified = true;
            }
        }
    }

    /// <summary>
    /// The disk cache of a <see cref="FolderTreeView"/>: <see cref="ExtendedFolderData"/> kept in a folder.
    /// </summary>
    public class ExtendedCachedFoldersCollection : CachedFoldersCollection
    {
        private readonly XmlSerializer m_Serializer = new XmlSerializer(typeof(ExtendedFolderData));

        public ExtendedCachedFoldersCollection(string cacheDirectory)
            : base(cacheDirectory)
        {
        }

        /// <summary>Gets the data of the folder, from the cache while the folder has not changed.</summary>
        public ExtendedFolderData GetFolderData(string path, string[] patterns)
        {
            return GetFolder(path, patterns) as ExtendedFolderData;
        }

        /// <summary>Writes the changed folder data to the cache folder.</summary>
        public void FlushChanges()
        {
            SaveModified();
        }

        /// <summary>Forgets the folders that no longer exist.</summary>
        public void Compact()
        {
            RemoveMissing();
        }

        protected override FolderData GetCachedFolder(string path, string[] patterns)
        {
            return new ExtendedFolderData(path, patterns);
        }

        protected override XmlSerializer GetSerializer()
        {
            return m_Serializer;
        }
    }
}
