using System;
using System.Xml.Serialization;

namespace Dranefen.General.Mail {
    [Serializable()]
    public class SmtpServer {
        [XmlAttribute("host")]
        public string Host;
        [XmlAttribute("port")]
        public int Port = 25;
        [XmlAttribute("ssl")]
        public bool EnableSsl;
    }
}
