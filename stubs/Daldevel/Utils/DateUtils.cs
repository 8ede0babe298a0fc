// Stand-in for the maker's library (Daldevel.Utils): start and end of days and months.
using System;

namespace Daldevel.Utils
{
    public static class DateUtils
    {
        public static DateTime GetStartOfDay(DateTime date) => date.Date;

        /// <summary>The last tick of the day.</summary>
        public static DateTime GetEndOfDay(DateTime date) => date.Date.AddDays(1).AddTicks(-1);

        public static DateTime GetStartOfMonth(DateTime date) => new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind);

        public static DateTime GetEndOfMonth(DateTime date) => GetStartOfMonth(date).AddMonths(1).AddTicks(-1);

        public static DateTime GetStartOfLastMonth(DateTime date) => GetStartOfMonth(date).AddMonths(-1);

        public static DateTime GetEndOfLastMonth(DateTime date) => GetStartOfMonth(date).AddTicks(-1);
    }
}
