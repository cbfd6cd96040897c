using System;
using System.Collections.Generic;

using Dranefen.Update;

namespace UpdateManager.Planning
{
  internal sealed partial class UpdatePlan
  {
    public UpdatePlan(ApplicationLocations locations, ProductVersion installedVersion, ProductVersion targetVersion)
    {
      this.locations = locations;
      this.installedVersion = installedVersion;
      this.targetVersion = targetVersion;
      this.updateType = ToVersion(targetVersion.Version) >= ToVersion(installedVersion.Version) ? UpdateType.Upgrade : UpdateType.Downgrade;

      VersionContent installedContent = installedVersion.Content ?? new VersionContent();
      VersionContent targetContent = targetVersion.Content ?? new VersionContent();
      VersionFile[] installedFiles = installedContent.Files ?? new VersionFile[0];
      VersionFile[] targetFiles = targetContent.Files ?? new VersionFile[0];
      VersionRegistryValue[] installedRegistry = installedContent.Registry ?? new VersionRegistryValue[0];
      VersionRegistryValue[] targetRegistry = targetContent.Registry ?? new VersionRegistryValue[0];

      ResolveFilePaths(installedFiles);
      ResolveFilePaths(targetFiles);
      ResolveRegistryValues(installedRegistry);
      ResolveRegistryValues(targetRegistry);
      ResolveCommandPaths(targetVersion.Commands ?? new ExternalCommand[0]);

      this.changes = new List<VersionComparison.VersionObjectChange>();
      CompareVersionObjects(this.changes, installedFiles, targetFiles);
      CompareVersionObjects(this.changes, installedRegistry, targetRegistry);
    }

    private static Version ToVersion(SerializableVersion version)
    {
      return version == null || version.Value.Length == 0 ? new Version(0, 0) : new Version(version.Value);
    }
  }
}
