/*
 * Kinds of automation rule, serializable, with Undefined as zero.
 */
using System;

namespace Dranefen.PluginsInterface.Automation
{
	[Serializable]
	public enum RuleType
	{
		Undefined = 0,
		Action = 1,
		Condition = 2,
		Option = 3,
	}
}
