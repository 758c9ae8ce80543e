/*
 * Tests doubles for NaN and parses them from strings.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Globalization;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around System.Double
    /// </summary>
    public class DoubleWrapper : IDoubleWrapper
    {
        public bool IsNaN(double d)
        {
            return double.IsNaN(d);
        }

        public double Parse(string s, NumberStyles style = NumberStyles.None, IFormatProvider provider = null)
        {
            // The default NumberStyles.None accepts only digits, so "1.5" or "-3" throw
            // FormatException unless a wider style is passed.
            return double.Parse(s, style, provider);
        }

        public bool TryParse(string s, out double result)
        {
            // Uses the invariant culture, so "1.5" parses as 1.5 whatever the current culture is.
            return double.TryParse(s, CultureInfo.InvariantCulture, out result);
        }
    }
}
