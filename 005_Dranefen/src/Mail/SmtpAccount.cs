/*
 * Holds one SMTP account's name, sender and reply-to addresses, server and credentials, and maps
 * them to XML: the name as an attribute, the rest as child elements.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Dranefen.General.Mail {
    [Serializable()]
    public class SmtpAccount {
        [XmlAttribute("name")]
        public string AccountName;
        [XmlElement("email")]
        public SmtpEmail Email;
        [XmlElement("replyto")]
        public SmtpEmail ReplyTo;
        [XmlElement("server")]
        public SmtpServer Server;
        [XmlElement("credentials")]
        public SmtpCredentials Credentials;

        /// <summary>
        /// The account shows as its name when turned into text, and as null if no name is set.
        /// </summary>
        public override string ToString() => AccountName;
    }
}
