// The names under which the obfuscated files call the one Base64 (UTF-16) text decoder, TextDecoder.DecodeBase64.

internal static class a
{
	internal static string j(string value) => TextDecoder.DecodeBase64(value);
}

internal static class b
{
	internal static string n(string value) => TextDecoder.DecodeBase64(value);
}

internal static class c
{
	internal static string v(string value) => TextDecoder.DecodeBase64(value);
}

internal static class d
{
	internal static string aa(string value) => TextDecoder.DecodeBase64(value);
}

internal static class n
{
	internal static string am(string value) => TextDecoder.DecodeBase64(value);
}

internal static class CodeParser2
{
	internal static string Decode(string value) => TextDecoder.DecodeBase64(value);
}
