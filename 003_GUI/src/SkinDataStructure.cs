/*
 * Holds a skin's loaded settings and its per-state images, and makes recolored copies of the base
 * images on request. GetColoredBase clones each base piece, gives every pixel the requested color
 * while keeping its alpha, and caches the result per color. Later requests for that color return
 * the same cached bitmaps. The edge and corner pieces are recolored only when HasNCArea is set;
 * otherwise only Center is assigned. Base and its pieces must be loaded before the first call.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Xml;
using System.Runtime.CompilerServices;
using Dranefen.Imaging;

namespace Dranefen.GUI
{
    public sealed class SkinDataStructure
    {

        public XmlNode XmlData;
        public XmlNode TypeData;

        
        public Bitmap SkinBitmap; 
        public ImageCoords ImageCoords; 
        public bool HasNCArea; 
        public string ImageFileName; 
        public string SkinPath; 
        public bool ActiveAvailable;
        public bool HoverAvailable;
        public bool FocusAvailable;
        public bool UseBaseColor;

        
        public Size DefaultSize;
        public Color DefaultBackColor;
        public ExpandedBoolean DefaultShowEffects;
        public TextureWrapMode VerticalWrap;
        public TextureWrapMode HorizontalWrap;
        public TextureWrapMode CenterWrap;
        public Color DefaultBaseColor;
        /// <summary>
        /// A byte, so the rate can only be 0 to 255.
        /// </summary>
        public byte EffectFPS;
        public FadeTime ActiveTime;
        public FadeTime HoverTime;
        public FadeTime FocusTime;
        public ContentAlignment DefaultTextAlign;
        public ExpandedBoolean DefaultNormalAlwaysOn;
        public Font DefaultFont;
        public Color DefaultForeColor;
        public ExpandedBoolean DefaultShadowEnabled;
        public Point DefaultShadowOffset;
        public Color DefaultShadowColor ;


        
        /// <summary>
        /// Cache of recolored bases. Color equality also compares how the color was made, so
        /// Color.Red and Color.FromArgb(255, 0, 0) become separate entries.
        /// </summary>
        private Dictionary<Color, ImagesStructure> _coloredBases = new Dictionary<Color, ImagesStructure>();
        public ImagesStructure Base;
        public ImagesStructure Normal;
        public ImagesStructure Hover;
        public ImagesStructure Active;
        public ImagesStructure Focus;
        public ImagesStructure Pushed;
        public ImagesStructure Disabled;


        /// <summary>
        /// Gets the bases for a specified color
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImagesStructure GetColoredBase(Color baseColor)
        {
            // On a cache miss the copies are built once. Every caller that asks for this color
            // then shares the same Bitmap objects.
            if (!_coloredBases.ContainsKey(baseColor))
            {
                ImagesStructure result = new ImagesStructure();
                // Without a non-client area only the Center piece is needed, so the eight border
                // pieces stay unassigned.
                if (HasNCArea)
                {
                    result.Bottom = Clone(Base.Bottom) as Bitmap;
                    FillColor(result.Bottom, baseColor, false);

                    result.BottomLeft = Base.BottomLeft.Clone() as Bitmap;
                    FillColor(result.BottomLeft, baseColor, false);

                    result.BottomRight = Clone(Base.BottomRight) as Bitmap;
                    FillColor(result.BottomRight, baseColor, false);

                    result.Left = Clone(Base.Left) as Bitmap;
                    FillColor(result.Left, baseColor, false);

                    result.Right = Base.Right.Clone() as Bitmap;
                    FillColor(result.Right, baseColor, false);

                    result.Top = Clone(Base.Top) as Bitmap;
                    FillColor(result.Top, baseColor, false);

                    result.TopLeft = Base.TopLeft.Clone() as Bitmap;
                    FillColor(result.TopLeft, baseColor, false);

                    result.TopRight = Base.TopRight.Clone() as Bitmap;
                    FillColor(result.TopRight, baseColor, false);
                }

                result.Center = Clone(Base.Center) as Bitmap;
                FillColor(result.Center, baseColor, false);
                _coloredBases.Add(baseColor, result);
            }
            // The ContainsKey check above ensures the key is present here, and that Add never
            // meets a duplicate.
            return _coloredBases[baseColor];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Clone(object f)
        {
            // Throws InvalidCastException if f is not an Image; it returns an independent copy, so
            // recoloring never alters Base.
            return ((Image)f).Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillColor(object f, Color e, bool m)
        {
            Bitmap bitmap = (Bitmap)f;
            // Each pixel keeps its alpha but takes e's red, green and blue. A pixel (A 128, R 10,
            // G 20, B 30) filled with red becomes (128, 255, 0, 0), so transparency and
            // antialiasing survive the recolor.
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    bitmap.SetPixel(x, y, Color.FromArgb(bitmap.GetPixel(x, y).A, e));
        }
        
    }
}
