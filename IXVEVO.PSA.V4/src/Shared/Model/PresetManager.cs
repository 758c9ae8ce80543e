/*
 * Keeps the observable list of presets shown to the user. The list holds the factory default, the
 * device presets from the DPB XML (the queue's device file, or the packaged default file), and the
 * custom presets stored in the queue property bag (QPB). Initialize puts a placeholder at index 0,
 * loads the DPB presets and then the QPB presets, and then puts the factory default in slot 0 or
 * removes the slot. Each loaded preset must pass IsPresetApplicable, which checks it against the
 * composition model's part view models, so that model must be initialized first. CreatePreset,
 * SavePresetInQPB and DeletePreset change both the list and the QPB Presets element, and custom
 * keys are numbered from 20 upward.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.V4.Shared.Model.PropertyBags;
using PSNS = IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class PresetManager : IPresetManager
    {
        #region field
        const string _Attr_DisplayName = "displayname";
        const string _Attr_IsDefault = "IsDefault";
        const string _Attr_Key = "Key";
        const string _Attr_Name = "name";
        private const string _Attr_IsUniversal = "IsUniversal";
        const string _Str_IDS_DefaultPreset = "IDS_DEFAULT_PRESET";
        const string _Str_Preset = "Preset";
        /// <summary>
        /// Keys whose digits parse to 20 or more count as custom presets; the device presets are
        /// numbered from 00 upward.
        /// </summary>
        const int _Int_FirstIndex_QPB = 20;
        /// <summary>
        /// The custom list counts as full at 25 keys of 20 or more, but only when the QPB has
        /// writing authority.
        /// </summary>
        const int _Int_Limit_QPB = 25;

        private IPresetModel _DefaultPreset;
        /// <summary>
        /// LoadDpbPresets sets this and DefaultPreset to the same instance.
        /// </summary>
        private IPresetModel _DefaultPresetCopy;
        private IPrinterExtensionEventArgsBase _PrinterExtensionArgs;
        /// <summary>
        /// The digits of this key give 0, which is below 20, so the default preset is never counted
        /// as custom.
        /// </summary>
        const string _Str_DefaultPresetKey = "Preset_Default_00.xml";
        const string _Str_EmptyPresetName = "Preset-Name";

        #endregion field


        #region property

        public IPresetModel DefaultPreset
        {
            get { return _DefaultPreset; }
        }

        public IPresetModel DefaultPresetCopy
        {
            get { return _DefaultPresetCopy; }
        }

        public ObservableCollection<IPresetModel> Presets
        {
            get { return _Presets; }
        }

        #endregion property

        private readonly IPSALogger _log;
        private readonly IQueueHelper _queue;
        private readonly IDeviceTabModel _deviceVM;
        private readonly ICompositionModel _compositionModel;
        private readonly IStringWrapper _string;
        private readonly IFileSystemManager _fileMan;
        private readonly IPackageWrapper _package;
        private readonly IPathWrapper _path;
        private readonly IXElementWrapper _xElement;
        private readonly IPresetModelParser _presetModelParser;
        private readonly ObservableCollection<IPresetModel> _Presets = new ObservableCollection<IPresetModel>();
        
        #region Ctor
        public PresetManager(IPSALogger logger, IQueueHelper queue, IDeviceTabModel deviceTabModel,
            ICompositionModel compositionModel, IStringWrapper s, IFileSystemManager fileman, IPackageWrapper package,
            IPathWrapper path, IXElementWrapper xElement, IPresetModelParser presetModelParser)
        {
            _log = logger;
            _queue = queue;
            _deviceVM = deviceTabModel;
            _compositionModel = compositionModel;
            _string = s;
            _fileMan = fileman;
            _package = package;
            _path = path;
            _xElement = xElement;
            _presetModelParser = presetModelParser;
        }

        #endregion

        #region IPresetManager implementation

        #region method

        public void Initialize(IPrinterExtensionEventArgsBase args)
        {
            _PrinterExtensionArgs = args;
            // The placeholder keeps index 0 free while DPB and QPB presets are added after it, so
            // the factory default can take the first position.
            AddPlaceholderPreset();
            LoadPresets();
            // If the device presets have no FactoryDefaults entry, DefaultPresetCopy stays null
            // and slot 0 is removed.
            if (DefaultPresetCopy != null)
            {
                _Presets[0] = DefaultPresetCopy;
            }
            else
            {
                _Presets.RemoveAt(0);
            }
        }

        public void UnInitialize()
        {
        }

        private void AddPlaceholderPreset()
        {
            var placeholderPresetXml =
                new XElement(_Str_Preset);
            // The placeholder is parsed from an empty Preset element. Its key has no digits, so it
            // must be gone before GetSortedCustomPresetListKeys parses keys, and Initialize makes
            // sure of that.
            var presetModel = _presetModelParser.Parse(
                _Str_EmptyPresetName,
                "Preset_DisplayName",
                "Preset_Key",
                true,
                true,
                placeholderPresetXml);
            Presets.Add(presetModel);
        }

        /// <summary>
        /// Loads DPB Presets based on defined criteria for default presets.
        /// </summary>
        private void LoadPresets()
        {
            // The selected printer's display name picks the queue folder that holds PdlDPB.xml.
            var printerName = _deviceVM.SelectedPrinterDestinationModel.DisplayName;
            var devicePath = _path.Combine(_queue.GetDPBPath(printerName), "PdlDPB.xml");
            var defaultPath = _path.Combine(_package.GetCurrentInstalledLocationPath(),
                "IXVEVO.PSA.PELMELIAPrintLib",
                @"SupportedFiles\DefaultDPBParsed.xml");
            // The device file is used when it exists; otherwise the DefaultDPBParsed.xml shipped
            // with the package is used.
            var devPropBag = _fileMan.Exists(devicePath)
            ? _xElement.Load(devicePath, LoadOptions.None)
            : _xElement.Load(defaultPath, LoadOptions.None);

            var qpbPresets = _PrinterExtensionArgs.PropertyBags.QPB.Presets;

            if (devPropBag != null)
            {
                // DPB presets are loaded before QPB presets, so a QPB preset whose name matches a
                // DPB preset is skipped by the name check.
                LoadDpbPresets(devPropBag);
            }

            if (qpbPresets != null)
            {
                LoadQpbPresets(qpbPresets);
            }
        }
        private void LoadDpbPresets(XElement devPropBag)
        {
            IEnumerable<XElement> presetDefinitions = null;
            // Every DPB preset is parsed with this set to true; QPB presets use false.
            bool newDPBPreset = true;
            // The path PresetDefinitions/Presets must exist; if either element is missing, no DPB
            // presets are loaded.
            presetDefinitions = devPropBag.Element("PresetDefinitions")?
                    .Element("Presets")?.Elements();

            if (presetDefinitions != null)
            {
                int count = 0;
                foreach (var preset in presetDefinitions)
                {
                    // Each preset definition must have name, displayname and Key attributes,
                    // because reading Value on a missing attribute throws here.
                    var presetName = preset.Attribute(_Attr_Name).Value;
                    var displayName = preset.Attribute(_Attr_DisplayName).Value;
                    var originalKey = preset.Attribute(_Attr_Key).Value;
                    // The preset's body is the first descendant element named "Key" whose name
                    // attribute matches this Key, compared without regard to case; each such
                    // element must have a name attribute.
                    var presetXML = devPropBag.Descendants(_Attr_Key)?.FirstOrDefault(
                        c => _string.Equals(c.Attribute(_Attr_Name).Value, originalKey, StringComparison.OrdinalIgnoreCase));

                    // An entry named FactoryDefaults, in any case, becomes the default preset
                    // instead of being added to the list, and it is parsed even when its body is
                    // null.
                    if (_string.Equals(presetName, "FactoryDefaults", StringComparison.OrdinalIgnoreCase))
                    {
                        _DefaultPresetCopy = _presetModelParser.Parse(_Str_IDS_DefaultPreset,
                            _Str_IDS_DefaultPreset,
                            _Str_DefaultPresetKey,
                            true,
                            false,
                            presetXML);
                        _DefaultPreset = _DefaultPresetCopy;
                    }
                    else if (presetXML != null && !Presets.Any(x => _string.Equals(x.Name, presetName, StringComparison.CurrentCulture)))
                    {
                        // The count goes up before the applicability check, so a rejected preset
                        // still uses a number; for example, three candidates get Preset00.xml,
                        // Preset01.xml and Preset02.xml.
                        originalKey = _Str_Preset + _string.Format("{0:00}", count++) + ".xml";
                        if (IsPresetApplicable(presetXML))
                        {
                            _Presets.Add(
                                _presetModelParser.Parse(presetName,
                                displayName,
                                originalKey,
                                 newDPBPreset,
                                 true,
                                 presetXML));
                        }
                    }
                }
            }
        }
        private void LoadQpbPresets(XElement qpbPresets)
        {
            foreach (var preset in qpbPresets.Elements())
            {
                var presetName = preset.Attribute(_Attr_Name).Value;
                var displayName = preset.Attribute(_Attr_DisplayName).Value;
                var originalKey = preset.Attribute(_Attr_Key).Value;
                bool isNewPreset = false;
                // The preset's body is read from the QPB using the preset's Key attribute.
                var presetXML = _PrinterExtensionArgs.PropertyBags.QPB.GetCustomXML(originalKey);

                if (presetXML != null && !Presets.Any(x => _string.Equals(x.Name, presetName, StringComparison.CurrentCulture)) &&
                    IsPresetApplicable(presetXML))
                {
                    _Presets.Add(
                        _presetModelParser.Parse(presetName,
                        displayName,
                        originalKey,
                        isNewPreset,
                        true,
                        presetXML));
                }
            }
        }

        /// <summary>
        /// IsPresetApplicable - Validates used parameters of a given preset by checking if their constraints are fufilled.
        /// One failed criteria will return false and make IsPresetApplicable return false.
        /// </summary>
        private bool IsPresetApplicable(XElement presetXML)
        {
            // A null body, or a parameter or feature that is not in the dictionaries, leaves the
            // preset applicable.
            var result = true;

            if (presetXML != null)
            {
                foreach (var node in presetXML.Elements())
                {
                    try
                    {
                        if (node.Name == (PSNS.Psf.ParameterInit))
                        {
                            // Names are turned into XNames with PrefixNameToXName before the
                            // dictionary is checked.
                            if (node.Attribute(_Attr_Name) != null && _compositionModel.DicPartViewModel.ParameterDictionary.ContainsKey(PSNS.PrefixNameToXName(node.Attribute(_Attr_Name)?.Value)))
                            {
                                var parameterPVM =
                                    _compositionModel.DicPartViewModel.ParameterDictionary[
                                        PSNS.PrefixNameToXName(node.Attribute(_Attr_Name)?.Value)];
                                if (parameterPVM != null && !parameterPVM.IsSupported)
                                {
                                    // A single unsupported parameter rejects the whole preset.
                                    result = false;
                                    break;
                                }
                            }
                        }
                        else if (node.Name == (PSNS.Psf.Feature))
                        {
                            if (node.Attribute(_Attr_Name) != null)
                            {
                                if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.PrefixNameToXName(node.Attribute(_Attr_Name)?.Value)))
                                {
                                    var featurePVM =
                                        _compositionModel.DicPartViewModel.FeatureDictionary[
                                            PSNS.PrefixNameToXName(node.Attribute(_Attr_Name)?.Value)];
                                    if (featurePVM != null)
                                    {
                                        // Features with no option items are not checked.
                                        var optionAvailable = featurePVM.Items.Any();
                                        if (optionAvailable)
                                        {
                                            // Only the first Option child is compared; if there is
                                            // no Option child, First throws, and the catch below
                                            // rejects the preset.
                                            var featureOptionSupported = featurePVM.Items.Any(x =>
                                                x.Name ==
                                                PSNS.PrefixNameToXName(
                                                    node.Elements(PSNS.Psf.Option)
                                                        .First()
                                                        .Attribute(_Attr_Name)
                                                        ?.Value));
                                            // The preset is rejected only when its option is not
                                            // among the items and the feature is also unsupported.
                                            if (!featureOptionSupported && !featurePVM.IsSupported)
                                            {
                                                result = false;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any error while checking rejects the preset after it is logged.
                        _log.E(() => e);
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a preset model upon saving a preset to database. Null is returned if the size of
        /// the Custom database is exceeded or an existing display name is used.
        /// </summary>
        public IPresetModel CreatePreset(string displayName, XElement presetXML)
        {
            // The count limit only applies when the QPB has writing authority, but the display
            // name check always applies.
            if (CustomPresetListIsFull() || IsCustomPresetExisting(displayName))
            {
                return null;
            }
            else
            {
                return SavePresetInQPB(displayName, presetXML);
            }
        }

        public IPresetModel SavePresetInQPB(string displayName, XElement presetXML)
        {
            var customPresetKeyList = GetSortedCustomPresetListKeys();
            // The loop finds the smallest unused number from 20 up; for example, keys [20, 21, 23]
            // give 22, and keys [20, 21] give 22 once the loop runs out after two entries.
            int i = _Int_FirstIndex_QPB;
            while (i - _Int_FirstIndex_QPB < customPresetKeyList.Count)
            {
                if (!customPresetKeyList.Contains(i))
                {
                    break;
                }
                i++;
            }
            var newKey = _string.Format(QueuePBKeys.PresetKeyFormat, i);

            // The internal name is the display name with "_" in front, which matches the name
            // attribute written by CreatePresetKeyXElement.
            var newPreset = _presetModelParser.Parse("_" + displayName,
                displayName,
                newKey,
                false,
                true,
                presetXML);

            _Presets.Add(newPreset);

            // A new Presets root is made if the QPB has none, and it is assigned back so the
            // property bag holds the updated element.
            var propBag = _PrinterExtensionArgs.PropertyBags.QPB.Presets ?? new XElement("Presets");
            propBag.Add(CreatePresetKeyXElement(displayName, newKey, false));
            _PrinterExtensionArgs.PropertyBags.QPB.Presets = propBag;

            // The preset body is stored under the new key, where LoadQpbPresets reads it back with
            // GetCustomXML.
            _PrinterExtensionArgs.PropertyBags.QPB.SetCustomXML(newKey, presetXML);

            return newPreset;
        }

        private XElement CreatePresetKeyXElement(string displayName, string key, bool isDefault)
        {
            var xName = new XAttribute(_Attr_Name, $"_{displayName}");
            var xDisplayName = new XAttribute(_Attr_DisplayName, displayName);
            var xKey = new XAttribute(_Attr_Key, key);
            var xIsDefault = new XAttribute(_Attr_IsDefault, isDefault);
            var xIsUniversal = new XAttribute(_Attr_IsUniversal, true);

            return new XElement(_Str_Preset,
                xIsDefault,
                xIsUniversal,
                xKey,
                xDisplayName,
                xName);
        }

        public bool DeletePreset(IPresetModel preset)
        {
            // The preset leaves the in-memory list whether or not the QPB can be written.
            _Presets.Remove(preset);
            var displayName = preset.DisplayName;
            var presetsXElement = _PrinterExtensionArgs.PropertyBags.QPB.Presets;

            if (_PrinterExtensionArgs.PropertyBags.QPB.HasQPBWritingAuthority)
            {
                // Every QPB entry with this display name is removed, and each entry must have a
                // displayname attribute.
                presetsXElement.Elements().Where(x =>
                                _string.Equals(x.Attribute(_Attr_DisplayName).Value, displayName,
                                    StringComparison.CurrentCulture))
                                .Remove();
                _PrinterExtensionArgs.PropertyBags.QPB.Presets = presetsXElement;
                _PrinterExtensionArgs.PropertyBags.QPB.SetXMLToByteArray(displayName, presetsXElement);
            }

            // This returns false on every path.
            return false;
        }

        public bool CustomPresetListIsFull()
        {
            // For example, 25 keys of 20 or more with writing authority gives true.
            return GetSortedCustomPresetListKeys().Count >= _Int_Limit_QPB && _PrinterExtensionArgs.PropertyBags.QPB.HasQPBWritingAuthority;
        }

        public List<int> GetSortedCustomPresetListKeys()
        {
            List<int> customPresetKeyList = new List<int>();
            foreach (var preset in Presets)
            {
                // Only the digits of the key are kept, so "Preset21.xml" gives 21. Each key must
                // contain at least one digit, because int.Parse is given those digits.
                var keyDigits = new string(preset.Key.Where(char.IsDigit).ToArray());
                customPresetKeyList.Add(int.Parse(keyDigits));
            }
            customPresetKeyList.Sort();
            // The list is sorted before the filter, so the keys of 20 or more come back in
            // ascending order.
            return customPresetKeyList.Where(x => x >= _Int_FirstIndex_QPB).ToList();
        }

        public bool IsCustomPresetExisting(string displayName)
        {
            // The comparison uses the current culture and is case-sensitive.
            return Presets.Any(preset => _string.Equals(preset.DisplayName, displayName, StringComparison.CurrentCulture));
        }

        /// <summary>
        /// Returns true when the job locale is English - United States (en-US), English Canadian (en-CA) or French Canadian (fr-CA).
        /// </summary>
        public bool IsLocaleForLetter()
        {
            // Only the first option of the JobLocale feature in the ticket model is compared, so
            // that feature must have at least one option.
            var localeFeatureModel =
                _compositionModel.FeatureCompositionModel.TicketModel.FeatureModels[
                    PSNS.Ns0000.JobLocale.LocalName];
            return
                (_string.Equals(PSNS.Ns0000.English_United_States.LocalName,
                    localeFeatureModel.Options[0].Name.LocalName, StringComparison.CurrentCulture) ||
                _string.Equals(PSNS.Ns0000.English_Canadian.LocalName,
                    localeFeatureModel.Options[0].Name.LocalName, StringComparison.CurrentCulture) ||
                _string.Equals(PSNS.Ns0000.French_Canadian.LocalName,
                    localeFeatureModel.Options[0].Name.LocalName, StringComparison.CurrentCulture));
        }
        #endregion
        #endregion IPresetManager implementation
    }
}
