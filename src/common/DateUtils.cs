using System;

namespace common
{
    public static class DateUtils
    {
        /// <summary>
        /// Kind is Unspecified, so a local DateTime converts without any timezone adjustment.
        /// </summary>
        private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        /// <summary>
        /// Converts from a standard C# DateTime object to epoch milliseconds
        /// </summary>
        public static long DateTimeToUnixMs(DateTime dateTime)
        {
            return (long)(dateTime - epoch).TotalMilliseconds;
        }

        /// <summary>
        /// Converts from epoch milliseconds to a standard C# DateTime
        /// </summary>
        public static DateTime UnixMsToDateTime(long unixTimeStampInMS)
        {
            return epoch.AddMilliseconds(unixTimeStampInMS);
        }

        /// <summary>
        /// Converts from a standard C# DateTime object to epoch seconds
        /// </summary>
        public static int DateTimeToUnixSecs(DateTime dateTime)
        {
            // The int cast overflows for dates past early 2038.
            return (int)(dateTime - epoch).TotalSeconds;
        }

        /// <summary>
        /// Converts from epoch seconds to a standard C# DateTime
        /// </summary>
        public static DateTime UnixSecondsToDateTime(long unixTimeStampInSeconds)
        {
            return epoch.AddSeconds(unixTimeStampInSeconds);
        }

        /// <summary>
        /// Converts from a standard C# DateTime object to epoch seconds
        /// </summary>
        public static double DateTimeToUnixTimestampFloat(DateTime dateTime)
        {
            // No type cast to long, since we want fractions.
            return (dateTime - epoch).TotalSeconds;
        }

        /// <summary>
        /// Converts minutes to milliseconds
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        public static long MinutesToMillis(int minutes)
        {
            return (long)minutes * 1000 * 60;
        }
        
        /// <summary>
        /// Takes in days as int and returns the equlent number of milliseconds as long.
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        public static long DaysToMillis(int days)
        {
            // Int arithmetic: overflows past about 24855 days before widening to long.
            long secs = days * 24 * 60 * 60;

            // Returns milliseconds; one day gives 86400000.
            return secs * 1000;
        }
    }
}
