/*
 * Editable rule metadata whose plugin GUID, type, category, subcategory and method can each be
 * read and written.
 */
using System;

namespace Dranefen.PluginsInterface.Automation
{
	public interface IRuleMeta
	{
		Guid SourcePluginGUID
		{
			get;
			set;
		}

		RuleType Type
		{
			get;
			set;
		}

		string Category
		{
			get;
			set;
		}

		string SubCategory
		{
			get;
			set;
		}

		string Method
		{
			get;
			set;
		}
	}
}
