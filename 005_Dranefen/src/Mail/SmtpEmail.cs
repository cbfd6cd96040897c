using System;
using System.Xml.Serialization;

namespace Dranefen.General.Mail {
    [Serializable()]
    public class SmtpEmail {
        [XmlAttribute("name")]
        public string DisplayName;
        [XmlText]
        public string Address;
    }
}
