/*
 * Int parsing and limits: Parse defaults to NumberStyles.Integer, TryParse comes with and without
 * a style and provider, and MinValue and MaxValue give the range.
 */
using System;
using System.Globalization;

namespace PelbeVex.Wrappers.Interfaces;

public interface IInt32Wrapper
{
    int Parse(string s, NumberStyles style = NumberStyles.Integer, IFormatProvider provider = null);
    bool TryParse(string s, out int result);
    bool TryParse(string s, NumberStyles style, IFormatProvider provider, out int result);
    int MinValue { get; }
    int MaxValue { get; }
}
