using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.ApplicationModel.Resources.Core;

namespace PelbeVex
{
    /// <inheritdoc />
    /// <summary>
    /// Localization Service.
    /// </summary>
    /// <seealso cref="T:PelbeVex.Interfaces.ILocalizationService" />
    public class LocalizationService : ILocalizationService
    {
        /// <summary>
        /// The log
        /// </summary>
        private readonly RalbeTia.IPSALogger _log;

        /// <summary>
        /// The local language provider
        /// </summary>
        private readonly ILocalLanguageProvider _localLanguageProvider;

        /// <summary>
        /// The default context for current view
        /// </summary>
        private readonly ResourceContext _defaultContextForCurrentView;

        /// <summary>
        /// The resource manager
        /// </summary>
        private readonly IResourceManagerWrapper _resourceManager;

        /// <summary>
        /// The resource map
        /// </summary>
        private IResourceMapWrapper _resourceMap;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationService" /> class.
        /// </summary>
        /// <param name="logger">Instance of logger.</param>
        /// <param name="localLanguageProvider">Local language provider.</param>
        /// <param name="resourceContext">Resource Context Wrapper.</param>
        public LocalizationService(RalbeTia.IPSALogger logger,
            ILocalLanguageProvider localLanguageProvider,
            IResourceContextWrapper resourceContext,
            IResourceManagerWrapper resourceManager)
        {
            // The resource context is fixed here; Initialize must run before GetString returns any
            // localized text.
            _log = logger;
            _localLanguageProvider = localLanguageProvider;
            _resourceManager = resourceManager;

            _defaultContextForCurrentView = resourceContext.GetForViewIndependentUse();
        }

        /// <inheritdoc />
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {         
            // Sets the language qualifier on the shared view-independent context, so lookups
            // resolve in the app language instead of the system default.
            _defaultContextForCurrentView.QualifierValues["language"] = _localLanguageProvider.GetLocalLanguage();
            // GetString leaves _resourceMap null until this runs, so it returns the key unchanged.
            _resourceMap = _resourceManager.GetCurrentMainResourceMapSubtree(@"IXVEVO.PSA.PELMELIAPrintLib/Resources");
        }

        /// <summary>
        /// Gets the string from resource with this key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public string GetString(string key)
        {
            // A missing key, or a call before Initialize, falls back to the key text itself rather
            // than null.
            var ret = key;
            if (_resourceMap != null && _resourceMap.ContainsKey(key))
            {
                ret = _resourceMap.GetStringValue(key, _defaultContextForCurrentView);
            }

            return ret;
        }
    }
}
