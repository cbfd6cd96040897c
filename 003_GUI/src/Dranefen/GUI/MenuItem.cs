using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Dranefen.GUI.Design;
using Dranefen.GUI.Editors;

namespace Dranefen.GUI
{
	/// <summary>
	/// Represents an item inside a Menu control.
	/// </summary>
	[ToolboxItem(false)]
	[Designer(typeof(MenuItemDesigner))]
	public sealed class MenuItem:Button
	{
		#region Constructors
		/// <summary>
		/// Initializes the static members of the MenuItem class.
		/// </summary>
		static MenuItem()
		{
		}

		/// <summary>
		/// Initializes a new instance of the MenuItem class.
		/// </summary>
		public MenuItem()
		{
			itemsPanel = new Panel();
			itemsPanel.Visible = false;
		}

		#endregion
		
		#region Attributes

		#region Private Properties

		/// <summary>
		/// Holds the Menu to which the MenuItem is related.
		/// </summary>
		private Menu mnemu;

		/// <summary>
		/// Holds the parent MenuItem of this MenuItem.
		/// </summary>
		private MenuItem parentMenuItem;

		/// <summary>
		/// Specifies whether the parent Menu should automatically open the MenuItem when the cursor hovers it.
		/// </summary>
		private ExpandedBoolean openOnHover = ExpandedBoolean.Default;

		/// <summary>
		/// Indicates the time (in milliseconds) to wait before closing the MenuItem.
		/// </summary>
		private int closeInterval = 0;

		/// <summary>
		/// Indicates the width of the items in the sub-menu that will appear.
		/// </summary>
		private int itemsWidth = 100;

		/// <summary>
		/// Holds a value indicating whether the Menu should automatically use the same padding values of its parent.
		/// </summary>
		private bool inheritSpacing = true;

		/// <summary>
		/// Stores the spacing between the parent MenuItem and it's children.
		/// </summary>
		private int spacingVertical = 0;

		/// <summary>
		/// Stores the spacing between the current MenuItem and it's siblings.
		/// </summary>
		private int spacingBetween = 0;

		/// <summary>
		/// Stores the left spacing of the current MenuItem.
		/// </summary>
		private int spacingLeft = 0;

		/// <summary>
		/// Stores the right spacing of the current MenuItem.
		/// </summary>
		private int spacingRight = 0;

		/// <summary>
		/// Defines whether the MenuItem's panel is open or not.
		/// </summary>
		private bool menuOpen = false;

		/// <summary>
		/// Indicates whether to show the check icon margin of this MenuItem.
		/// </summary>
		private bool showCheckMargin = false;

		/// <summary>
		/// Holds the checkState of this MenuItem.
		/// </summary>
		private bool checkState = false;

		/// <summary>
		/// Holds a value indicating whether the MenuItem should automatically toggle checkState property when the Click event is fired.
		/// </summary>
		private bool checkOnClick = false;

		/// <summary>
		/// Indicates whether the child items are being moved into the items panel.
		/// </summary>
		private bool arrangingItems = false;

		#endregion

		#region Internal

		/// <summary>
		/// Holds the Panel that contains all the childItems and that can be popped when the mouse cursor hovers this MenuItem.
		/// </summary>
		private Panel itemsPanel;

		/// <summary>
		/// A string value indicating the shortcut key display string for this Menuitem.
		/// </summary>
		private string shortcutKeyDisplayString = "";

		/// <summary>
		/// Holds an array of items that represents all of the child items of this MenuItem.
		/// </summary>
		public IntPtr[] ControlHandles = new IntPtr[]{};
		#endregion

		#endregion

		#region Properties

		#region Public
		/// <summary>
		/// Gets the default path of a skin that's been prepared to draw this Button.
		/// </summary>
		protected override string DefaultSkinPath
		{
			get
			{
				if(this.Menu != null)
				{
					if(ParentMenuItem != null)
						return this.Menu.MenuItemDefaultSkinPath;
					else
						return Menu.FirstLevelDefaultSkinPath;
				}
				else return base.DefaultSkinPath;
			}
		}

		/// <summary>
		/// Gets or sets the vertical spacing for the current MenuItem.
		/// </summary>
		[DefaultValue(0)]
		public int SpacingVertical
		{
			get
			{
				if(InheritSpacing)
				{
					if(ParentMenuItem != null) return ParentMenuItem.SpacingVertical;
					if(this.Menu != null) return this.Menu.DefaultSpacingVertical;
				}
				return spacingVertical;
			}
			set
			{
				spacingVertical = value;
			}
		}

		/// <summary>
		/// Gets or sets the spacing between the current MenuItem and it's siblings.
		/// </summary>
		[DefaultValue(0)]
		public int SpacingBetween
		{
			get
			{
				if(InheritSpacing)
				{
					if(ParentMenuItem != null) return ParentMenuItem.SpacingBetween;
					if(this.Menu != null) return this.Menu.DefaultSpacingBetween;
				}
				return spacingBetween;				
			}
			set
			{
				spacingBetween = value;
			}
		}

		/// <summary>
		/// Gets or sets the left spacing of the current MenuItem.
		/// </summary>
		[DefaultValue(0)]
		public int SpacingLeft
		{
			get
			{
				if(InheritSpacing)
				{
					if(ParentMenuItem != null) return ParentMenuItem.SpacingLeft;
					if(this.Menu != null) return Menu.DefaultSpacingLeft;
				}
				return spacingLeft;
			}
			set
			{
				spacingLeft = value;
			}
		}

		/// <summary>
		/// Gets or sets the right spacing of the current MenuItem.
		/// </summary>
		[DefaultValue(0)]
		public int SpacingRight
		{
			get
			{
				if(InheritSpacing)
				{
					if(ParentMenuItem != null) return ParentMenuItem.SpacingRight;
					if(this.Menu != null) return Menu.DefaultSpacingRight;
				}
				return spacingRight;
			}
			set
			{
				spacingRight = value;
			}
		}

		/// <summary>
		/// Gets the collection of controls contained within the MenuItem.
		/// </summary>
		[Editor(typeof(MenuItemCollectionEditor), typeof(UITypeEditor))]
		public Control.ControlCollection Items
		{
			get
			{
				return Controls;
			}
		}

		/// <summary>
		/// Gets the parent Menu of this MenuItem.
		/// </summary>
		[Browsable(false)]
		public Menu Menu
		{
			get
			{
				return mnemu;
			}
		}

		/// <summary>
		/// Gets the parent MenuItem, if this MenuItem is contained within another MenuItem.
		/// </summary>
		[Browsable(false)]
		public MenuItem ParentMenuItem
		{
			get
			{
				return parentMenuItem;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the parent Menu should automatically open the MenuItem when the cursor hovers it.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(typeof(ExpandedBoolean), "True")]
		public ExpandedBoolean OpenOnHover
		{
			get
			{
				if(this.Menu != null) return this.Menu.OpenOnHover;
				return openOnHover;
			}
		}

		/// <summary>
		/// Gets he time (in milliseconds) to wait before closing the MenuItem.
		/// </summary>
		[Browsable(true)]
		public int CloseInterval
		{
			get
			{
				if(this.Menu != null) return this.Menu.CloseInterval;
				return closeInterval;
			}
		}

		/// <summary>
		/// Gets or sets the width of the items in the sub-menu that will appear.
		/// </summary>
		[DefaultValue(100)]
		public int ItemsWidth
		{
			get
			{
				if(itemsWidth > 0 || this.Menu == null) return itemsWidth;
				return this.Menu.DefaultItemWidth;
			}
			set
			{
				itemsWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Menu should automatically use the same padding values of its parent.
		/// </summary>
		[DefaultValue(true)]
		public bool InheritSpacing
		{
			get
			{
				return inheritSpacing;
			}
			set
			{
				inheritSpacing = value;
			}
		}

		/// <summary>
		/// Determines whether a PanelState will be assigned to this MenuItem.
		/// </summary>
		[Browsable(false)]
		public override bool EnablePushState
		{
			get
			{
				return this.Parent is Menu && this.Menu.AllowFirstLevelPushState;
			}
		}

		/// <summary>
		/// Indicates where the text should be drawn within the Button.
		/// </summary>
		public override ContentAlignment TextAlign
		{
			get
			{
				if(this.Menu != null)
				{
					if(Menu.LayoutStyles.Right == ((Menu)this.Menu).ItemsLayoutStyle) return ContentAlignment.MiddleRight;
					return ContentAlignment.MiddleLeft;
				}
				return base.TextAlign;
			}
			set
			{
				base.TextAlign = value;
			}
		}

		/// <summary>
		/// Indicates how the ImageLayouts of this MenuItem should be aligned against the Layouts container.
		/// </summary>
		public override StringAlignment ImageAlignment
		{
			get
			{
				if(this.Menu != null)
				{
					if(Menu.LayoutStyles.Right == ((Menu)this.Menu).ItemsLayoutStyle) return StringAlignment.Far;
					return StringAlignment.Near;
				}
				return base.ImageAlignment;
			}
			set
			{
				base.ImageAlignment = value;
			}
		}

		/// <summary>
		/// Gets or sets a string value that is displayed along side the MenuItem corresponding to it's shortcut key.
		/// </summary>
		[DefaultValue("")]
		public string ShortcutKeyDisplayString
		{
			get
			{
				return shortcutKeyDisplayString;
			}
			set
			{
				shortcutKeyDisplayString = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets a value indicating whether the effects of the panel are enabled or not.
		/// </summary>
		[Browsable(false)]
		public override ExpandedBoolean EffectsEnabled
		{
			get
			{
				if(this.Menu != null) return this.Menu.EffectsEnabled;
				return ExpandedBoolean.Default;
			}
		}

		/// <summary>
		/// Gets or sets the base color of this Button.
		/// </summary>
		public override Color BaseColor
		{
			get
			{
				//if the baseColor type is inherit, return the menu's base color
				if(BaseColorType == SkinType.Inherit)
					if(this.Menu != null) return this.Menu.BaseColor;
				return base.BaseColor;
			}
			set
			{
				base.BaseColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the foreground color for this MenuItem.
		/// </summary>
		public override Color ForeColor
		{
			get
			{
				if(this.BaseColorType == SkinType.Inherit)
					if(this.Menu != null) return this.Menu.ForeColor;
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}
		#endregion

		#region Internal

		/// <summary>
		/// Gets a value indicating whether the MenuItem's panel is open or not.
		/// </summary>
		public bool MenuOpen
		{
			get
			{
				return menuOpen;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show the check icon margin of this MenuItem.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowCheckMargin
		{
			get
			{
				return showCheckMargin;
			}
			set
			{
				showCheckMargin = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies whether the MenuItem is in the checked state.
		/// </summary>
		[DefaultValue(false)]
		public bool Checked
		{
			get
			{
				return checkState;
			}
			set
			{
				if(checkState != value)
				{
					checkState = value;
					Invalidate();
					OnCheckedChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value that specify whether to automatically toggle the Checked when the Click event is fired.
		/// </summary>
		[DefaultValue(false)]
		public bool CheckOnClick
		{
			get
			{
				return checkOnClick;
			}
			set
			{
				checkOnClick = value;
			}
		}
		#endregion

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the Checked property changes.
		/// </summary>
		public event EventHandler CheckedChanged;

		/// <summary>
		/// Raises the CheckedChanged event.
		/// </summary>
		protected void OnCheckedChanged(object sender, EventArgs e)
		{
			if (CheckedChanged != null)
				CheckedChanged(sender, e);
		}

		#endregion

		#region Override

		/// <summary>
		/// Raises the ParentChanged event.
		/// </summary>
		/// <param name="e">An EventArgs object that contains the event data.</param>
		protected override void OnParentChanged(System.EventArgs e)
		{
			if(this.Parent is Menu)
			{
				mnemu = (Menu)this.Parent;
				if(this.itemsPanel != null)
				{
					this.itemsPanel.SkinPath = this.Menu.PanelDefaultSkinPath;
					this.itemsPanel.BaseColorType = Dranefen.GUI.SkinType.Custom;
					this.itemsPanel.BaseColor = this.Menu.BaseColor;
				}
			}
			//if the parent of this MenuItem is a MenuItem, it is a sub-item
			else if(this.Parent is MenuItem)
			{
				//so set the parentMenuItem field
				parentMenuItem = (MenuItem)this.Parent;
				mnemu = parentMenuItem.Menu;
				if(this.itemsPanel != null && this.Menu != null)
				{
					this.itemsPanel.SkinPath = this.Menu.PanelDefaultSkinPath;
					this.itemsPanel.BaseColorType = Dranefen.GUI.SkinType.Custom;
					this.itemsPanel.BaseColor = this.Menu.BaseColor;
				}
			}

			ApplyTextAlign(TextAlign, TextFormat);
			SetTextFormatFlags();
			base.OnParentChanged (e);
		}

		/// <summary>
		/// Raises the ControlAdded event.
		/// </summary>
		/// <param name="e">A ControlEventArgs that contains the event data.</param>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			//child items are only displayed when the menu is opened
			e.Control.Visible = false;

			//binding events
			e.Control.Click += new EventHandler(OnItemClick);
			e.Control.MouseEnter += new EventHandler(OnItemMouseEnter);
			e.Control.MouseLeave += new EventHandler(OnItemMouseLeave);

			if(!this.DesignMode)
			{
				bool handleExists = false;
				foreach(IntPtr ptr in ControlHandles)
				{
					if(e.Control.Handle == ptr) handleExists = true;
				}

				//append the handle pointer to the current collection
				if(!handleExists)
				{
					Array.Resize<IntPtr>(ref ControlHandles, ControlHandles.Length + 1);
					ControlHandles[ControlHandles.Length - 1] = e.Control.Handle;
				}
			}

			this.Invalidate();
			base.OnControlAdded(e);
		}

		/// <summary>
		/// Raises the MouseLeave event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnMouseLeave(System.EventArgs e)
		{
			//starts the timer to go, allowing the hiding of the menu whenever the clock hits close interval
			OnItemMouseLeave(this, EventArgs.Empty);
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Raises the MouseEnter event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnMouseEnter(System.EventArgs e)
		{
			OnItemMouseEnter(this, EventArgs.Empty);
			if(OpenOnHover == ExpandedBoolean.True) OpenMenu();
			base.OnMouseEnter(e);
		}

		/// <summary>
		/// Raises the MouseClick event.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			if(IsMouseDown) return;

			if(e.Button == MouseButtons.Left)
			{
				if(this.ParentMenuItem != null)
				{
					if(ControlHandles.Length > 0)
					{
						if(!MenuOpen) OpenMenu();
					}
					else this.Menu.CloseMenuItems();
				}
				else
				{
					if(MenuOpen) CloseMenu();
					else OpenMenu();
				}

				if(CheckOnClick) Checked = !Checked;
			}
			base.OnMouseClick(e);
		}

		/// <summary>
		/// Raises the ControlRemoved event.
		/// </summary>
		/// <param name="e">A ControlEventArgs that contains the event data.</param>
		protected override void OnControlRemoved(ControlEventArgs e)
		{
			if(!arrangingItems)
			{
				ControlHandles = Array.FindAll<IntPtr>(ControlHandles, delegate(IntPtr ptr)
				{
					Control c = Control.FromHandle(ptr);
					return c != null && c != e.Control;
				});
			}
			this.Invalidate();
			base.OnControlRemoved(e);
		}

		/// <summary>
		/// Raises the Paint event and draws the arrow indicating that this MenuItem contains a sub-menu.
		/// </summary>
		/// <param name="pevent">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);

			int itemsCount = this.ControlHandles.Length;
			if(this.DesignMode) itemsCount = this.Controls.Count;
			if(this.Menu == null || itemsCount <= 0) return;

			Bitmap layout;
			switch(this.Menu.ItemsLayoutStyle)
			{
				case Menu.LayoutStyles.Top:
					if(this.Parent is Menu)
						layout = this.Menu.Arrows.Down;
					else
						layout = this.Menu.Arrows.Right;
					break;
				case Menu.LayoutStyles.Bottom:
					if(this.Parent is Menu)
						layout = this.Menu.Arrows.Up;
					else
						layout = this.Menu.Arrows.Right;
					break;
				case Menu.LayoutStyles.Left:
					layout = this.Menu.Arrows.Right;
					break;
				default:
					layout = this.Menu.Arrows.Left;
					break;
			}

			int layoutTop = (ClientSize.Height - layout.Height)/2;
			switch(this.Menu.ItemsLayoutStyle)
			{
				case Menu.LayoutStyles.Top:
				case Menu.LayoutStyles.Bottom:
				case Menu.LayoutStyles.Left:
					if(Enabled)
						pevent.Graphics.DrawImageUnscaled(layout,
							new Point(ClientSize.Width - layout.Width, layoutTop));
					else
					{
						ImageAttributes ia = new ImageAttributes();
						ColorMatrix mtx = new ColorMatrix();
						mtx.Matrix33 = (float)0.5;
						ia.SetColorMatrix(mtx, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
						pevent.Graphics.DrawImage(layout,
							new Rectangle(new Point(ClientSize.Width - layout.Width, layoutTop),
								layout.Size), 0, 0, layout.Width,
								layout.Height, GraphicsUnit.Pixel, ia);
					}
					break;
				default:
					if(Enabled)
						pevent.Graphics.DrawImageUnscaled(layout, new Point(0, layoutTop));
					else
					{
						ImageAttributes ia = new ImageAttributes();
						ColorMatrix mtx = new ColorMatrix();
						mtx.Matrix33 = (float)0.5;
						ia.SetColorMatrix(mtx, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
						pevent.Graphics.DrawImage(layout,
							new Rectangle(new Point(0, layoutTop),
								layout.Size), 0, 0, layout.Width,
								layout.Height, GraphicsUnit.Pixel, ia);
					}
					break;
			}
		}

		/// <summary>
		/// Draws the text of the MenuItem together with its shortcut key display string and check icon.
		/// </summary>
		/// <param name="text">The text to draw.</param>
		/// <param name="pevent">A PaintEventArgs that contains the event data.</param>
		/// <param name="location">The rectangle in which the text is drawn.</param>
		/// <param name="textColor">The color of the text.</param>
		/// <param name="font">The font of the text.</param>
		protected override void DrawText(string text, PaintEventArgs pevent, Rectangle location, Color textColor, System.Drawing.Font font)
		{
			if(this.Menu != null)
			{
				int containsMenuCount = ControlHandles.Length;
				if(this.DesignMode){containsMenuCount = Controls.Count;}

				//leave room for the arrow indicating a sub-menu
				if(containsMenuCount > 0)
				{
					switch(this.Menu.ItemsLayoutStyle)
					{
						case Menu.LayoutStyles.Top:
							location.Width -= this.Menu.Arrows.Down.Width;
							break;
						case Menu.LayoutStyles.Bottom:
							location.Width -= this.Menu.Arrows.Up.Width;
							break;
						case Menu.LayoutStyles.Left:
							location.Width -= this.Menu.Arrows.Right.Width;
							break;
						default:
							location.X += this.Menu.Arrows.Left.Width;
							location.Width -= this.Menu.Arrows.Left.Width;
							break;
					}
				}

				//render the shortcut key display string on the opposite side of the text
				if(!String.IsNullOrEmpty(ShortcutKeyDisplayString))
				{
					StringFormat sf = new StringFormat(TextFormat);
					switch(TextFormat.Alignment)
					{
						case StringAlignment.Far:
							sf.Alignment = StringAlignment.Near;
							break;
						case StringAlignment.Near:
							sf.Alignment = StringAlignment.Far;
							break;
						case StringAlignment.Center:
							sf.Alignment = StringAlignment.Center;
							break;
					}
					base.DrawText(ShortcutKeyDisplayString, pevent, location, ForeColor, Font, sf);
				}

				//render the check icon inside the check margin
				if(ParentMenuItem != null && ParentMenuItem.ShowCheckMargin)
				{
					Bitmap indicator;
					if(Checked)
						indicator = this.Menu.CheckBoxes.Checked;
					else
						indicator = this.Menu.CheckBoxes.Unchecked;

					location.Width -= indicator.Width;
					location.X += indicator.Width;
					pevent.Graphics.DrawImageUnscaled(indicator,
						new Point(0, (this.ClientRectangle.Height - indicator.Height)/2));
				}
			}
			base.DrawText(text, pevent, location, textColor, font);
		}

		/// <summary>
		/// Draws the image of the MenuItem, shifted past the check margin.
		/// </summary>
		/// <param name="pevent">A PaintEventArgs that contains the event data.</param>
		/// <param name="imageOffset">The offset of the image.</param>
		protected override void DrawImage(PaintEventArgs pevent, Point imageOffset)
		{
			Point newOffset = Point.Empty;
			if(ParentMenuItem != null && ParentMenuItem.ShowCheckMargin)
			{
				Bitmap indicator;
				if(Checked)
					indicator = this.Menu.CheckBoxes.Checked;
				else
					indicator = this.Menu.CheckBoxes.Unchecked;
				newOffset.X += indicator.Width;
			}
			base.DrawImage(pevent, newOffset);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Opens the menu
		/// </summary>
		public void OpenMenu()
		{
			//prepare variables
			int top = 0;
			int xStart = 0;

			Rectangle panelClientRect = itemsPanel.GetClientRectangle();
			Rectangle itemClientRect = GetClientRectangle();
			int panelBorderTop = panelClientRect.Top;
			int panelBorderLeft = panelClientRect.Left;
			int panelBorderBottom = itemsPanel.Height - panelClientRect.Bottom;
			int panelBorderRight = itemsPanel.Width - panelClientRect.Right;
			int itemBorderTop = itemClientRect.Top;
			int itemBorderLeft = itemClientRect.Left;
			int itemBorderBottom = this.Height - itemClientRect.Bottom;

			//the bounds of this MenuItem relative to the top level control
			Point itemScreenLoc = PointToScreen(Point.Empty);
			Point topLevelScreenLoc = this.TopLevelControl.PointToScreen(Point.Empty);
			Rectangle itemsPanelRect = new Rectangle(new Point(itemScreenLoc.X - topLevelScreenLoc.X,
				itemScreenLoc.Y - topLevelScreenLoc.Y), Size);

			if(this.Parent is Menu)
				this.Menu.CloseMenuItems();
			else
				CloseSiblings(this);

			//calculate the panel position
			switch(this.Menu.ItemsLayoutStyle)
			{
				case Menu.LayoutStyles.Top:
					if(ParentMenuItem != null)
					{
						top = this.Parent.Top + this.Top + SpacingVertical;
						xStart = this.Parent.Right + SpacingLeft + ParentMenuItem.SpacingRight;
					}
					else
					{
						top = itemsPanelRect.Bottom + this.Menu.GroupSpacing;
						xStart = itemsPanelRect.Left + SpacingLeft - panelBorderLeft - itemBorderLeft;
					}
					break;
				case Menu.LayoutStyles.Left:
					if(ParentMenuItem != null)
					{
						top = this.Parent.Top + this.Top + SpacingVertical;
						xStart = this.Parent.Right + SpacingLeft + ParentMenuItem.SpacingRight;
					}
					else
					{
						top = itemsPanelRect.Top - panelBorderTop + SpacingVertical - itemBorderTop;
						xStart = itemsPanelRect.Right + this.Menu.GroupSpacing + SpacingLeft;
					}
					break;
				case Menu.LayoutStyles.Right:
					if(ParentMenuItem != null)
					{
						top = this.Parent.Top + this.Top + SpacingVertical;
						xStart = this.Parent.Left - panelBorderLeft - panelBorderRight - ItemsWidth - ParentMenuItem.SpacingLeft - SpacingRight;
					}
					else
					{
						top = itemsPanelRect.Top - panelBorderTop + SpacingVertical - itemBorderTop;
						xStart = itemsPanelRect.Left - itemBorderLeft - panelBorderLeft - panelBorderRight - ItemsWidth - SpacingLeft - this.Menu.GroupSpacing;
					}
					break;
				case Menu.LayoutStyles.Bottom:
					if(ParentMenuItem != null)
					{
						top = this.Parent.Top + this.Top + SpacingVertical;
						xStart = this.Parent.Right + SpacingLeft + ParentMenuItem.SpacingRight;
					}
					else
					{
						top = itemsPanelRect.Top - this.Menu.GroupSpacing - panelBorderTop - panelBorderBottom - itemBorderTop - itemBorderBottom;
						xStart = itemsPanelRect.Left + SpacingLeft - itemBorderLeft;
					}
					break;
			}

			//append the panel to the top level control
			if(ControlHandles.Length > 0)
			{
				itemsPanel.Parent = this.TopLevelControl;
				itemsPanel.Location = new Point(xStart, top);
				itemsPanel.BringToFront();
				top = 0;
			}

			//line the items in a row, considering each item's dimensions
			arrangingItems = true;
			foreach(IntPtr itemHandle in ControlHandles)
			{
				MenuItem item = (MenuItem)MenuItem.FromHandle(itemHandle);
				item.Location = new Point(0, top);
				item.Height = this.Height;
				top += item.Height + SpacingBetween;
				item.Width = ItemsWidth;
				item.Parent = itemsPanel;
				item.BringToFront();
				//lastly, make the items visible
				item.Visible = true;
			}
			arrangingItems = false;

			itemsPanel.SetClientSize(new Size(ItemsWidth, Math.Abs(top - itemBorderTop)));

			//a first level panel of a bottom menu opens upwards
			if(ParentMenuItem == null && this.Menu.ItemsLayoutStyle == Menu.LayoutStyles.Bottom)
			{
				itemsPanel.Top -= top;
			}

			itemsPanel.Visible = true;
			menuOpen = true;
		}


		/// <summary>
		/// Closes the panel of this MenuItem and of its child items
		/// </summary>
		public void CloseMenu()
		{
			//hides the panel of this MenuItem
			itemsPanel.Visible = false;
			itemsPanel.Parent = null;

			//closes all the children in the ControlHandles, recursively
			foreach(IntPtr itemHandle in ControlHandles)
			{
				MenuItem item = (MenuItem)MenuItem.FromHandle(itemHandle);
				item.CloseMenu();
				item.Parent = this;
			}
			menuOpen = false;
		}

		/// <summary>
		/// Closes all siblings to this MenuItem
		/// </summary>
		public void CloseSiblings()
		{
			//iterates through all the available items on the parent MenuItem
			if(ParentMenuItem != null)
			{
				foreach(IntPtr miHandle in ParentMenuItem.ControlHandles)
				{
					((MenuItem)MenuItem.FromHandle(miHandle)).CloseMenu();
				}
			}
			else
			{
				this.Menu.CloseMenuItems(this);
			}
		}

		/// <summary>
		/// Closes all siblings to this MenuItem except the specified one
		/// </summary>
		/// <param name="openMenuItem">The MenuItem that stays open.</param>
		public void CloseSiblings(MenuItem openMenuItem)
		{
			if(ParentMenuItem != null)
			{
				foreach(IntPtr miHandle in ParentMenuItem.ControlHandles)
				{
					if(miHandle != openMenuItem.Handle)
						((MenuItem)MenuItem.FromHandle(miHandle)).CloseMenu();
				}
			}
			else
			{
				this.Menu.CloseMenuItems(this);
			}
		}

		/// <summary>
		/// Starts the close timer of the parent Menu
		/// </summary>
		private void OnItemMouseLeave(object sender, EventArgs e)
		{
			if(this.Menu != null)
				this.Menu.CloseTimer.Start();
		}

		/// <summary>
		/// Prevents this MenuItem from closing by stopping the close timer
		/// </summary>
		private void OnItemMouseEnter(object sender, EventArgs e)
		{
			if(this.Menu != null)
				this.Menu.CloseTimer.Stop();
		}

		/// <summary>
		/// Handles the Click event of a child item
		/// </summary>
		private void OnItemClick(object sender, EventArgs e)
		{
		}

		#endregion

		#region OnKeyUp
		/// <summary>
		/// Raises the KeyUp event and moves between the MenuItems by the arrow keys
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if(ParentMenuItem != null)
			{
				int indx = Array.IndexOf(ParentMenuItem.ControlHandles, this.Handle);
				Menu.LayoutStyles style = this.Menu.ItemsLayoutStyle;

				//the sub-items of a bottom menu are listed upwards
				Keys previousKey = style == Menu.LayoutStyles.Bottom ? Keys.Down : Keys.Up;
				Keys nextKey = style == Menu.LayoutStyles.Bottom ? Keys.Up : Keys.Down;

				if(e.KeyCode == previousKey)
				{
					if(indx - 1 >= 0)
					{
						MenuItem preMi = (MenuItem)MenuItem.FromHandle(this.ParentMenuItem.ControlHandles[indx - 1]);
						preMi.Focus();
					}
					else if(ParentMenuItem.Parent is Menu)
					{
						this.ParentMenuItem.CloseMenu();
						this.ParentMenuItem.Focus();
					}
				}

				if(e.KeyCode == nextKey && indx + 1 < this.ParentMenuItem.ControlHandles.Length)
				{
					MenuItem mi = (MenuItem)MenuItem.FromHandle(this.ParentMenuItem.ControlHandles[indx + 1]);
					mi.Focus();
				}

				switch(e.KeyCode)
				{
					case Keys.Left:
						if(style == Menu.LayoutStyles.Right)
							OpenMenu();
						else
						{
							this.ParentMenuItem.CloseMenu();
							this.ParentMenuItem.Focus();
						}
						break;
					case Keys.Right:
						if(style == Menu.LayoutStyles.Right)
						{
							this.ParentMenuItem.CloseMenu();
							this.ParentMenuItem.Focus();
						}
						else
							OpenMenu();
						break;
				}
			}
			else if(this.Parent is Menu)
			{
				Menu.LayoutStyles style = this.Menu.ItemsLayoutStyle;
				if(style == Menu.LayoutStyles.Top || style == Menu.LayoutStyles.Bottom)
				{
					switch(e.KeyCode)
					{
						case Keys.Up:
							if(style == Menu.LayoutStyles.Bottom) OpenMenu();
							break;
						case Keys.Down:
							if(style == Menu.LayoutStyles.Top) OpenMenu();
							break;
						case Keys.Left:
							this.Menu.SelectNextControl(this, false, true, false, false);
							break;
						case Keys.Right:
							this.Menu.SelectNextControl(this, true, true, false, false);
							break;
					}
				}
				else
				{
					switch(e.KeyCode)
					{
						case Keys.Up:
							this.Menu.SelectNextControl(this, false, true, false, false);
							break;
						case Keys.Down:
							this.Menu.SelectNextControl(this, true, true, false, false);
							break;
						case Keys.Left:
							if(style == Menu.LayoutStyles.Right) OpenMenu();
							break;
						case Keys.Right:
							if(style == Menu.LayoutStyles.Left) OpenMenu();
							break;
					}
				}
			}

			base.OnKeyUp (e);
		}
		#endregion

		#region ButtonReleased

		/// <summary>
		/// Assigns ControlState to Pushed and releases the other items of the Menu
		/// </summary>
		protected override void ButtonReleased()
		{
			if(EnablePushState)
			{
				ControlState = ControlStates.Pushed;
				this.Pushed = true;
				foreach(MenuItem mi in this.Menu.Items)
				{
					if((object)mi != (object)this)
					{
						mi.ControlState = ControlStates.Normal;
						mi.Pushed = false;
						mi.Invalidate();
					}
				}
			}
			else
			{
				base.ButtonReleased();
			}
		}
		#endregion
	}
}
