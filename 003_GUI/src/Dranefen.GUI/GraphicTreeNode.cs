using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Dranefen.GUI
{
    /// <summary>
    /// A node of a <see cref="GraphicTreeView"/>: a text and an image, with child nodes shown when it is expanded.
    /// </summary>
    public class GraphicTreeNode
    {
        private readonly GraphicTreeNodeCollection m_Nodes;
        private GraphicTreeNode m_Parent;
        private GraphicTreeView m_TreeView;
        private string m_Text;
        private Font m_Font;
        private Image m_Image;
        private bool m_IsExpanded;

        public object Tag;

        public GraphicTreeNode()
        {
            m_Nodes = new GraphicTreeNodeCollection(this);
        }

        public GraphicTreeNode(string text)
            : this()
        {
            m_Text = text;
        }

        /// <summary>Creates the hidden root whose children are the tree's top nodes.</summary>
        internal GraphicTreeNode(GraphicTreeView treeView)
            : this()
        {
            m_TreeView = treeView;
            m_IsExpanded = true;
        }

        public GraphicTreeNodeCollection Nodes
        {
            get { return m_Nodes; }
        }

        /// <summary>
        /// Gets the parent node; the top nodes of a tree have its hidden root as parent.
        /// </summary>
        public GraphicTreeNode Parent
        {
            get { return m_Parent; }
            internal set { m_Parent = value; }
        }

        /// <summary>
        /// Gets whether this node is the hidden root of a tree (or a node outside any tree).
        /// </summary>
        public bool IsRoot
        {
            get { return m_Parent == null; }
        }

        public GraphicTreeView TreeView
        {
            get
            {
                GraphicTreeNode node = this;
                while (node.m_Parent != null)
                    node = node.m_Parent;
                return node.m_TreeView;
            }
        }

        public string Text
        {
            get { return m_Text; }
            set
            {
                m_Text = value;
                UpdateNode(false);
            }
        }

        public Font Font
        {
            get { return m_Font; }
            set
            {
                m_Font = value;
                UpdateNode(false);
            }
        }

        public Image Image
        {
            get { return m_Image; }
            set
            {
                if (m_Image == value)
                    return;
                m_Image = value;
                Invalidate(false);
            }
        }

        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                if (value)
                    Expand();
                else
                    Collapse(true);
            }
        }

        /// <summary>
        /// Gets whether the node's row is on screen: in a tree, all its parents expanded, inside the visible area.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                GraphicTreeView tree = TreeView;
                return tree != null && tree.IsNodeOnScreen(this);
            }
        }

        public virtual void Expand()
        {
            m_IsExpanded = true;
            UpdateNode(false);
        }

        /// <param name="ignoreChildren"><b>true</b> to leave the children expanded; <b>false</b> to collapse them too.</param>
        public virtual void Collapse(bool ignoreChildren)
        {
            m_IsExpanded = false;
            if (!ignoreChildren)
            {
                foreach (GraphicTreeNode node in m_Nodes)
                    node.Collapse(false);
            }
            UpdateNode(false);
        }

        /// <summary>
        /// Redraws the node; may be called from any thread.
        /// </summary>
        public void Invalidate(bool invalidateChildren)
        {
            GraphicTreeView tree = TreeView;
            if (tree != null)
                tree.InvalidateNodes(false);
        }

        /// <summary>
        /// Lays the tree out again, after the node's text, children or state changed; may be called from any thread.
        /// </summary>
        public void UpdateNode(bool updateChildren)
        {
            GraphicTreeView tree = TreeView;
            if (tree != null)
                tree.InvalidateNodes(true);
        }
    }

    /// <summary>
    /// The child nodes of a <see cref="GraphicTreeNode"/>.
    /// </summary>
    public sealed class GraphicTreeNodeCollection : Collection<GraphicTreeNode>
    {
        private readonly GraphicTreeNode m_Owner;

        internal GraphicTreeNodeCollection(GraphicTreeNode owner)
        {
            m_Owner = owner;
        }

        protected override void InsertItem(int index, GraphicTreeNode item)
        {
            base.InsertItem(index, item);
            item.Parent = m_Owner;
            m_Owner.UpdateNode(false);
        }

        protected override void RemoveItem(int index)
        {
            GraphicTreeNode item = this[index];
            GraphicTreeView tree = m_Owner.TreeView;
            base.RemoveItem(index);
            item.Parent = null;
            if (tree != null)
                tree.OnNodeRemoved(item);
        }

        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(Count - 1);
        }

        protected override void SetItem(int index, GraphicTreeNode item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }
    }
}
