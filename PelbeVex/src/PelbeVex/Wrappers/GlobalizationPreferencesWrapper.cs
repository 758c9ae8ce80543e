/*
 * Reads the user's first preferred language and three-letter home region code from Windows
 * globalization settings.
 */
using PelbeVex.Wrappers.Interfaces;

using System.Linq;

using Windows.Globalization;
using Windows.System.UserProfile;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around Windows.System.UserProfile.GlobalizationPreferences for unit testing.
    /// </summary>
    public class GlobalizationPreferencesWrapper : IGlobalizationPreferencesWrapper
    {
        /// <summary>
        /// Null when the preferred language list is empty.
        /// </summary>
        public string FirstLanguage => GlobalizationPreferences.Languages.FirstOrDefault();
        public string CodeThreeLetter => new GeographicRegion().CodeThreeLetter;
    }
}
