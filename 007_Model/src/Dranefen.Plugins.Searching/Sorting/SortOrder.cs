/*
 * Three sort modes: Ascending is the zero default, then Descending and Custom.
 */
namespace Sorting
{
	internal enum SortOrder
	{
		Ascending = 0,
		Descending = 1,
		Custom = 2
	}
}
