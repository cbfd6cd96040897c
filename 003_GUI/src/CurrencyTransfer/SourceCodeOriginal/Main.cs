using System;
using System.Text;
using System.Runtime.CompilerServices;

internal class StringDecoder
{
    private static bool firstFlag;
    private static bool secondFlag;
    private static bool thirdFlag;
    private static bool fourthFlag;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static StringDecoder()
    {
        firstFlag = false;
        secondFlag = false;
        thirdFlag = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetState(bool flag)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string DecodeInverted(string text)
    {
        string result = "";
        for (int index = 0; index < text.Length; index++)
        {
            result += (char)(255 - (byte)text[index]);
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string DecodeUnicodeBase64(string s)
    {
        byte[] bytes = FromBase64(s);
        return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
    }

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

    internal static bool AlwaysTrue()
    {
        return true;
    }

    internal static bool AlwaysFalse()
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static byte[] FromBase64(object value)
    {
        return Convert.FromBase64String((string)value);
    }
}
