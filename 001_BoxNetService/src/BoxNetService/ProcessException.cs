/*
 * Exception raised with a fixed decoded message and no inner exception.
 */
using System;
using System.Runtime.CompilerServices;

namespace Exceptions
{
	internal sealed class ProcessException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessException()
			: base(TextDecoder.DecodeBase64("QgBhAGMAawB1AHAAIABwAHIAbwBjAGUAcwBzACAAYQBiAG8AcgB0AGUAZAA="))//Backup process aborted
		{
		}
	}
}
