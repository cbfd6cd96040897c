/*
 * Holds the settings for one text item: its text, font, color, optional drop shadow and string
 * format. These settings can be stored in two ways. WriteXml and ReadXml turn them into child
 * elements and back in a fixed order. ParseItem fills the same fields from a template node through
 * XmlBasedTemplate.Parser. Only Text can be changed after construction; every other value is set
 * by a constructor, ReadXml or ParseItem.
 */
using System;
using System.Text;
using System.Drawing;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Dranefen.General;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;
using System.Runtime.InteropServices;

namespace Dranefen.Plugins.AutoDesigner
{
    /// <summary>
    /// Plug-in text item configuration.
    /// </summary>
    [KeyAttribute("textconfig")]
    [GuidAttribute("A3A08A95-79E0-44f3-AEF4-03C3C8511E0A")]
    public sealed partial class TextItemConfig 
        : ItemConfiguration, IXmlSerializable, IXmlParsableItem
    {
        private string _text;
        private Font _font;
        private Color _color;
        private bool _shadowed;
        private Point _shadowOffset;
        private Color _shadowColor;
        /// <summary>
        /// Only Alignment, LineAlignment and the right-to-left flag of this format are stored by
        /// WriteXml, so any other format flags are lost after a write and read.
        /// </summary>
        private StringFormat _textFormat;

        /// <summary>
        /// Builds an item with no shadow: shadowed is false, the offset is Point.Empty and the
        /// shadow color is Color.Empty.
        /// </summary>
        public TextItemConfig(string text, Font font, Color color,
            StringFormat textFormat)
            : this(text, font, color, textFormat, false, Point.Empty,
                Color.Empty) { }

        public string Text { get { return _text; } set { _text = value; } }
        public Font Font { get { return _font; } }
        public Color Color { get { return _color; } }
        public bool Shadowed { get { return _shadowed; } }
        public Point ShadowOffset { get { return _shadowOffset; } }
        public Color ShadowColor { get { return _shadowColor; } }
        public StringFormat TextFormat { get { return _textFormat; } }

        #region IXmlSerializable Members

        /// <summary>
        /// Returns null, as IXmlSerializable expects when no schema is given.
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Moves past the wrapping start element, because WriteXml writes only the children.
            // ReadElementString needs each named element to come next, so reads must follow the
            // exact order used by WriteXml.
            reader.Read();
            _text = reader.ReadElementString(
                Utilities.DecodeBase64Unicode("VABlAHgAdAA="));
            // The font is read back from the Base64 text that WriteXml wrote with
            // Base64Encoding.ToBase64.
            _font = Base64Encoding.FromBase64<Font>(
                reader.ReadElementString(
                    Utilities.DecodeBase64Unicode("RgBvAG4AdAA=")));

            // Colors are stored as their 32-bit ARGB integer; for example, opaque red is -65536
            // and parses back to the same color.
            _color = Color.FromArgb(Int32.Parse(
                reader.ReadElementString("Color")));

            _shadowed = Boolean.Parse(reader.ReadElementString("Shadowed"));
            // Conversions.ParsePoint must accept the text that WriteXml builds with its decoded
            // format string from X and Y.
            _shadowOffset = Conversions.ParsePoint(reader.ReadElementString("ShadowOffset"));

            _shadowColor = Color.FromArgb(Int32.Parse(
                reader.ReadElementString("ShadowColor")));

            // A new StringFormat starts with default flags, so right-to-left is the only flag this
            // method can turn on.
            reader.ReadStartElement("TextFormat");
            _textFormat = new StringFormat();
            _textFormat.Alignment = (StringAlignment)Enum.Parse(
                typeof(StringAlignment), reader.ReadElementString("Alignment"));
            _textFormat.LineAlignment = (StringAlignment)Enum.Parse(
                typeof(StringAlignment),
                reader.ReadElementString(Utilities.DecodeBase64Unicode(
                    "SABvAHIAaQB6AG8AbgB0AGEAbABBAGwAaQBnAG4AbQBlAG4AdAA=")));
            if (Boolean.Parse(reader.ReadElementString(
                Utilities.DecodeBase64Unicode("UgBUAEwA"))))
                _textFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

	    // The first call closes TextFormat and the second closes the wrapper entered at the start.
	    reader.ReadEndElement();
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Writes children only; the caller writes the wrapping element that ReadXml steps
            // into.
            writer.WriteElementString(
                Utilities.DecodeBase64Unicode("VABlAHgAdAA="), _text);
            writer.WriteElementString(
                Utilities.DecodeBase64Unicode("RgBvAG4AdAA="),
                Base64Encoding.ToBase64<Font>(_font));

            // Numbers and booleans use the invariant culture, so the stored text does not depend
            // on the machine's locale.
            writer.WriteElementString("Color",
                _color.ToArgb().ToString(
                    System.Globalization.CultureInfo.InvariantCulture));

            writer.WriteElementString("Shadowed",
                _shadowed.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("ShadowOffset",
                String.Format(Utilities.DecodeBase64Unicode("ewAwAH0ALAAgAHsAMQB9AA=="),
                    _shadowOffset.X, _shadowOffset.Y));

            writer.WriteElementString("ShadowColor",
                _shadowColor.ToArgb().ToString(
                    System.Globalization.CultureInfo.InvariantCulture));

            // Alignment values are written as their enum names, which Enum.Parse turns back into
            // values in ReadXml.
            writer.WriteStartElement("TextFormat");
            writer.WriteElementString("Alignment",
                _textFormat.Alignment.ToString());
            writer.WriteElementString(Utilities.DecodeBase64Unicode(
                    "SABvAHIAaQB6AG8AbgB0AGEAbABBAGwAaQBnAG4AbQBlAG4AdAA="),
                _textFormat.LineAlignment.ToString());
            // Only the DirectionRightToLeft bit is tested and written as a boolean.
            bool rtl = (_textFormat.FormatFlags &
                StringFormatFlags.DirectionRightToLeft) != 0;

            writer.WriteElementString(Utilities.DecodeBase64Unicode("UgBUAEwA"),
                rtl.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteEndElement();
	}

        #endregion

        #region IXmlParsableItem Members

        /// <summary>
        /// Finds each child node by name, so unlike ReadXml the order of elements in the node does
        /// not matter. The parser results are cast or assigned directly to the fields.
        /// </summary>
        public void ParseItem(XmlBasedTemplate template, XmlNode node)
        {
            _text = (string)XmlBasedTemplate.Parser
                .GetString(node.SelectSingleNode("Text"));
            _font = (Font)XmlBasedTemplate.Parser
                .GetFont(node.SelectSingleNode(
                    Utilities.DecodeBase64Unicode("ZgBvAG4AdAA=")));
            _color = XmlBasedTemplate.Parser
                .GetColor(node.SelectSingleNode("Color"));
            _textFormat = (StringFormat)XmlBasedTemplate.Parser
                .GetStringFormat(node.SelectSingleNode("TextFormat"));
            _shadowed = XmlBasedTemplate.Parser
                .GetBool(node.SelectSingleNode("Shadowed"));
            _shadowOffset = XmlBasedTemplate.Parser
                .GetPoint(node.SelectSingleNode("ShadowOffset"));
            _shadowColor = XmlBasedTemplate.Parser
                .GetColor(node.SelectSingleNode("ShadowColor"));
        }

        #endregion
    }
}
