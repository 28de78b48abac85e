/*
 * Formats a DateTime as year-month-day text, with or without hours, minutes and seconds, and never
 * converts it to UTC.
 */
using System;

namespace Brabetia.Data.SqlLite.Extensions
{
    public static class DateTimeExtension
    {
        public static string ToUniversalDateTime(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static string ToShortUniversalDateTime(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd");
        }
    }
}
