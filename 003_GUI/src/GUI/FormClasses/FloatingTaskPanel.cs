/*
 * Stacks child panels vertically inside a group panel, in the order they were added. Each added
 * child's window handle is recorded in hwndCollection, and a HandleCreated handler swaps in the
 * new handle whenever that child's handle is recreated, so layout can map handles back to live
 * controls. A child resize, group resize, state button click or child removal calls PerformLayout,
 * which recomputes the width and position of every visible child.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Dranefen.GUI
{
    [System.ComponentModel.Designer(typeof(Dranefen.GUI.Design.GroupDesigner))]
    [System.ComponentModel.ToolboxItem(true)]
    public sealed class FloatingTaskPanelGroup : TaskPanel
    {
        [System.ComponentModel.Editor(typeof(Dranefen.GUI.Editors.TaskPanelCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ControlCollection TaskPanels { get { return Controls; } }
        
        private void TaskPanelCollection_CollectionChanged(object sender, EventArgs e)
        {
            PerformLayout();
        }
        
        protected override void OnSizeChanged(EventArgs e)
        {
            // Layout runs before the base raises SizeChanged, so handlers of that event see
            // children already placed.
            PerformLayout();

            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Handles in insertion order; this order, not the order of Controls, decides the stacking
        /// order in PerformLayout.
        /// </summary>
        private IntPtr[] hwndCollection = new IntPtr[0];

        protected override void OnControlAdded(ControlEventArgs e)
        {
            e.Control.Resize += new EventHandler(TaskPanel_Resize);
            Control added = e.Control;
            // Reading Handle creates the window handle if it does not exist yet; the captured
            // value lets the handler below find and replace this child's slot after the handle is
            // recreated.
            IntPtr lastHandle = added.Handle;
            added.HandleCreated += delegate(object s, EventArgs a)
            {
                int index = Array.IndexOf<IntPtr>(hwndCollection, lastHandle);
                if (index >= 0)
                    hwndCollection[index] = added.Handle;
                lastHandle = added.Handle;
            };
            Array.Resize<IntPtr>(ref hwndCollection, hwndCollection.Length + 1);
            hwndCollection[hwndCollection.Length - 1] = ((Control)e.Control).Handle;

            base.OnControlAdded(e);
        }

        private void TaskPanel_Resize(object sender, EventArgs e)
        {
            PerformLayout();
        }

        internal void PerformLayout()
        {
            if (Controls == null)
                return;

            Control control = null;
            Rectangle rect = ClientRectangle;
            int controlWidth;
            // Starts below the top padding, shifted by the scroll offset. With Padding 5 on all
            // sides, a 200-wide client area and children 40 and 60 high, they land at (5,5) and
            // (5,50), both 190 wide, and a third would go at (5,115).
            int location = AutoScrollPosition.Y + Padding.Top;
            for (int i = 0; i < hwndCollection.Length; i++)
            {
                control = (Control)Control.FromHandle(hwndCollection[i]);

                // A null result means the handle no longer maps to a control; hidden children take
                // no space in the stack.
                if (control == null || !control.Visible)
                    continue;
                controlWidth = rect.Width - Padding.Horizontal;
                if (control.Width != controlWidth)
                {
                    control.Width = controlWidth;
                }
                control.Location = new Point(Padding.Left, location);
                location += control.Height + Padding.Top;
            }
        }

        protected override void OnStateButtonClick(object sender, EventArgs e)
        {
            // The base runs first so the layout uses the panel sizes left by its handling.
            base.OnStateButtonClick(sender, e);
            this.PerformLayout();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);

            // Entries after the removed handle shift down one place before the array shrinks,
            // which keeps the insertion order.
            int index = System.Array.IndexOf<IntPtr>(hwndCollection, e.Control.Handle);
            for (int i = index; i < hwndCollection.Length - 1; i++)
            {
                hwndCollection[i] = hwndCollection[i + 1];
            }
            Array.Resize<IntPtr>(ref hwndCollection, hwndCollection.Length - 1);

            this.PerformLayout();
        }
    }
}
