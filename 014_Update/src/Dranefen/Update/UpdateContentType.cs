/*
 * Serializable category of an update's content, written to XML under the member names.
 */
using System;
using System.Xml.Serialization;

namespace Dranefen.Update
{
  [Serializable]
  public enum UpdateContentType
  {
    [XmlEnum("Undefined")]
    Undefined,
    [XmlEnum("Features")]
    Features,
    [XmlEnum("Security")]
    Security
  }
}
