// Stand-in for the vendor's usage statistics service, which cannot be reached from here. It keeps what the program
// reports for the current run and sends nothing anywhere.
using System.Collections.Generic;

namespace Dranefen.Global.UsageStatistics
{
    /// <summary>
    /// Collects usage counts of the program's features.
    /// </summary>
    public static class UsageStatisticsManager
    {
        private static readonly List<UsageParameter[]> m_Pending = new List<UsageParameter[]>();

        /// <summary>Records one use of a feature.</summary>
        public static void AddUsageInformation(int application, int feature, int action, UsageParameter[] parameters)
        {
            lock (m_Pending)
                m_Pending.Add(parameters);
        }

        /// <summary>Would send the recorded uses to the vendor; here they are dropped.</summary>
        public static void SendUsageInformation(bool wait)
        {
            lock (m_Pending)
                m_Pending.Clear();
        }
    }

    /// <summary>
    /// A named value reported with a use.
    /// </summary>
    public sealed class UsageParameter
    {
        public UsageParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
