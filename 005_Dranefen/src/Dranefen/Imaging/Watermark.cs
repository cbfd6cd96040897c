/*
 * Draws a semi-transparent watermark string with a drop shadow, rotated to run along the right
 * edge of an image. The static constructor prepares the shared strings, font family, brushes and
 * format once. Set(Bitmap) opens a Graphics on the bitmap and passes it to Set(Graphics), which
 * sizes the font, shadow offset and padding from the visible area. It then calls the full
 * overload, which measures the text, picks a string and draws it, then restores the transform and
 * text hint it changed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Text;

namespace Dranefen.General.Imaging
{
    public static class Watermark
    {
        public static string LongText, ShortText;
        public static FontFamily FontFamily;
        public static FontStyle FontStyle;
        public static SolidBrush Brush, ShadowBrush;
        public static StringFormat StringFormat;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Watermark()
        {
            LongText = Encoding.Unicode.GetString(Convert.FromBase64String("QwByAGUAYQB0AGUAZAAgAHcAaQB0AGgAIABWAGkAcwBpAG8AbgBzACAAfAAgAHcAdwB3AC4AdAB3AGkAbgBzAHYAaQBzAGkAbwBuAHMALgBjAG8AbQA="));
            ShortText = Encoding.Unicode.GetString(Convert.FromBase64String(""));

            // If the named family cannot be built, a generic sans-serif in bold is used instead.
            try
            {
                FontFamily = new FontFamily(Encoding.Unicode.GetString(Convert.FromBase64String("SQBtAHAAYQBjAHQA")));
                FontStyle = FontStyle.Regular;
            }
            catch (Exception)
            {
                FontFamily = new FontFamily(GenericFontFamilies.SansSerif);
                FontStyle = FontStyle.Bold;
            }

            Brush = new SolidBrush(Color.FromArgb(150, Color.White));
            ShadowBrush = new SolidBrush(Color.FromArgb(100, Color.Black));

            // Copying the typographic default lets the settings below change without touching the
            // shared generic instance; NoWrap with LineLimit keeps the text on one line.
            StringFormat = new StringFormat((StringFormat)StringFormat.GenericTypographic);
            StringFormat.Alignment = StringAlignment.Far;
            StringFormat.Trimming = StringTrimming.Character;
            StringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap Set(Bitmap image)
        {
            using (Graphics g = Graphics.FromImage(image)) Set(g);
            return image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Set(Graphics g)
        {
            RectangleF visibleArea = g.VisibleClipBounds;
            SizeF size = visibleArea.Size;

            // For a 1000-pixel-high area at 96 DPI, the floor is 1000/96 ≈ 10.4 and the scaled
            // value is 15.6, so emSize is 15.6.
            float emSize = Math.Max(1000f / g.DpiY, (size.Height / g.DpiY) * 1.5f);
            // A 1000-pixel height gives an offset of 1 on each axis; 1500 gives ceiling(1.5) = 2.
            PointF shadowOffset = new PointF((int)Math.Ceiling(size.Height / 1000), (int)Math.Ceiling(size.Height / 1000));
            SizeF padding = new SizeF(size.Width / 50, size.Height / 50);
            Font font = null;

            try
            {
                font = new Font(FontFamily, emSize, FontStyle);
            }
            catch
            {
                font = new Font(FontFamily.GenericSansSerif, emSize, FontStyle);
            }
            Watermark.Set(g, LongText, font, Brush, ShadowBrush, StringFormat, shadowOffset, padding, TextRenderingHint.AntiAlias);
            // Only this locally created font is disposed; fonts passed to the full overload remain
            // the caller's.
            font.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Set(Graphics g, string text, Font font, Brush textBrush, Brush shadowBrush, StringFormat stringFormat, PointF shadowOffset, SizeF padding, TextRenderingHint textRenderingHint)
        {
            if (font == null) return;

            RectangleF visibleArea = g.VisibleClipBounds;

            SizeF size = visibleArea.Size;
            // Width and height are swapped because the text is drawn after a 90-degree rotation,
            // so the line runs along the image height.
            RectangleF rect = new RectangleF(0, 0, size.Height, size.Width);
            rect.Inflate(-padding.Width, -padding.Height);

            TextRenderingHint trh = g.TextRenderingHint;

            g.TranslateTransform(size.Width, 0);
            g.TextRenderingHint = textRenderingHint;
            g.RotateTransform(90);

            SizeF sf = g.MeasureString(LongText, font);
            string s;

            // For example, text measuring 800 wide on a 1000-high area fits, so LongText is drawn.
            if (sf.Width <= size.Height)
                s = LongText;
            else
                s = ShortText;

            // The shadow is drawn first, then the rectangle is shifted so the main text sits
            // slightly apart and on top.
            g.DrawString(s, font, shadowBrush, rect, stringFormat);
            rect.Offset(-shadowOffset.X, -shadowOffset.Y);
            g.DrawString(s, font, textBrush, rect, stringFormat);

            g.ResetTransform();

            g.TextRenderingHint = trh;
        }
    }
}
