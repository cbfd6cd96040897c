/*
 * Ordered list of name/value pairs that can be enumerated or rendered as one string. Each name and
 * value is joined by a decoded separator, and pairs are joined by another.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Dranefen.BoxNetServices;

namespace RestRequests
{
	internal class RestParameterList : IEnumerable<RestParameter>, IEnumerable
	{
		public static readonly RestParameterList Empty = new RestParameterList();

		private List<RestParameter> parameters = new List<RestParameter>();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(string name, string value)
		{
			parameters.Add(new RestParameter(name, value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (RestParameter current in parameters)
			{
				// Names and values are appended exactly as given, without any escaping.
				stringBuilder.Append(current.Name);
				stringBuilder.Append(TextDecoder.DecodeBase64("PQA="));
				stringBuilder.Append(current.Value);
				stringBuilder.Append(TextDecoder.DecodeBase64("JgA="));
			}
			// Drops the final character, the separator written after the last pair. With no pairs
			// nothing is trimmed and the result is an empty string.
			if (parameters.Count > 0)
			{
				stringBuilder.Remove(stringBuilder.Length - 1, 1);
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator<RestParameter> GetEnumerator()
		{
			return parameters.GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator()
		{
			return parameters.GetEnumerator();
		}
	}
}
