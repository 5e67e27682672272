using System;

namespace Omron.EasyKM.Library.Common.Utility {
    public static class TimeUtility {
        /// <summary>
        /// Function that gets the six-hour quarter of the day for the given date i.e. 1, 2, 3, or 4.
        /// </summary>
        /// <param name="date">The date whose time of day is checked.</param>
        /// <returns>Returns the quarter</returns>
        public static int GetTimeQuarter(DateTime date) {
            int datePosition = 0;
            // Each range is open below and closed above: 06:00:00.000 gives 1, while 06:00:00.001
            // gives 2. Only the time of day is read, so the date part and Kind play no part.
            if (TimeSpan.Parse("00:00:00.000") < date.TimeOfDay && date.TimeOfDay <= TimeSpan.Parse("06:00:00.000")) {
                datePosition = 1;
            } else if (TimeSpan.Parse("06:00:00.000") < date.TimeOfDay && date.TimeOfDay <= TimeSpan.Parse("12:00:00.000")) {
                datePosition = 2;
            } else if (TimeSpan.Parse("12:00:00.000") < date.TimeOfDay && date.TimeOfDay <= TimeSpan.Parse("18:00:00.000")) {
                datePosition = 3;
            } else if (TimeSpan.Parse("18:00:00.000") < date.TimeOfDay || TimeSpan.Parse("00:00:00.000") == date.TimeOfDay) {
                datePosition = 4;
            }
            return datePosition;
        }
    }
}
