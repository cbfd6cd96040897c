using Dranefen.Update;

namespace UpdateManager.VersionComparison
{
  /// <summary>
  /// A version object (file or registry value) and how it changes between two versions.
  /// </summary>
  public sealed class VersionObjectChange
  {
    private readonly IVersionComparable versionObject;
    private readonly VersionObjectState state;

    public VersionObjectChange(IVersionComparable versionObject, VersionObjectState state)
    {
      this.versionObject = versionObject;
      this.state = state;
    }

    public IVersionComparable VersionObject
    {
      get { return this.versionObject; }
    }

    public VersionObjectState State
    {
      get { return this.state; }
    }
  }
}
