/*
 * Lazily yields each calendar step from a start date through an end date inclusive, advancing with
 * AddDays(1) so the time of day carries over.
 */
using System;
using System.Collections.Generic;

namespace SEF.Extensions
{
    public static class Extensions
    {
        public static IEnumerable<DateTime> GetDateRange(this DateTime startDate, DateTime endDate)
        {
            // As this is an iterator method, the check runs only when enumeration starts, not when
            // the method is called.
            if (endDate < startDate)
                throw new ArgumentException("endDate must be greater than or equal to startDate");

            while (startDate <= endDate)
            {
                yield return startDate;
                startDate = startDate.AddDays(1);
            }
        }
    }
}
