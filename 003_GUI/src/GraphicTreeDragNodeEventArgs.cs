using System;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.GUI
{
    /// <summary>
    /// Represents event arguments for before an drag node event in a <see cref="GraphicTreeNode"/>.
    /// </summary>
    public sealed class GraphicTreeDragNodeEventArgs : EventArgs
    {
        GraphicTreeNode theNode;
        MouseEventArgs theMouseEvent;
        GraphicTreeNodeSelectionCollection theCollection;

        public GraphicTreeDragNodeEventArgs(MouseEventArgs mouseEvent, GraphicTreeNodeSelectionCollection collection, GraphicTreeNode node)
        {
            theMouseEvent = mouseEvent;
            theCollection = collection;
            theNode = node;
        }

        /// <summary>
        /// Gets the <see cref="MouseEventArgs"/>.
        /// </summary>
        public MouseEventArgs MouseEventArgs
        {
            get { return theMouseEvent; }
        }

        /// <summary>
        /// Gets the <see cref="GraphicTreeNodeSelectionCollection"/> control.
        /// </summary>
        public GraphicTreeNodeSelectionCollection Collection
        {
            get { return theCollection; }
        }

        /// <summary>
        /// Gets the <see cref="GraphicTreeNode"/>.
        /// </summary>
        public GraphicTreeNode Node
        {
            get { return theNode; }
        }
    }
}
