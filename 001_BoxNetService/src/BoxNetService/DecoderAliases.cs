// Stand-ins for missing routines: the obfuscated files call these names for their hidden texts, and the routines
// are not part of the source. Each returns one fixed placeholder.

internal static class a
{
	internal static string j(string value) => "[hidden]";
}

internal static class b
{
	internal static string n(string value) => "[hidden]";
}

internal static class c
{
	internal static string v(string value) => "[hidden]";
}

internal static class d
{
	internal static string aa(string value) => "[hidden]";
}

internal static class n
{
	internal static string am(string value) => "[hidden]";
}

internal static class CodeParser2
{
	internal static string Decode(string value) => "[hidden]";
}
