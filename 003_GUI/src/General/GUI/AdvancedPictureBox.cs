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
            clipRegion = new Region();
            clipRegion.MakeEmpty();
            selectionOutlineRegion = new Region();
            selectionOutlineRegion.MakeEmpty();
            alphaBackgroundBrush = new TextureBrush(Properties.Resources.aap());
            UpdateCombStripe();
        }

        private void InitializeSelectionGrips()
        {
            highlightColor = Color.White;
            hotHighlightColor = Color.FromArgb(150, Color.Black);
            highlightBrush = new SolidBrush(highlightColor);
            hotHighlightBrush = new SolidBrush(hotHighlightColor);
            highlightPen = new Pen(highlightColor, 1f);
            highlightPen.DashStyle = DashStyle.Dot;
            hotHighlightPen = new Pen(hotHighlightColor, 1f);
            hotHighlightPen.DashStyle = DashStyle.Dot;
            selectionBrushesCreated = true;
        }

        private void OnCombStripeTick(object sender, EventArgs e)
        {
            if (IsSelectionEmpty)
                return;
            if (!Visible)
                return;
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
            var graphics = CreateGraphics();
            try
            {
                if (DrawSelection == false)
                    return;

                graphics.FillRegion(selectionHatchBrush, selectionOutlineRegion);
            }
            finally
            {
                if (graphics != null) ((IDisposable)graphics).Dispose();
            }
        }

        private void RebuildSelectionArea()
        {
            if (Image == null)
                return;

            if (IsSelectionEmpty)
            {
                clipRegion.MakeEmpty();
                selectionOutlineRegion.MakeEmpty();
                return;
            }

            var diff = Selection.Clone();

            var offset = ImageToScreen(Point.Empty);

            var drawingArea = new Matrix();
            drawingArea.Scale(Zoom, Zoom);
            diff.Transform(drawingArea);
            diff.Translate(offset.X + SelectionOffset.X, offset.Y + SelectionOffset.Y);

            Region UnionBorder;
            UnionBorder = diff.Clone();
            UnionBorder.Translate(-1, 0);
            UnionBorder.Exclude(diff);
            UnionBorder.Translate(1, 0);

            Region UnionBorderRight;
            UnionBorderRight = diff.Clone();
            UnionBorderRight.Translate(1, 0);
            UnionBorderRight.Exclude(diff);

            Region UnionBorderTop;
            UnionBorderTop = diff.Clone();
            UnionBorderTop.Translate(0, -1);
            UnionBorderTop.Exclude(diff);
            UnionBorderTop.Translate(0, 1);

            Region UnionBorderBottom;
            UnionBorderBottom = diff.Clone();
            UnionBorderBottom.Translate(0, 1);
            UnionBorderBottom.Exclude(diff);

            UnionBorder.Union(UnionBorderRight);
            UnionBorder.Union(UnionBorderTop);
            UnionBorder.Union(UnionBorderBottom);
            clipRegion = UnionBorder;
            selectionOutlineRegion = UnionBorder.Clone();
            selectionOutlineRegion.Intersect(ImageToScreen(new Rectangle(0, 0, ImageSize.Width, ImageSize.Height)));

            diff.Dispose();
            drawingArea.Dispose();
            UnionBorderRight.Dispose();
            UnionBorderTop.Dispose();
            UnionBorderBottom.Dispose();

            DrawSelectionHandles();
        }

        private void DrawSelectionHandles()
        {
            if (AllowSelectionTransform == false)
                return;
            var graphics = CreateGraphics();
            try
            {
                selectionRectangle = GetScansBounds(clipRegion);

                var l = selectionGripSize/2;
            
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
                if (graphics != null) ((IDisposable)graphics).Dispose();
            }

        }

        private void CheckAlphaSupport(Bitmap image)
        {
            if (image == null)
                return;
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

            if (pageShadowRightImage != null) pageShadowRightImage.Dispose();
            if (pageShadowBottomImage != null) pageShadowBottomImage.Dispose();
            pageShadowRightImage = null;
            pageShadowBottomImage = null;

            if (ImageSize.Width < pageShadowOffset)
                return;
            var size = ImageSize;
            if (size.Height < pageShadowOffset)
                return;

            var num = pageShadowOffset*Zoom;
            if (num < 1)
                return;
            var num2 = ImageSize.Width*Zoom;
            var num3 = ImageSize.Height*Zoom;
            if (num2 > ClientRectangle.Width && num3 > ClientRectangle.Height)
                return;

            var size2 = new Size((int) Math.Round((double) (num2 + num)), (int) num);
            var size3 = new Size((int) num, (int) Math.Round((double) num3));
            if (size2.Width - num*2 == 0 || size3.Height - num == 0)
            {
                return;
            }

            pageShadowBottomImage = new Bitmap(size2.Width, size2.Height);
            var graphics2D = System.Drawing.Graphics.FromImage((System.Drawing.Image) pageShadowBottomImage);
            try
            {
                var r = new GraphicsPath();
                r.AddEllipse(new RectangleF(0, -num, num*2, num*2));

                var pageShadowHorizontalBrush = new PathGradientBrush(r);
                pageShadowHorizontalBrush.CenterPoint = new PointF(num, 0);
                pageShadowHorizontalBrush.CenterColor = pageShadowColor;
                pageShadowHorizontalBrush.SurroundColors = new[] {System.Drawing.Color.Transparent};

                graphics2D.FillRectangle(pageShadowHorizontalBrush, new RectangleF(0, 0, num, num));

                var p = new GraphicsPath();
                p.AddEllipse(new RectangleF(pageShadowBottomImage.Width - num*2, -num, num*2, num*2));
                var p1 = new PathGradientBrush(p);
                p1.CenterPoint = new PointF(pageShadowBottomImage.Width - num, 0);
                p1.CenterColor = pageShadowColor;
                p1.SurroundColors = new[] {System.Drawing.Color.Transparent};
                graphics2D.FillRectangle(p1, new RectangleF(pageShadowBottomImage.Width - num, 0, num, num));

                var rect = new RectangleF(num, 0, pageShadowBottomImage.Width - num*2, num);
                var linearGradientBrush = new LinearGradientBrush(rect, pageShadowColor,
                                                                  System.Drawing.Color.Transparent,
                                                                  LinearGradientMode.Vertical);
                graphics2D.FillRectangle(linearGradientBrush, rect);

                pageShadowHorizontalBrush.Dispose();
                r.Dispose();
                p1.Dispose();
                p.Dispose();
            }
            finally
            {
                if (graphics2D != null) ((IDisposable) graphics2D).Dispose();
            }

            pageShadowRightImage = new Bitmap(size3.Width, size3.Height);
            var graphics2D2 = System.Drawing.Graphics.FromImage((System.Drawing.Image) pageShadowRightImage);
            try
            {
                var r2 = new GraphicsPath();
            
                r2.AddEllipse(new RectangleF(-num, 0, num*2, num*2));

                var pageShadowVerticalBrush = new PathGradientBrush(r2);
                pageShadowVerticalBrush.CenterPoint = new PointF(0, num);
                pageShadowVerticalBrush.CenterColor = pageShadowColor;
                pageShadowVerticalBrush.SurroundColors = new[] {System.Drawing.Color.Transparent};
                graphics2D2.FillRectangle(pageShadowVerticalBrush, new RectangleF(0, 0, num, num));

                var rect2 =
                    new RectangleF(0, num, num, pageShadowRightImage.Height - num);
                graphics2D2.FillRectangle(new LinearGradientBrush(rect2, pageShadowColor,
                                                                  System.Drawing.Color.Transparent,
                                                                  LinearGradientMode.Horizontal), rect2);

                pageShadowVerticalBrush.Dispose();
                r2.Dispose();
            }
            finally
            {
                if (graphics2D2 != null) ((IDisposable) graphics2D2).Dispose();
            }
        }
    }
}
