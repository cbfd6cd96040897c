/*
 * A panel that stacks its visible child controls in one column, stretches each to the client width
 * and separates them by a fixed vertical gap. Adding a child hooks its SizeChanged event and,
 * recursively, the MouseWheel events of it and its descendants; removing a child unhooks them.
 * Layout reruns on add, remove, child resize and layout events. Wheel events from hooked
 * descendants are forwarded to the panel's own wheel handling.
 */
using Dranefen.General;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Dranefen.GUI
{
    public sealed class ControlsList : System.Windows.Forms.Panel
    {
        private const uint SB_BOTH = 3u;
        private const uint ESB_ENABLE_BOTH = 0u;
        /// <summary>
        /// Re-entrancy guard: while true, LayoutControls returns at once, so the SizeChanged events
        /// raised by width changes during layout do not start a nested layout.
        /// </summary>
        private bool needsLayout = false;
        private bool mouseWheelOn_;
        private int verticalSpacing;
        private System.ComponentModel.IContainer components;
        [DllImport("user32.dll")]
        public static extern bool EnableScrollBar(IntPtr hWnd, uint wSBflags, uint wArrows);

        [DllImport("user32.dll")]
        public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

        public bool MouseWheelOn
        {
            get { return this.mouseWheelOn_; }
            set { this.mouseWheelOn_ = value; }
        }
        public int VerticalSpacing
        {
            get { return this.verticalSpacing; }
            // Negative spacing is clamped to 0.
            set { this.verticalSpacing = Math.Max((int)0, value); }
        }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            LayoutControls();
            base.OnLayout(levent);
        }
        protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e)
        {
            this.HookChildControls(e.Control);
            this.LayoutControls();
            base.OnControlAdded(e);
        }

        protected override void OnControlRemoved(System.Windows.Forms.ControlEventArgs e)
        {
            HookMouseWheel(e.Control, false);
            e.Control.SizeChanged -= new EventHandler(this.control_SizeChanged);
            this.LayoutControls();
            base.OnControlRemoved(e);
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            // Setting the guard stops each child's width change from triggering a full relayout,
            // one per child; positions are not recomputed here.
            this.needsLayout = true;
            foreach (Control c in this.Controls)
            {
                c.Width = this.ClientSize.Width;
            }
            this.needsLayout = false;
            base.OnClientSizeChanged(e);
        }

        void control_SizeChanged(object sender, EventArgs e)
        {
            this.LayoutControls();
        }
        private void HookChildControls(Control c)
        {
            // When MouseWheelOn is false this unhooks rather than hooks, so changing MouseWheelOn
            // later only takes effect for existing rows after ResetControls.
            HookMouseWheel(c, this.MouseWheelOn);
            c.SizeChanged += new EventHandler(this.control_SizeChanged);
            c.Width = this.ClientSize.Width;
        }

        private void LayoutControls()
        {
            int y;
            if (this.needsLayout)
            {
                return;
            }
            this.needsLayout = true;
            this.SuspendLayout();
            Point originalScroll = this.AutoScrollPosition;
            // AutoScrollPosition.Y is zero or negative, so when scrolled 50 pixels the first child
            // is placed at y = -50, in display coordinates.
            y = originalScroll.Y;
            foreach (Control c in this.Controls)
            {
                // Hidden controls take no space in the column.
                if (c.Visible)
                {
                    c.Width = this.ClientSize.Width;
                    c.Location = new System.Drawing.Point(0, y);
                    // With heights 30 and 40 and spacing 5, the children land at 0 and 35.
                    y += c.Bounds.Height + this.verticalSpacing;
                }
            }
            this.ResumeLayout(true);
            this.needsLayout = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int y;
            if (!MouseWheelOn)
            {
                return;
            }
            // At either limit the method returns without calling the base, so no MouseWheel event
            // is raised.
            if (e.Delta > 0 && VerticalScroll.Value == VerticalScroll.Minimum)
            {
                return;
            }
            if (e.Delta < 0 && VerticalScroll.Value == VerticalScroll.Maximum)
            {
                return;
            }
            y = (int)VerticalScroll.Value;
            // Integer division: one notch (Delta 120) with 3 scroll lines lowers the value by 3,
            // while a partial delta under 120 moves nothing.
            y -= e.Delta / 120 * System.Windows.Forms.SystemInformation.MouseWheelScrollLines;
            // Clamps the new value into Minimum..Maximum.
            VerticalScroll.Value = Math.Max((int)Math.Min(y, VerticalScroll.Maximum), (int)VerticalScroll.Minimum);
            base.OnMouseWheel(e);
        }

        private void control_MouseWheel(object sender, MouseEventArgs e)
        {
            this.OnMouseWheel(e);
        }
        #region HookMouseWheel
        /// <summary>
        /// Recurses only into the children present at call time.
        /// </summary>
        private void HookMouseWheel(Control control, bool sense)
        {
            if (sense)
            {
                control.MouseWheel += control_MouseWheel;
            }
            else
            {
                control.MouseWheel -= control_MouseWheel;
            }
            if (control.HasChildren)
            {
                foreach (Control c in control.Controls)
                {
                    HookMouseWheel(c, sense);
                }
            }
        }
        #endregion

        /// <summary>
        /// Unhooks and rehooks every row, applying the current MouseWheelOn setting, then relays
        /// the column.
        /// </summary>
        public void ResetControls()
        {
            foreach (Control control in this.Controls)
            {
                // unhooked first, as each row was hooked when it was added
                HookMouseWheel(control, false);
                control.SizeChanged -= new EventHandler(this.control_SizeChanged);
                HookChildControls(control);
            }
            LayoutControls();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScroll = true;
            this.Name = "ControlsList";
            this.ResumeLayout(false);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
