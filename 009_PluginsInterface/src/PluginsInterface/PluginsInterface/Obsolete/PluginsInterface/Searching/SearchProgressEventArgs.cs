using System.Runtime.CompilerServices;

namespace Dranefen.PluginsInterface.Searching
{
	public sealed class SearchProgressEventArgs : SearchResultEventArgs
	{
		private int _CurrentIndex;

		private float _Progress;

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
