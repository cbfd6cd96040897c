using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Dranefen.General
{
    /// <summary>
    /// Draws texts, each in its own area, font, colour and format, with an optional shadow.
    /// </summary>
    public class Fontexer
    {
        /// <summary>
        /// The colour of the shadow of texts that set none.
        /// </summary>
        public static Color DefaultShadowColor = Color.FromArgb(128, Color.Black);

        private List<TextProperties> m_Texts = new List<TextProperties>();

        /// <summary>
        /// Gets the texts to draw.
        /// </summary>
        public List<TextProperties> Texts
        {
            get { return m_Texts; }
        }

        /// <summary>
        /// Returns a transparent bitmap of the given size with the texts drawn on it.
        /// </summary>
        public Bitmap GetTextImage(Size size)
        {
            Bitmap image = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            FillTextImage(image);
            return image;
        }

        /// <summary>
        /// Draws the texts on the bitmap; a text without an area fills the whole bitmap.
        /// </summary>
        public void FillTextImage(Bitmap image)
        {
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                foreach (TextProperties text in m_Texts)
                {
                    if (string.IsNullOrEmpty(text.Text) || text.Font == null) continue;
                    RectangleF area = text.TextArea == RectangleF.Empty ? new RectangleF(0, 0, image.Width, image.Height) : text.TextArea;
                    StringFormat format = text.TextFormat ?? StringFormat.GenericDefault;
                    if (text.Shadowed)
                    {
                        RectangleF shadowArea = area;
                        shadowArea.Offset(text.ShadowOffset.X, text.ShadowOffset.Y);
                        using (Brush shadow = new SolidBrush(text.ShadowColor))
                            graphics.DrawString(text.Text, text.Font, shadow, shadowArea, format);
                    }
                    using (Brush brush = new SolidBrush(text.Color))
                        graphics.DrawString(text.Text, text.Font, brush, area, format);
                }
            }
        }

        /// <summary>
        /// A text to draw and how.
        /// </summary>
        public class TextProperties
        {
            private string m_Text;
            private Font m_Font;
            private Color m_Color;
            private RectangleF m_TextArea;
            private StringFormat m_TextFormat;
            private bool m_Shadowed;
            private Point m_ShadowOffset = new Point(1, 1);
            private Color m_ShadowColor = DefaultShadowColor;

            /// <summary>Initializes a text that fills the whole bitmap.</summary>
            public TextProperties(string text, Font font, Color color)
                : this(text, font, color, RectangleF.Empty)
            {
            }

            /// <summary>Initializes a text drawn in the given area.</summary>
            public TextProperties(string text, Font font, Color color, RectangleF textArea)
                : this(text, font, color, textArea, new StringFormat())
            {
            }

            /// <summary>Initializes a text drawn in the given area and format.</summary>
            public TextProperties(string text, Font font, Color color, RectangleF textArea, StringFormat textFormat)
            {
                m_Text = text;
                m_Font = font;
                m_Color = color;
                m_TextArea = textArea;
                m_TextFormat = textFormat;
            }

            /// <summary>Gets the text.</summary>
            public string Text { get { return m_Text; } }
            /// <summary>Gets the font.</summary>
            public Font Font { get { return m_Font; } }
            /// <summary>Gets the colour.</summary>
            public Color Color { get { return m_Color; } }
            /// <summary>Gets or sets the area the text is drawn in; empty for the whole bitmap.</summary>
            public RectangleF TextArea { get { return m_TextArea; } set { m_TextArea = value; } }
            /// <summary>Gets or sets the alignment and direction of the text.</summary>
            public StringFormat TextFormat { get { return m_TextFormat; } set { m_TextFormat = value; } }
            /// <summary>Gets or sets whether a shadow is drawn under the text.</summary>
            public bool Shadowed { get { return m_Shadowed; } set { m_Shadowed = value; } }
            /// <summary>Gets or sets how far the shadow lies from the text.</summary>
            public Point ShadowOffset { get { return m_ShadowOffset; } set { m_ShadowOffset = value; } }
            /// <summary>Gets or sets the colour of the shadow.</summary>
            public Color ShadowColor { get { return m_ShadowColor; } set { m_ShadowColor = value; } }
        }
    }
}
