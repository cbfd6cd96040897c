/*
 * Describes a named bit field of an Exif tag, read from XML attributes and repeated value
 * elements, and derives its bit mask from the start and length.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Dranefen.Imaging
{
    [Serializable]
    public class ExifTagSection
    {
        [XmlAttribute("name", Form = XmlSchemaForm.Unqualified)]
        public String Name;
        
        [XmlAttribute("mask_start", Form = XmlSchemaForm.Unqualified)]
        public Int32 MaskStart;
        
        [XmlAttribute("mask_length", Form = XmlSchemaForm.Unqualified)]
        public Int32 MaskLength;
        
        [XmlElement("value", Form = XmlSchemaForm.Unqualified)]
        public ExifTagValue[] Values = null;

        public Int64 Mask
        {
            get
            {
                // Subtraction binds tighter than shift, so MaskLength 3 and MaskStart 4 give ((1
                // << 3) - 1) << 4 = 7 << 4 = 112 (0x70).
                return (1 << MaskLength) - 1 << MaskStart;
            }
        }

        public override String ToString()
        {
            return Name;
        }
    }
}
