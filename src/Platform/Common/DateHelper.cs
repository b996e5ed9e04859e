using System;

namespace IS.DaldeNia.Platform.Common
{
    /// <summary>
    /// Day bounds of dates
    /// </summary>
    public static class DateHelper
    {
        /// <summary>
        /// Midnight at the start of the day
        /// </summary>
        public static DateTime StartOfDay(this DateTime date)
        {
            return date.Date;
        }

        /// <summary>
        /// Last instant of the day that SQL Server's datetime holds (23:59:59.997); a later one is
        /// rounded up to the next midnight
        /// </summary>
        public static DateTime EndOfDay(this DateTime date)
        {
            return date.Date.AddDays(1).AddMilliseconds(-3);
        }

        /// <summary>
        /// Midnight at the start of the day; null stays null
        /// </summary>
        public static DateTime? StartOfDay(this DateTime? date)
        {
            return date.HasValue ? date.Value.StartOfDay() : (DateTime?)null;
        }

        /// <summary>
        /// Last instant of the day; null stays null
        /// </summary>
        public static DateTime? EndOfDay(this DateTime? date)
        {
            return date.HasValue ? date.Value.EndOfDay() : (DateTime?)null;
        }
    }
}
