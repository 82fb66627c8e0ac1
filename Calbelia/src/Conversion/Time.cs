/*
 * Converts millisecond counts since the Unix epoch into DateTime values.
 */
namespace Calbelia.Conversion {
    using System;

    public class Time
    {
        public static DateTime TimestampToDateTime(int millis)
        {
            // An int limits the offset to about 24.8 days past the epoch; negative values go
            // earlier.
            return Time.TimestampStartDate.AddMilliseconds((double)millis);
        }

        public static DateTime TimestampStartDate
        {
            get
            {
                return Time.timestampStartDate;
            }
        }

        // Fields
        private static DateTime timestampStartDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
    }
}
