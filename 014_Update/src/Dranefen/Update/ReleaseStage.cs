/*
 * Release stage values that XmlSerializer writes and reads as their member names.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Dranefen.Update
{
  [Serializable]
  public enum ReleaseStage
  {
    /// <summary>
    /// Value zero, so the default when unset.
    /// </summary>
    [XmlEnum("Undefined")]
    Undefined,
    [XmlEnum("Alpha")]
    Alpha,
    [XmlEnum("Beta")]
    Beta,
    [XmlEnum("Final")]
    Final,
    [XmlEnum("Stable")]
    Stable,
    [XmlEnum("AllStages")]
    AllStages
  }
}
