using System;
using System.Xml.Serialization;

namespace Dranefen.Update
{
  /// <summary>
  /// One version of a product as the update service describes it: its release stage, what it changes (Meta),
  /// its files and registry values (Content) and the programs to run while it is installed.
  /// </summary>
  [Serializable]
  [XmlRoot("ProductVersion", Namespace = "")]
  public sealed class ProductVersion
  {
    [XmlElement("ProductName")]
    public string ProductName;

    [XmlElement("Version")]
    public SerializableVersion Version;

    [XmlElement("Stage")]
    public ReleaseStage Stage;

    [XmlElement("Meta")]
    public VersionMeta Meta;

    [XmlElement("Content")]
    public VersionContent Content;

    [XmlArray("Commands")]
    [XmlArrayItem("Command")]
    public ExternalCommand[] Commands;

    public ProductVersion()
    {
    }

    public ProductVersion(string productName, SerializableVersion version)
    {
      this.ProductName = productName;
      this.Version = version;
    }
  }
}
