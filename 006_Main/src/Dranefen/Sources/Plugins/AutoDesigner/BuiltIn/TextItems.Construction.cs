using System.Drawing;

namespace Dranefen.Plugins.AutoDesigner
{
    public sealed partial class TextItemConfig
    {
        /// <summary>
        /// Initializes an empty configuration, to be read from XML.
        /// </summary>
        public TextItemConfig() { }

        public TextItemConfig(string text, Font font, Color color,
            StringFormat textFormat, bool shadowed, Point shadowOffset,
            Color shadowColor)
        {
            _text = text;
            _font = font;
            _color = color;
            _textFormat = textFormat;
            _shadowed = shadowed;
            _shadowOffset = shadowOffset;
            _shadowColor = shadowColor;
        }
    }
}
