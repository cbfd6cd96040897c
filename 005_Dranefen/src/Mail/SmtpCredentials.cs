using System;
using System.Xml.Serialization;

namespace Dranefen.General.Mail {
    [Serializable()]
    public class SmtpCredentials {
        [XmlAttribute("username")]
        public string UserName;
        [XmlAttribute("password")]
        public string Password;
    }
}
