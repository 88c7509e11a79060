/*
 * Converts between Unix-epoch time values and DateTime: seconds to local time, and DateTime to
 * Unix milliseconds.
 */
using System;

namespace NordaRio.Core.Common
{
    public static class TimeConverter
    {
        public static DateTime ConvertSecondsToDateTime(long? seconds)
        {
            // A null input gives default(DateTime), which is 0001-01-01.
            if (seconds == null || !seconds.HasValue) return default(DateTime);
            DateTime dateTime = new DateTime(1970, 1, 1);
            dateTime = dateTime.AddSeconds(seconds.Value);

            return dateTime.ToLocalTime();
        }

        public static long ConvertToMilliseconds(DateTime dateTime)
        {
            // 621355968000000000 is the tick count at 1970-01-01 UTC, and dividing by 10000 ticks
            // per millisecond gives Unix milliseconds.
            return (dateTime.ToUniversalTime().Ticks - 621355968000000000) / 10000;
        }
    }
}
