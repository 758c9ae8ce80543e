/*
 * Resolves display strings by asking the localization service first and falling back to the
 * display names taken from job-string cluster feature view models. It also maps each option's
 * local name to its option model. Initialize starts the localization service. LoadFrom rebuilds
 * both lookups from the feature entries whose key contains the JobStringsCluster local name.
 * UnInitialize empties both lookups and clears GpdLoaded. AddStrings can add more fallback
 * strings, but it never overwrites a key that is already loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class GPDStringDictionary : IGPDStringDictionary
    {
        private readonly IPSALogger _log;
        private readonly IStringWrapper _string;
        private readonly ILocalizationService _localizationService;

        public GPDStringDictionary(IPSALogger logger, IStringWrapper s, ILocalizationService  localizationService)
        {
            _log = logger;
            _string = s;
            _localizationService = localizationService;
        }

        /// <summary>
        /// This maps an option's local name to its display name, and GetString uses it only when
        /// the localization service has no text for the key.
        /// </summary>
        private readonly Dictionary<string, string> _stringDictionary = new Dictionary<string, string>();
        private readonly Dictionary<string, IOptionModel> _modelDictionary = new Dictionary<string, IOptionModel>();
        public bool GpdLoaded { get; private set; }

        public void Initialize()
        {
            GpdLoaded = false;
            _localizationService.Initialize();
        }

        public void UnInitialize()
        {
            _stringDictionary.Clear();
            _modelDictionary.Clear();
            GpdLoaded = false;
        }

        public void LoadFrom(IPartViewModelDictionary partViewModelDictionary)
        {
            // The filter is a substring match on the dictionary key, using the current culture.
            LoadFrom(partViewModelDictionary.FeatureDictionary.Where(
                part => _string.Contains(part.Key, Namespaces.PSNS.Ns0000.JobStringsCluster.LocalName, StringComparison.CurrentCulture)));

        }

        public void LoadFrom(IEnumerable<KeyValuePair<string, IFeaturePartViewModel>> jobStringsClusterVMs)
        {
            // Both lookups are cleared first, so loading again replaces the earlier contents
            // instead of adding to them.
            _stringDictionary.Clear();
            _modelDictionary.Clear();

            foreach (var jobStringsClusterVM in jobStringsClusterVMs)
                foreach (var jobStringVM in jobStringsClusterVM.Value.Items)
                    try
                    {
                        // When a local name repeats, Add throws; the error is logged and the first
                        // entry stays. The model Add is skipped for that item, so the two lookups
                        // keep the same keys.
                        _stringDictionary.Add(jobStringVM.Model.Name.LocalName, jobStringVM.DisplayName);
                        _modelDictionary.Add(jobStringVM.Model.Name.LocalName, jobStringVM.Model);
                    }
                    catch (Exception e)
                    {
                        _log.WriteCurrentFuntionName();
                        _log.E(e);
                    }

            // This is set even if some items failed to load and were only logged.
            GpdLoaded = true;
        }

        public string GetString(string key)
        {
            try
            {
                var s = _localizationService.GetString(key);

                // When the service returns the key itself, the loaded display name is used
                // instead, if there is one. For example, "IDS_X" coming back unchanged leads to a
                // lookup of _stringDictionary["IDS_X"].
                if (_string.Equals(s,key,StringComparison.CurrentCulture) && _stringDictionary.ContainsKey(key))
                {
                    s = _stringDictionary[key];
                }
                
                return s;
            }
            catch (Exception e)
            {
                _log.E(e);
                // If any step fails, the key itself is returned, which is the same result as when
                // no text is found.
                return key;
            }
        }

        public string GetStringFromOptionName(string optionName)
        {
            // For example, the option name "duplex" becomes the key "IDS_DUPLEX".
            return GetString("IDS_" + _string.ToUpper(optionName));
        }

        public bool IsStringAvailableFromOptionName(string optionName)
        {
            var key = "IDS_" + _string.ToUpper(optionName);
            // This is true only when one of the two sources gives text that differs from the key.
            return !_string.Equals(GetString(key), key, StringComparison.CurrentCulture);
        }
        
        public IOptionModel GetModel(string key)
        {
            // An unknown key returns null instead of throwing.
            if (!_modelDictionary.ContainsKey(key))
                return null;

            return _modelDictionary[key];
        }
        
        public void AddStrings(Dictionary<string,string> localizedStrings)
        {
            foreach (var pair in localizedStrings)
            {
                // Keys that are already present keep their value, so strings loaded by LoadFrom
                // win over the ones added here.
                if(!_stringDictionary.ContainsKey(pair.Key))
                    _stringDictionary.Add(pair.Key,pair.Value);
            }
        }
    }
}
