/*
 * Handles how the picture box shows its selection, grip rectangles and page shadows. The selection
 * region is scaled by Zoom and moved into screen space by RebuildSelectionArea. It is then cut
 * down to a one-pixel outline and clipped to the image, and OnCombStripeTick redraws it with a
 * hatch brush whose two colours swap on every tick. Grip rectangles come from the bounds of that
 * outline. The regions and hatch brush these methods share are first created in
 * InitializeCombStripe. Separately, two gradient bitmaps are built for the page's bottom and right
 * shadows at the current zoom.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Dranefen.GUI
{
    public partial class AdvancedPictureBox : UserControl
    {
        private void InitializeCombStripe()
        {
            selectionHatchBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Black, Color.White);
            selectionPen = new Pen(selectionHatchBrush);
            // Both regions start empty, so nothing is outlined until RebuildSelectionArea gives
            // them a selection.
            clipRegion = new Region();
            clipRegion.MakeEmpty();
            selectionOutlineRegion = new Region();
            selectionOutlineRegion.MakeEmpty();
            alphaBackgroundBrush = new TextureBrush(Properties.Resources.TransparentBackTile());
            UpdateCombStripe();
        }

        private void InitializeSelectionGrips()
        {
            // Normal grips are opaque white. Hot grips are black at alpha 150, so they show as a
            // half-transparent darkening.
            highlightColor = Color.White;
            hotHighlightColor = Color.FromArgb(150, Color.Black);
            highlightBrush = new SolidBrush(highlightColor);
            hotHighlightBrush = new SolidBrush(hotHighlightColor);
            highlightPen = new Pen(highlightColor, 1f);
            highlightPen.DashStyle = DashStyle.Dot;
            hotHighlightPen = new Pen(hotHighlightColor, 1f);
            hotHighlightPen.DashStyle = DashStyle.Dot;
            // Records that the grip brushes and pens now exist.
            selectionBrushesCreated = true;
        }

        private void OnCombStripeTick(object sender, EventArgs e)
        {
            // Nothing is redrawn when there is no selection or the control is hidden, so the timer
            // can keep running without painting.
            if (IsSelectionEmpty)
                return;
            if (!Visible)
                return;
            // Swapping the black and white roles of the hatch on each tick makes the checker
            // pattern alternate, which animates the outline.
            useHatchBrush = !useHatchBrush;
            if (useHatchBrush)
                selectionHatchBrush = new HatchBrush(selectionHatchStyle, Color.Black, Color.White);
            else
                selectionHatchBrush = new HatchBrush(selectionHatchStyle, Color.White, Color.Black);

            selectionPen = new Pen(selectionHatchBrush);

            DrawSelectionHull();
        }

        private void DrawSelectionHull()
        {
            // Paints straight onto the control surface outside the Paint cycle. The finally block
            // disposes the Graphics even on the early return when DrawSelection is false.
            var graphics = CreateGraphics();
            try
            {
                if (DrawSelection == false)
                    return;

                // Fills the region rather than stroking a path, because selectionOutlineRegion
                // already holds the one-pixel-wide border.
                graphics.FillRegion(selectionHatchBrush, selectionOutlineRegion);
            }
            finally
            {
                if (graphics != null) graphics.Dispose();
            }
        }

        private void RebuildSelectionArea()
        {
            // With no image there is no screen mapping, so the regions keep their previous
            // contents.
            if (Image == null)
                return;

            if (IsSelectionEmpty)
            {
                clipRegion.MakeEmpty();
                selectionOutlineRegion.MakeEmpty();
                return;
            }

            // Works on a copy, so the Selection region itself is not scaled or moved.
            var diff = Selection.Clone();

            // The screen position of the image origin, plus SelectionOffset, places the zoomed
            // selection on the control.
            var offset = ImageToScreen(Point.Empty);

            var drawingArea = new Matrix();
            drawingArea.Scale(Zoom, Zoom);
            diff.Transform(drawingArea);
            diff.Translate(offset.X + SelectionOffset.X, offset.Y + SelectionOffset.Y);

            Region UnionBorder;
            // Each border piece is the selection shifted one pixel minus the selection itself.
            // Example with a selection covering columns 10 to 19: shifting left gives 9 to 18, and
            // excluding 10 to 19 leaves column 9. Shifting that back right gives column 10, the
            // inside left edge.
            UnionBorder = diff.Clone();
            UnionBorder.Translate(-1, 0);
            UnionBorder.Exclude(diff);
            UnionBorder.Translate(1, 0);

            // Shifted right, the copy covers columns 11 to 20, and after the exclusion column 20
            // remains. This piece is not shifted back, so the right edge sits just outside the
            // selection.
            Region UnionBorderRight;
            UnionBorderRight = diff.Clone();
            UnionBorderRight.Translate(1, 0);
            UnionBorderRight.Exclude(diff);

            // Top and bottom follow the same pattern as left and right: the top row lies inside
            // the selection and the bottom row just outside it.
            Region UnionBorderTop;
            UnionBorderTop = diff.Clone();
            UnionBorderTop.Translate(0, -1);
            UnionBorderTop.Exclude(diff);
            UnionBorderTop.Translate(0, 1);

            Region UnionBorderBottom;
            UnionBorderBottom = diff.Clone();
            UnionBorderBottom.Translate(0, 1);
            UnionBorderBottom.Exclude(diff);

            // The union is a one-pixel frame. For the example columns 10 to 19, the frame spans
            // columns 10 to 20.
            UnionBorder.Union(UnionBorderRight);
            UnionBorder.Union(UnionBorderTop);
            UnionBorder.Union(UnionBorderBottom);
            // clipRegion keeps the whole frame and is used for the grip bounds. The drawn copy is
            // limited to the image's screen rectangle, so no outline appears outside the image.
            clipRegion = UnionBorder;
            selectionOutlineRegion = UnionBorder.Clone();
            selectionOutlineRegion.Intersect(ImageToScreen(new Rectangle(0, 0, ImageSize.Width, ImageSize.Height)));

            diff.Dispose();
            drawingArea.Dispose();
            UnionBorderRight.Dispose();
            UnionBorderTop.Dispose();
            UnionBorderBottom.Dispose();

            // Grips are rebuilt after every outline change, so they follow the current zoom and
            // offset.
            DrawSelectionHandles();
        }

        private void DrawSelectionHandles()
        {
            if (AllowSelectionTransform == false)
                return;
            var graphics = CreateGraphics();
            try
            {
                // Grips are placed around the rectangle GetScansBounds returns for the full frame,
                // not the clipped copy.
                selectionRectangle = GetScansBounds(clipRegion);

                // Half the grip size centres each grip on its anchor point. Example: with a grip
                // size of 8 and a top-left corner at (10,10), the first grip is (6,6,8,8).
                var l = selectionGripSize/2;
            
                // Eight grips are listed in this order: top-left, top-middle, top-right,
                // middle-left, middle-right, bottom-left, bottom-middle, bottom-right.
                transformedBoundingBoxes = new[] { 
                    new RectangleF(selectionRectangle.Left-l, 
                            selectionRectangle.Top-l, 
                            selectionGripSize, selectionGripSize),			
                    new RectangleF(selectionRectangle.Left+selectionRectangle.Width/2-l,
                            selectionRectangle.Top-l,
                            selectionGripSize, selectionGripSize),
                    new RectangleF(selectionRectangle.Right-l,
                            selectionRectangle.Top-l,
                            selectionGripSize, selectionGripSize),
                    new RectangleF(selectionRectangle.Left-l,
                            selectionRectangle.Top+selectionRectangle.Height/2-l,
                            selectionGripSize, selectionGripSize),
                    new RectangleF(selectionRectangle.Right-l,
                            selectionRectangle.Top+selectionRectangle.Height/2-l,
                            selectionGripSize, selectionGripSize),
                    new RectangleF(selectionRectangle.Left-l,
                            selectionRectangle.Bottom-l,
                            selectionGripSize, selectionGripSize),
                    new RectangleF(selectionRectangle.Left+selectionRectangle.Width/2-l,
                            selectionRectangle.Bottom-l,
                            selectionGripSize, selectionGripSize),
                    new RectangleF(selectionRectangle.Right-l,
                            selectionRectangle.Bottom-l,
                            selectionGripSize, selectionGripSize)						};
            }
            finally
            {
                if (graphics != null) graphics.Dispose();
            }

        }

        private void CheckAlphaSupport(Bitmap image)
        {
            if (image == null)
                return;
            // Reading the pixel format under ImageLockObject serialises this check with other code
            // that locks the same object.
            lock (ImageLockObject)
            {
                var pixelFormat = image.PixelFormat;
                switch (pixelFormat)
                {
                    case PixelFormat.Undefined:
                    case PixelFormat.Canonical:
                    case PixelFormat.Format32bppArgb:
                    case PixelFormat.Format64bppPArgb:
                    case PixelFormat.Format64bppArgb:
                    case PixelFormat.Format16bppArgb1555:
                    case PixelFormat.Gdi:
                    case PixelFormat.Format4bppIndexed:
                    case PixelFormat.Alpha:
                    case PixelFormat.Format8bppIndexed:
                    case PixelFormat.Format32bppPArgb:
                    case PixelFormat.PAlpha:
                    case PixelFormat.Indexed:
                    case PixelFormat.Max:
                        // Only the listed formats set imageSupportsAlpha to true. Every other
                        // format sets it to false.
                        imageSupportsAlpha = true;
                        break;
                    default:
                        imageSupportsAlpha = false;
                        break;
                }
            }
        }

        protected virtual void SetPageShadowImages()
        {
            if (!showPageMargins)
                return;
            if (Image == null)
                return;

            // The old bitmaps are released and set to null before any size check, so every early
            // return below leaves no shadow images at all.
            if (pageShadowRightImage != null) pageShadowRightImage.Dispose();
            if (pageShadowBottomImage != null) pageShadowBottomImage.Dispose();
            pageShadowRightImage = null;
            pageShadowBottomImage = null;

            // An image smaller than pageShadowOffset in either direction gets no shadow.
            if (ImageSize.Width < pageShadowOffset)
                return;
            var size = ImageSize;
            if (size.Height < pageShadowOffset)
                return;

            // The shadow thickness is scaled by Zoom. Example: an offset of 5 at Zoom 2 gives 10
            // pixels. A result below one pixel would round to an empty bitmap.
            var shadowSize = pageShadowOffset*Zoom;
            if (shadowSize < 1)
                return;
            var zoomedWidth = ImageSize.Width*Zoom;
            var zoomedHeight = ImageSize.Height*Zoom;
            // When the zoomed image is larger than the client area in both directions, no shadow
            // is built.
            if (zoomedWidth > ClientRectangle.Width && zoomedHeight > ClientRectangle.Height)
                return;

            // Example: a 100 by 80 image at Zoom 2 with a shadowSize of 10 gives a bottom strip of
            // 210 by 10 and a right strip of 10 by 160.
            var bottomShadowSize = new Size((int) Math.Round((double) (zoomedWidth + shadowSize)), (int) shadowSize);
            var rightShadowSize = new Size((int) shadowSize, (int) Math.Round((double) zoomedHeight));
            // A zero-width middle section or a zero-height right strip would give an empty
            // rectangle, and a LinearGradientBrush cannot be built from one.
            if (bottomShadowSize.Width - shadowSize*2 == 0 || rightShadowSize.Height - shadowSize == 0)
            {
                return;
            }

            pageShadowBottomImage = new Bitmap(bottomShadowSize.Width, bottomShadowSize.Height);
            var bottomShadowGraphics = System.Drawing.Graphics.FromImage(pageShadowBottomImage);
            try
            {
                var r = new GraphicsPath();
                // The ellipse is centred on the strip's top edge at x = shadowSize, and only its
                // lower-left quarter, (0,0) to (shadowSize,shadowSize), is filled. This fades the
                // shadow out around the left corner.
                r.AddEllipse(new RectangleF(0, -shadowSize, shadowSize*2, shadowSize*2));

                var pageShadowHorizontalBrush = new PathGradientBrush(r);
                pageShadowHorizontalBrush.CenterPoint = new PointF(shadowSize, 0);
                pageShadowHorizontalBrush.CenterColor = pageShadowColor;
                pageShadowHorizontalBrush.SurroundColors = new[] {System.Drawing.Color.Transparent};

                bottomShadowGraphics.FillRectangle(pageShadowHorizontalBrush, new RectangleF(0, 0, shadowSize, shadowSize));

                var p = new GraphicsPath();
                // Mirrors the left corner at the right end. In the example the ellipse spans x 190
                // to 210 with its centre at 200, and only 200 to 210 is filled.
                p.AddEllipse(new RectangleF(pageShadowBottomImage.Width - shadowSize*2, -shadowSize, shadowSize*2, shadowSize*2));
                var p1 = new PathGradientBrush(p);
                p1.CenterPoint = new PointF(pageShadowBottomImage.Width - shadowSize, 0);
                p1.CenterColor = pageShadowColor;
                p1.SurroundColors = new[] {System.Drawing.Color.Transparent};
                bottomShadowGraphics.FillRectangle(p1, new RectangleF(pageShadowBottomImage.Width - shadowSize, 0, shadowSize, shadowSize));

                // The middle section runs between the two corners. In the example it is x 10 to
                // 200, and it fades from pageShadowColor at the top to transparent at the bottom.
                var rect = new RectangleF(shadowSize, 0, pageShadowBottomImage.Width - shadowSize*2, shadowSize);
                var linearGradientBrush = new LinearGradientBrush(rect, pageShadowColor,
                                                                  System.Drawing.Color.Transparent,
                                                                  LinearGradientMode.Vertical);
                bottomShadowGraphics.FillRectangle(linearGradientBrush, rect);

                pageShadowHorizontalBrush.Dispose();
                r.Dispose();
                p1.Dispose();
                p.Dispose();
            }
            finally
            {
                if (bottomShadowGraphics != null) bottomShadowGraphics.Dispose();
            }

            pageShadowRightImage = new Bitmap(rightShadowSize.Width, rightShadowSize.Height);
            var rightShadowGraphics = System.Drawing.Graphics.FromImage(pageShadowRightImage);
            try
            {
                var r2 = new GraphicsPath();
            
                // Rounds the top of the right strip: the ellipse is centred at (0, shadowSize),
                // and only its lower-right quarter inside the strip is filled.
                r2.AddEllipse(new RectangleF(-shadowSize, 0, shadowSize*2, shadowSize*2));

                var pageShadowVerticalBrush = new PathGradientBrush(r2);
                pageShadowVerticalBrush.CenterPoint = new PointF(0, shadowSize);
                pageShadowVerticalBrush.CenterColor = pageShadowColor;
                pageShadowVerticalBrush.SurroundColors = new[] {System.Drawing.Color.Transparent};
                rightShadowGraphics.FillRectangle(pageShadowVerticalBrush, new RectangleF(0, 0, shadowSize, shadowSize));

                // The rest of the right strip fades from left to right. In the example it covers y
                // 10 to 160, a height of 150.
                var rect2 =
                    new RectangleF(0, shadowSize, shadowSize, pageShadowRightImage.Height - shadowSize);
                rightShadowGraphics.FillRectangle(new LinearGradientBrush(rect2, pageShadowColor,
                                                                  System.Drawing.Color.Transparent,
                                                                  LinearGradientMode.Horizontal), rect2);

                pageShadowVerticalBrush.Dispose();
                r2.Dispose();
            }
            finally
            {
                if (rightShadowGraphics != null) rightShadowGraphics.Dispose();
            }
        }
    }
}
