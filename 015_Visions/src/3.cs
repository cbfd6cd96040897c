/*
 * Names three index modes with explicit values zero to two.
 */
namespace BoardItemModes
{
    internal enum IndexMode : int
    {
        Unordered = 0,
        Ordered = 1,
        Cached = 2
    }
}
