/*
 * Run states Idle, Running and Aborting, numbered zero through two.
 */
namespace Dranefen.Update
{
  public enum RunningState
  {
    Idle,
    Running,
    Aborting
  }
}
