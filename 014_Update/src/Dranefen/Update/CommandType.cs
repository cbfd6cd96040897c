/*
 * Two command categories, Pre and Post, with values zero and one.
 */
namespace Dranefen.Update
{
  public enum CommandType
  {
    Pre,
    Post
  }
}
