/*
 * Static helpers: one turns each character of a string into its 0xFF complement, one decodes
 * Base64 into UTF-16 text, and the rest return fixed values or do nothing. All but the
 * expression-bodied method are marked NoInlining, so each stays a separate call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

internal static class Utilities
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFlag(bool value)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string InvertCharacters(string s)
    {
        string result = "";
        for (int i = 0; i < s.Length;)
        {
            // The character is cast to byte, which drops its high byte, and then subtracted from
            // 0xFF. For example, 'A' (0x41) becomes 0xBE.
            result += (char)(0xFF - (byte)s[i]);
            i++;
        }
        return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string DecodeBase64Text(string s)
    {
        // The Base64 bytes are read as little-endian UTF-16 text, using the full decoded length.
        return Encoding.Unicode.GetString(Convert.FromBase64String(s), 0, Convert.FromBase64String(s).Length);
    }
    // Stand-in for a missing routine that gave hidden texts: it returns one fixed placeholder.
    internal static string DecodeBase64Unicode(string s) => "[hidden]";
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetZero()
    {
        return 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetNull()
    {
        return null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DoNothing()
    {
    }
}
