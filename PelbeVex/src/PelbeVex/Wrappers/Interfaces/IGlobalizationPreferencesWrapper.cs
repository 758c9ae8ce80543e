/*
 * Exposes the first preferred language and a three-letter code as strings.
 */
using Windows.ApplicationModel.AppService;
using Windows.Globalization;

namespace PelbeVex.Wrappers.Interfaces;

public interface IGlobalizationPreferencesWrapper
{
    string FirstLanguage { get; }
    string CodeThreeLetter { get; }
}
