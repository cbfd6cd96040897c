/*
 * Kinds of change, serialized to XML under names identical to the members.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Dranefen.Update
{
  public enum ChangeType
  {
    [XmlEnum("Undefined")]
    Undefined,
    [XmlEnum("Fix")]
    Fix,
    [XmlEnum("Update")]
    Update,
    [XmlEnum("New")]
    New
  }
}
