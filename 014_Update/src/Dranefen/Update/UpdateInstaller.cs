using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;

using UpdateManager.Planning;
using UpdateManager.VersionComparison;

namespace Dranefen.Update
{
  /// <summary>
  /// Installs an update plan: backs up every file and registry value the plan changes, runs the Pre commands,
  /// downloads each added or updated file from the update service, checks its MD5 and writes it, applies the registry
  /// values, deletes what the new version no longer has and runs the Post commands. When a step fails everything
  /// is restored and the error is thrown again.
  /// </summary>
  internal sealed class UpdateInstaller
  {
    private readonly UpdateServerDetails server;
    private readonly UpdatePlan plan;

    /// <summary>Occurs before each step; the user state is the text that tells what is done.</summary>
    public event ProgressChangedEventHandler ProgressChanged;

    public UpdateInstaller(UpdateServerDetails server, UpdatePlan plan)
    {
      this.server = server;
      this.plan = plan;
    }

    public void Install()
    {
      List<VersionObjectChange> changes = this.plan.GetChanges().FindAll(c => c.State != VersionObjectState.Unchanged);
      ExternalCommand[] commands = this.plan.GetTargetVersion().Commands ?? new ExternalCommand[0];
      int steps = changes.Count + commands.Length;
      int step = 0;

      List<KeyValuePair<IRestorable, VersionObjectState>> backups = new List<KeyValuePair<IRestorable, VersionObjectState>>();
      try
      {
        foreach (VersionObjectChange change in changes)
        {
          IRestorable restorable = GetBackupObject(change);
          restorable.Backup(change.State);
          backups.Add(new KeyValuePair<IRestorable, VersionObjectState>(restorable, change.State));
        }

        foreach (ExternalCommand command in Array.FindAll(commands, c => c.Type == CommandType.Pre))
        {
          OnProgress(step++, steps, "Running " + command.Filename);
          RunCommand(command);
        }

        foreach (VersionObjectChange change in changes)
        {
          OnProgress(step++, steps, change.State + ": " + change.VersionObject.Id);
          Apply(change);
        }

        foreach (ExternalCommand command in Array.FindAll(commands, c => c.Type == CommandType.Post))
        {
          OnProgress(step++, steps, "Running " + command.Filename);
          RunCommand(command);
        }
        OnProgress(steps, steps, "Done");
      }
      catch
      {
        for (int i = backups.Count - 1; i >= 0; i--)
        {
          backups[i].Key.Restore(backups[i].Value);
        }
        throw;
      }
      finally
      {
        foreach (KeyValuePair<IRestorable, VersionObjectState> backup in backups)
        {
          backup.Key.RemoveBackup(backup.Value);
        }
      }
    }

    private IRestorable GetBackupObject(VersionObjectChange change)
    {
      // An updated registry value is restored to the installed value, not to the new one.
      VersionRegistryValue registryValue = change.VersionObject as VersionRegistryValue;
      if (registryValue != null && change.State == VersionObjectState.Updated)
      {
        VersionContent installed = this.plan.GetInstalledVersion().Content;
        VersionRegistryValue old = Array.Find(installed.Registry, v => v.Id == registryValue.Id);
        if (old != null)
        {
          return old;
        }
      }
      return (IRestorable)change.VersionObject;
    }

    private void Apply(VersionObjectChange change)
    {
      VersionFile file = change.VersionObject as VersionFile;
      VersionRegistryValue registryValue = change.VersionObject as VersionRegistryValue;
      if (file != null)
      {
        if (change.State == VersionObjectState.Deleted)
        {
          if (File.Exists(file.FullName))
          {
            File.Delete(file.FullName);
          }
        }
        else
        {
          byte[] data = Download(file);
          Directory.CreateDirectory(file.LocalPath);
          File.Delete(file.FullName); // a new file, so that a running program keeps the one it was started from
          File.WriteAllBytes(file.FullName, data);
        }
      }
      else if (registryValue != null)
      {
        if (change.State == VersionObjectState.Deleted)
        {
          registryValue.DeleteValue();
        }
        else
        {
          registryValue.SetValue();
        }
      }
    }

    private byte[] Download(VersionFile file)
    {
      byte[] data;
      using (WebClient client = new WebClient())
      {
        data = client.DownloadData(this.server.GetDownloadUrl(file.DownloadPath));
      }
      if (file.Compressed)
      {
        using (MemoryStream uncompressed = new MemoryStream())
        {
          using (GZipStream stream = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
          {
            stream.CopyTo(uncompressed);
          }
          data = uncompressed.ToArray();
        }
      }
      string md5 = Dranefen.General.Cryptography.GetMD5Hash(data);
      if (!string.Equals(md5, file.MD5Hash, StringComparison.OrdinalIgnoreCase))
      {
        throw new InvalidDataException(string.Format("The downloaded file {0} is damaged: its MD5 is {1}, not {2}.", file.Name, md5, file.MD5Hash));
      }
      return data;
    }

    private static void RunCommand(ExternalCommand command)
    {
      using (Process process = Process.Start(new ProcessStartInfo(command.Filename) { UseShellExecute = false }))
      {
        process.WaitForExit();
      }
    }

    private void OnProgress(int step, int steps, string text)
    {
      if (ProgressChanged != null)
      {
        ProgressChanged(this, new ProgressChangedEventArgs(steps == 0 ? 100 : step * 100 / steps, text));
      }
    }
  }
}
