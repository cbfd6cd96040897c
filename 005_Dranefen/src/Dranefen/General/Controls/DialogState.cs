using System.Collections.Generic;

namespace Dranefen.General.Controls
{
    /// <summary>
    /// The values of a settings dialog's controls, by key, kept as text.
    /// </summary>
    public sealed class DialogState
    {
        private readonly Dictionary<string, string> m_States = new Dictionary<string, string>();

        /// <summary>Keeps the value of a control.</summary>
        public void AddControlState(string key, string value)
        {
            m_States[key] = value;
        }

        /// <summary>Returns the value kept for a control, or the default.</summary>
        public string GetControlState(string key, string defaultValue)
        {
            string value;
            return m_States.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>Reads a state written by <see cref="ToStateString"/>: one "key=value" a line.</summary>
        public static DialogState FromStateString(string[] lines)
        {
            DialogState state = new DialogState();
            if (lines != null)
            {
                foreach (string line in lines)
                {
                    int separator = line == null ? -1 : line.IndexOf('=');
                    if (separator > 0)
                        state.AddControlState(line.Substring(0, separator), line.Substring(separator + 1));
                }
            }
            return state;
        }

        /// <summary>Writes a state as one "key=value" a line.</summary>
        public static string[] ToStateString(DialogState state)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in state.m_States)
                lines.Add(pair.Key + "=" + pair.Value);
            return lines.ToArray();
        }
    }
}
