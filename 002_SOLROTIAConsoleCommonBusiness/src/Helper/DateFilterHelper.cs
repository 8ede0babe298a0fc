/*
 * Turns a DateFilter into start and end bounds for a date range, based on local DateTime.Now and
 * the DateUtils day and month helpers. Each method reads the clock on its own. Period uses the
 * caller's dates, and a missing date gives a null bound. Any filter not handled gives null.
 */
using Daldevel.RemoteDesktopManager;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public static class DateFilterHelper
    {
        /// <summary>
        /// Most rolling filters end at the end of today. Week and Yesterday end at the end of
        /// yesterday, and LastMonthToDate ends at the end of the current month.
        /// </summary>
        public static DateTime? GetEndDate(DateFilter filterType, DateTime? customEndDate)
        {
            return filterType switch
            {
                DateFilter.LastMonth => DateUtils.GetEndOfLastMonth(DateTime.Now),
                DateFilter.LastMonthToDate => DateUtils.GetEndOfMonth(DateTime.Now),
                DateFilter.CurrentMonth or DateFilter.CurrentWeek or DateFilter.Last30Days or DateFilter.Last90Days
                    or DateFilter.Last60Days => DateUtils.GetEndOfDay(DateTime.Now),
                DateFilter.Yesterday => DateUtils.GetEndOfDay(DateTime.Now.AddDays(-1)),
                DateFilter.Today => DateUtils.GetEndOfDay(DateTime.Now),
                DateFilter.Week => DateUtils.GetEndOfDay(DateTime.Now.AddDays(-1)),
                DateFilter.Period when customEndDate == null => null,
                DateFilter.Period when customEndDate != null => DateUtils.GetEndOfDay((DateTime)customEndDate),
                _ => null
            };
        }

        /// <summary>
        /// Week runs from the start of the day 8 days ago to the end of yesterday. On the 10th that
        /// is the 2nd through the 9th, eight full days. CurrentWeek and CurrentMonth are rolling
        /// windows that start 7 and 31 days back.
        /// </summary>
        public static DateTime? GetStartDate(DateFilter dateFilter, DateTime? customStartDate = null)
        {
            return dateFilter switch
            {
                DateFilter.LastMonth => DateUtils.GetStartOfLastMonth(DateTime.Now),
                DateFilter.LastMonthToDate => DateUtils.GetStartOfMonth(DateTime.Now),
                DateFilter.Week => DateUtils.GetStartOfDay(DateTime.Now.AddDays(-8)),
                DateFilter.Today => DateUtils.GetStartOfDay(DateTime.Now),
                DateFilter.Yesterday => DateUtils.GetStartOfDay(DateTime.Now.AddDays(-1)),
                DateFilter.Period when customStartDate == null => null,
                DateFilter.Period when customStartDate != null => DateUtils.GetStartOfDay((DateTime)customStartDate),
                DateFilter.CurrentWeek => DateUtils.GetStartOfDay(DateTime.Now.AddDays(-7)),
                DateFilter.Last30Days => DateUtils.GetStartOfDay(DateTime.Now.AddDays(-30)),
                DateFilter.CurrentMonth => DateUtils.GetStartOfDay(DateTime.Now.AddDays(-31)),
                DateFilter.Last60Days => DateUtils.GetStartOfDay(DateTime.Now.AddDays(-60)),
                DateFilter.Last90Days => DateUtils.GetStartOfDay(DateTime.Now.AddDays(-90)),
                _ => null
            };
        }
    }
}
