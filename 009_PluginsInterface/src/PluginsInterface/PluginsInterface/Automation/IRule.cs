/*
 * Editable rule that adds settable properties to the editable rule metadata.
 */
namespace Dranefen.PluginsInterface.Automation
{
	public interface IRule : IRuleMeta
	{
		RuleProperties Properties
		{
			get;
			set;
		}
	}
}
