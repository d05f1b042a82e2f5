/*
 * Formats, shifts and compares DateTime values for display and data exchange. The Russian-culture
 * formatters build a fresh ru-RU CultureInfo on each call before rewriting its month names, so the
 * change never reaches any other formatting. Two helpers count whole months between dates, and one
 * turns a DateTimeOffset into a relative day label.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Lanmerio.Common.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime YearsAgo(this DateTime dateTime, int years)
        {
            return dateTime.AddYears(-years);
        }

        public static string ToShortDate(this DateTime dateTime)
        {
            return dateTime.ToString("dd.MM.yyyy");
        }

        public static string ToLongDate(this DateTime dateTime)
        {
            return dateTime.ToString("dd.MM.yyyy HH:mm:ss.ffff");
        }

        /// <summary>
        /// Adds a fixed three hours and neither reads nor changes Kind, so calling it on a value
        /// that is already shifted moves it another three hours.
        /// </summary>
        public static DateTime UTCToMoscow(this DateTime dateTime)
        {
            return dateTime.AddHours(3);
        }

        public static string ToLongDateWithFullMonth(this DateTime dateTime)
        {
            // In ru-RU a "d" before MMMM makes .NET pick the genitive month names, so that set is
            // passed through FirstCharToUpper; a newly constructed CultureInfo is writable, which
            // the assignment needs.
            var cultureInfo = new CultureInfo("ru-RU");
            cultureInfo.DateTimeFormat.MonthGenitiveNames =
                cultureInfo.DateTimeFormat.MonthGenitiveNames.Select(x => x.FirstCharToUpper()).ToArray();
            return dateTime.ToString("d MMMM yyyy", cultureInfo);
        }

        public static string ToDayAndMonth(this DateTime dateTime)
        {
            var cultureInfo = new CultureInfo("ru-RU");
            cultureInfo.DateTimeFormat.MonthGenitiveNames =
                cultureInfo.DateTimeFormat.MonthGenitiveNames.Select(x => x.FirstCharToUpper()).ToArray();
            return dateTime.ToString("d MMMM", cultureInfo);
        }

        public static string ToTransactionDateTime(this DateTime dateTime)
        {
            var cultureInfo = new CultureInfo("ru-RU");
            cultureInfo.DateTimeFormat.MonthGenitiveNames =
                cultureInfo.DateTimeFormat.MonthGenitiveNames.Select(x => x.FirstCharToUpper()).ToArray();
            return dateTime.ToString("d MMMM yyyy — HH:mm", cultureInfo);
        }

        public static string ToProcessingFormat(this DateTime dateTime)
        {
            // ToUniversalTime treats Unspecified values as local time; T and Z are literal
            // characters in this pattern and fff keeps milliseconds.
            return string.Format("{0:yyyy-MM-ddTHH:mm:ss.fffZ}", dateTime.ToUniversalTime());
        }

        public static int ToTimestamp(this DateTime dateTime)
        {
            // The epoch value has Unspecified kind, so the subtraction works on raw ticks; the int
            // cast drops fractional seconds toward zero.
            var sinceEpoch = dateTime.ToUniversalTime() - new DateTime(1970, 1, 1);

            return (int) sinceEpoch.TotalSeconds;
        }

        public static string ToMonthAndYear(this DateTime dateTime)
        {
            var cultureInfo = new CultureInfo("ru-RU");
            // With no day number in the pattern MMMM uses the nominative MonthNames, so those are
            // rewritten here instead of the genitive set.
            cultureInfo.DateTimeFormat.MonthNames =
                cultureInfo.DateTimeFormat.MonthNames.Select(x => x.FirstCharToUpper()).ToArray();
            return dateTime.ToString("MMMM, yyyy", cultureInfo);
        }

        public static string ToTimeDayMonthFormat(this DateTime dateTime)
        {
            var cultureInfo = new CultureInfo("ru-RU");
            return dateTime.ToString("HH:mm, d MMMM", cultureInfo);
        }

        public static bool IsDateIntersected(this DateTime date, DateTime start, DateTime end)
        {
            // Both bounds are inclusive; when start is after end no date matches.
            return start <= date && date <= end;
        }

        public static decimal GetYearsFromDate(this DateTime dateEnd, DateTime dateStart)
        {
            // Counts whole months and takes one off when the end day falls before the start day.
            // With end four years after start, end month 3 day 10 and start month 5 day 15: 48 - 2
            // = 46, then 45, and 45 / 12 = 3.75.
            var number = (dateEnd.Year - dateStart.Year) * 12 + (dateEnd.Month - dateStart.Month);

            if (dateEnd.Day < dateStart.Day)
            {
                number--;
            }

            return (decimal)number / 12;
        }

        public static int GetDifferenceMonths(this DateTime from, DateTime to)
        {
            // Days are ignored, so the last day of one month to the first day of the next gives 1,
            // and a from later than to gives a negative count.
            return (to.Year - from.Year) * 12 + to.Month - from.Month;
        }

        public static string GetTodayTomorrowOrDate(this DateTimeOffset dateTime)
        {
            string s;
            // Days are compared by calendar date against local DateTimeOffset.Now. Past days fall
            // through to an empty string.
            var days = (dateTime.Date - DateTimeOffset.Now.Date).Days;
            if (days == 0)
            {
                s = "сегодня";
            }
            else if (days == 1)
            {
                s = "завтра";
            }
            else if (days >= 2)
            {
                s = dateTime.ToString("dd.MM");
            }
            else
            {
                s = string.Empty;
            }

            return s;
        }
    }
}
