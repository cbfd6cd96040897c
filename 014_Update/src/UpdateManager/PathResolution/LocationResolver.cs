using Dranefen.Update;

namespace UpdateManager.PathResolution
{
  /// <summary>
  /// Puts the folders of an installation in place of the placeholders of a manifest.
  /// </summary>
  internal static class LocationResolver
  {
    public static void Resolve(ApplicationLocations locations, ref string value)
    {
      if (value == null)
      {
        return;
      }
      value = value.Replace(VersionFile.ApplicationFolderParameter, locations.ApplicationFolder);
      value = value.Replace(VersionFile.ConfigurationFolderParameter, locations.ConfigurationFolder);
    }
  }
}
