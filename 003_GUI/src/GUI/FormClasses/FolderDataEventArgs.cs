/*
 * Event arguments for a folder tree node that also carry its FolderData, which stays null until
 * assigned through the setter.
 */
namespace Dranefen.GUI
{
    public sealed class FolderDataEventArgs :TreeNodeEventArgs
    {
        private FolderData m_FolderData;
        public FolderDataEventArgs(BaseFolderTreeNode node)
            : base(node)
        { }

        public FolderData FolderData
        {
            get
            {
                return m_FolderData;
            }
            set
            {
                m_FolderData = value;
            }
        }
    }
}
