/*
 * Event arguments carrying the examined file, which the constructor stores and a read-only
 * property exposes.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dranefen.PluginsInterface.Searching
{
	public class SearchResultEventArgs : EventArgs
	{
		private ExaminedFile _CurrentFile;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SearchResultEventArgs(ExaminedFile currentFile)
		{
			this._CurrentFile = currentFile;
		}

		public ExaminedFile CurrentFile
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._CurrentFile;
			}
		}
	}
}
