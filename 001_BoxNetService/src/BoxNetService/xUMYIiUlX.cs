/*
 * Helpers that turn stored strings back into text, plus a static code table whose use is not
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal class TextDecoder
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string DecodeXor(string value)
	{
		string text = "";
		for (int num = 0; num < value.Length; num++)
		{
			// Each character becomes 255 minus its low byte, so 'A' (65) gives char 190.
			text += (char)(255 - (byte)value[num]);
		}
		return text;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string DecodeBase64(string value)
	{
		byte[] bytes = Convert.FromBase64String(value);
		// The bytes are read as UTF-16 little-endian, two bytes per character.
		return System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
	}
}

internal class CodeRegistry
{
	internal static Dictionary<string, int> Codes;
}
