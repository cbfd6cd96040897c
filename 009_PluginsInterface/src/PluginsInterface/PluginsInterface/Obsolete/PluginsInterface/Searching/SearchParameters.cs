/*
 * Holds the string comparison type, the text compare mode and a match-all flag, and tests two
 * strings against them. StringsMatch reads the two private settings on each call, so the result
 * depends on how the fields were set.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dranefen.PluginsInterface.Searching
{
	public sealed class SearchParameters
	{
		private StringComparison _ComparisonType;

		private TextCompareModes _TextCompareModes;

		private bool _MatchAll;

		public StringComparison ComparisonType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ComparisonType;
			}
		}

		public TextCompareModes TextCompareModes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._TextCompareModes;
			}
		}

		public bool MatchAll
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._MatchAll;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool StringsMatch(string text, string compareWith)
		{
			// A null on either side counts as no match instead of raising an exception.
			if (text == null || compareWith == null)
			{
				return false;
			}
			switch (this._TextCompareModes)
			{
			case TextCompareModes.Equals:
				return string.Equals(text, compareWith, this._ComparisonType);
			case TextCompareModes.Contains:
				// Searches the whole of text from index zero, so a hit at any position counts:
				// with OrdinalIgnoreCase, "Report.txt" and "PORT" give index 2 and return true.
				return text.IndexOf(compareWith, 0, text.Length, this._ComparisonType) > -1;
			default:
				// A mode value outside the two known ones yields false.
				return false;
			}
		}
	}
}
