/*
 * Exposes the current and invariant cultures. Each member reads CultureInfo.CurrentCulture when it
 * is called, so a culture change on the thread shows up at once.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Globalization;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around CultureInfo
    /// </summary>
    public class CultureInfoWrapper : ICultureInfoWrapper
    {
        public CultureInfo CurrentCulture => CultureInfo.CurrentCulture;

        public DateTimeFormatInfo CurrentCultureDateTimeFormat => CurrentCulture.DateTimeFormat;

        public CultureInfo InvariantCulture => CultureInfo.InvariantCulture;

        public string TwoLetterISOLanguageName => CurrentCulture.TwoLetterISOLanguageName;

        public string Name => CurrentCulture.Name;

        public string ToTitleCase(string str)
        {
            // Words written all in capitals are kept as they are, so "hello WORLD" becomes "Hello
            // WORLD".
            return CurrentCulture.TextInfo.ToTitleCase(str);
        }

        public CultureInfo GetCultureInfo(string culture)
        {
            return CultureInfo.GetCultureInfo(culture);
        }
    }
}
