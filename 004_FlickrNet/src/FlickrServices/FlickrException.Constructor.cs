using System;
using System.Runtime.CompilerServices;

namespace Dranefen.FlickrServices
{
	public sealed partial class FlickrException : Exception
	{
		/// <summary>
		/// Creates the exception from a Flickr error code and its description
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FlickrException(int code, string error)
		{
			this.code = code;
			this.error = error;
		}
	}
}
