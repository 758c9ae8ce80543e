/*
 * Puts DateTime clock readings and parsing behind an interface, so the current time always comes
 * from a replaceable source; Parse and ParseExact take an optional provider and style that default
 * to null and None.
 */
using System;
using System.Globalization;

namespace PelbeVex.Wrappers.Interfaces;

public interface IDateTimeWrapper
{
    DateTime Today { get; }
    DateTime Now { get; }
    DateTime UtcNow { get; }
    DateTime MaxValue { get; }
    long NowTicks { get; }

    DateTime ParseExact(string s, string format, IFormatProvider provider = null, DateTimeStyles style = DateTimeStyles.None);
    /// <summary>
    /// Builds a DateTime from a raw tick count and then adds the given number of days.
    /// </summary>
    DateTime AddDaysToTicks(long ticks, int days);
    int Compare(DateTime date, DateTime dateToCompare);
    string NowTicksToString();
    DateTime Parse(string s, IFormatProvider provider = null, DateTimeStyles styles = DateTimeStyles.None);
}
