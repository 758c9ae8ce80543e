/*
 * Exposes the current and invariant CultureInfo, the current date format, two culture name
 * strings, title casing, and lookup of a CultureInfo by name.
 */
using System.Globalization;

namespace PelbeVex.Wrappers.Interfaces;

public interface ICultureInfoWrapper
{
    CultureInfo CurrentCulture { get; }
    DateTimeFormatInfo CurrentCultureDateTimeFormat { get; }
    CultureInfo InvariantCulture { get; }
    string TwoLetterISOLanguageName { get; }
    string Name { get; }
    string ToTitleCase(string str);
    CultureInfo GetCultureInfo(string culture);
}
