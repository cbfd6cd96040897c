/*
 * Direction of an update plan, Upgrade or Downgrade; UpdatePlan stores one.
 */
namespace Dranefen.Update
{
  public enum UpdateType
  {
    Upgrade,
    Downgrade
  }
}
