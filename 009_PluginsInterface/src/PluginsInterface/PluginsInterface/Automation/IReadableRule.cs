/*
 * Read-only rule that joins rule metadata with its read-only properties.
 */
namespace Dranefen.PluginsInterface.Automation
{
	public interface IReadableRule : IReadableRuleMeta
	{
		IReadableRuleProperties Properties
		{
			get;
		}
	}
}
