/*
 * Builds the lookup tables of part view models for one capability model. Each feature and
 * parameter definition gets a view model keyed by its name. Any key in featuresToDisable is
 * created locked, with the mapped option name as its fixed value. Features that report themselves
 * unsupported are left out. Every parameter definition is kept. The property table is created
 * empty and this class never adds to it.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts
{
    public class PartViewModelDictionary : IPartViewModelDictionary
    {
        #region Member Fields
        /// <summary>
        /// Filled only in the constructor and exposed as-is through ParameterDictionary, so callers
        /// share this instance.
        /// </summary>
        private readonly XNameDictionary<IParameterDefPartViewModel> _ParameterDictionary =
            new XNameDictionary<IParameterDefPartViewModel>();

        private readonly XNameDictionary<IPropertyPartViewModel> _PropertyDictionary =
            new XNameDictionary<IPropertyPartViewModel>();

        private readonly XNameDictionary<IFeaturePartViewModel> _FeatureDictionary = new XNameDictionary<IFeaturePartViewModel>();

        private readonly ICapabilityModel _Capability;
        #endregion

        #region Constructors
        public PartViewModelDictionary(ICapabilityModel CapabilityModel, IMemberInfoGetting memberInfoGetting, IGPDStringDictionary gpdStringDictionary, IPSALogger log,
            ILocalizationHelper localizationHelper, IStringWrapper stringWrapper, IXElementWrapper xElement, IValidationHelper validationHelper, Dictionary<string, string> featuresToDisable)
        {
            _Capability = CapabilityModel;
            _FeatureDictionary.Clear();
            foreach (var f in _Capability.FeatureModels)
            {
                // The same featuresToDisable map locks both features and parameters, by key.
                var isLocked = featuresToDisable.ContainsKey(f.Key);
                FeaturePartViewModel vm = new FeaturePartViewModel(f.Value, memberInfoGetting, gpdStringDictionary, log, localizationHelper, stringWrapper, xElement, validationHelper, isLocked ? featuresToDisable[f.Key] : string.Empty);
                // Features that report they are unsupported get no entry at all, so lookups for
                // their keys miss.
                if (vm.IsSupported)
                {
                    // JobInputBin is stored under PageInputBin and always marked as applied to the
                    // ticket, so lookups for JobInputBin miss. It takes the key over from a
                    // PageInputBin that the capability also offers, before or after it.
                    if (stringWrapper.Equals(f.Key, "JobInputBin", StringComparison.CurrentCulture))
                    {
                        _FeatureDictionary["PageInputBin"] = vm;
                        vm.IsAppliedToTIcket = true; //Needed for IPP5.0 reasons
                    }
                    else
                    {
                        // TryAdd keeps whichever entry is stored under a key first. A PageInputBin
                        // arriving after JobInputBin therefore cannot displace it.
                        _FeatureDictionary.TryAdd(f.Key, vm);
                    }

                }
            }

            _ParameterDictionary.Clear();
            foreach (var p in _Capability.ParameterDefModels)
            {
                var isLocked = featuresToDisable.ContainsKey(p.Key);
                // The locked option name from featuresToDisable becomes the parameter's fixed
                // value, and an empty string leaves it unlocked.
                ParameterDefPartViewModel paramterVm = new ParameterDefPartViewModel(p.Value, memberInfoGetting, gpdStringDictionary, stringWrapper, localizationHelper, isLocked ? featuresToDisable[p.Key] : string.Empty);
                // Parameters use Add rather than TryAdd and are not filtered by any support check.
                _ParameterDictionary.Add(p.Key, paramterVm);
            }
        }
        #endregion

        #region Interface IPartViewModelDictionary
        public XNameDictionary<IFeaturePartViewModel> FeatureDictionary
        {
            get
            {
                return _FeatureDictionary;
            }
        }

        public XNameDictionary<IParameterDefPartViewModel> ParameterDictionary
        {
            get
            {
                return _ParameterDictionary;
            }
        }

        public XNameDictionary<IPropertyPartViewModel> PropertyDictionary
        {
            get
            {
                return _PropertyDictionary;
            }
        }
        #endregion
    }
}
