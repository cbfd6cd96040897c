/*
 * Read-only rule metadata: the source plugin's GUID, the rule type, and its category, subcategory
 * and method strings.
 */
using System;

namespace Dranefen.PluginsInterface.Automation
{
	public interface IReadableRuleMeta
	{
		Guid SourcePluginGUID
		{
			get;
		}

		RuleType Type
		{
			get;
		}

		string Category
		{
			get;
		}

		string SubCategory
		{
			get;
		}

		string Method
		{
			get;
		}
	}
}
