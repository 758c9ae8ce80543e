using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Interfaces
{
    /// <summary>
    /// Builds the survey and health URLs from a single base URL.
    /// </summary>
    public class RhineheartHelper : IRhineheartHelper
    {
        public string SurveyURL => rhineheartURL + "/survey";
        // Survey settings: preview off, one managed printer, no configured date-file location
        // (the roaming folder is used) and no configured day count (the caller's 7 applies).
        public string SurveyPreview => "off";
        public int ManagedPrinters => 1;
        public string SurveyFiles => string.Empty;
        public string SurveyDays => string.Empty;
        string healthURL = "/health";
        string rhineheartURL = "https://us1.api.example/url-retrieval";
        private IWebClientWrapper _webClientWrapper;
        public RhineheartHelper(IWebClientWrapper webClientWrapper)
        {
            _webClientWrapper = webClientWrapper;
        }
        public bool IsRhineheartAvailableAsync()
        {
            // Blocks on the async check through .Result, even though the name ends in Async.
            return _webClientWrapper.IsURLAvailableAsync(rhineheartURL + healthURL).Result;
        }
        public bool IsRhineheartAvailable()
        {
            return _webClientWrapper.IsURLAvailable(rhineheartURL + healthURL);
        }
    }
}
