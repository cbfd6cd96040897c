/*
 * Holds an update plan's installed and target versions, direction, locations and per-object change
 * list, exposed through plain getters. Private helpers rewrite command, registry and file paths
 * through LocationResolver against the plan's locations, and diff two object sets by Id into
 * Added, Deleted, Updated and Unchanged entries.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

using System.Collections.Generic;

using Dranefen.Update;

namespace UpdateManager.Planning
{
  internal sealed partial class UpdatePlan
  {
    /// <summary>
    /// GetChanges returns this instance itself rather than a copy, so callers share and can alter
    /// it.
    /// </summary>
    private List<VersionComparison.VersionObjectChange> changes;

    private ProductVersion installedVersion; //old
    private ProductVersion targetVersion;

    private UpdateType updateType;

    private ApplicationLocations locations; 

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResolveCommandPaths(ExternalCommand[] commands)
    {
      for (var i = 0; i < commands.Length;  i++)
      {
        var command = commands[i];
        // Filename is passed by reference so the resolver can rewrite it using this plan's
        // locations.
        PathResolution.LocationResolver.Resolve(this.locations, ref command.Filename);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResolveRegistryValues(VersionRegistryValue[] registryValues)
    {
      for (var i = 0; i < registryValues.Length; i++)
      {
        var registryValue = registryValues[i];
        // Same in-place rewrite as for command filenames, applied to each registry value.
        PathResolution.LocationResolver.Resolve(this.locations, ref registryValue.Value);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResolveFilePaths(VersionFile[] files)
    {
      for (int i = 0; i < files.Length;  i++)
      {
        var file = files[i];
        PathResolution.LocationResolver.Resolve(this.locations, ref file.LocalPath);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CompareVersionObjects(IList changeList, IVersionComparable[] oldObjects, IVersionComparable[] newObjects)
    {
      // Both arrays are sorted in place, reordering the callers' arrays; the single forward merge
      // below depends on ascending Id order on both sides.
      Array.Sort(oldObjects);
      Array.Sort(newObjects);
      int oldIndex = 0;
      int newIndex = 0;
      // Example: old Ids {a, b}, new {b, c}: a is Deleted, b is Unchanged or Updated, then c is
      // left over and Added.
      while (oldIndex < oldObjects.Length && newIndex < newObjects.Length)
      {
        int idComparison = oldObjects[oldIndex].Id.CompareTo(newObjects[newIndex].Id);
        if (idComparison == 0)
        {
          // Unchanged keeps the old object while Updated keeps the new one.
          if (newObjects[newIndex].CompareVersionTo(oldObjects[oldIndex]) == 0)
          {
            changeList.Add(new VersionComparison.VersionObjectChange(oldObjects[oldIndex], VersionObjectState.Unchanged));
          }
          else
          {
            changeList.Add(new VersionComparison.VersionObjectChange(newObjects[newIndex], VersionObjectState.Updated));
          }
          oldIndex++;
          newIndex++;
        }
        else if (idComparison > 0)
        {
          // The old Id sorts later, so this new Id has no match in the old set.
          changeList.Add(new VersionComparison.VersionObjectChange(newObjects[newIndex], VersionObjectState.Added));
          newIndex++;
        }
        else
        {
          // The new Id sorts later, so this old object has no counterpart.
          changeList.Add(new VersionComparison.VersionObjectChange(oldObjects[oldIndex], VersionObjectState.Deleted));
          oldIndex++;
        }
      }
      // Once one side is exhausted, everything left on the other is all Deleted or all Added.
      while (oldIndex < oldObjects.Length)
      {
        changeList.Add(new VersionComparison.VersionObjectChange(oldObjects[oldIndex], VersionObjectState.Deleted));
        oldIndex++;
      }
      while (newIndex < newObjects.Length)
      {
        changeList.Add(new VersionComparison.VersionObjectChange(newObjects[newIndex], VersionObjectState.Added));
        newIndex++;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<VersionComparison.VersionObjectChange> GetChanges()
    {
      return this.changes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UpdateType GetUpdateType()
    {
      return this.updateType;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static UpdatePlan CreateForNewInstallation(ApplicationLocations applicationLocations, ProductVersion version)
    {
      // The installed side is the same product at SerializableVersion.Empty, so the plan starts
      // from nothing installed.
      var productVersion = new ProductVersion(version.ProductName, SerializableVersion.Empty);
      return new UpdatePlan(applicationLocations, productVersion, version);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ApplicationLocations GetLocations()
    {
      return this.locations;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetProductName()
    {
      // For a new installation this equals the target's name, since both come from
      // version.ProductName.
      return this.installedVersion.ProductName;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProductVersion GetInstalledVersion()
    {
      return this.installedVersion;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProductVersion GetTargetVersion()
    {
      return this.targetVersion;
    }
  }
}
