/*
 * Backup, restore and backup removal, each given the object's VersionObjectState.
 */
namespace Dranefen.Update
{
  public interface IRestorable
  {
    void Backup(VersionObjectState state);

    void Restore(VersionObjectState state);

    void RemoveBackup(VersionObjectState state);
  }
}
