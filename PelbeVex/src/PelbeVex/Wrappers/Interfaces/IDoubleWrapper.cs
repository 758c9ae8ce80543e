/*
 * Double helpers: a NaN test, Parse with an optional style and provider, and TryParse, which
 * reports success instead of throwing.
 */
using System;
using System.Globalization;

namespace PelbeVex.Wrappers.Interfaces;

public interface IDoubleWrapper
{
    bool IsNaN(double d);
    double Parse(string s, NumberStyles style = NumberStyles.None, IFormatProvider provider = null);
    bool TryParse(string s, out double result);
}
