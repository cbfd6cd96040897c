using System;

namespace Dranefen.General
{
    /// <summary>
    /// Tells which parameter of a configuration changed.
    /// </summary>
    public class ParameterChangedEventArgs : EventArgs
    {
        private readonly string m_Name;

        public ParameterChangedEventArgs(string name)
        {
            m_Name = name;
        }

        /// <summary>The name of the parameter.</summary>
        public string Name
        {
            get { return m_Name; }
        }
    }
}
