using System;
using System.Collections.Generic;
using System.Globalization;

namespace Slots.Common.Utils
{
    /// <summary>
    /// How the game writes numbers: with thousands separators, or shortened with a K/M/B/T
    /// suffix when they are too long.
    /// </summary>
    public static class NumberExtensions
    {
        private static readonly string[] Suffixes = { "", "K", "M", "B", "T" };

        public static string ToCommaSeparatedString(this long value)
        {
            return value.ToString("#,0", CultureInfo.InvariantCulture);
        }

        public static string ToCommaSeparatedString(this int value)
        {
            return ((long)value).ToCommaSeparatedString();
        }

        public static string ToCommaSeparatedString(this double value)
        {
            return value.ToString("#,0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A number of at most precisionCount whole digits is written in the digitsPrecision
        /// format; a longer one is divided by thousands until it fits and written with
        /// mantissaPrecision decimals and its suffix, e.g. 1234 -> "1,234" and 12345 -> "12.3K" for
        /// a precision of 4.
        /// </summary>
        public static string ToShortenedString(this double value, int precisionCount = 3, int mantissaPrecision = 1, string digitsPrecision = "#,0")
        {
            int suffix = 0;
            var shortened = value;
            while (Math.Abs(Math.Truncate(shortened)).ToString(CultureInfo.InvariantCulture).Length > precisionCount && suffix < Suffixes.Length - 1)
            {
                shortened /= 1000;
                suffix++;
            }
            if (suffix == 0)
                return value.ToString(digitsPrecision, CultureInfo.InvariantCulture);
            var mantissa = "#,0." + new string('#', mantissaPrecision);
            // rounded down, so 9999 never shows as 10K before it is
            var factor = Math.Pow(10, mantissaPrecision);
            return (Math.Truncate(shortened * factor) / factor).ToString(mantissa, CultureInfo.InvariantCulture) + Suffixes[suffix];
        }

        public static string ToShortenedString(this long value, int precisionCount = 3, int mantissaPrecision = 1, string digitsPrecision = "#,0")
        {
            return ((double)value).ToShortenedString(precisionCount, mantissaPrecision, digitsPrecision);
        }

        public static string ToShortenedString(this int value, int precisionCount = 3, int mantissaPrecision = 1, string digitsPrecision = "#,0")
        {
            return ((double)value).ToShortenedString(precisionCount, mantissaPrecision, digitsPrecision);
        }

        /// <summary>
        /// The text cut into pieces of at most length characters.
        /// </summary>
        public static IEnumerable<string> SplitBy(this string text, int length)
        {
            for (int i = 0; i < text.Length; i += length)
                yield return text.Substring(i, Math.Min(length, text.Length - i));
        }

        /// <summary>
        /// A time left in milliseconds as hours, minutes and seconds: 3723000 gives "01:02:03"; a
        /// time at or below zero gives "00:00:00".
        /// </summary>
        public static string ToTimeString(this double milliseconds)
        {
            var time = TimeSpan.FromMilliseconds(Math.Max(0, milliseconds));
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
        }
    }
}
