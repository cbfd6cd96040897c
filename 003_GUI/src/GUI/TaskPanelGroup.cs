/*
 * Stacks child task panels vertically inside a panel and keeps each one at the group's client
 * width minus padding. Child window handles are kept in an array in the order the children were
 * added. OnResizeGroup walks that array to place the visible children whenever the group or a
 * child resizes, a child is removed or AutoScroll changes. With AutoSize on, each layout pass also
 * sets the group's height from the child heights, and BeginInit/EndInit change that calculation
 * through the initialized flag.
 */
using System;
using System.Windows.Forms;
using Dranefen.GUI.Design;
using System.ComponentModel;
using Dranefen.GUI.Editors;
using Dranefen.General;
using System.Drawing;
using System.Drawing.Design;

namespace Dranefen.GUI
{
	/// <summary>
	/// Represents a group of task panels
	/// </summary>
	[Designer(typeof(GroupDesigner))]
	[ToolboxItem(true)]
	sealed public class TaskPanelGroup : Panel, ISupportInitialize
	{
		/// <summary>
		/// Handles of the child controls in the order they were added, which is the order
		/// OnResizeGroup stacks them.
		/// </summary>
		IntPtr[] controls = new IntPtr[0];
		bool autoSize;
		/// <summary>
		/// True only between BeginInit and EndInit.
		/// </summary>
		bool initialized;

		[DefaultValue(false)]
		public override bool AutoSize { get { return autoSize; } set { autoSize = value; OnAutoSizeChanged(EventArgs.Empty); } }

		protected override void OnAutoSizeChanged(EventArgs e)
		{
			base.OnAutoSizeChanged(e);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (AutoSize)
				UpdateGroupBounds();
			base.OnLayout(levent);
		}

		void UpdateGroupBounds()
		{
			// GrowAndShrink always fits the height to the children. Otherwise the group only
			// grows, except during initialization, when the fitted height is set either way.
			if (AutoSizeMode == AutoSizeMode.GrowAndShrink)
				Height = GetControlHeight();
			else if (Height < GetControlHeight() || initialized)
				Height = GetControlHeight();
		}

		int GetControlHeight()
		{
			Padding padding = Padding;
			int height = padding.Top;
			foreach (TaskPanel panel in Controls)
			{
				if (!panel.Visible)
					continue;
				// Collapsed panels count their minimum height plus one pixel, and during
				// initialization every visible panel counts its full height. With padding 5 and
				// two expanded panels 100 and 40 high, the total is 5 + 105 + 45 = 155.
				if (panel.State == TaskPanel.StateTypes.Expanded || !initialized)
					height += panel.Height + Padding.Top;
				else
					height += panel.MinimumSize.Height + 1 + Padding.Top;
			}
			return height;
		}

		[DefaultValue(typeof(Padding), "5")]
		protected override Padding DefaultPadding { get { return new Padding(5); } }

		/// <summary>
		/// Gets or sets flag which specifies if scrollbars should appear.
		/// </summary>
		public override bool AutoScroll{get{return base.AutoScroll;} set {base.AutoScroll = value; OnResizeGroup();}}

		/// <summary>
		/// Gets collection of all task panels in this group.
		/// </summary>
		[Editor(typeof(TaskPanelCollectionEditor), typeof(UITypeEditor))]
		public ControlCollection TaskPanels {get{return Controls;}}

		protected override void OnSizeChanged(EventArgs e)
		{
			OnResizeGroup();
			base.OnSizeChanged(e);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			e.Control.Resize += new EventHandler(OnControlResize);
			Control added = e.Control;
			// Reading Handle creates the window handle if needed, so the stored value is one
			// Control.FromHandle can resolve.
			IntPtr lastHandle = added.Handle;
			// When the handle is recreated, its old entry in the array is replaced with the new
			// handle so the child keeps its place in the stack.
			added.HandleCreated += delegate(object s, EventArgs a)
			{
				int index = Array.IndexOf(controls, lastHandle);
				if (index >= 0)
					controls[index] = added.Handle;
				lastHandle = added.Handle;
			};
			Array.Resize(ref controls, controls.Length + 1);
			controls[controls.Length - 1] = e.Control.Handle;
			base.OnControlAdded(e);
		}

		void OnControlResize(object sender, System.EventArgs e)
		{
			OnResizeGroup();
		}

		internal void OnResizeGroup()
		{
			if (this.Controls == null)
				return;
			Control child;
			Rectangle rect = this.ClientRectangle;
			Point pt = this.AutoScrollPosition;
			int y = pt.Y + this.Padding.Top;
			for (int i = 0; i < controls.Length; i++)
			{
				IntPtr handle = controls[i];
				child = Control.FromHandle(handle);
				if (child == null)
					continue;
				if (!child.Visible)
					continue;

				int width;
				// Leaves room for a vertical scrollbar that is not shown yet.
				if (!this.VScroll && this.AutoScroll)
					width = rect.Width - this.Padding.Horizontal - SystemInformation.VerticalScrollBarWidth;
				else
					width = rect.Width - this.Padding.Horizontal;

				if (child.Width != width)
					child.Width = width;
				child.Location = new Point(this.Padding.Left, y);
				// The gap between children reuses Padding.Top, matching GetControlHeight.
				y += child.Height + this.Padding.Top;
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			// Moves each later handle down one slot over the removed child's entry before the
			// array shrinks.
			for (int i = Array.IndexOf(controls, e.Control.Handle); i < controls.Length - 1; i++)
			{
				controls[i] = controls[i + 1];
			}
			Array.Resize(ref controls, controls.Length - 1);
			OnResizeGroup();
		}

		#region ISupportInitialize Members
		public void BeginInit()
		{
			initialized = true;
		}

		public void EndInit()
		{
			// Fits the height while initialized is still true, so collapsed panels count at their
			// full height.
			if (AutoSize)
				UpdateGroupBounds();
			initialized = false;
		}
		#endregion
	}
}
