/*
 * Event data carrying a photo ID, plus a writable Cancel flag that handlers can set for the raiser
 * to read.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dranefen.Flickr
{
	public class PhotoIdEventArgs : EventArgs
	{
		private string id = null;

		public bool Cancel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PhotoIdEventArgs(string ID)
		{
			id = ID;
		}

		public string ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return id;
			}
		}
	}
}
