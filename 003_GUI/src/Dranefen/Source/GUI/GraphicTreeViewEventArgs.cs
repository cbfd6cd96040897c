/*
 * Packages a GraphicTreeNode and a GraphicTreeViewAction for tree event handlers, which read both
 * through get-only properties. The CancelEventArgs form also carries a writable Cancel flag that a
 * handler can set.
 */
using System;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    using System.ComponentModel;

    public sealed class GraphicTreeViewCancelEventArgs : CancelEventArgs
    {
        private GraphicTreeViewAction action;
        private GraphicTreeNode node;

        /// <summary>
        /// With this constructor Node stays null, Action keeps its enum default, and Cancel starts
        /// false.
        /// </summary>
        public GraphicTreeViewCancelEventArgs()
        {
        }

        /// <summary>
        /// The cancel argument only sets Cancel's starting value, and a handler may still change
        /// it.
        /// </summary>
        public GraphicTreeViewCancelEventArgs(GraphicTreeNode node, bool cancel, GraphicTreeViewAction action)
        : base(cancel)
        {
            this.node = node;
            this.action = action;
        }

        public GraphicTreeViewAction Action
        {
            get
            {
                return action;
            }
        }

        public GraphicTreeNode Node
        {
            get
            {
                return node;
            }
        }
    }

    public sealed class GraphicTreeViewEventArgs : EventArgs
    {
        private GraphicTreeViewAction action;
        private GraphicTreeNode node;

        /// <summary>
        /// Action is left at the enum's default value when only a node is given.
        /// </summary>
        public GraphicTreeViewEventArgs(GraphicTreeNode node)
        {
            this.node = node;
        }

        public GraphicTreeViewEventArgs(GraphicTreeNode node, GraphicTreeViewAction action)
        : this(node)
        {
            this.action = action;
        }

        public GraphicTreeViewAction Action
        {
            get
            {
                return action;
            }
        }

        public GraphicTreeNode Node
        {
            get
            {
                return node;
            }
        }
    }
}
