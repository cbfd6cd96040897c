/*
 * Read-only name and value pair for a single rule property.
 */
namespace Dranefen.PluginsInterface.Automation
{
	public interface IReadableRuleProperty
	{
		string Name
		{
			get;
		}

		string Value
		{
			get;
		}
	}
}
