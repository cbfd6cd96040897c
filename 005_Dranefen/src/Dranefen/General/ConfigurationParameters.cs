using System;
using System.Collections.Generic;

namespace Dranefen.General
{
    /// <summary>
    /// The parameters of a <see cref="Configuration"/>: each has a default and, once set, a value of one or more strings.
    /// </summary>
    public sealed class ConfigurationParameters
    {
        private readonly Configuration m_Owner;
        private readonly Dictionary<string, string[]> m_Defaults = new Dictionary<string, string[]>();
        private readonly Dictionary<string, string[]> m_Values = new Dictionary<string, string[]>();

        internal ConfigurationParameters(Configuration owner)
        {
            m_Owner = owner;
        }

        /// <summary>Sets the default value of a parameter.</summary>
        public void SetDefaultParameter(string name, string value)
        {
            SetDefaultParameter(name, new string[] { value });
        }

        /// <summary>Sets the default values of a parameter.</summary>
        public void SetDefaultParameter(string name, string[] values)
        {
            m_Defaults[name] = values;
        }

        /// <summary>Sets the default value of a parameter that holds an enumeration value.</summary>
        public void SetDefaultEnumParameter<T>(string name, T value)
        {
            SetDefaultParameter(name, value.ToString());
        }

        /// <summary>Returns the value of a parameter, or its default when it was never set.</summary>
        public string GetParameter(string name)
        {
            string[] values = GetParameterValues(name);
            return values == null || values.Length == 0 ? null : values[0];
        }

        /// <summary>Returns the default value of a parameter.</summary>
        public string GetDefaultParameter(string name)
        {
            string[] values;
            return m_Defaults.TryGetValue(name, out values) && values.Length > 0 ? values[0] : null;
        }

        /// <summary>Returns the values of a parameter, or its defaults when it was never set.</summary>
        public string[] GetParameterValues(string name)
        {
            string[] values;
            if (m_Values.TryGetValue(name, out values) || m_Defaults.TryGetValue(name, out values))
                return values == null ? null : (string[])values.Clone();
            return null;
        }

        /// <summary>Returns the value of a parameter that holds an enumeration value.</summary>
        public T GetEnumParameter<T>(string name)
        {
            return (T)Enum.Parse(typeof(T), GetParameter(name));
        }

        /// <summary>Sets the value of a parameter that holds an enumeration value.</summary>
        public bool SetEnumParameter<T>(string name, T value)
        {
            return SetParameter(name, value.ToString());
        }

        /// <summary>Sets the value of a parameter; returns whether it changed.</summary>
        public bool SetParameter(string name, string value)
        {
            return SetParameter(name, new string[] { value }, false);
        }

        /// <summary>Sets the value of a parameter, raising no event when <paramref name="silent"/>; returns whether it changed.</summary>
        public bool SetParameter(string name, string value, bool silent)
        {
            return SetParameter(name, new string[] { value }, silent);
        }

        /// <summary>Sets the values of a parameter; returns whether they changed.</summary>
        public bool SetParameter(string name, string[] values)
        {
            return SetParameter(name, values, false);
        }

        /// <summary>Sets the values of a parameter, raising no event when <paramref name="silent"/>; returns whether they changed.</summary>
        public bool SetParameter(string name, string[] values, bool silent)
        {
            string[] old = GetParameterValues(name);
            if (old != null && Equal(old, values))
                return false;

            m_Values[name] = (string[])values.Clone();
            if (!silent)
                m_Owner.RaiseParameterChanged(name);
            return true;
        }

        /// <summary>Tells the configuration's listeners that a parameter changed.</summary>
        public void RaiseParameterChangedEvent(string name, string oldValue, string newValue)
        {
            m_Owner.RaiseParameterChanged(name);
        }

        /// <summary>Tells the configuration's listeners that a parameter changed.</summary>
        public void RaiseParameterChangedEvent(string name, string[] oldValues, string[] newValues)
        {
            m_Owner.RaiseParameterChanged(name);
        }

        internal void Restore(Dictionary<string, string[]> values)
        {
            foreach (string name in new List<string>(m_Values.Keys))
            {
                if (!values.ContainsKey(name))
                {
                    m_Values.Remove(name);
                    m_Owner.RaiseParameterChanged(name);
                }
            }
            foreach (KeyValuePair<string, string[]> parameter in values)
                SetParameter(parameter.Key, parameter.Value);
        }

        internal Dictionary<string, string[]> GetValues()
        {
            return new Dictionary<string, string[]>(m_Values);
        }

        private static bool Equal(string[] left, string[] right)
        {
            if (left.Length != right.Length)
                return false;
            for (int i = 0; i < left.Length; i++)
                if (left[i] != right[i])
                    return false;
            return true;
        }
    }
}
