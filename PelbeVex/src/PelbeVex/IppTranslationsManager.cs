/*
 * Loads one translation table for the user's language and answers key lookups from it. Initialize
 * picks the URI whose language key matches the local language, downloads its text, and parses
 * entries separated by semicolons, each written as key=value, into a dictionary. GetIppTranslation
 * returns an empty string for every key until a table has been loaded, and also when no stored key
 * ends with the requested one.
 */
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex
{
    public class IppTranslationsManager : IIppTranslationsManager
    {
        /// <summary>
        /// The localized strings list
        /// </summary>
        private Dictionary<string, string> _localizedStringsList;

        /// <summary>
        /// The local language provider
        /// </summary>
        private readonly ILocalLanguageProvider _localLanguageProvider;

        /// <summary>
        /// The log
        /// </summary>
        private readonly RalbeTia.IPSALogger _log;

        /// <summary>
        /// The web client
        /// </summary>
        private readonly IWebClientWrapper _webClient;

        /// <summary>
        /// The string wrapper
        /// </summary>
        private readonly IStringWrapper _stringWrapper;

        public IppTranslationsManager(ILocalLanguageProvider localLanguageProvider, RalbeTia.IPSALogger log, IWebClientWrapper webClient, IStringWrapper stringWrapper)
        {
            _localLanguageProvider = localLanguageProvider;
            _log = log;
            _webClient = webClient;
            _stringWrapper = stringWrapper;
            _localizedStringsList = new Dictionary<string, string>();
        }

        public void Initialize(Dictionary<string, Uri> ippStringsLocalizationList)
        {
            if (ippStringsLocalizationList == null || ippStringsLocalizationList.Count == 0)
            {
                _log.W("IPP Strings localization list is null or empty. Initialization skipped.");
                return;
            }

            // A load happens only while the cache is empty. After a successful load, later calls
            // do nothing even with a different list. After a failed download or an empty parse, a
            // later call tries again.
            if (_localizedStringsList.Count == 0)
            {
                GetLocalizedStrings(ippStringsLocalizationList);
            }
        }

        public string GetIppTranslation(string key)
        {
            if (_stringWrapper.IsNullOrEmpty(key) || _localizedStringsList.Count == 0)
            {
                return string.Empty;
            }
            // Matching is by case-insensitive suffix, so a search for "iso_a4" finds a stored
            // "media.iso_a4". If several keys end with the search text, the first one the
            // enumeration yields wins.
            var localizedString = _localizedStringsList.FirstOrDefault(x => _stringWrapper.EndsWith(x.Key, key, StringComparison.OrdinalIgnoreCase));
            // A dictionary key is never null, so a pair equal to the default (null key) can only
            // mean no key matched.
            if (localizedString.Equals(default(KeyValuePair<string, string>)))
            {
                _log.W($"No translation found for key: {key}");
                return string.Empty;
            }
            return localizedString.Value;
        }

        /// <summary>
        /// Gets the localized strings.
        /// </summary>
        private void GetLocalizedStrings(Dictionary<string, Uri> ippStringsLocalizationList)
        {
            // The dictionary is replaced before anything else, so a failure below leaves it empty
            // and Initialize can retry later.
            _localizedStringsList = new Dictionary<string, string>();
            if (ippStringsLocalizationList.Count > 0)
            {
                var localLanguage = _localLanguageProvider.GetLocalLanguage();

                // Language keys are compared case-insensitively with the provider's result, for
                // example "zh-CN" or "fr".
                var localizationPair = ippStringsLocalizationList.FirstOrDefault(x => _stringWrapper.Equals(x.Key, localLanguage, StringComparison.OrdinalIgnoreCase));
                if (localizationPair.Equals(default(KeyValuePair<string, Uri>)))
                {
                    _log.W($"No localization URL found for language: {localLanguage}");
                    return;
                }

                var content = _webClient.DownloadString(localizationPair.Value.AbsoluteUri);
                
                if (_stringWrapper.IsNullOrEmpty(content))
                {
                    _log.W($"Downloaded localization content is empty for language {localLanguage} from {localizationPair.Value.AbsoluteUri}");
                    return;
                }

                ParseLocalizationContent(content);
                _log.I($"Successfully loaded localization for language {localLanguage} from {localizationPair.Value.AbsoluteUri}");
            }
        }

        /// <summary>
        /// Parses the localization content.
        /// </summary>
        private void ParseLocalizationContent(string content)
        {
            // Example: the segment "\"media.iso_a4\" = \"A4\"" loses its quotes and backslashes,
            // splits on '=', and trims to key "media.iso_a4" and value "A4".
            var pairsLines = _stringWrapper.Split(content, ';');

            foreach (var pair in pairsLines)
            {
                var filteredPairLine = _stringWrapper.Replace(_stringWrapper.Replace(pair, "\\", string.Empty,StringComparison.CurrentCulture), "\"", string.Empty,StringComparison.CurrentCulture);

                if (!_stringWrapper.IsNullOrEmpty(filteredPairLine))
                {
                    var keyValue = _stringWrapper.Split(filteredPairLine, '=');
                    // A segment containing more than one '=', or none at all, is skipped.
                    // Whitespace-only segments, such as the text after the final ';', fall into
                    // this case.
                    if (keyValue.Length == 2)
                    {
                        // Trimming removes the spaces around '=' and the line breaks left between
                        // entries.
                        var key = _stringWrapper.Trim(keyValue[0]);
                        var value = _stringWrapper.Trim(keyValue[1]);
                        // A repeated key in the content overwrites the earlier value, so the last
                        // occurrence wins.
                        _localizedStringsList[key] = value;
                    }
                }
            }
        }
    }
}
