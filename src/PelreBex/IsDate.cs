/*
 * Static date helpers for converting between UTC and local time through an en-US text round trip,
 * truncating times, measuring day gaps and building end-of-day limits. They also parse and format
 * dates leniently with caller patterns and expose fixed minimum dates. UtcToLocal and LocalToUtc
 * switch the calling thread's culture to en-US, and the change stays after they return.
 */
#nullable disable
using System;
using System.Globalization;
using System.Threading;

namespace PelreBex
{
    public class IsDate
    {
        private static DateTime minSqlValue = new DateTime(1753, 1, 1);
        private static DateTime minCOMValue = new DateTime(1899, 12, 30);
        private static DateTime minAspValue = new DateTime(1901, 1, 1);

        #region Convert Dates
        public static DateTime UtcToLocal(DateTime dt)
        {
            CultureInfo provider = CultureInfo.GetCultureInfo("en-us"); // this will work in all locale's
            Thread.CurrentThread.CurrentCulture = provider;
            string format = "MM/dd/yyyy h:mm:ss tt"; //format 11/15/0888 2:29:18 PM
            // Whole-second formatting drops milliseconds, and AssumeUniversal without
            // AdjustToUniversal makes ParseExact return the local equivalent with Kind Local.
            return DateTime.ParseExact(dt.ToString(format), format, provider.DateTimeFormat, DateTimeStyles.AssumeUniversal);
        }
        public static DateTime LocalToUtc(string localDate)
        {
            CultureInfo provider = CultureInfo.GetCultureInfo("en-us"); // this will work in all locale's
            Thread.CurrentThread.CurrentCulture = provider;
            string format = "MM/dd/yyyy h:mm:ss tt"; //format 11/15/0888 2:29:18 PM
            // Input that doesn't match the pattern exactly throws FormatException to the caller.
            DateTime parsedDate = DateTime.ParseExact(localDate, format, provider.DateTimeFormat, DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal);
            return parsedDate;
        }
        #endregion Convert Dates

        public static DateTime DatePartOnly(DateTime dt)
        {
            //strips off the time portion
            DateTime result = new DateTime(dt.Year, dt.Month, dt.Day);
            return result;
        }

        public static double CompareDays(DateTime dt1, DateTime dt2)
        {
            DateTime dt1Only = DatePartOnly(dt1);
            DateTime dt2Only = DatePartOnly(dt2);
            // Times are dropped first, so 23:00 on one day against 01:00 the next gives 1, not
            // 2/24.
            TimeSpan tmSpan = dt2Only - dt1Only;
            return tmSpan.TotalDays;
        }

        /// <summary>
        /// timezoneOffset is in minutes, and the result is labelled Utc even though it is built
        /// from shifted time; 22:00 with an offset of 180 becomes 01:00 the next day, then 23:59:59
        /// on that day, then that time plus the added days.
        /// </summary>
        public static DateTime AddDays(DateTime dt, int days, int timezoneOffset)
        {
            DateTime result = new DateTime();

            //convert UTC time to the user time
            DateTime convertedDT = dt.AddMinutes(timezoneOffset);

            //add the end of day time so that there is no gap on the last day
            result = new DateTime(convertedDT.Year, convertedDT.Month, convertedDT.Day, 23, 59, 59, DateTimeKind.Utc);

            //add days
            result = result.AddDays(days);

            return result;
        }

        public static DateTime ParseDate(string dtString, string dateFormat)
        {
            // If parsing fails, the current local time is returned instead of an exception.
            DateTime dt = DateTime.Now;

            try
            {
                DateTimeFormatInfo myFormatInfo = new DateTimeFormatInfo();

                myFormatInfo.ShortDatePattern = dateFormat;

                dt = DateTime.ParseExact(dtString, dateFormat, myFormatInfo);
            }
            catch { }

            return dt;
        }

        public static string GetFormattedDate(DateTime dt, string dateFormat, bool convertToUtc)
        {
            string formattedDate = string.Empty;
            try
            {
                // MinValue is treated as "now".
                if (dt == DateTime.MinValue) dt = DateTime.Now;
                DateTimeFormatInfo myFormatInfo = new DateTimeFormatInfo();
                myFormatInfo.ShortDatePattern = dateFormat;

                if (convertToUtc) dt = dt.ToUniversalTime();
                // The "d" specifier uses the ShortDatePattern set above, so the output follows
                // dateFormat, and a bad pattern yields the empty string.
                formattedDate = dt.ToString("d", myFormatInfo);
            }
            catch { }

            return formattedDate;
        }

        public static DateTime MinSqlValue
        {
            get { return minSqlValue; }
        }
        public static DateTime MinCOMValue
        {
            get { return minCOMValue; }
        }
        public static DateTime MinAspValue
        {
            get { return minAspValue; }
        }
    }
}
