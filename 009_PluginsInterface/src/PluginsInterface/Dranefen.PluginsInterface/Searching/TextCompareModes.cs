/*
 * Chooses whether text comparison uses whole-string equality or a substring match.
 */
namespace Dranefen.PluginsInterface.Searching
{
	public enum TextCompareModes
	{
		Equals = 0,
		Contains = 1,
	}
}
