/*
 * Formats a DateTime as year-month-day and 24-hour time, with no time zone conversion.
 */
using System;

namespace Brabetia.Business.Repo.Extensions
{
    public static class DateTimeExtension
    {
        public static string ToUniversalDateTime(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
