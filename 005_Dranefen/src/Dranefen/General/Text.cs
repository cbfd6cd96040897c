using System.Text.RegularExpressions;

namespace Dranefen.General
{
    /// <summary>
    /// Helpers for texts.
    /// </summary>
    public static class Text
    {
        /// <summary>Returns the text without its markup tags (<c>&lt;b&gt;</c>, <c>&lt;a href=…&gt;</c>…); <c>null</c> stays <c>null</c>.</summary>
        public static string RemoveTags(string text)
        {
            return text == null ? null : Regex.Replace(text, "<[^>]*>", string.Empty);
        }
    }
}
