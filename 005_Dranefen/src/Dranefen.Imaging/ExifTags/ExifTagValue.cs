/*
 * Maps one XML value entry: the raw attribute beside the element text, which ToString returns for
 * display.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Dranefen.Imaging
{
    [Serializable]
    public class ExifTagValue
    {
        [XmlAttribute("raw", Form = XmlSchemaForm.Unqualified)]
        public String Raw;

        [XmlText]
        public String Value;
        
        public override String ToString()
        {
            return Value;
        }
    }
}
