/*
 * Search event arguments that add a position and a progress fraction to the examined file passed
 * to the base class.
 */
using System.Runtime.CompilerServices;

namespace Dranefen.PluginsInterface.Searching
{
	public sealed class SearchProgressEventArgs : SearchResultEventArgs
	{
		private int _CurrentIndex;

		private float _Progress;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SearchProgressEventArgs(ExaminedFile currentFile, int currentIndex, int totalCount)
			: base(currentFile)
		{
			this._CurrentIndex = currentIndex;
			// The cast to float comes before the division, so the fraction is not truncated; index
			// 3 of 12 gives 0.25, and a total of zero or less gives 1.
			this._Progress = totalCount > 0 ? (float)currentIndex / totalCount : 1f;
		}

		public float Progress
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Progress;
			}
		}

		public int CurrentIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._CurrentIndex;
			}
		}
	}
}
