using System;

namespace Dranefen.General
{
    /// <summary>
    /// Utilities for date formatting.
    /// </summary>
    public static class Dates
    {
        static DateTime unixDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Converts a Unix timestamp to .NET DateTime which uses the local timezone.
        /// </summary>
        /// <param name="timestamp">The Unix timestamp (seconds since the Unix epoch).</param>
        public static DateTime UnixTimestampToDate(string timestamp)
        {
            int timestampInt = 0;

            // TryParse leaves 0 on null or unparsable input, so such strings give the epoch rather
            // than throwing.
            int.TryParse(timestamp, out timestampInt);

            return UnixTimestampToDate(timestampInt);
        }

        /// <summary>
        /// Converts a Unix timestamp to .NET DateTime which uses the local timezone.
        /// </summary>
        /// <param name="timestamp">The Unix timestamp (seconds since the Unix epoch).</param>
        public static DateTime UnixTimestampToDate(long timestamp)
        {
            // AddSeconds throws ArgumentOutOfRangeException when the result falls outside the
            // DateTime range.
            return unixDate.AddSeconds(timestamp).ToLocalTime();
        }

        /// <summary>
        /// Converts a .NET DateTime to a Unix timestamp which uses UTC timezone.
        /// </summary>
        /// <param name="date">A .NET date.</param>
        public static string DateToUnixTimestamp(DateTime date)
        {
            var time = date;

            // Subtract ignores Kind, so the date must be in UTC first; Unspecified dates are
            // treated as local here.
            if (date.Kind != DateTimeKind.Utc)
                time = date.ToUniversalTime();

            var span = time.Subtract(unixDate);

            // Floor keeps pre-1970 fractions rounding down, e.g. -0.5 s becomes -1.
            return ((long)Math.Floor(span.TotalSeconds)).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Formats a date to MySQL date/time.
        /// </summary>
        /// <param name="date">The date.</param>
        public static string DateToMySqlDateTime(DateTime date)
        {
            return date.ToUniversalTime().ToString(d.aa("eQB5AHkAeQAtAE0ATQAtAGQAZAAgAEgASAA6AG0AbQA6AHMAcwA="));
        }

        /// <summary>
        /// Converts a MySQL date/time to a .NET DateTime.
        /// </summary>
        /// <param name="mysqlDate">The MySQL date/time.</param>
        public static DateTime MySqlDateTimeToDate(string mysqlDate)
        {
            var date = DateTime.MinValue;

            // A string without an offset parses as Unspecified, which ToLocalTime treats as UTC.
            DateTime.TryParse(mysqlDate, out date);

            return date.ToLocalTime();
        }
    }
}
