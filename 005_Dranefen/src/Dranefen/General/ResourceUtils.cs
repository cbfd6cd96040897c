using System.Globalization;
using System.Resources;

namespace Dranefen.General
{
    /// <summary>
    /// The program's texts, from its string resources.
    /// </summary>
    public static class ResourceUtils
    {
        private static readonly ResourceManager m_Strings = new ResourceManager("Dranefen.General.Strings", typeof(ResourceUtils).Assembly);

        /// <summary>Returns the text of the given key.</summary>
        public static string GetString(string key)
        {
            return m_Strings.GetString(key, CultureInfo.CurrentUICulture);
        }
    }
}
