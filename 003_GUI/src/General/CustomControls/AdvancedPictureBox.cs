namespace Dranefen.GUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Dranefen.General;
    using Dranefen.GUI;

    /// <summary>
    /// Represents the advanced picture box control.
    /// </summary>
    public partial class AdvancedPictureBox : UserControl
    {
        #region Methods

        /// <summary>
        /// Calculates the rectangle that corresponds to the user defined selection.
        /// </summary>
        private void CalculateSelection(System.Windows.Forms.MouseEventArgs e)
        {
            int left, top;
            Point start, end;
            System.Drawing.Rectangle rectangle;
            int width;

            if (e.Location.X > mouseDownLocation.X)
            { left = mouseDownLocation.X; }
            else
            { left = e.Location.X; }

            if (GetMouseLocation(e).Y <= mouseDownLocation.Y)
            { top = e.Location.Y; }
            else
            { top = mouseDownLocation.Y; }

            start = ScreenToImage(mouseDownLocation);
            end = ScreenToImage(e.Location);

            rectangle = ScreenToImage(new System.Drawing.Rectangle(new Point(left, top), new Size(Abs(e.Location.X - mouseDownLocation.X), Math.Abs(e.Location.Y - mouseDownLocation.Y))));
            switch (selectionType)
            {
                case SelectionTypes.Ratio:
                    width = (int)(rectangle.Height * selectionAspectRatio);
                    rectangle.Width = width;
                    if (GetMouseLocation(e).X < mouseDownLocation.X)
                    { rectangle.X = start.X - width; }
                    break;
                case SelectionTypes.Fixed:
                    rectangle.Size = selectionFixedSize;
                    rectangle.Location = new System.Drawing.Point(end.X, end.Y);
                    break;
            }

            ResetPath(selectionPath);
            if (SelectionShape == SelectionShapes.Ellipse)
            {
                AddEllipse(selectionPath, rectangle);
            }
            else
            {
                selectionPath.AddRectangle(rectangle);
            }

            this.Invalidate();
        }

        /// <summary>
        /// Calculates the screen location of the given image tracker location.
        /// </summary>
        private void MoveImageTracker(System.Windows.Forms.MouseEventArgs e)
        {
            ImageTrackerLocation = new Point(lastMouseLocation.X + GetMouseLocation(e).X - mouseDownLocation.X, lastMouseLocation.Y + GetMouseLocation(e).Y - mouseDownLocation.Y);
            OnImageTrackerMoved(this, EventArgs.Empty);
        }

        /// <summary>
        /// Calculates the new image location based on the mouse movement inside the image tracker.
        /// </summary>
        private void MoveImageFromTracker(System.Windows.Forms.MouseEventArgs e)
        {
            Point offset = ScrollOffset;

            if (CanScrollImageHorizontally())
            {
                offset.X = lastMouseLocation.X - (e.Location.X - mouseDownLocation.X) * (GetZoomedImageSize().Width / GetBitmapWidth(imageTrackerTopRow));
            }

            if (CanScrollImageVertically())
            {
                offset.Y = lastMouseLocation.Y - (e.Location.Y - mouseDownLocation.Y) * (GetZoomedImageSize().Height / GetBitmapHeight(imageTrackerTopRow));
            }

            ScrollOffset = offset;
            RaiseZoomBoxMoved(this, this, EventArgs.Empty);
        }

        /// <summary>
        /// Calculates the new image location when the image is dragged with the mouse.
        /// </summary>
        private void MoveImage(System.Windows.Forms.MouseEventArgs e)
        {
            Point offset = ScrollOffset;

            if (CanScrollImageHorizontally())
            {
                offset.X = currentMouseLocation.X + e.Location.X - mouseDownLocation.X;
            }

            if (CanScrollImageVertically())
            {
                offset.Y = currentMouseLocation.Y + GetMouseLocation(e).Y - mouseDownLocation.Y;
            }

            ScrollOffset = offset;
            RaiseZoomBoxMoved(this, this, EventArgs.Empty);
        }

        /// <summary>
        /// Resizes the selection according to the dragged bounding box grip.
        /// </summary>
        private void ResizeSelection(System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Drawing2D.Matrix matrix;
            float leftScale, topScale, rightScale, bottomScale;
            float leftTranslation, topTranslation, rightTranslation, bottomTranslation;

            if (RelativeSelectionTransform)
            {
                switch (SelectionBoundingBox)
                {
                    case SelectionBoundingBoxes.Top:
                    case SelectionBoundingBoxes.Left:
                    case SelectionBoundingBoxes.Right:
                    case SelectionBoundingBoxes.Bottom:
                        return;
                }
            }

            matrix = new System.Drawing.Drawing2D.Matrix();
            leftScale = (lastMouseLocation.X - e.Location.X) / (originalSelectionBounds.Width * Zoom) + 1f;
            topScale = (lastMouseLocation.Y - GetMouseLocation(e).Y) / (originalSelectionBounds.Height * Zoom) + 1f;
            rightScale = (e.Location.X - lastMouseLocation.X) / (originalSelectionBounds.Width * Zoom) + 1f;
            bottomScale = (e.Location.Y - lastMouseLocation.Y) / (originalSelectionBounds.Height * Zoom) + 1f;

            if (RelativeSelectionTransform)
            {
                float scale = 1f;
                switch (SelectionBoundingBox)
                {
                    case SelectionBoundingBoxes.TopLeft:
                        scale = topScale > leftScale ? topScale : leftScale;
                        break;
                    case SelectionBoundingBoxes.TopRight:
                        scale = topScale > rightScale ? topScale : rightScale;
                        break;
                    case SelectionBoundingBoxes.BottomLeft:
                        scale = bottomScale > leftScale ? bottomScale : leftScale;
                        break;
                    case SelectionBoundingBoxes.BottomRight:
                        scale = bottomScale > rightScale ? bottomScale : rightScale;
                        break;
                }

                rightScale = scale;
                bottomScale = scale;
                topScale = scale;
                leftScale = scale;
            }

            leftTranslation = -originalSelectionBounds.Left * (leftScale - 1f) - originalSelectionBounds.Width * (leftScale - 1f);
            topTranslation = -originalSelectionBounds.Top * (topScale - 1f) - originalSelectionBounds.Height * (topScale - 1f);
            rightTranslation = -originalSelectionBounds.Left * (rightScale - 1f);
            bottomTranslation = -originalSelectionBounds.Top * (bottomScale - 1f);

            switch (SelectionBoundingBox)
            {
                case SelectionBoundingBoxes.TopLeft:
                    selectionTransformScale = new System.Drawing.SizeF(leftScale, topScale);
                    selectionTransformTranslation = new System.Drawing.PointF(leftTranslation, topTranslation);
                    break;
                case SelectionBoundingBoxes.Top:
                    selectionTransformScale = new System.Drawing.SizeF(1f, topScale);
                    selectionTransformTranslation = new System.Drawing.PointF(0f, topTranslation);
                    break;
                case SelectionBoundingBoxes.TopRight:
                    selectionTransformScale = new System.Drawing.SizeF(rightScale, topScale);
                    selectionTransformTranslation = new System.Drawing.PointF(rightTranslation, topTranslation);
                    break;
                case SelectionBoundingBoxes.Left:
                    selectionTransformScale = new System.Drawing.SizeF(leftScale, 1f);
                    selectionTransformTranslation = new System.Drawing.PointF(leftTranslation, 0f);
                    break;
                case SelectionBoundingBoxes.Right:
                    selectionTransformScale = new System.Drawing.SizeF(rightScale, 1f);
                    selectionTransformTranslation = new System.Drawing.PointF(rightTranslation, 0f);
                    break;
                case SelectionBoundingBoxes.BottomLeft:
                    selectionTransformScale = new System.Drawing.SizeF(leftScale, bottomScale);
                    selectionTransformTranslation = new System.Drawing.PointF(leftTranslation, bottomTranslation);
                    break;
                case SelectionBoundingBoxes.Bottom:
                    selectionTransformScale = new System.Drawing.SizeF(1f, bottomScale);
                    selectionTransformTranslation = new System.Drawing.PointF(0f, bottomTranslation);
                    break;
                case SelectionBoundingBoxes.BottomRight:
                    selectionTransformScale = new System.Drawing.SizeF(rightScale, bottomScale);
                    selectionTransformTranslation = new System.Drawing.PointF(rightTranslation, bottomTranslation);
                    break;
            }

            ScaleMatrix(matrix, selectionTransformScale.Width, selectionTransformScale.Height);
            matrix.Translate(selectionTransformTranslation.X, selectionTransformTranslation.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
            selectionRegion.Dispose();
            selectionRegion = invalidRegion.Clone();
            TransformRegion(Selection, matrix);
            RefreshSelectionBounds();
            InvalidateControl(this);
        }

        #region Events

#if !NOEVENTS

        /// <summary>
        /// Handles the mouse wheel event.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (ZoomEnabled && e.Delta > 0)
            {
                Zoom *= 2F;
            }
            else if (ZoomEnabled)
            {
                Zoom /= 2F;
            }

            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Handles the key down event.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            SetCursor();
            BaseOnKeyDown(this, e);
        }

        /// <summary>
        /// Handles the key up event.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            SetCursor();
            BaseOnKeyUp(this, e);
        }

        /// <summary>
        /// Sets the key as input key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

#endif

        #endregion

        #region Helper methods

        /// <summary>
        /// Determines whether the mouse position is inside the image tracker region.
        /// </summary>
        protected bool IsPointInImageTracker(Point point)
        {
            return Geometry.IsPointInRectangle(point, new Rectangle(imageTrackerLocation, imageTrackerTopRow.Size)) && ShowImageTracker;
        }

        /// <summary>
        /// Determines whether the image has been moved by the mouse.
        /// </summary>
        protected bool IsImageMoved(Point currentLocation)
        {
            return PointsDiffer(currentLocation, mouseDownLocation);
        }

        /// <summary>
        /// Converts rectangular image coordinates to rectangular screen coordinates based 
        /// on zooming and scroll offset.
        /// </summary>
        protected Rectangle ImageToScreen(Rectangle imageRectangle)
        {
            imageRectangle.X = (int)Math.Round((double)(imageRectangle.X * Zoom + ScrollOffset.X - Zoom / 2f));
            imageRectangle.Y = (int)Round(imageRectangle.Y * Zoom + ScrollOffset.Y - Zoom / 2f);
            imageRectangle.Width = (int)Math.Round((double)(imageRectangle.Width * Zoom));
            imageRectangle.Height = (int)Math.Round((double)(imageRectangle.Height * Zoom));
            return imageRectangle;
        }

        /// <summary>
        /// Converts rectangular image coordinates to rectangular screen coordinates based 
        /// on zooming and scroll offset.
        /// </summary>
        protected RectangleF ImageToScreen(RectangleF imageRectangle)
        {
            imageRectangle.X = (float)(int)Round(imageRectangle.X * Zoom + ScrollOffset.X - Zoom / 2f);
            imageRectangle.Y = (float)(int)Math.Round((double)(imageRectangle.Y * Zoom + ScrollOffset.Y - Zoom / 2f));
            imageRectangle.Width = (float)(int)Round(imageRectangle.Width * Zoom);
            imageRectangle.Height = (float)(int)Math.Round((double)(imageRectangle.Height * Zoom));
            return imageRectangle;
        }

        /// <summary>
        /// Converts image coordinates to screen coordinates based on zooming and scroll offset.
        /// </summary>
        protected Point ImageToScreen(Point imagePoint)
        {
            return new Point((int)Math.Round((double)(imagePoint.X * Zoom + ScrollOffset.X - Zoom / 2f)), (int)Round(imagePoint.Y * Zoom + ScrollOffset.Y - Zoom / 2f));
        }

        /// <summary>
        /// Converts image coordinates to screen coordinates based on zooming and scroll offset.
        /// </summary>
        protected PointF ImageToScreen(PointF imagePoint)
        {
            return new PointF((float)Math.Round((double)(imagePoint.X * Zoom + ScrollOffset.X - Zoom / 2f)), (float)Round(imagePoint.Y * Zoom + ScrollOffset.Y - Zoom / 2f));
        }

        /// <summary>
        /// Converts screen coordinates to image coordinates based on zooming and scroll offset.
        /// </summary>
        protected Point ScreenToImage(Point screenPoint)
        {
            return new Point((int)Round((screenPoint.X - ScrollOffset.X) / Zoom), (int)Round((screenPoint.Y - ScrollOffset.Y) / Zoom));
        }

        /// <summary>
        /// Converts screen coordinates to image coordinates based on zooming and scroll offset.
        /// </summary>
        protected Rectangle ScreenToImage(Rectangle screenRectangle)
        {
            Point topLeft = ScreenToImage(new Point(screenRectangle.Left, screenRectangle.Top));
            Point bottomRight = ScreenToImage(new Point(screenRectangle.Right, screenRectangle.Bottom));
            int left = topLeft.X;
            int top = topLeft.Y;
            int right = bottomRight.X;
            int bottom = bottomRight.Y;
            int swap;

            if (right < left)
            {
                swap = right;
                right = left;
                left = swap;
            }

            if (bottom < top)
            {
                swap = bottom;
                bottom = top;
                top = swap;
            }

            return new Rectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Converts screen coordinates to image coordinates based on zooming and scroll offset.
        /// </summary>
        protected PointF ScreenToImage(PointF screenPoint)
        {
            return new PointF((float)Math.Round((double)((screenPoint.X - ScrollOffset.X) / Zoom)), (float)Round((screenPoint.Y - ScrollOffset.Y) / Zoom));
        }

        /// <summary>
        /// Converts screen coordinates to image coordinates based on zooming and scroll offset.
        /// </summary>
        protected RectangleF ScreenToImage(RectangleF screenRectangle)
        {
            PointF topLeft = ScreenToImage(new PointF(screenRectangle.Left, screenRectangle.Top));
            PointF bottomRight = ScreenToImage(new PointF(screenRectangle.Right, screenRectangle.Bottom));
            float left = topLeft.X;
            float top = topLeft.Y;
            float right = bottomRight.X;
            float bottom = bottomRight.Y;
            float swap;

            if (right < left)
            {
                swap = right;
                right = left;
                left = swap;
            }

            if (bottom < top)
            {
                swap = bottom;
                bottom = top;
                top = swap;
            }

            return new RectangleF(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Frees the resources used by this object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Memory.DisposeObject(imageTrackerTopRow);
                Memory.DisposeObject(imageTrackerMiddleRow);
                Memory.DisposeObject(selectionPen);
                Memory.DisposeObject(selectionHatchBrush);
                DisposeObject(clipRegion);
                Memory.DisposeObject(selectionOutlineRegion);
                DisposeObject(selectionPath);
                DisposeObject(selectionRegion);
                DisposeObject(selectionTimer);
                DisposeObject(selectionPath);
                Memory.DisposeObject(pageShadowBottomImage);
                DisposeObject(pageShadowRightImage);
                Memory.DisposeObject(highlightBrush);
                Memory.DisposeObject(hotHighlightBrush);
                DisposeObject(highlightPen);
                Memory.DisposeObject(hotHighlightPen);
                DisposeObject(backgroundBrush);
                lock (ImageLockObject) image = null;
                selectionBoundingBoxes = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Updates the image size, the image tracker and the resampled version of the image.
        /// </summary>
        public void UpdateImage()
        {
            if (image == null)
                return;

            imageSize = image.Size;
            UpdateImageTracker();
            SetResampledImage();
        }

        /// <summary>
        /// Updates the image tracker.
        /// </summary>
        public void UpdateImageTracker()
        {
            SetImageTracker();
        }

        #endregion

        #endregion
    }
}
