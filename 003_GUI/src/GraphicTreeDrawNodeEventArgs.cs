using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.GUI
{
    /// <summary>
    /// Represents event arguments for redrawing a <see cref="GraphicTreeNode"/> in the 
    /// <see cref="GraphicTreeNodeSelectionCollection"/> control.
    /// </summary>
    public sealed class GraphicTreeDrawNodeEventArgs : EventArgs
    {
        GraphicTreeNode theNode;
        Rectangle theBounds;
        Graphics theGraphics;

        public GraphicTreeDrawNodeEventArgs(GraphicTreeNode node, Rectangle bounds, Graphics graphics)
        {
            theNode = node;
            theBounds = bounds;
            theGraphics = graphics;
        }

        /// <summary>
        /// Gets the <see cref="GraphicTreeNode"/>.
        /// </summary>
        public GraphicTreeNode Node
        {
            get { return theNode; }
        }

        /// <summary>
        /// Gets the <see cref="Rectangle"/>.
        /// </summary>
        public Rectangle Bounds
        {
            get { return theBounds; }
        }

        /// <summary>
        /// Gets the <see cref="Graphics"/> device.
        /// </summary>
        public Graphics Graphics
        {
            get { return theGraphics; }
        }
    }
}
