/*
 * Ways to react to an error during an update: ignore, retry or cancel.
 */
namespace Dranefen.Update
{
  public enum UpdateErrorHandlingMode
  {
    Ignore,
    Retry,
    Cancel
  }
}
