/*
 * Embeds ordinary WinForms controls inside sub-item cells of a ListView and keeps them lined up
 * with their cells. Two hashtables, each keyed by the sub item, hold the embedded control's
 * settings and the row that owns it. Scrolling, painting and column resizing all call
 * ReorderControls, which recomputes each control's rectangle from the row bounds and the column
 * display order. Mouse hits decide which non-permanent control is shown and focused. Edits made in
 * a control are copied into its sub item's text, and ItemValueChanged is raised when that text
 * actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;

using Dranefen.GeneralClasses;
using Dranefen.GUI;

namespace Dranefen.GUI
{
    public sealed partial class ExtendedListView : ListView
    {
        /// <summary>
        /// Win32 message ids that WndProc watches; each one can move rows on screen, so embedded
        /// controls must be repositioned afterwards.
        /// </summary>
        private const int WM_PAINT = 0x000F;
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;
        private const int WM_MOUSEWHEEL = 0x020A;
        #region Properties
        private int _RowHeight;
        /// <summary>
        /// Clamped to the range 2 to 256 before use, so 1 becomes 2 and 300 becomes 256; setting it
        /// rebuilds the image list that drives row height and then realigns every control.
        /// </summary>
        public int RowHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _RowHeight;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RowHeight = value < 2 ? 2 : value > 256 ? 256 : value;
                SetRowHeight();
                ReorderControls();
            }
        }
        #endregion
        #region Fields
        /// <summary>
        /// Inset in pixels, either 0 or 1, that ReorderControls applies to the left and bottom of
        /// each control; it is recomputed on every full reorder.
        /// </summary>
        private int TrueRowHeight;
        /// <summary>
        /// Re-entry guard for ReorderControls: moving controls can trigger WM_PAINT, which would
        /// otherwise call ReorderControls again while it is still running.
        /// </summary>
        private bool Updating;
        #endregion
        #region Declarations
        #region Controls
        #region Components
        private System.ComponentModel.IContainer components;
        #endregion
        #endregion
        #region Multiline


        #region Event
        private ItemValueChangedHandler ItemValueChangedEvent;
        /// <summary>
        /// The add and remove accessors are synchronized on the instance, so subscribing and
        /// unsubscribing from other threads cannot lose a handler during Combine or Remove.
        /// </summary>
        public event ItemValueChangedHandler ItemValueChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            add
            {
                ItemValueChangedEvent = (ItemValueChangedHandler)System.Delegate.Combine(ItemValueChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            remove
            {
                ItemValueChangedEvent = (ItemValueChangedHandler)System.Delegate.Remove(ItemValueChangedEvent, value);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FireItemValueChanged(Object sender, ListItemValueChangedEventArgs e)
        {
            // The delegate is null when nobody has subscribed.
            if (ItemValueChangedEvent != null)
            {
                ItemValueChangedEvent(sender, e);
            }
        }
        #endregion
        /// <summary>
        /// Control currently shown because of a mouse hit; null when the pointer or click last
        /// landed outside any cell that has a control.
        /// </summary>
        private EmbeddedControl SelectedEmbeddedControl;
        /// <summary>
        /// Both tables are keyed by ListViewSubItem: EmbeddedControls maps to the EmbeddedControl
        /// wrapper and MappedItems maps to the owning ListViewItem, so each attached sub item has
        /// one entry in each table.
        /// </summary>
        private Hashtable EmbeddedControls, MappedItems;
        #endregion
        #endregion
        #region Constructor
        static ExtendedListView()
        {
        }
        #endregion
        #region Methods
        #region Inherited
        #region Core
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #region Size / Paint
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The base handler runs first so that the list has already scrolled or painted before
            // controls are placed against the new row bounds.
            base.WndProc(ref m);

            switch (m.Msg)
            {
                case WM_PAINT:
                case WM_VSCROLL:
                case WM_HSCROLL:
                case WM_MOUSEWHEEL:
                    ReorderControls();
                    break;
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // When HoverSelection is on, just moving over a cell shows its control; otherwise only
            // a left click does.
            if (HoverSelection)
            {
                SetEmbeddedControl(e.Location);
            }
            base.OnMouseMove(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                SetEmbeddedControl(e.Location);
            base.OnMouseDown(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            // Realigning both while the column is being dragged and after it settles keeps
            // controls tracking the column edge.
            ReorderControls();
            base.OnColumnWidthChanging(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            ReorderControls();
            base.OnColumnWidthChanged(e);
        }
        #endregion
        #endregion
        #region External
        #region General

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearBoundedControls()
        {
            //	disposal
            System.Collections.IDictionaryEnumerator Enumerator = EmbeddedControls.GetEnumerator();
            Enumerator.Reset();
            while (Enumerator.MoveNext())
            {
                Object value;
                if ((value = Enumerator.Value) is System.Windows.Forms.Control)
                {
                    System.Windows.Forms.Control control = value as System.Windows.Forms.Control;
                    control.Dispose();
                }
            }

            // Removes every child control from the list view, then empties both lookup tables so
            // no sub item stays linked to a control.
            Controls.Clear();

            EmbeddedControls.Clear();
            MappedItems.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AttachControlToItem(int itemIndex, int subItemIndex, System.Windows.Forms.Control control, bool alwaysVisible, DockStyle dockStyle)
        {
            // Items[itemIndex] throws for an index outside the item list.
            AttachControlToItem(Items[itemIndex], subItemIndex, control, alwaysVisible, dockStyle);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AttachControlToItem(System.Windows.Forms.ListViewItem item, int subItemIndex, System.Windows.Forms.Control control, bool alwaysVisible, DockStyle dockStyle)
        {
            System.Windows.Forms.ListViewItem.ListViewSubItem subItem = item.SubItems[subItemIndex];

            // Hashtable.Add throws ArgumentException if this sub item already has a control, so
            // each sub item can hold at most one; MappedItems is only reached after that check
            // passes.
            EmbeddedControls.Add(subItem, new EmbeddedControl(control, alwaysVisible, dockStyle));
            MappedItems.Add(subItem, item);
            // The cell starts out showing the control's current text, so the list reads correctly
            // even while the control is hidden.
            subItem.Text = control.Text;
            control.Visible = alwaysVisible;

            WireControl(control);
            // The control is positioned before being added to Controls, so it appears at its cell
            // rather than at the origin.
            ReorderControls(item, subItemIndex);

            Controls.Add(control);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetachControlFromItem(System.Windows.Forms.Control control)
        {
            System.Collections.IDictionaryEnumerator Enumerator = EmbeddedControls.GetEnumerator();
            // Linear search by control instance, because the tables are keyed by sub item and not
            // by control.
            while (Enumerator.MoveNext())
            {
                Object value;
                if (!((value = Enumerator.Value) is EmbeddedControl))
                    continue;

                EmbeddedControl element = (EmbeddedControl)value;
                if (element.Instance != control)
                    continue;

                Controls.Remove(control);

                MappedItems.Remove(Enumerator.Key);
                EmbeddedControls.Remove(Enumerator.Key);
                // Returning at once is required: the table has just been modified, and moving the
                // enumerator again would throw.
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WireControl(System.Windows.Forms.Control control)
        {
            // TextChanged is hooked for every control; the kinds below also report their value
            // through their own change event.
            control.TextChanged += new EventHandler(ControlTextChanged);

            if (control is System.Windows.Forms.ComboBox)
            {
                (control as System.Windows.Forms.ComboBox).SelectedValueChanged += new EventHandler(ComboBoxSelectedValueChanged);
            }

            if (control is System.Windows.Forms.TrackBar)
            {
                (control as System.Windows.Forms.TrackBar).ValueChanged += new EventHandler(TrackBarScroll);
            }

            if (control is System.Windows.Forms.CheckBox)
            {
                (control as System.Windows.Forms.CheckBox).CheckedChanged += new EventHandler(CheckBoxCheckedChanged);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TrackBarScroll(Object sender, System.EventArgs e)
        {
            // Values become strings for the sub item: a TrackBar at 5 stores "5" and a CheckBox
            // stores "True" or "False".
            SaveValueToStore(sender as System.Windows.Forms.Control, (sender as System.Windows.Forms.TrackBar).Value.ToString());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComboBoxSelectedValueChanged(Object sender, System.EventArgs e)
        {
            // A ComboBox can raise both this and TextChanged for a single edit; the second call
            // sees the text already stored and raises no further event.
            SaveValueToStore(sender as System.Windows.Forms.Control, (sender as System.Windows.Forms.ComboBox).Text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ControlTextChanged(Object sender, System.EventArgs e)
        {
            SaveValueToStore(sender as System.Windows.Forms.Control, (sender as System.Windows.Forms.Control).Text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckBoxCheckedChanged(Object sender, System.EventArgs e)
        {
            SaveValueToStore(sender as System.Windows.Forms.Control, (sender as System.Windows.Forms.CheckBox).Checked.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReorderControls()
        {
            // Only continue if we aren't doing anything already.
            if (Updating)
            {
                return;
            }

            Updating = true;
            // Layout is suspended while every control moves, then resumed once with a single
            // layout pass.
            this.SuspendLayout();

            // A 1-pixel inset applies only when grid lines are drawn and no groups are shown, for
            // example GridLines on with ShowGroups off gives 1, so controls leave the grid line
            // visible; with groups present the inset is 0.
            TrueRowHeight = GridLines && (!ShowGroups || Groups.Count <= 0) ? 1 : 0;

            //	Iterate all items that have controls we're interested in
            if (Items != null)
            {
                foreach (System.Windows.Forms.ListViewItem item in Items)
                {
                    if (item != null && item.SubItems != null)
                    {
                        // Every sub item of every row is visited; cells without a control return
                        // early inside the overload.
                        for (int j = 0; j < item.SubItems.Count; j++)
                        {
                            ReorderControls(item, j);
                        }
                    }
                }
            }

            this.ResumeLayout(true);
            Updating = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveValueToStore(System.Windows.Forms.Control control, String text)
        {
            // Retrieve internal reference
            System.Windows.Forms.ListViewItem.ListViewSubItem subItem = _FindSubItemFromControl(control);
            // Controls not found in EmbeddedControls are ignored.
            if (subItem == null)
            {
                return;
            }

            // Check for changes.
            bool changed = subItem.Text != text;
            // Written even when unchanged; only the comparison made beforehand decides whether the
            // event is raised.
            subItem.Text = text;

            // Find item and fire event
            if (changed)
            {
                // The event's sender is the list view itself, and its arguments carry the row
                // looked up from MappedItems.
                FireItemValueChanged(this, new ListItemValueChangedEventArgs(MappedItems[subItem] as System.Windows.Forms.ListViewItem));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetEmbeddedControl(Point p)
        {
            System.Windows.Forms.ListViewItem.ListViewSubItem subItem;
            System.Windows.Forms.ListViewHitTestInfo hti;

            // A hit on a row gap or outside any row yields a null sub item, which deselects.
            if ((hti = HitTest(p)) != null)
            {
                subItem = hti.SubItem;
            }
            else
            {
                subItem = null;
            }
            SetEmbeddedControlBorders(subItem);
        }
        /// <summary>
        /// Manages visibility and focus: shows and focuses the control under the hit, hides the
        /// previous one unless it is AlwaysVisible, and clears the selection when no control was
        /// hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetEmbeddedControlBorders(System.Windows.Forms.ListViewItem.ListViewSubItem subItem)
        {
            Object value;
            EmbeddedControl control;

            if (subItem != null && ((value = EmbeddedControls[subItem]) != null))
            {
                control = (EmbeddedControl)value;
            }
            else //	no index we need to work with
            {
                if ((SelectedEmbeddedControl != null) && !SelectedEmbeddedControl.AlwaysVisible)
                {
                    SelectedEmbeddedControl.Instance.Visible = false;
                }
                SelectedEmbeddedControl = null;
                return;
            }
            // Re-hitting the same control does nothing, so repeated mouse moves in hover mode do
            // not refocus it each time.
            if (control == SelectedEmbeddedControl)
                return;

            if (SelectedEmbeddedControl != null && !SelectedEmbeddedControl.AlwaysVisible)
                SelectedEmbeddedControl.Instance.Visible = false;

            control.Instance.Visible = true;
            control.Instance.Focus();
            SelectedEmbeddedControl = control;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetRowHeight()
        {
            int offset = GridLines ? 0 : 1;
            // Row height is driven by a 1-pixel-wide image list, since ListView rows grow to fit
            // the small image height; without grid lines one pixel is taken off, so RowHeight 20
            // gives an image 19 high, or 20 with grid lines.
            SmallImageList = new System.Windows.Forms.ImageList() { ImageSize = new Size(1, _RowHeight - offset) };
        }
        /// <summary>
        /// Places one control over its cell; this depends on sub item index i corresponding to
        /// Columns[i].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReorderControls(System.Windows.Forms.ListViewItem item, int subItemIndex)
        {
            System.Windows.Forms.ListViewItem.ListViewSubItem subItem;
            EmbeddedControl control;
            Rectangle bounds;
            int x, y;
            int column;
            bool show;
            System.Drawing.Point location;

            /* Each control is contained within a given column. The location of the item is stable so begin from
             * there and move the control to where it should be.
             * */
            subItem = item.SubItems[subItemIndex];
            if (subItem == null)
            {
                return;
            }

            // fetch embedded control
            Object value;
            if ((value = EmbeddedControls[subItem]) != null && value is EmbeddedControl)
            {
                control = (EmbeddedControl)value;
            }
            else
            {
                return; // control nothing more to do here.
            }

            control.Instance.SuspendLayout();

            // The Entire portion covers the full row starting at its left edge, which is already
            // shifted by horizontal scrolling.
            bounds = item.GetBounds(ItemBoundsPortion.Entire);              //	Get base bounds of the row
            y = bounds.Y;

            //	Add the widths of all columns displayed before this one
            x = bounds.Left;
            // Summing the widths of columns that come earlier in display order handles reordered
            // headers; for example, widths A=100, B=80, C=60 with display order A, C, B put sub
            // item 1 (B) at left+160.
            for (column = 0; column < Columns.Count; column++)
            {
                if (Columns[column].DisplayIndex < Columns[subItemIndex].DisplayIndex)
                {
                    x += Columns[column].Width;
                }
            }

            switch (control.Dock)
            {
                // The vertical centering uses the control's old height before the new height is
                // applied; a 16-high control in a 20-high row starts at y+2 and is then made 20 or
                // 19 high.
                case DockStyle.Fill:
                default:
                    // centre vertically and stretch over the column
                    control.Instance.Bounds = new Rectangle(x + TrueRowHeight, y + (bounds.Height - control.Instance.Bounds.Height) / 2, Columns[subItemIndex].Width - TrueRowHeight, bounds.Height - TrueRowHeight);
                    break;
                case DockStyle.Top:
                    // locate control at the top of the column
                    control.Instance.Bounds = new Rectangle(x + TrueRowHeight, y, Columns[subItemIndex].Width - TrueRowHeight, control.Instance.Bounds.Height);
                    break;
                // Keeps the control's own width and right-aligns it to the column edge, so x is
                // the column end minus that width.
                case DockStyle.Right:
                    // lock control at end of the column not the sub item
                    control.Instance.Bounds = new Rectangle(x + Columns[subItemIndex].Width - control.Instance.Width, y, control.Instance.Bounds.Width, bounds.Height - TrueRowHeight);
                    break;
                case DockStyle.Bottom:
                    // lock control at the bottom
                    control.Instance.Bounds = new Rectangle(x + TrueRowHeight, (y + bounds.Height) - control.Instance.Bounds.Height, Columns[subItemIndex].Width - TrueRowHeight, control.Instance.Bounds.Height);
                    break;
                case DockStyle.Left:
                    // lock to sub item
                    control.Instance.Bounds = new Rectangle(x + TrueRowHeight, y, control.Instance.Bounds.Width, bounds.Height - TrueRowHeight);
                    break;
            }

            location = control.Instance.Location;
            // A control whose top lies less than one font height below the client top is treated
            // as scrolled out of view; with a 13-pixel font, Y=10 hides it and Y=13 shows it.
            show = location.Y >= this.Font.Height;                          //	Should we display this control?
            // Only AlwaysVisible controls and the currently selected control may be shown, and
            // even these are hidden when they fall outside the visible area.
            if (!control.AlwaysVisible && control != SelectedEmbeddedControl) //	depending on the conditions
            {
                control.Instance.Visible = false;
            }
            else
            {
                control.Instance.Visible = show;
            }

            control.Instance.ResumeLayout(true);
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        private EmbeddedControl FindControlFromSubItem(System.Windows.Forms.Control control)
        {
            if (EmbeddedControls != null)
            {
                System.Collections.IDictionaryEnumerator Enumerator = EmbeddedControls.GetEnumerator();
                Enumerator.Reset();
                while (Enumerator.MoveNext())
                {
                    EmbeddedControl value = (EmbeddedControl)Enumerator.Value;
                    if (value.Instance != control)
                    {
                        continue;
                    }
                    return value;
                }
            }
            return null;
        }
        /// <summary>
        /// Reverse lookup from a control to the sub item key it is stored under; returns null when
        /// the control is not embedded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Windows.Forms.ListViewItem.ListViewSubItem _FindSubItemFromControl(System.Windows.Forms.Control control)
        {
            if (EmbeddedControls != null)
            {
                System.Collections.IDictionaryEnumerator Enumerator = EmbeddedControls.GetEnumerator();
                Enumerator.Reset();
                while (Enumerator.MoveNext())
                {
                    EmbeddedControl value = (EmbeddedControl)Enumerator.Value;
                    if (value.Instance != control)
                    {
                        continue;
                    }
                    return (System.Windows.Forms.ListViewItem.ListViewSubItem)Enumerator.Key;
                }
            }
            return null;
        }
        #endregion
        #endregion
        #endregion
    }
}
