/*
 * Grades automation events by severity, with NotDefined as zero.
 */
namespace Dranefen.PluginsInterface.Automation
{
	public enum EventTypes
	{
		NotDefined = 0,
		Information = 1,
		Warning = 2,
		Error = 3,
	}
}
