#region File Description

// -----------------------------------------------------------------
// AdvancedPictureBox
// 
// AdvancedPictureBox is .NET UserControl that is designed for
// displaying and processing large pictures without lagging.
// It supports zooming, scrolling, and selecting functions,
// context menus on images and miniature, and many other things.
// -----------------------------------------------------------------

#endregion

#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;

// Program namespaces
using System.Runtime.CompilerServices;

#endregion

namespace Dranefen.GUI
{
	public partial class AdvancedPictureBox : UserControl
	{
		/// <summary>
		/// Gets or sets the size of image tracker.
		/// </summary>
		[DefaultValue(150)]
		public int ImageTrackerSize
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return imageTrackerSize; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set
				{
					// The tracker image is rebuilt at the new size before the zoom box is set and
					// a repaint is requested, so the next paint uses both.
					imageTrackerSize = value;
					GenerateImageTracker();
					SetZoomBox();
					this.Invalidate();
				}
		}

		/// <summary>
		/// Gets or sets the context menu displayed when user clicks
		/// the mouse button on the image
		/// </summary>
		[DefaultValue(null)]
        public ContextMenuStrip ImageContextMenu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return imageContextMenu; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { imageContextMenu = value; }
		}

		/// <summary>
		/// Gets or sets the context menu displayed when user clicks
		/// the mouse button on the zoom tracker.
		/// </summary>
		[DefaultValue(null)]
        public ContextMenuStrip ImageTrackerContextMenu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectionContextMenu; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { selectionContextMenu = value; }
		}


        #region Default Visual.NET properties

		/// <summary>
		/// This code will hide the contextType property from the property
		/// browser window.  All other properties not marked as
		/// [Browsable(false)] will show up as usual.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override ContextMenuStrip ContextMenuStrip
        {
            // The getter always returns null and the setter always stores null, whatever it is
            // given. The control's menus come only from ImageContextMenu and
            // ImageTrackerContextMenu.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.ContextMenuStrip = null; }
		}

		/// <summary>
		/// This code will hide the contextMenu property from the property
		/// browser window.  All other properties not marked as
		/// [Browsable(false)] will show up as usual.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override ContextMenu ContextMenu
        {
            // As with ContextMenuStrip, the legacy ContextMenu always reads as null and any
            // assigned value is dropped.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.ContextMenu = null; }
		}

		#endregion

		/// <summary>
		/// Gets or sets whether user can select part of the image
		/// </summary>
		[DefaultValue(true)]
		public bool AllowSelection
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return allowSelection; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
            set { allowSelection = value; }
		}

		/// <summary>
		/// Gets or sets the selection shape
		/// </summary>
		[Browsable(false)]
		public Region Selection
        {
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectionRegion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// Update current selection
				if (value != selectionRegion)
				{
					// Update selection
					selectionRegion = value;

                    // The check above compares references, so assigning the same Region object
                    // again does nothing, even if it was changed in place. A Graphics is needed
                    // here only because Region.IsEmpty and IsInfinite take one to measure against;
                    // it is released once the test is done.
                    Graphics graphics = CreateGraphics();

					// Check if selection is empty
					if (selectionRegion == null || selectionRegion.IsEmpty(graphics) || selectionRegion.IsInfinite(graphics))
					{
						// it seems that there no other way to restore
						// selection to it's default value.
                        if (selectionRegion != null) selectionRegion.MakeEmpty();

						// Null, empty and infinite regions all count as no selection. An infinite
						// region is emptied in place, so the object the caller passed in is
						// changed.
						selectionIsEmpty = true;
					}
					else
						selectionIsEmpty = false;

                    graphics.Dispose();
                    graphics = null;

					// The bounding rectangles are rebuilt before SelectionChanged is raised, so
					// handlers that read SelectionBounds or SelectionRectangles see the new
					// selection.
					UpdateSelectionRectangles();

					OnSelectionChanged(this, EventArgs.Empty);
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether user can make complex selections.
		/// </summary>
		/// <remarks>
		/// Complex selection is made while user is pressing CTRL key.
		/// </remarks>
		[DefaultValue(true)]
		public bool AllowComplexSelection
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return allowComplexSelection; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
            set { allowComplexSelection = value; }
		}

		/// <summary>
		/// Gets or sets the pen which is used to highlight the selection
		/// </summary>
		[Browsable(false)]
		public Pen SelectionPen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectionPen; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// Update selection pen
				selectionPen = value;

				// Update selection
				ResetInvRegionCache();
			}
		}

		/// <summary>
		/// Gets or sets the brush which is used to fill the selection
		/// </summary>
		[Browsable(false)]
		public HatchBrush SelectionBrush
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectionHatchBrush; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// Update selection brush
				selectionHatchBrush = value;

				// Update selection
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets whether selection outline is animated
		/// </summary>
		[DefaultValue(true)]
		public bool AnimateSelection
		{
            // There is no backing field here; the timer's Enabled flag is the only store for this
            // setting.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectionTimer.Enabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { selectionTimer.Enabled = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the selection is empty
		/// </summary>
		[Browsable(false)]
		public bool IsSelectionEmpty
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectionIsEmpty; }
		}

		/// <summary>
		/// Gets or sets the maximum zoom
		/// </summary>
		[DefaultValue(40f)]
		public float MaximumZoom
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return maximumZoom; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// Assigning Zoom to itself runs its setter again with the new maximum already
				// stored. The MinimalZoom setter does not do this.
				maximumZoom = value;

				// Update zoom
				Zoom = Zoom;
			}
		}

		/// <summary>
		/// Gets or sets the minimal zoom
		/// </summary>
		[DefaultValue(0.1f)]
		public float MinimalZoom
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return minimumZoom; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
            set { minimumZoom = value; }
		}

		/// <summary>
		/// Gets or sets the cursor that is displayed when
		/// mouse pointer is over the control
		/// </summary>
		[DefaultValue(typeof(CustomCursors), "Default")]
		public override Cursor Cursor
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Cursor; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.Cursor = value; }
		}

		/// <summary>
		/// Gets or sets whether page margins are visible on the image
		/// </summary>
		[DefaultValue(true)]
		public bool ShowPageMargins
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return showPageMargins; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				showPageMargins = value;

				// The shadow images are rebuilt from the new flag before invalidating, so the
				// repaint does not use stale margin images.
				SetPageShadowImages();

				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the page shadow offset
		/// </summary>
		[DefaultValue(20)]
		public int PageShadowOffset
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pageShadowOffset; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				pageShadowOffset = value;

				// The shadow images depend on the offset, so they are regenerated before the
				// repaint.
				SetPageShadowImages();

				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the page border color
		/// </summary>
		[DefaultValue(typeof(Color), "255, 50, 50, 50")]
		public Color PageBorderColor
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pageBorderColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// The equality guard skips rebuilding the pens and repainting when the color is
				// unchanged.
				if (pageBorderColor != value)
				{
					pageBorderColor = value;

					CreatePens();

					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the page border width
		/// </summary>
		[DefaultValue(1.0f)]
		public float PageBorderWidth
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pageBorderWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// As with the color, an unchanged width does not rebuild the pens or reset the
				// cached region.
				if (pageBorderWidth != value)
				{
					pageBorderWidth = value;

					CreatePens();

					ResetInvRegionCache();
				}
			}
		}

		/// <summary>
		/// Gets or sets the page shadow color
		/// </summary>
		[DefaultValue(typeof(Color), "50, 0, 0, 0")]
		public Color PageShadowColor
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pageShadowColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// The shadow color feeds the same CreatePens call as the border, so changing it
				// also rebuilds the border pen.
				if (pageShadowColor != value)
				{
					pageShadowColor = value;

					CreatePens();

					ResetInvRegionCache();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether allow selection transformation
		/// </summary>
		[DefaultValue(false)]
		public bool AllowSelectionTransform
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return allowSelectionTransform; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				// The guard keeps AllowSelectionTransformChanged from firing when the value is
				// assigned unchanged.
				if (allowSelectionTransform != value)
				{
					allowSelectionTransform = value;

					if (value)
					{
						// Grips are created once, the first time transforms are turned on. They
						// are repositioned on every enable so they match the current selection.
						// Turning transforms off leaves them in place.
						if (!selectionBrushesCreated)
							CreateTransformGrips();

						UpdateTransformGrips();
					}

					ResetInvRegionCache();
					OnAllowSelectionTransformChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether drag selection is reflecting
		/// vertically and/or horizontally
		/// </summary>
		[DefaultValue(false)]
		public bool RelativeSelectionTransform
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return relativeSelectionTransform; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (relativeSelectionTransform != value)
				{
					relativeSelectionTransform = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether to draw selection graphics
		/// </summary>
		[DefaultValue(true)]
		public bool DrawSelection
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return drawSelection; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (drawSelection != value)
				{
					drawSelection = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether allow dragging outside image bounds
		/// </summary>
		[DefaultValue(false)]
		public bool AllowDraggingOutside
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return allowDraggingOutside; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (allowDraggingOutside != value)
					allowDraggingOutside = value;
			}
		}

		/// <summary>
		/// Gets or sets the background type
		/// </summary>
		[DefaultValue(typeof(BackgroundTypes), "Reflected")]
		public BackgroundTypes BackgroundType
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return backgroundType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (backgroundType != value)
				{
					backgroundType = value;
					// The background pattern is regenerated before the repaint is requested, so
					// the next paint draws the new type.
					GenerateCheckerImage();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color1
		/// </summary>
		[DefaultValue(typeof(Color), "White")]
		public Color BackgroundColor1
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return backgroundColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (backgroundColor != value)
				{
					backgroundColor = value;
					GenerateCheckerImage();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color2
		/// </summary>
		[DefaultValue(typeof(Color), "LightGray")]
		public Color BackgroundColor2
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
            get { return backgroundCheckerColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (backgroundCheckerColor != value)
				{
					backgroundCheckerColor = value;
					GenerateCheckerImage();
					ResetInvRegionCache();
				}
			}
		}

		/// <summary>
		/// Gets or sets the background angle
		/// </summary>
		[DefaultValue(90.0f)]
		public float BackgroundAngle
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return backgroundAngle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				if (backgroundAngle != value)
				{
					backgroundAngle = value;
					GenerateCheckerImage();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets a value returning last selection
		/// </summary>
		[Browsable(false)]
		public GraphicsPath LastSelection
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectionPath; }
		}

		/// <summary>
		/// Gets a value returning the bounds of selection
		/// </summary>
		[Browsable(false)]
		public Rectangle SelectionBounds
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				// Update selection region
				RectangleF[] rects = this.SelectionRectangles;

				// With no bounding rectangles the result is Rectangle.Empty; otherwise it is the
				// union of all of them.
				if (rects.Length > 0)
				{
					RectangleF union = rects[0];

					for (int i = 1; i < rects.Length; ++i)
						union = RectangleF.Union(union, rects[i]);

					// The casts truncate toward zero rather than rounding. For example, a union at
					// (1.5, 2.7) with size 10.9 x 4.2 becomes (1, 2) with size 10 x 4, which can
					// clip a fraction of a pixel at the far edges.
					return new Rectangle((int)union.X, (int)union.Y,
						(int)union.Width, (int)union.Height);
				}

				else
					return Rectangle.Empty;
			}
		}

		/// <summary>
		/// Gets a value returning the rectangles which bounds
		/// selection
		/// </summary>
		[Browsable(false)]
		public RectangleF[] SelectionRectangles
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectionBoundingBoxes; }
		}

		/// <summary>
		/// Gets an object which holds the image.
		/// </summary>
		/// <remarks>
		/// Please use lock for this object before usage.
		/// </remarks>
		[Browsable(false)]
		public object ImageLockObject
		{
            // Callers are expected to lock on this object before touching the image, as the
            // remarks above say.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return resampleLockObject; }
		}

		/// <summary>
		/// Gets an value indicating the size of image
		/// </summary>
		[Browsable(false)]
		public Size ImageSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return imageSize; }
		}

		/// <summary>
		/// Gets a rectangle indicating the bounds of the image
		/// </summary>
		[Browsable(false)]
		public Rectangle CurrentImageBounds
		{
            // The position is the scroll offset and the size is the image size scaled by zoom,
            // truncated. For example, an 800 x 600 image at zoom 0.5 gives 400 x 300, and at zoom
            // 0.333 gives 266 x 199.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new Rectangle(ScrollOffset.X, ScrollOffset.Y,
				(int)(this.ImageSize.Width * this.Zoom),
				(int)(this.ImageSize.Height * this.Zoom)); }
		}


		#region Image Functions

		/// <summary>
		/// Creates all the necessary pens and brushes
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreatePens()
        {
            // Both the pen and the brush are always rebuilt together, whichever of the three page
            // properties changed. A null or out-of-range value therefore fails here, inside the
            // property setter.
            pageBorderPen = new Pen(pageBorderColor, pageBorderWidth);
            pageShadowBrush = new SolidBrush(pageShadowColor);
        }

		#endregion
	}
}
