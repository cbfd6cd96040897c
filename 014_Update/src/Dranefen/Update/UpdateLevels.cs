/*
 * Serializable update importance; numeric values rise from Undefined through Optional and
 * Recommended to Important.
 */
using System;
using System.Xml.Serialization;

namespace Dranefen.Update
{
  [Serializable]
  public enum UpdateLevels
  {
    [XmlEnum("Undefined")]
    Undefined,
    [XmlEnum("Optional")]
    Optional,
    [XmlEnum("Recommended")]
    Recommended,
    [XmlEnum("Important")]
    Important
  }
}
