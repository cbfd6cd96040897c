/*
 * A skinnable menu bar panel that lays out its child menu items in a row for top and bottom
 * layouts or in a column for left and right layouts, spacing them by FirstLevelBetweenSpacing.
 * Most layout settings use the explicit property value when one is set and otherwise fall back to
 * a value read from the skin XML in ReadTypeData, which also crops arrow and checkbox bitmaps from
 * the skin bitmap. Layout order comes from a handle array kept by OnControlAdded and
 * OnControlRemoved, which RefreshLayout walks to position each item. A shared timer closes every
 * open item when it fires.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using Dranefen.GUI.Design;
using Dranefen.GUI.Editors;
using Dranefen.General;

#pragma warning disable 1591, 618

namespace Dranefen.GUI
{
/// <summary>
/// Implements ISupportInitialize so layout is suppressed between BeginInit and EndInit while many
/// items are added, then run once.
/// </summary>
[Designer(typeof(MenuDesigner))]
[ToolboxItem(true)]
public sealed class Menu : Panel, ISupportInitialize
{
	/// <summary>
	/// Inherit means the style comes from the skin XML; a Dock to any side overrides every value
	/// here.
	/// </summary>
	public enum LayoutStyles
	{
		Inherit,
		Top,
		Bottom,
		Left,
		Right
	}

	/// <summary>
	/// Bitmaps cropped from the skin bitmap by ReadArrows; any field stays null when the skin has
	/// no matching entry, which Dispose tolerates.
	/// </summary>
	public sealed class ArrowsStructure : IDisposable
	{
		public Bitmap Up;
		public Bitmap Down;
		public Bitmap Left;
		public Bitmap Right;
		
		public void Dispose()
		{
			if (Up != null)
				Up.Dispose();
			if (Down != null)
				Down.Dispose();
			if (Left != null)
				Left.Dispose();
			if (Right != null)
				Right.Dispose();
		}
	}
	
	/// <summary>
	/// Checkbox bitmaps cropped by ReadCheckBoxes; either may be null, and Dispose skips null
	/// fields.
	/// </summary>
	public sealed class CheckBoxStructure : IDisposable
	{
		public Bitmap Checked;
		public Bitmap Unchecked;
		
		public void Dispose()
		{
			if (Checked != null)
				Checked.Dispose();
			if (Unchecked != null)
				Unchecked.Dispose();
		}
	}

	/// <summary>
	/// Child window handles in layout order; RefreshLayout maps each back to its control with
	/// Control.FromHandle, so this order, not Controls order, decides positions.
	/// </summary>
	private IntPtr[] _itemHandles;
	/// <summary>
	/// Zero means unset, so CloseInterval falls back to _xmlCloseInterval.
	/// </summary>
	private int _closeInterval;
	private int _xmlCloseInterval;
	private string _itemSkinPath;
	private string _firstLevelSkinPath;
	private string _panelSkinPath;
	private int _spacingVertical;
	private int _spacingBetween;
	private int _spacingLeft;
	private int _spacingRight;
	private int _xmlGroupSpacing;
	private ExpandedBoolean _xmlOpenOnHover;
	private LayoutStyles _itemsLayoutStyle;
	/// <summary>
	/// Negative means unset, so GroupSpacing falls back to _xmlGroupSpacing.
	/// </summary>
	private int _groupSpacing;
	private int _firstLevelBetweenSpacing;
	private int _xmlFirstLevelBetweenSpacing;
	private int _defaultWidth;
	private bool _initializing;
	private LayoutStyles _xmlLayoutStyle;
	private string _defaultSkinPath;
	private ExpandedBoolean _openOnHover;
	private ImagesStructure _verticalImages;
	private bool _allowFirstLevelPushState;
	public Timer CloseTimer;
	internal ArrowsStructure Arrows;
	internal CheckBoxStructure CheckBoxes;
	private ImagesStructure _horizontalImages;

	public Menu()
	{
		_itemHandles = new IntPtr[0];
		// -1 marks both spacings as unset so their getters use the skin values; 0 stays a valid
		// explicit spacing.
		_groupSpacing = -1;
		_firstLevelBetweenSpacing = -1;
		_defaultSkinPath = "Skin_Data_Menu";
		Arrows = new ArrowsStructure();
		CheckBoxes = new CheckBoxStructure();
		_verticalImages = new ImagesStructure();
		_horizontalImages = new ImagesStructure();
		CloseTimer = new Timer();
		// The timer runs at 500 ms until CloseInterval is set, even though the getter reports the
		// skin value before that.
		CloseTimer.Interval = 500;
		CloseTimer.Tick += OnCloseMenuItemsTimerTick;
	}
	
	protected override string DefaultSkinPath
	{
		get
		{
			// With inherited skinning, a parent SkinnedForm's menu skin path wins when non-empty;
			// otherwise, or with no such form, the fixed default is used.
			if (SkinType == SkinType.Inherit)
			{
				SkinnedForm form = FindForm() as SkinnedForm;
				if (form != null && !string.IsNullOrEmpty(form.SkinDesign.Menu.Path))
					return form.SkinDesign.Menu.Path;
			}
			return _defaultSkinPath;
		}
	}
	
	[DefaultValue(false)]
	public bool AllowFirstLevelPushState
	{
		get
		{
			return _allowFirstLevelPushState;
		}
		
		set
		{
			_allowFirstLevelPushState = value;
			Invalidate();
		}
	}
		
	[DefaultValue(typeof(ExpandedBoolean), "True")]
	public ExpandedBoolean OpenOnHover
	{
		get
		{
			// Default means no explicit choice, so the skin value read in ReadTypeData is
			// returned.
			if (_openOnHover == ExpandedBoolean.Default)
				return _xmlOpenOnHover;
			return _openOnHover;
		}
		
		set
		{
			_openOnHover = value;
		}
	}

	[Editor(typeof(MenuItemCollectionEditor), typeof(UITypeEditor))]
	public ControlCollection Items
	{
		get
		{
			return Controls;
		}
	}
	
	[DefaultValue(typeof(LayoutStyles), "Top")]
	public LayoutStyles ItemsLayoutStyle
	{
		get
		{
			// Docking to a side decides the style, e.g. Dock = Left gives Left even when the
			// stored style is Top; Fill and None fall through to the stored value, then to the
			// skin value when it is Inherit.
			switch (Dock)
			{
				case DockStyle.Top:
					return LayoutStyles.Top;
				case DockStyle.Bottom:
					return LayoutStyles.Bottom;
				case DockStyle.Left:
					return LayoutStyles.Left;
				case DockStyle.Right:
					return LayoutStyles.Right;
			}
			if (_itemsLayoutStyle == LayoutStyles.Inherit)
				return _xmlLayoutStyle;
			return _itemsLayoutStyle;
		}
		
		set
		{
			// Unchanged values skip the image swap and relayout; while docked to a side the stored
			// value changes but the effective style does not.
			if (_itemsLayoutStyle == value)
				return;
			_itemsLayoutStyle = value;
			ItemsLayoutStyleChanged();
			RefreshLayout();
		}
	}
	
	[DefaultValue(500)]
	public int CloseInterval
	{
		get
		{
			if (_closeInterval != 0)
				return _closeInterval;
			return _xmlCloseInterval;
		}
		
		set
		{
			_closeInterval = value;
			// Reads back through the getter, so assigning 0 sets the timer to the skin interval.
			CloseTimer.Interval = CloseInterval;
		}
	}

	[Browsable(false)]
	public string MenuItemDefaultSkinPath
	{
		get
		{
			return _itemSkinPath;
		}
	}
	
	[Browsable(false)]
	public string FirstLevelDefaultSkinPath
	{
		get
		{
			return _firstLevelSkinPath;
		}
	}
	
	[Browsable(false)]
	public string PanelDefaultSkinPath
	{
		get
		{
			return _panelSkinPath;
		}
	}
	
	[Browsable(false)]
	public int DefaultSpacingVertical
	{
		get
		{
			return _spacingVertical;
		}
	}
	
	[Browsable(false)]
	public int DefaultSpacingBetween
	{
		get
		{
			return _spacingBetween;
		}
	}
	
	[Browsable(false)]
	public int DefaultSpacingLeft
	{
		get
		{
			return _spacingLeft;
		}
	}
	
	[Browsable(false)]
	public int DefaultSpacingRight
	{
		get
		{
			return _spacingRight;
		}
	}
	
	[DefaultValue(2)]
	public int GroupSpacing
	{
		get
		{
			// A negative value, including the initial -1, selects the skin value.
			if (_groupSpacing >= 0)
				return _groupSpacing;
			return _xmlGroupSpacing;
		}
		
		set
		{
			_groupSpacing = value;
		}
	}
	
	[DefaultValue(5)]
	public int FirstLevelBetweenSpacing
	{
		get
		{
			// A negative value, including the initial -1, selects the skin value.
			if (_firstLevelBetweenSpacing >= 0)
				return _firstLevelBetweenSpacing;
			return _xmlFirstLevelBetweenSpacing;
		}
		
		set
		{
			_firstLevelBetweenSpacing = value;
			RefreshLayout();
		}
	}
	
	[Browsable(false)]
	public int DefaultItemWidth
	{
		get
		{
			return _defaultWidth;
		}
	}

	public override DockStyle Dock
	{
		get
		{
			return base.Dock;
		}
		
		set
		{
			// Docking can change the effective layout style, so the normal image set is swapped
			// and the whole control tree repainted.
			base.Dock = value;
			ItemsLayoutStyleChanged();
			Invalidate(true);
		}
	}
	
	private void ItemsLayoutStyleChanged()
	{
		// Vertical layouts use the vertical image set and all others, Inherit included, the
		// horizontal set.
		switch (ItemsLayoutStyle)
		{
			case LayoutStyles.Left:
			case LayoutStyles.Right:
				CurrentStructure.Normal = _verticalImages;
				break;
			default:
				CurrentStructure.Normal = _horizontalImages;
				break;
		}
	}

	private void OnCloseMenuItemsTimerTick(object sender, EventArgs e)
	{
		// Stopping after the first tick makes the timer a one-shot close.
		CloseMenuItems();
		CloseTimer.Stop();
	}
	
	private void OnMenuItemsLayoutStyleChanged(object sender, EventArgs e)
	{
		RefreshLayout();
	}

	protected override void OnControlAdded(ControlEventArgs e)
	{
		// Reading Handle forces the child's window to exist so it can be stored; the handler then
		// replaces the old handle with the new one whenever the child recreates its window, so the
		// child keeps its slot and layout position.
		e.Control.Resize += OnControlResize;
		Control added = e.Control;
		IntPtr lastHandle = added.Handle;
		added.HandleCreated += delegate(object s, EventArgs a)
		{
			int index = Array.IndexOf(_itemHandles, lastHandle);
			if (index >= 0)
				_itemHandles[index] = added.Handle;
			lastHandle = added.Handle;
		};
		// New items are appended, so they are laid out last.
		Array.Resize(ref _itemHandles, _itemHandles.Length + 1);
		_itemHandles[_itemHandles.Length - 1] = e.Control.Handle;
		RefreshLayout();
		base.OnControlAdded(e);
	}
	
	protected override void OnResize(EventArgs e)
	{
		RefreshLayout();
		base.OnResize(e);
	}
	
	private void OnControlResize(object sender, EventArgs e)
	{
		RefreshLayout();
	}
	
	internal void RefreshLayout()
	{
		// Vertical layouts stretch each item to the client width and stack downward, e.g. heights
		// 20 and 30 with spacing 5 put items at y=0 and y=25; horizontal ones stretch to client
		// height and advance to the right. An effective style of Inherit lays out nothing.
		int top = 0;
		int left = 0;
		Control control;
	
		// Skipped during BeginInit/EndInit; EndInit runs it once afterwards.
		if (Controls == null || _initializing)
			return;
		switch (ItemsLayoutStyle)
		{
			case LayoutStyles.Left:
			case LayoutStyles.Right:
				for (int i = 0; i < _itemHandles.Length; i++)
				{
					control = Control.FromHandle(_itemHandles[i]);
					// Handles that no longer map to a live control are skipped without leaving a
					// gap.
					if (control == null)
						continue;
					control.Width = ClientRectangle.Width;
					control.Location = new Point(0, top);
					top += control.Height + FirstLevelBetweenSpacing;
				}
				break;
			case LayoutStyles.Top:
			case LayoutStyles.Bottom:
				for (int i = 0; i < _itemHandles.Length; i++)
				{
					control = Control.FromHandle(_itemHandles[i]);
					if (control == null)
						continue;
					control.Height = ClientRectangle.Height;
					control.Location = new Point(left, 0);
					left += control.Width + FirstLevelBetweenSpacing;
				}
				break;
		}
	}
	
	protected override void OnControlRemoved(ControlEventArgs e)
	{
		// Removes the child's handle by shifting later entries left, keeping the remaining order,
		// then shrinks the array by one.
		base.OnControlRemoved(e);
		int index = Array.IndexOf(_itemHandles, e.Control.Handle);
		for (int i = index; i < _itemHandles.Length - 1; i++)
			_itemHandles[i] = _itemHandles[i + 1];
		Array.Resize(ref _itemHandles, _itemHandles.Length - 1);
		RefreshLayout();
	}
	
	/// <summary>
	/// Two passes over Controls: find the largest width (or height for vertical layouts), then
	/// apply it to all, e.g. widths 40, 60 and 50 all become 60. Inherit leaves sizes unchanged.
	/// </summary>
	public void MakeSameSize()
	{
		int size = 0;
		Control control;
		IEnumerator enumerator;
	
		switch (ItemsLayoutStyle)
		{
			case LayoutStyles.Top:
			case LayoutStyles.Bottom:
				enumerator = Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						control = (Control)enumerator.Current;
						if (control.Width > size)
							size = control.Width;
					}
				}
				finally
				{
					var obj = enumerator as IDisposable;
					if (obj != null)
						obj.Dispose();
				}

				enumerator = Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						control = (Control)enumerator.Current;
						control.Width = size;
					}
				}
				finally
				{
					var obj = enumerator as IDisposable;
					if (obj != null)
						obj.Dispose();
				}

				break;
			case LayoutStyles.Left:
			case LayoutStyles.Right:
				enumerator = Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						control = (Control)enumerator.Current;
						if (control.Height > size)
							size = control.Height;
					}
				}
				finally
				{
					var obj = enumerator as IDisposable;
					if (obj != null)
						obj.Dispose();
				}

				enumerator = Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						control = (Control)enumerator.Current;
						control.Height = size;
					}
				}
				finally
				{
					var obj = enumerator as IDisposable;
					if (obj != null)
						obj.Dispose();
				}

				break;
		}
	}
	
	public void FillMenuItems()
	{
		Control control;
		int width;
		IEnumerator enumerator;
	
		// With no items there is nothing to divide, which also avoids dividing by zero.
		if (Controls.Count <= 0)
			return;
		switch (ItemsLayoutStyle)
		{
			case LayoutStyles.Left:
			case LayoutStyles.Right:
				// One spacing is added before dividing so n items and n-1 gaps fill the client
				// length, e.g. height 300, spacing 5, 3 items: 305/3 = 101, each item 96, and 3*96
				// + 2*5 = 298, the truncation leaving 2 pixels.
				width = (ClientRectangle.Height + FirstLevelBetweenSpacing) / Controls.Count;
				enumerator = Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						control = (Control)enumerator.Current;
						control.Height = width - FirstLevelBetweenSpacing;
					}
				}
				finally
				{
					var obj = enumerator as IDisposable;
					if (obj != null)
						obj.Dispose();
				}

				break;
			case LayoutStyles.Top:
			case LayoutStyles.Bottom:
				// Same split as the vertical case; the float division is truncated back to int,
				// giving the same result for positive sizes.
				width = (int)(((float)(ClientRectangle.Width + FirstLevelBetweenSpacing))/Controls.Count);
				enumerator = Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						control = (Control)enumerator.Current;
						control.Width = width - FirstLevelBetweenSpacing;
					}
				}
				finally
				{
					var obj = enumerator as IDisposable;
					if (obj != null)
						obj.Dispose();
				}

				break;
		}
	}
	
	/// <summary>
	/// Every child must be a MenuItem, since each is cast before CloseMenu is called.
	/// </summary>
	public void CloseMenuItems()
	{
		MenuItem menuItem;
		
		IEnumerator enumerator = Controls.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				menuItem = (MenuItem)enumerator.Current;
				menuItem.CloseMenu();
			}
		}
		finally
		{
			var obj = enumerator as IDisposable;
			if (obj != null)
				obj.Dispose();
		}
	}
	
	/// <summary>
	/// Closes every item except the one being opened; passing null closes all of them.
	/// </summary>
	public void CloseMenuItems(MenuItem openMenuItem)
	{
		MenuItem menuItem;
		
		IEnumerator enumerator = Controls.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				menuItem = (MenuItem)enumerator.Current;
				if (menuItem == openMenuItem)
					continue;
				menuItem.CloseMenu();
			}
		}
		finally
		{
			var obj = enumerator as IDisposable;
			if (obj != null)
				obj.Dispose();
		}
	}
	
	/// <summary>
	/// Walks only the direct children of the type node, matching element names; unknown elements
	/// are ignored and numeric entries go through int.Parse, which throws on non-numeric text.
	/// </summary>
	protected override void ReadTypeData(XmlNode typeData)
	{
		string name;
		XmlNode node = typeData.FirstChild;
		while (true)
		{
			if (node == null)
				break;
			if ((name = node.Name) != null)
			{
				if (name == c.v("YQByAHIAbwB3AHMA"))
					ReadArrows(node);
				else if (name == c.v("YwBoAGUAYwBrAGIAbwB4AA=="))
					ReadCheckBoxes(node);
				else if (name == c.v("YwBsAG8AcwBlAGkAbgB0AGUAcgB2AGEAbAA="))
					_xmlCloseInterval = int.Parse(node.InnerText);
				else if (name == c.v("bwBwAGUAbgBvAG4AaABvAHYAZQByAA=="))
				{
					// The match is exact and case-sensitive, so any text other than "false"
					// enables hover opening.
					if (node.InnerText == "false")
						_xmlOpenOnHover = ExpandedBoolean.False;
					else
						_xmlOpenOnHover = ExpandedBoolean.True;
				}
				else if (name == c.v("ZgBpAHIAcwB0AGwAZQB2AGUAbABiAGUAdAB3AGUAZQBuAHMAcABhAGMAaQBuAGcA"))
					_xmlFirstLevelBetweenSpacing = int.Parse(node.InnerText);
				else if (name == "itemdefaultwidth")
					_defaultWidth = int.Parse(node.InnerText);
				else if (name == c.v("aQB0AGUAbQBzAGwAYQB5AG8AdQB0AHMAdAB5AGwAZQA="))
				{
					// Text matching none of the compared values falls back to Top.
					string s = node.InnerText;
					if (s == "bottom")
						_xmlLayoutStyle = LayoutStyles.Bottom;
					else if (s == "right")
						_xmlLayoutStyle = LayoutStyles.Right;
					else if (s == c.v("bABlAGYAdAA="))
						_xmlLayoutStyle = LayoutStyles.Left;
					else
						_xmlLayoutStyle = LayoutStyles.Top;
				}
				else if (name == "itemskinpath")
					_itemSkinPath = node.InnerText;
				else if (name == c.v("ZgBpAHIAcwB0AGwAZQB2AGUAbABkAGUAZgBhAHUAbAB0AHMAawBpAG4AcABhAHQAaAA="))
					_firstLevelSkinPath = node.InnerText;
				else if (name == "panelskinpath")
					_panelSkinPath = node.InnerText;
				else if (name == c.v(""))
					ReadSpacing(node);
				else if (name == "images")
				{
					// The vertical set is filled directly, and the horizontal set becomes whatever
					// CurrentStructure.Normal holds after the read.
					ReadImageBitmapData(node, _verticalImages);
					_horizontalImages = CurrentStructure.Normal;
				}
			}
			node = node.NextSibling;
		}
	}
	
	/// <summary>
	/// Each recognised child holds a rectangle that is cropped from CurrentStructure.SkinBitmap, so
	/// the skin bitmap must already be loaded; other child names are ignored.
	/// </summary>
	private void ReadArrows(XmlNode node)
	{
		XmlNode child = node.FirstChild;
		string name;
		
		while (child != null)
		{
			if ((name = child.Name) != null)
			{
				if (name == "up")
					Arrows.Up = CropImage(CurrentStructure.SkinBitmap, Conversions.ParseRectangle(child.InnerText), Point.Empty);
				else if (name == "down")
					Arrows.Down = CropImage(CurrentStructure.SkinBitmap, Conversions.ParseRectangle(child.InnerText), Point.Empty);
				else if (name == c.v("bABlAGYAdAA="))
					Arrows.Left = CropImage(CurrentStructure.SkinBitmap, Conversions.ParseRectangle(child.InnerText), Point.Empty);
				else if (name == "right")
					Arrows.Right = CropImage(CurrentStructure.SkinBitmap, Conversions.ParseRectangle(child.InnerText), Point.Empty);
			}
			child = child.NextSibling;
		}
	}
	
	/// <summary>
	/// Works like ReadArrows for the two checkbox states, cropping from the same skin bitmap.
	/// </summary>
	private void ReadCheckBoxes(XmlNode node)
	{
		XmlNode child = node.FirstChild;
		string name;
		
		while (child != null)
		{
			if ((name = child.Name) != null)
			{
				if (name == c.v("YwBoAGUAYwBrAGUAZAA="))
					CheckBoxes.Checked = CropImage(CurrentStructure.SkinBitmap, Conversions.ParseRectangle(child.InnerText), Point.Empty);
				else if (name == c.v("dQBuAGMAaABlAGMAawBlAGQA"))
					CheckBoxes.Unchecked = CropImage(CurrentStructure.SkinBitmap, Conversions.ParseRectangle(child.InnerText), Point.Empty);
			}
			child = child.NextSibling;
		}
	}
	
	/// <summary>
	/// Fills the default spacing values exposed by the Default* properties, plus the skin fallback
	/// for GroupSpacing.
	/// </summary>
	private void ReadSpacing(XmlNode typeData)
	{
		string name;
		XmlNode node = typeData.FirstChild;
		while (node != null)
		{
			if ((name = node.Name) != null)
			{
				if (name == "spacingvertical")
					_spacingVertical = int.Parse(node.InnerText);
				else if (name == c.v("YgBlAHQAdwBlAGUAbgA="))
					_spacingBetween = int.Parse(node.InnerText);
				else if (name == c.v("bABlAGYAdAA="))
					_spacingLeft = int.Parse(node.InnerText);
				else if (name == "spacingright")
					_spacingRight = int.Parse(node.InnerText);
				else if (name == "menuitemsspacing")
					_xmlGroupSpacing = int.Parse(node.InnerText);
			}
			node = node.NextSibling;
		}
	}
	
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Releases the cropped arrow and checkbox bitmaps only on explicit disposal, before
			// the base panel is torn down.
			Memory.DisposeObject(Arrows);
			Memory.DisposeObject(CheckBoxes);
		}
		base.Dispose(disposing);
	}
#region InitializationSupport
	
	public void BeginInit()
	{
		_initializing = true;
	}
	
	public void EndInit()
	{
		_initializing = false;
		RefreshLayout();
	}
#endregion InitializationSupport
	
	/// <summary>
	/// The base skin is always refreshed, but child items are re-skinned here only in design mode.
	/// </summary>
	public override void UpdateSkin()
	{
		IEnumerator enumerator;
		base.UpdateSkin();
		if (!DesignMode)
			return;
		enumerator = Controls.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				((MenuItem)enumerator.Current).UpdateSkin();
			}
		}
		finally
		{
			var obj = enumerator as IDisposable;
			if (obj != null)
				obj.Dispose();
		}
	}
}
}
