/*
 * Shows an image that can be zoomed, scrolled and selected on, with a small thumbnail in a skinned
 * frame that marks the visible part. OnPaint draws in a fixed order: the background, then
 * PaintImage, PaintSelection and PaintImageTracker, then the square between the scroll bars.
 * SetImageTracker builds the thumbnail bitmaps that SetZoomBox and SetCursor later read, so it has
 * to run before those give useful results. The scroll bar handlers turn bar values into
 * ScrollOffset using the stored scroll ranges. Drawing from Image, both here and when building the
 * thumbnail, happens under ImageLockObject.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;

using Dranefen.General;
using Dranefen.Skin;

namespace Dranefen.GUI {
	public partial class AdvancedPictureBox {
		#region SetImageTracker - Image Tracker Method

		/// <summary>
		/// Creates the image tracker from the current image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void SetImageTracker() {
            // Scales the longer side of the image to imageTrackerSize and keeps the aspect ratio,
            // so a 400x200 image with imageTrackerSize 100 gives relation 0.25 and a 100x50
            // thumbnail.
            if (Image != null) {
                Size trackerSize;
                float relation;
                if (ImageSize.Width <= ImageSize.Height) {
                    relation = (float)this.imageTrackerSize / ImageSize.Height;
                    trackerSize = new Size((int)(ImageSize.Width * relation), this.imageTrackerSize);
                } else {
                    relation = (float)this.imageTrackerSize / ImageSize.Width;
                    trackerSize = new Size(this.imageTrackerSize, (int)(ImageSize.Height * relation));
                }
                Size titleSize = new Size(Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_TL.Width, Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_TL.Height);
                Size resizerSize = new Size(Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_R.Width, Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_BR.Height);
                imageTrackerTopRow = new Bitmap(trackerSize.Width, trackerSize.Height);
                // This second bitmap holds the skin frame around the thumbnail, so it is the
                // thumbnail size plus the widths and heights of the frame pieces.
                imageTrackerMiddleRow = new Bitmap(trackerSize.Width + titleSize.Width + resizerSize.Width, trackerSize.Height + resizerSize.Width + resizerSize.Height);
                using (Graphics g = Graphics.FromImage(imageTrackerTopRow)) {
                    // Bicubic is used unless the thumbnail enlarges the image more than twice in
                    // either direction; a 10x5 image made into a 100x50 thumbnail gets nearest
                    // neighbour, which keeps tiny images blocky instead of blurred.
                    if (trackerSize.Width <= ImageSize.Width * 2 && trackerSize.Height <= ImageSize.Height * 2) {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    } else {
                        g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    }
                    lock (ImageLockObject) g.DrawImage(Image, new Rectangle(new Point(0, 0), trackerSize), new Rectangle(new Point(0, 0), new Size(ImageSize.Width, ImageSize.Height)), GraphicsUnit.Pixel);
                }
                using (Graphics g = Graphics.FromImage(imageTrackerMiddleRow)) {
                    // The frame is assembled from corner pieces drawn unscaled and edge strips
                    // filled with tiled texture brushes: top row first, then the left and right
                    // edges, then the bottom row.
                    g.DrawImageUnscaled(Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_TL, new Point(0, 0));
                    using (TextureBrush b = new TextureBrush(Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_T)) g.FillRectangle(b, new Rectangle(new Point(titleSize.Width, 0), new Size(trackerSize.Width, Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_T.Height)));
                    g.DrawImageUnscaled(Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_TR, new Point(titleSize.Width + trackerSize.Width, 0));
                    using (TextureBrush b = new TextureBrush(Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_L)) g.FillRectangle(b, new Rectangle(new Point(0, titleSize.Height), new Size(titleSize.Width, trackerSize.Height)));
                    using (TextureBrush b = new TextureBrush(Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_R)) {
                        // A texture brush tiles from the graphics origin, so the right edge and
                        // bottom strips shift the brush to start the tile pattern where their
                        // strip starts.
                        b.TranslateTransform(trackerSize.Width, 0);
                        g.FillRectangle(b, new Rectangle(new Point(trackerSize.Width + titleSize.Width, titleSize.Height), new Size(resizerSize.Width, trackerSize.Height)));
                    }
                    g.DrawImageUnscaled(Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_BL, new Point(0, trackerSize.Height + resizerSize.Height));
                    using (TextureBrush b = new TextureBrush(Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_B)) {
                        b.TranslateTransform(0, trackerSize.Height);
                        g.FillRectangle(b, new Rectangle(new Point(titleSize.Width, trackerSize.Height + titleSize.Height), new Size(trackerSize.Width, resizerSize.Height)));
                    }
                    g.DrawImageUnscaled(Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_BR, new Point(titleSize.Height + trackerSize.Width, trackerSize.Height + titleSize.Height));
                }
            }
		}

		#endregion
			#region SetZoomBox - Zoom Box Method

		/// <summary>
		/// Updates the rectangle that marks the visible area inside the image tracker.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetZoomBox() {
            if (Image != null) {
                if (this.imageTrackerTopRow != null) {
                    SizeF relation = new SizeF(ImageSize.Width * Zoom, ImageSize.Height * Zoom);
                    // Maps the visible client area into thumbnail coordinates by dividing by the
                    // zoomed image size and multiplying by the thumbnail size; with a 400 px wide
                    // image at Zoom 2 (800 px), ScrollOffset.X of -200, a 100 px thumbnail and a
                    // 400 px client, X becomes 25 plus the tracker X and the width becomes 50.
                    this.zoomBox = new Rectangle((int)(-ScrollOffset.X / relation.Width * this.imageTrackerTopRow.Width) + imageTrackerLocation.X, (int)(-ScrollOffset.Y / relation.Height * this.imageTrackerTopRow.Height) + imageTrackerLocation.Y, (int)((float)this.ClientRectangle.Width / relation.Width * this.imageTrackerTopRow.Width), (int)((float)this.ClientRectangle.Height / relation.Height * this.imageTrackerTopRow.Height));
                } else {
                    this.zoomBox = Rectangle.Empty;
                }
            } else {
                this.zoomBox = Rectangle.Empty;
            }
		}

		#endregion
			#region SetCursor - Cursor Update Method

		/// <summary>
		/// Updates the mouse cursor for the current mouse position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void SetCursor() {
			// Cursor.Position is in screen coordinates, so it is converted to client coordinates
			// before the overload is called.
			this.SetCursor(this.PointToClient(Cursor.Position));
		}

		/// <summary>
		/// Updates the mouse cursor for the given mouse position.
		/// </summary>
		/// <param name="location">The location of the mouse on the control.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void SetCursor(Point location) {
            bool mouseInSelectionArea = false;

            if (Image == null) {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }

            // Checks run in priority order and the first match sets the cursor; the thumbnail area
            // only shows the pan cursor while no selection or image drag is in progress.
            if (Geometry.IsPointInRectangle(location, new Rectangle(imageTrackerLocation, this.imageTrackerTopRow.Size)) && ShowImageTracker == true && IsSelectionMoving == false && IsImageMoving == false) {
                this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                return;
            } else if (this.allowSelection == false) {
                this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                return;
            }

            // Selection bounding boxes are stored in image coordinates and are converted to screen
            // space before the hit test; a hit on any box marks the mouse as over the selection.
            foreach (RectangleF point in this.selectionBoundingBoxes) {
                RectangleF rectangle = this.ImageToScreen(point);
                if (Geometry.IsPointInRectangle(location, rectangle)) {
                    mouseInSelectionArea = true;
                }
            }

            // An active selection drag wins over the modifier keys, and Ctrl is checked before
            // Alt, so holding both shows the add cursor.
            if (IsSelectionMoving) {
                this.Cursor = CustomCursors.MoveSelection;
                return;
            } else if ((Control.ModifierKeys & Keys.Control) == Keys.Control && this.AllowComplexSelection) {
                this.Cursor = CustomCursors.AddSelection;
                return;
            } else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt && this.AllowComplexSelection) {
                this.Cursor = CustomCursors.RemoveSelection;
                return;
            } else if (mouseInSelectionArea) {
                this.Cursor = CustomCursors.MoveSelection;
                return;
            } else {
                this.Cursor = System.Windows.Forms.Cursors.Cross;
                return;
            }
        }

		#endregion
			#region GetCorrectedCoordinate - Helper Coordinate Correction Method

		/// <summary>
		/// Corrects a coordinate to be placed on the centre of a zoomed pixel in the image.
		/// </summary>
		/// <param name="coor">The coordinate to get corrected.</param>
		/// <returns>The corrected coordinate.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected int GetCorrectedCoordinate(int coor) {
			// Snaps to the centre of the nearest zoomed pixel; Math.Round rounds halves to even,
			// so at Zoom 4 coordinate 10 gives 2.5, rounds to 2 and returns 10, while 14 gives
			// 3.5, rounds to 4 and returns 18.
			float raw = (float)coor / this.Zoom;
			return (int)(Math.Round(raw) * this.Zoom + this.Zoom / 2);
		}

		#endregion
			#region Event Handlers

		/// <summary>
		/// Called when the scroll bar value gets changed from an external component.
		/// </summary>
		/// <param name="sender">The scroll bar trigger.</param>
		/// <param name="e">Additional event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void VScrollBar_ValueChanged(object sender, EventArgs e) {
			// The bar value is subtracted from the scroll range, so with scrollRangeY 300 a value
			// of 0 gives offset 300 and a value of 100 gives 200.
			this.ScrollOffset = new Point(this.ScrollOffset.X, -this.vScrollBar.Value + this.scrollRangeY);
		}
		/// <summary>
		/// Called when the scroll bar value gets changed from an external component.
		/// </summary>
		/// <param name="sender">The scroll bar trigger.</param>
		/// <param name="e">Additional event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void HScrollBar_ValueChanged(object sender, EventArgs e) {
			// Same mapping as the vertical bar: the offset is scrollRangeX minus the bar value.
			this.ScrollOffset = new Point(this.scrollRangeX - hScrollBar.Value, this.ScrollOffset.Y);
		}

		#endregion
			#region FitScrollBars - Scroll Bars Fitting Method

		/// <summary>
		/// Fits the scroll bars exactly into the right proportions and sets the correct locations.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void FitScrollBars() {
			// Each bar leaves room for the thickness of the other one even when that one is
			// hidden, which leaves a square at the bottom-right corner that OnPaint fills.
			hScrollBar.Location = new Point(0, this.ClientRectangle.Height - SystemInformation.HorizontalScrollBarHeight);
			hScrollBar.Size = new Size(this.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);
			vScrollBar.Location = new Point(this.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth, 0);
			vScrollBar.Size = new Size(SystemInformation.VerticalScrollBarWidth, this.ClientRectangle.Height - SystemInformation.HorizontalScrollBarHeight);
		}

		#endregion
			#region OnPaint - Background & Scroll Bar Drawing Methods

		/// <summary>
		/// Paints the background, the image, the selection and the scroll bar corner.
		/// </summary>
		/// <param name="e">Additional event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e) {
			Size imageSize = ImageSize;
			// The background is only painted when the image is narrower or shorter than the client
			// area and a background brush exists; the Solid case fills nothing here.
			if ((imageSize.Width < this.ClientRectangle.Width || imageSize.Height < this.ClientRectangle.Height) && this.backgroundBrush != null) {
				switch (BackgroundType) {
					case BackgroundTypes.Solid:
						break;
					case BackgroundTypes.Radial:
						// BackgroundColor1 is painted first, so any area the radial brush does not
						// cover shows that colour.
						e.Graphics.FillRectangle(new SolidBrush(BackgroundColor1), this.ClientRectangle);
						e.Graphics.FillRectangle(this.backgroundBrush, this.ClientRectangle);
						break;
					default:
						e.Graphics.FillRectangle(this.backgroundBrush, this.ClientRectangle);
						break;
				}
			}
			if (this.Image != null) {
				PaintImage(e);
				PaintSelection(e);
				PaintImageTracker(e);
				if (vScrollBar.Visible || hScrollBar.Visible) {
					// Fills the square between the two scroll bars with BackColor whenever either
					// bar is visible.
					e.Graphics.FillRectangle(new SolidBrush(this.BackColor), new Rectangle(this.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth, this.ClientRectangle.Height - SystemInformation.HorizontalScrollBarHeight, SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight));
				}
			}
			// The base call comes last, so handlers of the Paint event draw over the image and the
			// selection.
			base.OnPaint(e);
		}

		#endregion
			#region PaintImage - Image Drawing Method

		/// <summary>
		/// Paints the image.
		/// </summary>
		/// <param name="e">Additional event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void PaintImage(PaintEventArgs e) {
			if (this.Image != null) {
				// Nearest neighbour keeps each image pixel a sharp block when zoomed in.
				e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
				e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
				e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
				PointF translation = new PointF(this.ScrollOffset.X, this.ScrollOffset.Y);
				SizeF size = new SizeF(ImageSize.Width * Zoom, ImageSize.Height * Zoom);
				// The target is shifted up and left by half a zoomed pixel (truncated), for
				// example 2 px at Zoom 4 and 0 at Zoom 1; above Zoom 1 this works together with
				// the -0.5 source origin to line up the zoomed pixel grid.
				translation.X -= (int)(Zoom / 2);
				translation.Y -= (int)(Zoom / 2);
				RectangleF imageDisplayTarget = new RectangleF(translation, size);
				if (this.imageSupportsAlpha == true) {
					// The checkerboard brush is reset and then moved to the image origin, so its
					// pattern scrolls with the image and translations do not add up across paints.
					this.alphaBackgroundBrush.ResetTransform();
					this.alphaBackgroundBrush.TranslateTransform(translation.X, translation.Y);
					if (Zoom >= 1) {
						e.Graphics.FillRectangle(this.alphaBackgroundBrush, imageDisplayTarget);
					} else {
						e.Graphics.FillRectangle(this.alphaBackgroundBrush, new RectangleF(translation, size));
					}
				}
				// At Zoom 1 and above, the original image is scaled on the fly; below 1, the
				// already-resampled image is drawn unscaled at the translation, and nothing is
				// drawn if it has not been made.
				if (Zoom >= 1) {
					PointF sourceStart = new PointF();
					if (Zoom != 1.0f) {
						sourceStart = new PointF(-0.5f, -0.5f);
					}
					lock (this.ImageLockObject) {
						e.Graphics.DrawImage(Image, imageDisplayTarget, new RectangleF(sourceStart, new SizeF(ImageSize.Width, ImageSize.Height)), GraphicsUnit.Pixel);
					}
				} else if (this.ResampledImage != null) {
					e.Graphics.DrawImage(this.ResampledImage, translation);
				}
				if (this.showPageMargins == true) {
					if (this.pageBorderPen != null) {
						// The rectangle grows by the border width and moves up and left by the
						// same amount; with width 2, an image at (10,10) sized 100x100 becomes
						// (8,8) sized 102x102, and the shadows are placed along its new bottom and
						// right edges.
						imageDisplayTarget.Width += this.pageBorderWidth;
						imageDisplayTarget.Height += this.pageBorderWidth;
						imageDisplayTarget.Offset(-this.pageBorderWidth, -this.pageBorderWidth);
						e.Graphics.DrawRectangle(this.pageBorderPen, imageDisplayTarget.X, imageDisplayTarget.Y, imageDisplayTarget.Width, imageDisplayTarget.Height);
					}
					if (this.pageShadowBottomImage != null) {
						e.Graphics.DrawImageUnscaled(this.pageShadowBottomImage, (int)Math.Round(imageDisplayTarget.X), (int)Math.Round(imageDisplayTarget.Bottom));
					}
					if (this.pageShadowRightImage != null) {
						e.Graphics.DrawImageUnscaled(this.pageShadowRightImage, (int)Math.Round(imageDisplayTarget.Right), (int)Math.Round(imageDisplayTarget.Top + 1f));
					}
				}
			} else {
				return;
			}
		}

		#endregion
			#region PaintSelection - Selection Drawing Method

		/// <summary>
		/// Paints the Selection area and the selection transformer.
		/// </summary>
		/// <param name="e">Additional event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void PaintSelection(PaintEventArgs e) {
			Matrix transform = null;
			GraphicsPath selectionArea = null;
			Matrix zoomedBoundingMatrix = null;
			RectangleF[] transformPoints = null;
			if (this.IsSelectionEmpty == true && this.IsSelecting == false) {
				return;
			}
			if (this.DrawSelection == true) {
				// The hatch fill uses a region that is already in screen coordinates, unlike
				// LastSelection, which is transformed below.
				e.Graphics.FillRegion(this.selectionHatchBrush, this.selectionOutlineRegion);
			}
			if (LastSelection.PointCount > 0) {
				// Matrix calls prepend by default, so each point is scaled by Zoom first and then
				// moved to the image's screen origin; at Zoom 2 with an origin of (50,30), image
				// point (10,10) lands at (70,50).
				transform = new Matrix();
				Point scrollOffset = ImageToScreen(new Point());
				transform.Translate(scrollOffset.X, scrollOffset.Y);
				transform.Scale(Zoom, Zoom);
				// The path is cloned so the transform does not change LastSelection, which stays
				// in image coordinates.
				selectionArea = LastSelection.Clone() as GraphicsPath;
				selectionArea.Transform(transform);
				e.Graphics.DrawPath(this.selectionPen, selectionArea);
				transform.Dispose();
				selectionArea.Dispose();
			}
			if (this.AllowSelectionTransform == false || this.transformedBoundingBoxes == null) {
				return;
			}
			// The handles and the selection rectangle are drawn twice: first moved one pixel down
			// and right in the hot highlight colours, then at their true position after the
			// transform is reset.
			zoomedBoundingMatrix = new Matrix();
			zoomedBoundingMatrix.Translate(1, 1);
			e.Graphics.Transform = zoomedBoundingMatrix;
			// In relative mode only the entries at indices 0, 2, 5 and 7 are drawn, so
			// transformedBoundingBoxes needs at least eight entries; otherwise every entry is
			// drawn.
			if (this.RelativeSelectionTransform == true) {
				transformPoints = new RectangleF[4];
				transformPoints[0] = this.transformedBoundingBoxes[0];
				transformPoints[1] = this.transformedBoundingBoxes[2];
				transformPoints[2] = this.transformedBoundingBoxes[5];
				transformPoints[3] = this.transformedBoundingBoxes[7];
			} else {
				transformPoints = this.transformedBoundingBoxes;
			}
			e.Graphics.FillRectangles(this.hotHighlightBrush, transformPoints);
			e.Graphics.DrawRectangle(this.hotHighlightPen, this.selectionRectangle.X, this.selectionRectangle.Y, this.selectionRectangle.Width, this.selectionRectangle.Height);
			// The transform is reset here so the second pass and later painting use untranslated
			// coordinates.
			e.Graphics.ResetTransform();
			e.Graphics.FillRectangles(this.highlightBrush, transformPoints);
			e.Graphics.DrawRectangles(Pens.Black, transformPoints);
			e.Graphics.DrawRectangle(this.highlightPen, this.selectionRectangle.X, this.selectionRectangle.Y, this.selectionRectangle.Width, this.selectionRectangle.Height);
		}

		#endregion
	}
}
