/*
 * Enum with three states: Unloaded is the zero value, so a default instance is Unloaded, then
 * Loaded and Failed.
 */
namespace Common
{
	internal enum LoadState
	{
		Unloaded = 0,
		Loaded = 1,
		Failed = 2
	}
}
