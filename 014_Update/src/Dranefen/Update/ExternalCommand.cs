using System;
using System.Xml.Serialization;

namespace Dranefen.Update
{
  /// <summary>
  /// A program that an update runs before (Pre) or after (Post) it changes the files.
  /// </summary>
  [Serializable]
  public sealed class ExternalCommand
  {
    [XmlElement("Filename")]
    public string Filename;

    [XmlElement("Type")]
    public CommandType Type;

    public ExternalCommand()
    {
    }
  }
}
