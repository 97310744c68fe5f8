/*
 * Formats dates for display as day.month.year and 24-hour time.
 */
using System;
using System.Globalization;

namespace IxsaRia.Helpers
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The app's date format, e.g. 13.12.2026 20:15.
        /// </summary>
        public static string ToFormatIxsaRia(this DateTime date)
        {
            // Invariant culture keeps the colon fixed whatever the device locale.
            return date.ToString("dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);
        }
    }
}
