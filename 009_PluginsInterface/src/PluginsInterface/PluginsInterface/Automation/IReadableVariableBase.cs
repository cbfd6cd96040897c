/*
 * Read-only identity of a variable: source plugin GUID, category, subcategory and name.
 */
using System;

namespace Dranefen.PluginsInterface.Automation
{
	public interface IReadableVariableBase
	{
		Guid SourcePluginGuid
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

		string Name
		{
			get;
		}
	}
}
