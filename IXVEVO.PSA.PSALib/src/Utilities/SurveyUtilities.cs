/*
 * Decides whether the NPS survey should open and builds its address. The async check first asks
 * the ClickNet service for a user preference: OPTIN returns true, OPTOUT returns false, and any
 * other value or a failure falls back to the synchronous check. That check rejects preview mode
 * and more than one managed printer. It then passes the stored survey date through StringUtil and
 * compares the result with a waiting period in milliseconds, rewriting the date when the wait is
 * over or the data is unusable. WriteDate and WriteDateAsync store the current ticks in a roaming
 * file, and GetURI appends culture, country, version and printer query values to the configured
 * survey URL.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.System.UserProfile;
using IXVEVO.PSA.PSALib.Interfaces;
using RalbeTia;
using PelbeVex;
using PelbeVex.Constants;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.PSALib.Utilities
{
    // Utility to check if PSA should launch or not NPS survey
    public class SurveyUtilities : ISurveyUtilities
    {
        // Logger
        private IPSALogger _log;
        private IDateTimeWrapper _dateTimeWrapper;
        private IStorageFileWrapper _storageFileWrapper;
        private ICultureInfoWrapper _cultureInfoWrapper;
        private IGlobalizationPreferencesWrapper _globalizationPreferencesWrapper;
        private IStringWrapper _stringWrapper;
        private IRhineheartHelper _rhineheartHelper;
        private IClickNetComService _clickNetComService;

        // PSA Version and PrinterName to use in NPS survey
        private string psaVersion = "";
        /// <summary>
        /// GetURI uses printerName as it is, so callers set it already encoded, as ShowNPSSurvey
        /// does with %20. psaVersion is cached by GetPSAVersion and can be preset through Version.
        /// </summary>
        private string printerName = "";

        public SurveyUtilities(IPSALogger log, IDateTimeWrapper dateTimeWrapper, IStorageFileWrapper storageFileWrapper,
            ICultureInfoWrapper cultureInfoWrapper, IGlobalizationPreferencesWrapper globalizationPreferencesWrapper,
            IStringWrapper stringWrapper, IRhineheartHelper rhineheartHelper, IClickNetComService clickNetComService)
        {
            _log = log;
            _dateTimeWrapper = dateTimeWrapper;
            _storageFileWrapper = storageFileWrapper;
            _cultureInfoWrapper = cultureInfoWrapper;
            _globalizationPreferencesWrapper = globalizationPreferencesWrapper;
            _stringWrapper = stringWrapper;
            _rhineheartHelper = rhineheartHelper;
            _clickNetComService = clickNetComService;
        }

        /// <summary>
        /// Sets and Gets Name of Printer
        /// </summary>
        public string PrinterName { get => printerName; set => printerName = value; }

        /// <summary>
        /// Sets and Gets PSA version in format Major, Minor, Build and Revision
        /// </summary>
        public string Version { get => psaVersion; set => psaVersion = value; }

        private bool isNeeded;

        /// <summary>
        /// Sets and Gets state of Survey.
        /// </summary>
        public bool IsNeeded
        {
            get => isNeeded;
            set => isNeeded = value;
        }

        private const string NpsLanguage = "?Lang=";
        private const string NpsSolutionName = "&Solution=PSADriver";
        private const string NpsCountry = "&CountryCode=";
        private const string NpsVersion = "&Version=";
        private const string NpsPrinterName = "&Printer=";

        async public Task<bool> checkNPSSurveyAsync(bool needsWriteLastDate)
        {
            try
            {
                // The value string is compared with the enum names. Any other value falls through
                // to the config files, and a thrown exception is logged only at info level before
                // doing the same.
                var userPrefLaunchAvailable =  await _clickNetComService.GetClickNetStatusValueAsync(ClickNetStatusType.SurveyCriteriaUserPreferenceLaunch);
                if (userPrefLaunchAvailable.value == ClickNetUserPreference.OPTIN.ToString())
                {
                    _log.I(() => "checkNPSSurvey User Preference to Launch is available in Rhineheart service. Publishing survey.");
                    // Publish Survey
                    return true;
                }
                else if (userPrefLaunchAvailable.value == ClickNetUserPreference.OPTOUT.ToString())
                {
                    _log.I(() => "checkNPSSurvey User Preference to Launch is not available in Rhineheart service. Not Publishing survey.");
                    // Don't publish survey
                    return false;
                }
            }
            catch (Exception)
            {
                _log.I(() => "checkNPSSurvey Failed to retrieve User Preference Launch from Rhineheart IClientiSAPI.GetClickNetStatusValue. Continue with Config files");
            }

            _log.I(() => "checkNPSSurvey Using Config Files for publish survey ...");
            return checkNPSSurvey(needsWriteLastDate);
        }

        public bool checkNPSSurvey(bool needsWriteLastDate = true)
        {
            try
            {
                // Check if Preview flag is on
                if (_rhineheartHelper.SurveyPreview.ToLower() == "on")
                {
                    _log.I(() => "As Preview is on, the survey will not be launched");
                    return false;
                }

                // Check if there are more than one printer managed
                if (_rhineheartHelper.ManagedPrinters > 1)
                {
                    return false;
                }

                try
                {
                    // dateFile starts as the configured SurveyFiles string. A value containing
                    // AppData\Roaming skips the whole date check and allows the survey. Otherwise,
                    // non-empty roaming file text replaces it.
                    var dateFile = _rhineheartHelper.SurveyFiles;

                    // Insert in RoamingAppData
                    if (!dateFile.Contains(@"AppData\Roaming"))
                    {
                        IStorageFile file = _storageFileWrapper.CreateFileInRoamingFolder("surveyDate.txt");

                        // Add date in milliseconds
                        if (_storageFileWrapper.ReadTextAsync(file).Result != "")
                        {
                            dateFile = _storageFileWrapper.ReadTextAsync(file).Result;
                        }

                        StringUtil.GetMillisecondsDifferenceFromNow(ref dateFile);

                        // The code below treats dateFile, as changed by the call above, as elapsed
                        // milliseconds. A null or empty value skips the wait test and allows the
                        // survey.
                        if (dateFile != "" && dateFile != null)
                        {
                            // Seven days is the default wait, and a numeric SurveyDays overrides
                            // it. Example: a SurveyDays of "3" gives 3*60*24*60*1000 = 259,200,000
                            // ms.
                            double days = 7; // daysDifference

                            // A non-numeric elapsed value is treated as 0 and the date is
                            // rewritten. With any positive wait, the test below then blocks the
                            // survey this time.
                            if (!StringUtil.IsStringDouble(dateFile))
                            {
                                dateFile = "0";
                                WriteDate(needsWriteLastDate);
                            }

                            // Check if days is configured
                            if (_rhineheartHelper.SurveyDays != "" && _rhineheartHelper.SurveyDays != null && StringUtil.IsStringDouble(_rhineheartHelper.SurveyDays))
                            {
                                days = Double.Parse(_rhineheartHelper.SurveyDays);
                            }
                            days = days * 60 * 24 * 60 * 1000; // Change to Milliseconds

                            // Check if it can Launch depending on the days
                            if (Convert.ToDouble(dateFile) < days)
                            {
                                // Dont Launch
                                _log.I(() => "checkNPSSurvey Dont Launch, still in waiting days");
                                return false;
                            }
                            else
                            {
                                // Access Data faile or has expured, setting to 0
                                dateFile = "0";
                                // This write happens only when needsWriteLastDate is true. With
                                // PSAInterface's false it is skipped, and ShowNPSSurvey records
                                // the date itself before opening the survey.
                                WriteDate(needsWriteLastDate);
                            }
                        }
                    }

                    _log.I(() => "checkNPSSurvey Able to launch, sending survey");
                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure while reading, parsing or writing the date suppresses the
                    // survey, the same as the outer catch.
                    _log.I(() => "exception caught" + ex.Message);
                    _log.E("checkNPSSurvey generic error");
                    return false;
                }
            }
            catch (Exception ex)
            {
                _log.I(() => "exception caught" + ex.Message);
                _log.E("checkNPSSurvey generic error");
                return false;
            }
        }

        /// <summary>
        /// Method to write the current date as ticks
        /// </summary>
        /// <param name="needsWriteLastDate"></param>
        public void WriteDate(bool needsWriteLastDate)
        {
            // With false the call does nothing, which is how a check can pass without restarting
            // the wait.
            if (needsWriteLastDate)
            {
                IStorageFile file = _storageFileWrapper.CreateFileInRoamingFolder("surveyDate.txt");
                _storageFileWrapper.WriteText(file, _dateTimeWrapper.NowTicksToString());
            }
        }

        /// <summary>
        /// Async Method to write date
        /// </summary>
        /// <param name="needsWriteLastDate"></param>
        public async Task WriteDateAsync(bool needsWriteLastDate)
        {
            if (needsWriteLastDate)
            {
                // Writes the same file and content as WriteDate, but awaits the wrapper's async
                // create and write instead of blocking.
                IStorageFile file = await _storageFileWrapper.CreateFileAsyncInRoamingFolder("surveyDate.txt");
                await _storageFileWrapper.WriteTextAsync(file, _dateTimeWrapper.NowTicksToString());
            }
        }

        /// <summary>
        /// Gets Survey URI structure
        /// </summary>
        /// <returns>Url to NPS Survey Webpage</returns>
        public string GetURI()
        {
            // Get settings
            return _rhineheartHelper.SurveyURL + NpsLanguage + GetCultureCode() + NpsSolutionName + NpsCountry + GetCountryCode() + NpsVersion + GetPSAVersion() + NpsPrinterName + printerName;
        }

        /// <summary>
        /// Gets Culture code for NPS URI QueryParams
        /// </summary>
        private string GetCultureCode()
        {
            var _systemUICultureInfo = _cultureInfoWrapper.CurrentCulture;
            // CultureInfo can be null if Language is not set.
            if (_stringWrapper.IsNullOrEmpty(_cultureInfoWrapper.Name))
            {
                // An empty or null culture name falls back to "en".
                return "en";
            }
            // Chinese names keep their script or region, with hyphens turned into underscores, so
            // zh-CN becomes zh_CN. Any other name uses its two-letter language, so fr-FR gives fr.
            if (_stringWrapper.StartsWith(_cultureInfoWrapper.Name, "zh", StringComparison.CurrentCulture))
            {
                return _stringWrapper.Replace(_cultureInfoWrapper.Name, '-', '_');
            }
            else
            {
                return _cultureInfoWrapper.TwoLetterISOLanguageName;
            }
        }

        /// <summary>
        /// Gets Country code for NPS URI QueryParams
        /// </summary>
        private string GetCountryCode()
        {
            // The country comes from the globalization preference's three-letter code, not from
            // the culture.
            return _globalizationPreferencesWrapper.CodeThreeLetter;
        }

        /// <summary>
        /// Gets PSA version in format major.minor.build.revision
        /// </summary>
        private string GetPSAVersion()
        {
            // A cached or preset version is returned at once. Package.Current throws without
            // package identity; in that case the empty string is returned and the lookup is tried
            // again on the next call.
            if (!string.IsNullOrEmpty(psaVersion))
            {
                return psaVersion;
            }
            try
            {
                var _packageVersion = global::Windows.ApplicationModel.Package.Current.Id.Version;
                psaVersion = $"{_packageVersion.Major}.{_packageVersion.Minor}.{_packageVersion.Build}.{_packageVersion.Revision}";
            }
            catch (Exception ex)
            {
                _log.I(() => "Unable to get the PSA version: " + ex.Message);
            }

            return psaVersion;
        }
    }
}
