using System;

namespace Lanmerio.Common.Helpers
{
    public static class TimeHelper
    {
        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static long CurrentUnixTimeStamp => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// Seconds since 1970-01-01 as a UTC date; 0 gives the epoch itself.
        /// </summary>
        public static DateTime ConvertFromUnixTimestamp(long timestamp) =>
            DateTimeOffset.FromUnixTimeSeconds(timestamp).UtcDateTime;

        /// <summary>
        /// The time left as minutes and seconds, "01:05"; a negative span shows as "00:00".
        /// </summary>
        public static string GetLeftSecondsFormatted(TimeSpan left)
        {
            var seconds = Math.Max(0, (long)Math.Ceiling(left.TotalSeconds));
            return $"{seconds / 60:00}:{seconds % 60:00}";
        }
    }
}
