using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

/// <summary>
/// The program's string table: window titles, control names, resource and configuration keys, command-line
/// switches and messages, looked up by id. The table is the embedded text resource "StringDecryptor.txt", one
/// entry per line: the id, a tab, the text, in which <c>\t</c>, <c>\n</c> and <c>\\</c> stand for a tab, a new line
/// and a backslash. It is read once, on first use.
/// </summary>
internal static class StringDecryptor
{
    private const string ResourceName = "StringDecryptor.txt";

    private static readonly Lazy<Dictionary<int, string>> Table =
        new Lazy<Dictionary<int, string>>(LoadTable, LazyThreadSafetyMode.ExecutionAndPublication);

    /// <summary>
    /// Returns the text with the given id.
    /// </summary>
    /// <param name="id">The id of the text.</param>
    /// <returns>The text.</returns>
    /// <exception cref="KeyNotFoundException">The table has no text with this id.</exception>
    internal static string DecryptString(int id)
    {
        string text;
        if (!Table.Value.TryGetValue(id, out text))
            throw new KeyNotFoundException("The string table has no text with id " + id + ".");
        return text;
    }

    private static Dictionary<int, string> LoadTable()
    {
        Dictionary<int, string> table = new Dictionary<int, string>();
        Stream stream = typeof(StringDecryptor).Assembly.GetManifestResourceStream(ResourceName);
        if (stream == null)
            throw new InvalidOperationException("The resource " + ResourceName + " is missing from the program.");

        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int tab = line.IndexOf('\t');
                if (tab <= 0)
                    continue;
                table[int.Parse(line.Substring(0, tab), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture)] = Unescape(line.Substring(tab + 1));
            }
        }
        return table;
    }

    private static string Unescape(string value)
    {
        if (value.IndexOf('\\') < 0)
            return value;

        StringBuilder text = new StringBuilder(value.Length);
        for (int i = 0; i < value.Length; i++)
        {
            char c = value[i];
            if (c == '\\' && i + 1 < value.Length)
            {
                char next = value[++i];
                switch (next)
                {
                    case 't':
                        text.Append('\t');
                        break;
                    case 'n':
                        text.Append('\n');
                        break;
                    case '\\':
                        text.Append('\\');
                        break;
                    default:
                        text.Append(c).Append(next);
                        break;
                }
            }
            else
                text.Append(c);
        }
        return text.ToString();
    }
}
