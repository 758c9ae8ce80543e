/*
 * Supplies the current date and time and forwards parsing, comparison and tick arithmetic to
 * DateTime.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Globalization;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around the system's DateTime struct.
    /// </summary>
    public class DateTimeWrapper : IDateTimeWrapper
    {
        public DateTime Today => DateTime.Today;

        public DateTime Now => DateTime.Now;

        public DateTime UtcNow => DateTime.UtcNow;

        public DateTime MaxValue => DateTime.MaxValue;

        /// <summary>
        /// Local-time ticks, read fresh on each access.
        /// </summary>
        public long NowTicks => DateTime.Now.Ticks;

        public DateTime ParseExact(string s, string format, IFormatProvider provider = null, DateTimeStyles style = DateTimeStyles.None)
        {
            return DateTime.ParseExact(s, format, provider, style);
        }

        public DateTime AddDaysToTicks(long ticks, int days)
        {
            // The ticks become a DateTime of unspecified kind. Adding 1 day to midnight of a date
            // gives midnight of the next date, and negative days move back.
            return new DateTime(ticks).AddDays(days);
        }

        public int Compare(DateTime date, DateTime dateToCompare)
        {
            return DateTime.Compare(date, dateToCompare);
        }

        public string NowTicksToString()
        {
            return NowTicks.ToString();
        }

        public DateTime Parse(string s, IFormatProvider provider = null, DateTimeStyles styles = DateTimeStyles.None)
        {
            // Chooses the overload from the arguments. Any style other than None uses the
            // three-argument form, even with a null provider; otherwise a provider is used alone,
            // and with neither the current culture applies.
            if (styles != DateTimeStyles.None)
            {
                return DateTime.Parse(s, provider, styles);
            }

            if (provider != null)
            {
                return DateTime.Parse(s, provider);
            }

            return DateTime.Parse(s);
        }
    }
}
