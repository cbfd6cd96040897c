using System;

namespace Dranefen.GUI
{
    /// <summary>
    /// Data of an event of a folder node: the node it is about.
    /// </summary>
    public class TreeNodeEventArgs : EventArgs
    {
        private readonly BaseFolderTreeNode m_Node;

        public TreeNodeEventArgs(BaseFolderTreeNode node)
        {
            m_Node = node;
        }

        public BaseFolderTreeNode Node
        {
            get { return m_Node; }
        }
    }

    /// <summary>
    /// Data of a failure to load a folder node: the node and the error.
    /// </summary>
    public sealed class TreeNodeFailureEventArgs : TreeNodeEventArgs
    {
        private readonly Exception m_Error;

        public TreeNodeFailureEventArgs(BaseFolderTreeNode node, Exception error)
            : base(node)
        {
            m_Error = error;
        }

        public Exception Error
        {
            get { return m_Error; }
        }
    }
}
