using System;

namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// Gives a plugin or an item the key by which it is requested.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class KeyAttribute : Attribute
    {
        private string m_Key;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyAttribute"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        public KeyAttribute(string key)
        {
            m_Key = key;
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        public string Key { get { return m_Key; } }
    }
}
