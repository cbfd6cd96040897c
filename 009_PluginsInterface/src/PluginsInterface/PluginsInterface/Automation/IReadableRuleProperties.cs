/*
 * Read-only rule properties: a count, an advanced-skip flag and lookup of a value by string.
 */
namespace Dranefen.PluginsInterface.Automation
{
	public interface IReadableRuleProperties
	{
		bool SkipAdvancedProperties
		{
			get;
		}

		string GetPropertyValue(string type);

		int Count
		{
			get;
		}
	}
}
