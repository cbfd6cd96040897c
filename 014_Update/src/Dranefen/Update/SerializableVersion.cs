using System;
using System.Xml.Serialization;

namespace Dranefen.Update
{
  /// <summary>
  /// A version number that XmlSerializer can write as text, e.g. 1.2.3.4 .
  /// </summary>
  [Serializable]
  public sealed class SerializableVersion
  {
    public static readonly SerializableVersion Empty = new SerializableVersion();

    private Version version;

    public SerializableVersion()
    {
    }

    public SerializableVersion(string version)
    {
      this.version = new Version(version);
    }

    [XmlText]
    public string Value
    {
      get { return this.version == null ? string.Empty : this.version.ToString(); }
      set { this.version = string.IsNullOrEmpty(value) ? null : new Version(value); }
    }

    public override bool Equals(object obj)
    {
      SerializableVersion other = obj as SerializableVersion;
      return other != null && object.Equals(this.version, other.version);
    }

    public override int GetHashCode()
    {
      return this.version == null ? 0 : this.version.GetHashCode();
    }

    public override string ToString()
    {
      return this.Value;
    }
  }
}
