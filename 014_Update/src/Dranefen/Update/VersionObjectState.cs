/*
 * How a versioned object differs between two object sets, as CompareVersionObjects assigns it.
 */
using System.Runtime.CompilerServices;

namespace Dranefen.Update
{
  public enum VersionObjectState
  {
    Unchanged,
    Deleted,
    Updated,
    Added
  }
}
