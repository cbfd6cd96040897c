/*
 * Paints the image tracker overlay, rebuilds the background brush and drives all mouse interaction
 * of the picture box. OnMouseDown hit-tests the tracker, its zoom box, the selection transform
 * handles and the selection areas, then picks at most one drag mode by setting a flag such as
 * IsZoomBoxMoving or IsSelecting. OnMouseMove calls the Perform helper for each flag that is set.
 * OnMouseUp commits the drag: it applies the accumulated selection offset or transform to the
 * stored selection paths and folds the last drawn selection into Selection according to the
 * modifier keys. It then clears every flag and raises OnSelectionChanged when something changed.
 * Each handler ends by updating the cursor and calling the base handler.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.Skin;

namespace Dranefen.GUI
{
    public partial class AdvancedPictureBox : UserControl
    {
        /// <summary>
        /// Draws nothing unless ShowImageTracker is on and imageTrackerTopRow exists. Both tracker
        /// bitmaps are drawn through the same ImageAttributes, so they share one opacity, and the
        /// visible part of the zoom box is outlined on top of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void PaintImageTracker(PaintEventArgs e)
        {
            if (ShowImageTracker)
            {
                if (imageTrackerTopRow != null)
                {
                    Rectangle imageOnScreenRect = new Rectangle(imageTrackerLocation, imageTrackerTopRow.Size);
                    ImageAttributes attributes = new ImageAttributes();
                    ColorMatrix colorMatrix = new ColorMatrix();

                    // With an otherwise identity ColorMatrix, Matrix33 only scales alpha, so a
                    // transparency of 0.5 draws the tracker at half its opacity without changing
                    // its colours.
                    colorMatrix.Matrix33 = this.ImageTrackerTransparency;
                    attributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    e.Graphics.DrawImage(imageTrackerTopRow, new Rectangle(imageTrackerLocation, imageTrackerTopRow.Size),
                        0, 0, imageTrackerTopRow.Width, imageTrackerTopRow.Height, GraphicsUnit.Pixel, attributes);

                    // The middle row is placed up and left of imageTrackerLocation by the size of
                    // the top-left skin corner. With a 6x6 corner and the tracker at (100,50), it
                    // is drawn at (94,44).
                    e.Graphics.DrawImage(imageTrackerMiddleRow,
                        new Rectangle(
                            new Point(imageTrackerLocation.X - Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_TL.Width,
                                      imageTrackerLocation.Y - Skin.Skin.Skin_AdvancedPictureBox_ImageTracker_TL.Height),
                            imageTrackerMiddleRow.Size),
                        0, 0, imageTrackerMiddleRow.Width, imageTrackerMiddleRow.Height, GraphicsUnit.Pixel, attributes);

                    // This local shadows the zoomBox field: it holds only the part of the field's
                    // rectangle that falls inside the tracker's top row. Rectangle.Intersect
                    // yields Rectangle.Empty when they do not overlap.
                    Rectangle zoomBox = Rectangle.Intersect(imageOnScreenRect, this.zoomBox);

                    // When the zoom box spans the entire tracker rectangle, no outline is drawn.
                    if (zoomBox != imageOnScreenRect)
                    {
                        // A pen stroke is centred on the rectangle edge, so shrinking each side by
                        // half the border width keeps the stroke inside the area. A width of 3
                        // shrinks each side by 1. DrawRectangle covers Width+1 by Height+1 pixels,
                        // hence the extra 1 removed, and a zero size is raised to 1.
                        zoomBox.Inflate(-(int)(ZoomBoxBorderWidth / 2), -(int)(ZoomBoxBorderWidth / 2));
                        zoomBox.Width -= 1;
                        zoomBox.Height -= 1;

                        if (zoomBox.Width == 0)
                            zoomBox.Width = 1;

                        if (zoomBox.Height == 0)
                            zoomBox.Height = 1;

                        e.Graphics.DrawRectangle(new Pen(ZoomBoxBorderColor, ZoomBoxBorderWidth), zoomBox);

                        // The second outline is shifted one pixel right and down and drawn in
                        // black at alpha 50, giving a faint shadow edge.
                        zoomBox.X += 1;
                        zoomBox.Y += 1;

                        e.Graphics.DrawRectangle(new Pen(Color.FromArgb(50, Color.Black), ZoomBoxBorderWidth), zoomBox);
                    }

                    attributes.Dispose();
                }
            }
        }

        /// <summary>
        /// Scroll bars are fitted before the image is refitted. Assigning ImageTrackerLocation to
        /// itself runs its setter again after the size change. The background brush is rebuilt last
        /// because every gradient brush is sized to ClientRectangle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnResize(EventArgs e)
        {
            FitScrollBars();
            if (Image != null)
            {
                ImageTrackerLocation = ImageTrackerLocation;
                Fit(FitOnResize);
            }
            BuildBackgroundGradient();
            base.OnResize(e);
        }

        /// <summary>
        /// Disposes the previous brush and creates one matching BackgroundType. Linear and
        /// Reflected use backgroundAngle. Radial fills the ellipse inscribed in the client area,
        /// running from BackgroundColor2 at the centre to BackgroundColor1 at the edge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildBackgroundGradient()
        {
            Memory.DisposeObject(backgroundBrush);

            try
            {
                switch (BackgroundType)
                {
                    default:
                        {
                            break;
                        }
                    case BackgroundTypes.None:
                        {
                            backgroundBrush = null;
                            break;
                        }
                    case BackgroundTypes.Solid:
                        {
                            backgroundBrush = new SolidBrush(BackColor);
                            break;
                        }
                    case BackgroundTypes.Linear:
                        {
                            backgroundBrush = new LinearGradientBrush(ClientRectangle, BackgroundColor1, BackgroundColor2, backgroundAngle);
                            break;
                        }
                    case BackgroundTypes.Reflected:
                        {
                            // Reflected is a linear gradient with three stops, colour1 to colour2
                            // at the midpoint and back to colour1, so the band mirrors around the
                            // centre line.
                            LinearGradientBrush tempGradientBrush = new LinearGradientBrush(ClientRectangle, BackgroundColor1, BackgroundColor2, backgroundAngle);
                            ColorBlend colorBlend = new ColorBlend(3);

                            colorBlend.Colors = new Color[] { BackgroundColor1, BackgroundColor2, BackgroundColor1 };
                            colorBlend.Positions = new float[] { 0.0f, 0.5f, 1f };
                            tempGradientBrush.InterpolationColors = colorBlend;
                            backgroundBrush = tempGradientBrush;
                            break;
                        }
                    case BackgroundTypes.Radial:
                        {
                            GraphicsPath path = new GraphicsPath();
                            path.AddEllipse(this.ClientRectangle);
                            PathGradientBrush pathBrush = new PathGradientBrush(path);
                            pathBrush.CenterColor = BackgroundColor2;
                            pathBrush.SurroundColors = new Color[] { BackgroundColor1 };
                            backgroundBrush = pathBrush;
                            break;
                        }
                }
            }
            catch
            {
                // If building the brush throws, for example because gradient brushes reject a
                // zero-sized client rectangle, a solid BackColor brush is used instead.
                backgroundBrush = new SolidBrush(BackColor);
            }
        }

        /// <summary>
        /// Acts only for the left button with an image loaded. The tracker has priority. Inside the
        /// zoom box it pans the view when scrolling is possible; elsewhere on the tracker it moves
        /// the tracker. Outside the tracker, the image is panned when selection is off; otherwise a
        /// selection transform, move or new selection begins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && Image != null)
            {
                mouseDownLocation = e.Location;

                if (Geometry.IsPointInRectangle(e.Location, new Rectangle(imageTrackerLocation, imageTrackerTopRow.Size)) && ShowImageTracker)
                {
                    if (Geometry.IsPointInRectangle(e.Location, zoomBox) && CanScrollImage())
                    {
                        IsZoomBoxMoving = true;
                        // lastMouseLocation holds the start value for the drag: the scroll offset
                        // for zoom box panning and the tracker position for tracker moves.
                        lastMouseLocation = ScrollOffset;
                    }
                    else
                    {
                        IsImageTrackerMoving = true;
                        lastMouseLocation = imageTrackerLocation;
                    }
                }
                else if (!allowSelection)
                {
                    IsImageMoving = true;
                    currentMouseLocation = ScrollOffset;
                }
                else
                {
                    // -1 means no transform handle was hit. A hit index is stored in
                    // SelectionBoundingBox after adding one.
                    int selectionHitLocation = -1;

                    if (AllowSelectionTransform && transformedBoundingBoxes != null)
                        selectionHitLocation = Geometry.IsPointInRectangles(e.Location, transformedBoundingBoxes);

                    // Snapshots the bounds and rectangle before any drag alters them.
                    originalSelectionBounds = selectionBounds;
                    previousSelectionRectangle = selectionRectangle;

                    if (selectionHitLocation >= 0)
                    {
                        lastMouseLocation = e.Location;
                        // A copy of the current selection region is kept for the length of the
                        // transform and disposed in OnMouseUp.
                        invalidRegion = selectionRegion.Clone();
                        SelectionBoundingBox = (SelectionBoundingBoxes)(selectionHitLocation + 1);
                        IsSelectionTransforming = true;
                    }
                    else
                    {
                        bool isInSelection = false;
                        RectangleF[] selectionAreas = selectionBoundingBoxes;

                        // Each selection bounding box is converted to screen coordinates before
                        // the test. The loop keeps going after a hit, which leaves the result
                        // unchanged.
                        for (int x = 0; x < selectionAreas.Length; x++)
                        {
                            if (Geometry.IsPointInRectangle(e.Location, ImageToScreen(selectionAreas[x])))
                                isInSelection = true;
                        }

                        // The selection moves only when the press lands inside it with no Shift,
                        // Ctrl or Alt held. With Ctrl or Alt a new selection starts instead, and
                        // OnMouseUp unions it with the current selection or excludes it.
                        if (isInSelection
                            && System.Windows.Forms.Control.ModifierKeys != Keys.Shift
                            && (System.Windows.Forms.Control.ModifierKeys & Keys.Control) != Keys.Control
                            && (System.Windows.Forms.Control.ModifierKeys & Keys.Alt) != Keys.Alt)
                        {
                            IsSelectionMoving = true;
                            lastMouseLocation = e.Location;
                        }
                        else if (AllowSelection)
                        {
                            IsSelecting = true;
                        }
                    }
                }
            }

            SetCursor(e.Location);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// A right click opens the tracker's menu over the tracker and the image menu elsewhere.
        /// Either menu shows only if the Showing handler leaves Cancel false. The pan and tracker
        /// flags are then cleared on every button release.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool selectionChanged = false;

            if (e.Button == System.Windows.Forms.MouseButtons.Right && imageTrackerTopRow != null)
            {
                ContextEventArgs cea = new ContextEventArgs(e.Location);

                if (Geometry.IsPointInRectangle(e.Location, new Rectangle(imageTrackerLocation, imageTrackerTopRow.Size)) && ShowImageTracker)
                {
                    if (selectionContextMenu != null)
                    {
                        OnImageTrackerContextMenuShowing(this, cea);
                        if (!cea.Cancel)
                            selectionContextMenu.Show(PointToScreen(e.Location));
                    }
                }
                else if (imageContextMenu != null)
                {
                    OnImageContextMenuShowing(this, cea);
                    if (!cea.Cancel)
                        imageContextMenu.Show(PointToScreen(e.Location));
                }
            }

            IsImageTrackerMoving = false;
            IsImageMoving = false;
            IsZoomBoxMoving = false;

            if (IsSelectionMoving)
            {
                // SelectionOffset is collected in screen pixels while dragging and is converted to
                // image units here by dividing by Zoom and rounding. A 30 pixel drag at Zoom 2
                // moves the selection 15 units.
                SelectionOffset.X = (int)Math.Round(SelectionOffset.X * (1f / Zoom));
                SelectionOffset.Y = (int)Math.Round(SelectionOffset.Y * (1f / Zoom));

                // The region and every stored path are shifted by the same offset so that they
                // stay aligned.
                this.Selection.Translate(SelectionOffset.X, SelectionOffset.Y);

                Matrix selectionMatrix = new Matrix();

                selectionMatrix.Translate(SelectionOffset.X, SelectionOffset.Y);

                foreach (SelectionGraphicsPath path in this.pathItems)
                {
                    path.GetPath().Transform(selectionMatrix);
                }

                selectionChanged = true;
            }

            // The offset is cleared after it is committed so that no pending move is left over.
            SelectionOffset = new Point();
            IsSelecting = false;
            IsSelectionMoving = false;

            if (IsSelectionTransforming)
            {
                // Scaling is applied first and translation is appended after it. With a scale of 2
                // and a translation of (10,0), the point (5,5) becomes (10,10) and then (20,10).
                Matrix transformationMatrix = new Matrix();
                transformationMatrix.Scale(selectionTransformScale.Width, selectionTransformScale.Height);
                transformationMatrix.Translate(selectionTransformTranslation.X, selectionTransformTranslation.Y, MatrixOrder.Append);

                foreach (SelectionGraphicsPath path in this.pathItems)
                {
                    path.GetPath().Transform(transformationMatrix);
                }

                Memory.DisposeObject(invalidRegion);
                selectionChanged = true;
            }

            IsSelectionTransforming = false;
            SelectionBoundingBox = SelectionBoundingBoxes.None;

            // A finished drawn path is combined into Selection: Ctrl unions it and Alt excludes it
            // when AllowComplexSelection is set; otherwise it replaces the selection. Each case
            // appends a cloned path with its CombineMode, so pathItems keeps the ordered combine
            // steps. The drawn path is reset in every branch.
            if (allowSelection)
            {
                if (LastSelection.PointCount != 0)
                {
                    if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control && AllowComplexSelection)
                    {
                        Selection.Union(LastSelection);
                        this.pathItems.Add(new SelectionGraphicsPath((GraphicsPath)LastSelection.Clone(), CombineMode.Union));
                    }
                    else if ((System.Windows.Forms.Control.ModifierKeys & Keys.Alt) == Keys.Alt && AllowComplexSelection)
                    {
                        Selection.Exclude(LastSelection);
                        this.pathItems.Add(new SelectionGraphicsPath((GraphicsPath)LastSelection.Clone(), CombineMode.Exclude));
                    }
                    else
                    {
                        Selection.MakeEmpty();
                        Selection.Union(LastSelection);
                        this.pathItems.Clear();
                        this.pathItems.Add(new SelectionGraphicsPath((GraphicsPath)LastSelection.Clone(), CombineMode.Union));
                    }

                    selectionIsEmpty = false;
                    selectionPath.Reset();
                    selectionChanged = true;
                    this.Invalidate();
                }
                else
                {
                    selectionPath.Reset();
                }

                // A release at the exact press location clears a non-empty selection.
                // GetRegionScans with an identity matrix returns no rectangles for an empty
                // region, so the test passes only when something is selected.
                if (ResetSelectionOnSameLocation && mouseDownLocation == e.Location)
                {
                    RectangleF[] selectionArea = Selection.GetRegionScans(new Matrix());

                    if (selectionArea.Length > 0)
                    {
                        selectionIsEmpty = true;
                        Selection.MakeEmpty();
                        selectionPath.Reset();
                        this.pathItems.Clear();
                        selectionChanged = true;
                        this.Invalidate();
                    }
                }

                UpdateSelectionBounds();
            }

            // The event is raised once per release, after the bounds are updated, and the new
            // bounds become the starting bounds for the next drag.
            if (selectionChanged)
            {
                OnSelectionChanged(this, EventArgs.Empty);
                originalSelectionBounds = selectionBounds;
            }

            SetCursor(e.Location);
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Each drag flag is checked on its own, and the matching Perform helper runs on every move
        /// while its flag is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (IsImageTrackerMoving)
            {
                PerformImageTrackerMove(e);
            }

            if (IsZoomBoxMoving)
            {
                PerformZoomBoxMove(e);
            }

            if (IsImageMoving && Image != null)
            {
                // Leaving the control while panning ends the pan and starts a drag-and-drop.
                // OnDragOutside handlers may replace DragData and Effect, which default to the
                // image with Copy and Link. DoDragDrop returns only when the drop operation ends.
                if (AllowDraggingOutside && (e.X < 0 || e.X > this.Width || e.Y < 0 || e.Y > this.Height))
                {
                    IsImageMoving = false;

                    DragOutsideEventArgs dragArgs = new DragOutsideEventArgs(Image);
                    dragArgs.Effect = DragDropEffects.Copy | DragDropEffects.Link;
                    OnDragOutside(this, dragArgs);
                    DoDragDrop(dragArgs.DragData, dragArgs.Effect);
                }
                else if (CanScrollImage())
                {
                    PerformImageMove(e);
                }
            }

            if (IsSelectionTransforming)
            {
                PerformSelectionTransformation(e);
            }

            if (IsSelecting)
            {
                PerformSelection(e);
            }

            if (IsSelectionMoving)
            {
                PerformSelectionMove(e);
            }

            SetCursor(e.Location);
            base.OnMouseMove(e);
        }

        /// <summary>
        /// The offset is measured from the press location, so it is the total movement since the
        /// press and not the step since the last event. A press at (40,40) with the pointer now at
        /// (55,38) gives (15,-2). The selection itself stays unchanged until OnMouseUp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PerformSelectionMove(MouseEventArgs e)
        {
            SelectionOffset.X = e.Location.X - lastMouseLocation.X;
            SelectionOffset.Y = e.Location.Y - lastMouseLocation.Y;

            UpdateSelectionBounds();
            this.Invalidate();
        }
    }
}
