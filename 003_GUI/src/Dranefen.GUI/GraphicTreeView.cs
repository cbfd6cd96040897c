using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// The selected nodes of a <see cref="GraphicTreeView"/>, in the order they were selected.
    /// </summary>
    public sealed class GraphicTreeNodeSelectionCollection : IEnumerable<GraphicTreeNode>
    {
        private readonly List<GraphicTreeNode> m_Nodes = new List<GraphicTreeNode>();

        internal GraphicTreeNodeSelectionCollection()
        {
        }

        public int Count
        {
            get { return m_Nodes.Count; }
        }

        public GraphicTreeNode this[int index]
        {
            get { return m_Nodes[index]; }
        }

        public bool Contains(GraphicTreeNode node)
        {
            return m_Nodes.Contains(node);
        }

        internal void Add(GraphicTreeNode node)
        {
            if (!m_Nodes.Contains(node))
                m_Nodes.Add(node);
        }

        internal bool Remove(GraphicTreeNode node)
        {
            return m_Nodes.Remove(node);
        }

        internal void Clear()
        {
            m_Nodes.Clear();
        }

        public IEnumerator<GraphicTreeNode> GetEnumerator()
        {
            return m_Nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_Nodes.GetEnumerator();
        }
    }

    /// <summary>
    /// A tree of <see cref="GraphicTreeNode"/>s, each drawn in a row of <see cref="ItemHeight"/> pixels with its image
    /// and text; a click selects (Ctrl adds), the plus box or a double click expands, dragging the selection
    /// carries a <see cref="GraphicTreeDragNodeEventArgs"/>.
    /// </summary>
    [ToolboxItem(true)]
    public class GraphicTreeView : BaseControl
    {
        private const int Indent = 16;

        private readonly GraphicTreeNode m_Root;
        private readonly GraphicTreeNodeSelectionCollection m_Selection = new GraphicTreeNodeSelectionCollection();
        private readonly ToolTip m_NodesToolTip = new ToolTip();
        private GraphicTreeNode[] m_Rows = new GraphicTreeNode[0];
        private int m_FirstVisibleRow;
        private int m_LastVisibleRow = -1;
        private int m_ItemHeight = 20;
        private GraphicTreeNode m_HoverNode;
        private GraphicTreeNode m_DragNode;
        private Point m_DragStart;

        public GraphicTreeView()
        {
            m_Root = new GraphicTreeNode(this);
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        #region Properties

        /// <summary>Gets the top nodes of the tree.</summary>
        public GraphicTreeNodeCollection Nodes
        {
            get { return m_Root.Nodes; }
        }

        [Browsable(false)]
        public GraphicTreeNodeSelectionCollection Selection
        {
            get { return m_Selection; }
        }

        [DefaultValue(20)]
        public int ItemHeight
        {
            get { return m_ItemHeight; }
            set
            {
                m_ItemHeight = Math.Max(1, value);
                InvalidateNodes(true);
            }
        }

        /// <summary>Gets the tool tip that shows the hovered node's text.</summary>
        [Browsable(false)]
        public ToolTip NodesToolTip
        {
            get { return m_NodesToolTip; }
        }

        #endregion

        #region Methods

        public void CollapseAll()
        {
            foreach (GraphicTreeNode node in Nodes)
                node.Collapse(false);
        }

        /// <summary>Gets the node whose row is at the given point of the client area, or <b>null</b>.</summary>
        public GraphicTreeNode GetNodeAt(Point location)
        {
            int row = (location.Y - AutoScrollPosition.Y) / m_ItemHeight;
            return location.Y >= AutoScrollPosition.Y && row < m_Rows.Length ? m_Rows[row] : null;
        }

        /// <summary>Selects the node alone, or adds it to the selection (removes it when it was there).</summary>
        public void SelectNode(GraphicTreeNode node, bool addToSelection)
        {
            if (!addToSelection)
                m_Selection.Clear();
            if (addToSelection && m_Selection.Contains(node))
                m_Selection.Remove(node);
            else if (node != null)
                m_Selection.Add(node);
            Invalidate();
        }

        internal bool IsNodeOnScreen(GraphicTreeNode node)
        {
            int row = Array.IndexOf(m_Rows, node);
            return row >= 0 && row >= m_FirstVisibleRow && row <= m_LastVisibleRow;
        }

        /// <summary>Redraws the tree, laying its rows out again first if asked; may be called from any thread.</summary>
        internal void InvalidateNodes(bool layout)
        {
            if (InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(new Action<bool>(InvalidateNodes), layout);
                return;
            }
            if (layout)
                LayoutRows();
            Invalidate();
        }

        internal void OnNodeRemoved(GraphicTreeNode node)
        {
            m_Selection.Remove(node);
            foreach (GraphicTreeNode child in node.Nodes)
                OnNodeRemoved(child);
            if (node == m_HoverNode)
                m_HoverNode = null;
            InvalidateNodes(true);
        }

        private void LayoutRows()
        {
            List<GraphicTreeNode> rows = new List<GraphicTreeNode>();
            AddRows(m_Root, rows);
            m_Rows = rows.ToArray();
            AutoScrollMinSize = new Size(0, m_Rows.Length * m_ItemHeight);
            UpdateVisibleRows();
        }

        private static void AddRows(GraphicTreeNode parent, List<GraphicTreeNode> rows)
        {
            foreach (GraphicTreeNode node in parent.Nodes)
            {
                rows.Add(node);
                if (node.IsExpanded)
                    AddRows(node, rows);
            }
        }

        private void UpdateVisibleRows()
        {
            m_FirstVisibleRow = -AutoScrollPosition.Y / m_ItemHeight;
            m_LastVisibleRow = (ClientSize.Height - AutoScrollPosition.Y) / m_ItemHeight;
        }

        private static int GetLevel(GraphicTreeNode node)
        {
            int level = 0;
            for (GraphicTreeNode parent = node.Parent; parent != null && !parent.IsRoot; parent = parent.Parent)
                level++;
            return level;
        }

        private Rectangle GetRowBounds(int row)
        {
            return new Rectangle(0, row * m_ItemHeight + AutoScrollPosition.Y, ClientSize.Width, m_ItemHeight);
        }

        private Rectangle GetPlusBox(GraphicTreeNode node, Rectangle rowBounds)
        {
            return new Rectangle(GetLevel(node) * Indent + 4, rowBounds.Y + (rowBounds.Height - 9) / 2, 9, 9);
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Draws a node: its image and, beside it, its text (highlighted when selected).
        /// </summary>
        protected virtual void OnDrawNode(GraphicTreeDrawNodeEventArgs e)
        {
            GraphicTreeNode node = e.Node;
            Rectangle bounds = e.Bounds;
            int x = bounds.X;
            if (node.Image != null)
            {
                e.Graphics.DrawImage(node.Image, new Rectangle(x, bounds.Y + 1, bounds.Height - 2, bounds.Height - 2));
                x += bounds.Height + 2;
            }
            Size textSize = GetNodeTextBoxSize(node, e.Graphics);
            Rectangle textBox = new Rectangle(x, bounds.Y, textSize.Width + 4, bounds.Height);
            Color foreColor = ForeColor;
            if (m_Selection.Contains(node))
            {
                using (Brush brush = new SolidBrush(SystemColors.Highlight))
                    e.Graphics.FillRectangle(brush, textBox);
                foreColor = SystemColors.HighlightText;
            }
            using (PaintEventArgs paint = new PaintEventArgs(e.Graphics, bounds))
                OnDrawNodeText(node, paint, foreColor, textBox);
        }

        protected virtual void OnDrawNodeText(GraphicTreeNode node, PaintEventArgs e, Color foreColor, Rectangle textBox)
        {
            TextRenderer.DrawText(e.Graphics, node.Text, node.Font ?? Font, textBox, foreColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }

        protected virtual Size GetNodeTextBoxSize(GraphicTreeNode node, Graphics g)
        {
            return new Size(TextRenderer.MeasureText(g, node.Text ?? string.Empty, node.Font ?? Font).Width, m_ItemHeight);
        }

        protected virtual void OnShowNodeToolTip(GraphicTreeNode node)
        {
            m_NodesToolTip.SetToolTip(this, node.Text);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            UpdateVisibleRows();
            GraphicTreeNode[] rows = m_Rows;
            int last = Math.Min(m_LastVisibleRow, rows.Length - 1);
            for (int row = Math.Max(0, m_FirstVisibleRow); row <= last; row++)
            {
                GraphicTreeNode node = rows[row];
                Rectangle rowBounds = GetRowBounds(row);
                Rectangle plus = GetPlusBox(node, rowBounds);
                if (node.Nodes.Count > 0)
                {
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, plus);
                    e.Graphics.DrawLine(SystemPens.ControlText, plus.X + 2, plus.Y + 4, plus.Right - 2, plus.Y + 4);
                    if (!node.IsExpanded)
                        e.Graphics.DrawLine(SystemPens.ControlText, plus.X + 4, plus.Y + 2, plus.X + 4, plus.Bottom - 2);
                }
                int x = plus.Right + 4;
                OnDrawNode(new GraphicTreeDrawNodeEventArgs(node, new Rectangle(x, rowBounds.Y, rowBounds.Width - x, rowBounds.Height), e.Graphics));
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            LayoutRows();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateVisibleRows();
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            GraphicTreeNode node = GetNodeAt(e.Location);
            m_DragNode = null;
            if (node == null)
                return;
            int row = Array.IndexOf(m_Rows, node);
            if (e.Button == MouseButtons.Left && node.Nodes.Count > 0 && GetPlusBox(node, GetRowBounds(row)).Contains(e.Location))
            {
                node.IsExpanded = !node.IsExpanded;
                return;
            }
            if (!m_Selection.Contains(node) || (ModifierKeys & Keys.Control) != 0)
                SelectNode(node, (ModifierKeys & Keys.Control) != 0);
            if (e.Button == MouseButtons.Left)
            {
                m_DragNode = node;
                m_DragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_DragNode != null && e.Button == MouseButtons.Left && m_Selection.Contains(m_DragNode) &&
                (Math.Abs(e.X - m_DragStart.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - m_DragStart.Y) > SystemInformation.DragSize.Height))
            {
                GraphicTreeNode node = m_DragNode;
                m_DragNode = null;
                DoDragDrop(new GraphicTreeDragNodeEventArgs(e, m_Selection, node), DragDropEffects.All | DragDropEffects.Link);
                return;
            }
            GraphicTreeNode hover = GetNodeAt(e.Location);
            if (hover != m_HoverNode)
            {
                m_HoverNode = hover;
                if (hover != null)
                    OnShowNodeToolTip(hover);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_DragNode = null;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            GraphicTreeNode node = GetNodeAt(e.Location);
            if (node != null && node.Nodes.Count > 0)
                node.IsExpanded = !node.IsExpanded;
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            UpdateVisibleRows();
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            UpdateVisibleRows();
            Invalidate();
        }

        #endregion
    }
}
