/*
 * Exception whose parameterless constructor always supplies the fixed message returned by n.am.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dranefen.Flickr
{
	public class NotAProAccountException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
        public NotAProAccountException() : base(n.am("TwBuAGwAeQAgAEYAbABpAGMAawByACAAcAByAG8AIABhAGMAYwBvAHUAbgB0ACAAYwBhAG4AIAByAGUAcABsAGEAYwBlACAAcABoAG8AdABvAHMALgA="))
		{
		}
	}
}
