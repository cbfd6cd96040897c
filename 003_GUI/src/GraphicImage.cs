/*
 * Holds one thumbnail in an ImagesFlowPanel. It builds a scaled bitmap from a source Bitmap or a
 * file path, can mask it and overlay the panel's painted border images, and paints itself with
 * selection, hover, focus and caption decorations. Most appearance settings fall back to the
 * panel's values while left at zero, Color.Empty or null. UpdateImage rebuilds the thumbnail and
 * invalidates the panel, and the RenderIn0DegOpacity overloads draw it during the panel's paint.
 * One per-instance lock guards the thumbnail across rebuilding, drawing and disposal.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dranefen.Imaging;
using Dranefen.Thumbnails;
using Dranefen.General;


namespace Dranefen.GUI
{
	/// <summary>
	/// Selection state is kept in the panel's Selection list, not in this object. Disposal releases
	/// the thumbnail and caption format but not the source bitmap.
	/// </summary>
	public sealed class GraphicImage : IDisposable
	{

		#region Private fields

		private ImagesFlowPanel parent;
		private string caption;
		private Bitmap image;
		private Point location;
		private int captionHeight;
		private int separatorHeight;
		private Color captionColor;
		private string path;
		private StringFormat captionFormat;
		private bool isHover;
		private bool isDragged;
		/// <summary>
		/// When non-null, this takes priority over path as the thumbnail source.
		/// </summary>
		private Bitmap sourceImage;
		private bool visible;
		/// <summary>
		/// Held while the thumbnail is replaced, drawn or disposed, so a rebuild never swaps the
		/// bitmap in the middle of a draw.
		/// </summary>
		private object syncRoot;

		#endregion

		#region Constructors

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private GraphicImage(ImagesFlowPanel parent)
		{
			// Items start visible. All appearance fields stay unset, so every fallback property
			// reads from the panel until set.
			this.parent = parent;
			this.syncRoot = new object();
			this.visible = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GraphicImage(ImagesFlowPanel parent, Bitmap image) : this(parent)
		{
			// The thumbnail is built at once from the parent's size, fit type and back colour, so
			// the parent must be non-null and configured before construction.
			this.UpdateImage(image);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GraphicImage(ImagesFlowPanel parent, string path) : this(parent)
		{
			this.UpdateImage(path);
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Not read anywhere in this class. It is free for callers' own data.
		/// </summary>
		public Object Tag;

		public string Path
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return path;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Assigning a path rebuilds the thumbnail straight away instead of only storing
				// the string.
				this.UpdateImage(value);
			}
		}

		public int CaptionHeight
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Zero means unset, so an explicit zero height can't be kept. Setting 0 returns to
				// the panel's ImageCaptionHeight.
				if (captionHeight == 0)
					return this.Parent.ImageCaptionHeight;
				return captionHeight;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				captionHeight = value;
			}
		}

		public int SeparatorHeight
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Same fallback rule as CaptionHeight: 0 reverts to the panel's
				// ImageSeparatorHeight.
				if (separatorHeight == 0)
					return this.Parent.ImageSeparatorHeight;
				return separatorHeight;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				separatorHeight = value;
			}
		}

		public Font Font
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return parent.Font;
			}
		}

		public Color CaptionColor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Color.Empty stands for unset, so assigning Color.Empty restores the panel's
				// caption colour.
				if (captionColor == Color.Empty)
					return parent.ImageCaptionColor;
				return captionColor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				captionColor = value;
			}
		}

		public bool Selected
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Derived on each read by searching the panel's selection list; nothing is cached
				// here.
				return this.Parent.Selection.Contains(this);
			}
		}

		public Point Location
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return location;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				location = value;
			} 
		}

		public string Caption
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return caption;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				caption = value;
			}
		}

		public StringFormat CaptionFormat
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				if (captionFormat == null)
					return parent.ImageCaptionFormat;
				return captionFormat;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				captionFormat = value;
			}
		}

		public bool IsHover
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return isHover;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				isHover = value;
			}
		}

		public bool IsDragged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return isDragged;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				isDragged = value;
			}
		}

		public bool Visible
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return visible;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				visible = value;
				// Every change, even to the same value, makes the panel re-lay out all its images.
				this.Parent.RepositionImages();
			}
		}

		public ImagesFlowPanel Parent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return parent;
			}
		}

		public Bitmap Image
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return image;
			}
		}

		public Color BaseColor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return parent.BaseColor;
			}
		}

		public Color BorderColor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.Parent.ImageBorderColor;
			}
		}

		#endregion

		#region Public methods

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UpdateImage()
		{
			var attr = new ThumbnailAttributes();

			#region Setting the attributes

			attr.Size = this.Parent.ImageSize;
			// This brush is created per rebuild and disposed after the thumbnail is made.
			attr.BackgroundBrush = new SolidBrush(this.Parent.BackColor);
			attr.FitType = this.Parent.ImageFitType;

			#endregion

			IGraphicImagesListHolder refImages;
			lock (syncRoot)
			{
				// A stored source bitmap wins over the path. The path is read only when no bitmap
				// was given.
				if (sourceImage != null)
					image = ThumbnailCreator.FromImage(sourceImage, attr);
				else
					image = ThumbnailCreator.FromFile(path, attr);
				// The mask is applied before the border is drawn. The border image is then drawn
				// at its own pixel size from the thumbnail's top-left corner.
				if (this.Parent.UsePaintedBorder)
				{
					refImages = Parent;
					ImagingHelpers.ApplyMask(image, refImages.BorderMaskImage);
					using (Graphics myGraphics = Graphics.FromImage(image))
						myGraphics.DrawImageUnscaled(refImages.BorderImage, new Point());
				}
			}

			Memory.DisposeObject(attr.BackgroundBrush);
			// Makes the panel repaint so the new thumbnail appears.
			this.Parent.Invalidate();
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UpdateImage(string imagePath)
		{
			// Only the path changes. If a source bitmap was stored earlier, it still takes
			// priority in the rebuild.
			path = imagePath;
			this.UpdateImage();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UpdateImage(Bitmap image)
		{
			sourceImage = image;
			this.UpdateImage();
		}

		#endregion

		#region Internal methods

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void RenderIn0DegOpacity(PaintEventArgs e, Point Origin, Size scaledSize)
		{
			// Full opacity with no rotation.
			RenderIn0DegOpacity(e, Origin, scaledSize, 1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void RenderIn0DegOpacity(PaintEventArgs e, Point Origin, Size scaledSize, float opacity)
		{
			RenderIn0DegOpacity(e, Origin, scaledSize, opacity, 0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void RenderIn0DegOpacity(PaintEventArgs e, Point Origin, Size scaledSize, float opacity, float angle)
		{
			// Nothing is drawn when fully transparent. An item whose origin is (0,0) counts as not
			// placed and is skipped.
			if (opacity <= 0)
				return;
			if (Origin == Point.Empty)
				return;

			#region Applying rotation

			if (angle != 0)
			{
				var lastMatrix = e.Graphics.Transform;
				// The pivot is the bottom-right corner of the scaled area. For example, origin
				// (10,20) with size 100x120 pivots at (110,140). The rotation changes the shared
				// Graphics transform.
				lastMatrix.RotateAt(angle, new PointF(Origin.X + scaledSize.Width, Origin.Y + scaledSize.Height));
				e.Graphics.Transform = lastMatrix;
				lastMatrix.Dispose();
			}

			#endregion

			if (scaledSize.Width <= 0 || scaledSize.Height <= 0)
				return;

			IGraphicImagesListHolder refImages = Parent;

			#region Image drawing

			// The image fills the panel's ScaledImageSize. The border is one pixel smaller so a
			// 1-pixel pen stays inside the area: 100x120 gives a border 99x119 wide.
			Rectangle imageRectangle = new Rectangle(Origin, this.Parent.ScaledImageSize);
			Rectangle borderRectangle = new Rectangle(Origin, new Size(scaledSize.Width - 1, scaledSize.Height - 1));
			var attr = new ImageAttributes();
			lock (syncRoot)
			{
				if (opacity < 1)
				{
					var colorMatrix = new ColorMatrix();
					// Matrix33 scales the alpha channel. For example, opacity 0.5 halves every
					// pixel's alpha.
					colorMatrix.Matrix33 = opacity;
					attr.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
					e.Graphics.DrawImage(this.Image, imageRectangle, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attr);
				}
				else
				{
					e.Graphics.DrawImage(this.Image, imageRectangle);
				}
			}

			#endregion

			// The caption sits below the image and separator. For example, origin y 20, image
			// height 100 and separator 4 put the caption top at y 124.
			Rectangle captionRectangle = new Rectangle(Origin.X, Origin.Y + imageRectangle.Height + this.SeparatorHeight, scaledSize.Width, this.CaptionHeight);

			if (!this.IsDragged)
			{
				#region Draw selection borders

				bool drawSelRect = this.Selected;
				// In Multiple mode the pending set toggles, so an item both selected and pending
				// shows unselected. In Range mode the two sets are combined. Otherwise, while
				// lassoing, only the pending set is shown.
				if (this.Parent.SelectionType == SelectionTypes.Multiple)
					drawSelRect = this.Selected ^ refImages.CurrentSelection.Contains(this);
				else if (this.Parent.SelectionType == SelectionTypes.Range)
					drawSelRect = this.Selected | refImages.CurrentSelection.Contains(this);
				else if (this.Parent.IsLassoing)
					drawSelRect = refImages.CurrentSelection.Contains(this);

				if (drawSelRect)
				{
					if (this.Parent.UsePaintedBorder)
						e.Graphics.DrawImage(refImages.SelectedBorderImage, imageRectangle);
					else
						e.Graphics.DrawRectangle(new Pen(Color.FromArgb((int)(opacity * 255), this.BaseColor), 1.0f), borderRectangle);
				}
				else if (!this.IsHover && !this.Parent.UsePaintedBorder)
					e.Graphics.DrawRectangle(new Pen(Color.FromArgb((int)(opacity * 255), this.BorderColor), 1.0f), borderRectangle);

				if (this.IsHover)
				{
					if (this.Parent.UsePaintedBorder)
						e.Graphics.DrawImage(refImages.HoverBorderImage, imageRectangle);
					else
					{
						// The hover fill uses a fixed alpha of 40 whatever the opacity.
						e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(40, this.BaseColor)), borderRectangle);
						e.Graphics.DrawRectangle(new Pen(Color.FromArgb((int)(opacity * 255), this.BaseColor), 1.0f), borderRectangle);
					}
				}

				// The keyboard-focus frame surrounds the caption, not the image.
				if (this == this.Parent.KeyboardFocusedImage)
					e.Graphics.DrawRectangle(this.Parent.KeyboardFocusPen, captionRectangle);

				#endregion
			}

			#region Caption drawing

			// Dragged items draw only the image, without caption or frames.
			if (this.Parent.ShowImageCaption && !this.IsDragged)
				e.Graphics.DrawString(this.Caption, this.Font, new SolidBrush(this.CaptionColor), captionRectangle, this.CaptionFormat);
			// This clears the whole transform, not just the rotation added above.
			e.Graphics.ResetTransform();
			attr.Dispose();

			#endregion
		}

		#endregion

		#region Interface methods

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Select()
		{
			// Adding is skipped when already present, so the change event fires only on a real
			// change.
			if (this.Parent.Selection.Contains(this))
				return;

			this.Parent.Selection.Add(this);
			this.Parent.OnSelectedItemsChanged(this.Parent, EventArgs.Empty);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Deselect()
		{
			// Likewise, removal and the event happen only if the item is currently selected.
			if (!this.Parent.Selection.Contains(this))
				return;

			this.Parent.Selection.Remove(this);
			this.Parent.OnSelectedItemsChanged(this.Parent, EventArgs.Empty);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// The parent is cleared first. Properties that fall back to the panel throw after
			// disposal.
			parent = null;

			lock (syncRoot)
			{
				if (image != null)
					image.Dispose();
			}

			if (captionFormat != null)
				captionFormat.Dispose();

			// The source bitmap is only released here, not disposed.
			sourceImage = null;
		}

		#endregion
	}
}
