/*
 * Node in a rule graph that holds rule data, links to success and failure nodes, and marks start
 * points.
 */
namespace Dranefen.PluginsInterface.Automation
{
	public interface IRuleNode
	{
		RuleBase Data
		{
			get;
			set;
		}

		IRuleNode OnSuccessNode
		{
			get;
		}

		IRuleNode OnFailureNode
		{
			get;
		}

		bool IsStartPoint
		{
			get;
		}
	}
}
