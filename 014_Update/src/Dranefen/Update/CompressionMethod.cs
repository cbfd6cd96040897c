using System;
using System.Xml.Serialization;

namespace Dranefen.Update
{
  [Serializable]
  public enum CompressionMethod
  {
    [XmlEnum("Default")]
    Default
  }
}
