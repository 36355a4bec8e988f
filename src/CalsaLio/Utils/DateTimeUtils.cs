using System;

namespace CalsaLio.Utils
{
    public static class DateTimeUtils
    {
        /// <summary>
        /// Unix epoch in UTC; the timestamps are seconds.
        /// </summary>
        private static DateTime Epoch => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Returns UTC: FromTimestamp(86400) is 2 January 1970, 00:00 UTC.
        /// </summary>
        public static DateTime FromTimestamp(long timestamp) => Epoch.AddSeconds(timestamp);

        public static long ToTimestamp(this DateTime dateTime) => dateTime.TotalSeconds();

        /// <summary>
        /// Fractions are cut off toward zero; a Local-kind value is converted to UTC first.
        /// </summary>
        private static long TotalSeconds(this DateTime dateTime) => (long) (dateTime.ToUniversalTime() - Epoch).TotalSeconds;
    }
}
