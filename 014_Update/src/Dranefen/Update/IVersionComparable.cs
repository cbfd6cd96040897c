/*
 * Objects identified by Type and Id that compare their version against another.
 */
namespace Dranefen.Update
{
  public interface IVersionComparable
  {
    string Type
    {
      get;
    }

    string Id
    {
      get;
    }

    int CompareVersionTo(IVersionComparable versionObject);
  }
}
