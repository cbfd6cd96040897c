/*
 * Bit-flag enum whose power-of-two values combine, so Read | Write gives 3 and None means no flags
 * are set.
 */
using System;

namespace Flags
{
	[Flags]
	internal enum StatsOptions
	{
		None = 0,
		Read = 1,
		Write = 2,
		Execute = 4,
		Hidden = 8,
		Archived = 16
	}
}
