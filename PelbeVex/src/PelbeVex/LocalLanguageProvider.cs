/*
 * Turns the user's first preferred language into one code from a fixed supported list, falling
 * back to "en". The tag is cut to its first two letters. For Chinese, the culture's parent script
 * decides between "zh-TW" and "zh-CN". The first list entry starting with the resulting code is
 * returned. Any exception, or a language with no matching entry, yields "en".
 */
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex
{
    /// <inheritdoc />
    /// <summary>
    /// Local Language Provider
    /// </summary>
    /// <seealso cref="T:PelbeVex.Interfaces.ILocalLanguageProvider" />
    public class LocalLanguageProvider : ILocalLanguageProvider
    {
        /// <summary>
        /// The log
        /// </summary>
        private readonly RalbeTia.IPSALogger _log;
        private readonly IStringWrapper _string;
        private readonly ICultureInfoWrapper _cultureInfo;
        private readonly IGlobalizationPreferencesWrapper _globalizationPreferences;

        /// <summary>
        /// Order matters, because the first entry starting with the computed code is chosen. A
        /// Chinese tag whose parent is neither Hant nor Hans stays "zh" and so gets "zh-CN".
        /// </summary>
        private readonly List<string> _lfpSupportedLanguages = new()
            {
                "en", "zh-CN", "zh-TW", "fr", "ca", "de", "es",
                "sv", "it", "ja", "ko", "nl","pl", "pt", "ru"
            };

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalLanguageProvider" /> class.
        /// </summary>
        /// <param name="logger">Instance of logger.</param>
        public LocalLanguageProvider(RalbeTia.IPSALogger logger, IStringWrapper s, ICultureInfoWrapper cultureInfo, IGlobalizationPreferencesWrapper globalizationPreferences)
        {
            this._log = logger;
            _string = s;
            _cultureInfo = cultureInfo;
            _globalizationPreferences = globalizationPreferences;
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets the local language.
        /// </summary>
        public string? GetLocalLanguage()
        {
            string language;
            string languageToReturn = string.Empty;
            try
            {
                language = _globalizationPreferences.FirstLanguage;

                if (!_string.IsNullOrEmpty(language))
                {
                    // "fr-CA" becomes "fr" and "pt-BR" becomes "pt". The later lookup then works
                    // with the two-letter prefix.
                    language = _string.Substring(language, 0, 2);

                    if (_string.StartsWith(language, "zh", StringComparison.CurrentCulture))
                    {
                        // The full tag is used here, because the two-letter code has lost the
                        // script. "zh-Hant-TW" has parent "zh-Hant" and maps to "zh-TW", while
                        // "zh-CN" has parent "zh-Hans" and maps to "zh-CN".
                        var cultureInfo = _cultureInfo.GetCultureInfo(_globalizationPreferences.FirstLanguage);

                        if(_string.Equals(cultureInfo.Parent.Name, "zh-Hant", StringComparison.CurrentCulture))
                        {
                            language = "zh-TW";
                        }
                        else if (_string.Equals(cultureInfo.Parent.Name, "zh-Hans", StringComparison.CurrentCulture))
                        {
                            language = "zh-CN";
                        }
                    }

                    // An unsupported code such as "el" matches nothing and yields null, which is
                    // then replaced by "en" below.
                    languageToReturn = this._lfpSupportedLanguages
                        .FirstOrDefault(x => _string.StartsWith(x, language, StringComparison.CurrentCulture));
                }
            }
            catch (Exception ex)
            {
                _log.E("Exception getting local language: " + ex);
                // Any exception while reading preferences or cultures falls back to English, not
                // to an empty result.
                languageToReturn = "en";
            }

            // The logged value is the same one returned below, with a null or empty result shown
            // as "en".
            _log.I("Language loaded: " + (_string.IsNullOrEmpty(languageToReturn) ? "en" : languageToReturn));
            
            if (!_string.IsNullOrEmpty(languageToReturn))
            {
                return languageToReturn;
            }

            return "en";
        }
    }
}
