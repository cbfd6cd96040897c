/*
 * Comparison modes, where at most, exactly and at least follow Unknown, which is zero.
 */
namespace Dranefen.PluginsInterface.Searching
{
	public enum CompareModes
	{
		Unknown = 0,
		AtMost = 1,
		Exactly = 2,
		AtLeast = 3,
	}
}
