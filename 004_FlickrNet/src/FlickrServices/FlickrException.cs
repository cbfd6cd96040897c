/*
 * Represents a Flickr error response as an exception that carries a numeric code and a
 * description. Message combines the stored description, two fixed text fragments and the code.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// Exception returned from Flickr
	/// </summary>
	public sealed partial class FlickrException : Exception
	{
		/// <summary>
		/// Stores nothing itself: it passes the response's code and message to the two-argument
		/// constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FlickrException(ResponseError error)
			: this(error.Code, error.Message)
		{
		}

		string error;

		/// <summary>
		/// Internal description
		/// </summary>
		public string Error
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return error;
			}
		}

		int code;

		/// <summary>
		/// Flickr error code
		/// </summary>
		public int Code
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return code;
			}
		}

		/// <summary>
		/// Human readable representation of Flickr error code
		/// </summary>
		public override string Message
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The pieces are joined in this order: description, fixed fragment, code as
				// decimal text, fixed fragment. For example, code 100 contributes "100".
				return (string)ConcatenateParts(error, b.n("IAAoAA=="), code.ToString(), b.n("KQA="));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatenateParts(object first, object second, object third, object fourth)
		{
			// Each argument is cast to string, so a non-string object throws InvalidCastException.
			// A null string becomes empty in the result.
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		internal static bool AlwaysTrue()
		{
			return true;
		}

		internal static bool AlwaysFalse()
		{
			return false;
		}
	}
}
