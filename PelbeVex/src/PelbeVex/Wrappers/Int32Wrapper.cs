/*
 * Parses integers and exposes the limits of the int range.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Globalization;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around System.Int32
    /// </summary>
    public class Int32Wrapper : IInt32Wrapper
    {
        /// <summary>
        /// Integer style allows surrounding whitespace and a leading sign, so " -42 " gives -42.
        /// </summary>
        public int Parse(string s, NumberStyles style = NumberStyles.Integer, IFormatProvider provider = null)
        {
            // A null provider falls through to the overload that uses the current culture.
            if (provider != null)
            {
                return int.Parse(s, style, provider);
            }

            return int.Parse(s, style);
        }

        public bool TryParse(string s, out int result)
        {
            // Uses Integer style and the current culture, and sets result to 0 on failure.
            return int.TryParse(s, out result);
        }

        public bool TryParse(string s, NumberStyles style, IFormatProvider provider, out int result)
        {
            return int.TryParse(s, style, provider, out result);
        }
        public int MinValue => int.MinValue;
        public int MaxValue => int.MaxValue;
    }
}
