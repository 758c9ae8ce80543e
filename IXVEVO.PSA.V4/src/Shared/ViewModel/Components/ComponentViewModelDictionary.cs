/*
 * Builds a dictionary of component view models from FeatureMap.xml in the installed package, keyed
 * by each Component element's Name attribute. The constructor stores its services, loads the map,
 * works out the passthrough flag and then calls CreateComponents. CreateComponents makes three
 * passes over the map in a fixed order: top-level components, then MoreOptions children attached
 * to parents that implement IHasMoreOption, then dependent components that read other entries back
 * through this object. Most entries are built only when their print schema feature or parameter
 * exists in the composition model, and an entry that throws is logged and skipped. Initialize
 * later hands the preset view model to every registered entry.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.DCALib.View.Converters;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.DCALib.ViewModel.Components;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using RalbeTia;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    /// <summary>
    /// Keeps no mutable state besides Dictionary. The loaded feature map and the injected services
    /// are held only so they can be passed on to the constructors of the view models it creates.
    /// </summary>
    public class ComponentViewModelDictionary
        : IComponentViewModelDictionary
    {
        /// <summary>
        /// Attribute names read from the feature map. Name becomes the dictionary key, Type selects
        /// the view model class, DisplayName on a Group becomes the menu name, and Part holds the
        /// print schema name to look up.
        /// </summary>
        private const string _Attr_DisplayName = "DisplayName";
        private const string _Attr_Name = "Name";
        private const string _Attr_Part = "Part";

        private const string _Attr_Type = "Type";
        /// <summary>
        /// Combined with the installed location in the constructor, so the map is read from the
        /// package folder and not from the working directory.
        /// </summary>
        private const string _FeatureMapFile = "FeatureMap.xml";
        /// <summary>
        /// Element names in the map. Group holds Component children, and a Component may contain a
        /// MoreOptions element with its own nested Component elements.
        /// </summary>
        private const string _Node_Component = "Component";
        private const string _Node_Group = "Group";
        private const string _Node_MoreOptions = "MoreOptions";

        /// <summary>
        /// Root element of the feature map, loaded once in the constructor. All three passes walk
        /// it again, so they all see the same group and component order.
        /// </summary>
        private readonly XElement _XmlFeatureOrder;
        private readonly IPSALogger _log;
        private readonly IQueueHelper _queue;
        private readonly IStringWrapper _string;
        private readonly IUnitsHelper _unitsHelper;
        private readonly IEnumExtension _enumExtension;
        private readonly ICompositionModel _compositionModel;
        private readonly ILocalizationHelper _localizationHelper;
        private readonly IGPDStringDictionary _gpdStringDictionary;
        private readonly IPresetManager _presetManager;
        private readonly IMainWindowViewModel _mainWindowViewModel;
        private readonly IPrintSchemaBooleanTrueValueDictionary _trueValueDictionary;
        private readonly IValidationHelper _validationHelper;
        private readonly IDeviceTabModel _deviceTabModel;
        private readonly ISettingsPopupModel _settingsPopupModel;
        private readonly IPopupManager _popupManager;
        private readonly IFileSystemManager _fileMan;
        private readonly IRegexWrapper _regex;
        private readonly IPackageWrapper _package;
        private readonly IPathWrapper _path;
        private readonly ICultureInfoWrapper _cultureInfo;
        private readonly IXElementWrapper _xElement;
        private readonly IEncodingWrapper _encoding;
        private readonly IConvertWrapper _convert;
        private readonly IMathWrapper _math;
        private readonly IDoubleWrapper _double;
        private readonly UnitValue2MM _unitValueMm;
        /// <summary>
        /// Two services of the same interface type. Copies goes to the numeric component and
        /// Scaling to the scaling component. Because the types match, the compiler would not catch
        /// these two being swapped in the constructor's tuple assignment.
        /// </summary>
        private readonly ISizeToRangeDataVM _sizeToRangeDataVmCopies;
        private readonly ISizeToRangeDataVM _sizeToRangeDataVmScaling;
        private readonly IXmlManager _xmlManager;
        private readonly ISettingsUISessionWrapper _settings;
        private readonly IPersistenceManager _persistenceManager;
        private readonly IInt32Wrapper _int;
        /// <summary>
        /// Computed once in the constructor from the source application name and version. Its only
        /// reader is the PDF passthrough component view model.
        /// </summary>
        private readonly bool _isPasstroughApp;
        private readonly IRegistry _registry;
        private readonly IConfigManager _configManager;

        /// <summary>
        /// Maps the Name attribute to the component created for it. It uses the default string
        /// comparer, so lookups such as "PaperSizes" are case-sensitive. Add rejects a repeated
        /// name with an exception, which the surrounding catch logs, and the first entry stays.
        /// </summary>
        public Dictionary<string, IComponentViewModel> Dictionary { get; } = [];

        /// <summary>
        /// callingApplicationHelper is the only parameter not stored. It is used once to compute
        /// _isPasstroughApp.
        /// </summary>
        public ComponentViewModelDictionary(
            ICompositionModel compositionModel,
            IPresetManager presetManager,
            IDeviceTabModel deviceTabModel,
            ISettingsPopupModel settingsPopupModel,
            IMainWindowViewModel mainWindowViewModel,
            IPSALogger logger,
            IQueueHelper queue,
            IStringWrapper stringW,
            IEnumExtension enumExtension,
            ILocalizationHelper localizationHelper,
            IGPDStringDictionary gpdStringDictionary,
            IPrintSchemaBooleanTrueValueDictionary trueValueDictionary,
            ISizeToRangeDataVM sizeToRangeDataVmCopies,
            ISizeToRangeDataVM sizeToRangeDataVmScaling,
            IValidationHelper validationHelper,
            IPopupManager popupManager,
            IFileSystemManager fileman,
            IRegexWrapper regex,
            IPackageWrapper package,
            IPathWrapper path,
            ICultureInfoWrapper cultureInfo,
            IXElementWrapper xElement,
            IEncodingWrapper encoding,
            IConvertWrapper convert,
            IUnitsHelper unitsHelper,
            IMathWrapper math,
            IDoubleWrapper d,
            UnitValue2MM unitValueMm,
            IXmlManager xmlManager,
            ISettingsUISessionWrapper settings,
            IPersistenceManager persistenceManager,
            IInt32Wrapper i,
            ICallingApplicationHelper callingApplicationHelper,
            IRegistry registry,
            IConfigManager configManager)
        {
            (_mainWindowViewModel,
                _log,
                _queue,
                _string,
                _enumExtension,
                _compositionModel,
                _localizationHelper,
                _gpdStringDictionary,
                _presetManager,
                _trueValueDictionary,
                _sizeToRangeDataVmCopies,
                _sizeToRangeDataVmScaling,
                _validationHelper,
                _deviceTabModel,
                _settingsPopupModel,
                _popupManager,
                _fileMan,
                _regex,
                _package,
                _path,
                _cultureInfo,
                _xElement,
                _encoding,
                _convert,
                _unitsHelper,
                _math,
                _double,
                _unitValueMm,
                _xmlManager,
                _settings,
                _persistenceManager,
                _int,
                _registry,
                _configManager)

                = (mainWindowViewModel,
                    logger,
                    queue,
                    stringW,
                    enumExtension,
                    compositionModel,
                    localizationHelper,
                    gpdStringDictionary,
                    presetManager,
                    trueValueDictionary,
                    sizeToRangeDataVmCopies,
                    sizeToRangeDataVmScaling,
                    validationHelper,
                    deviceTabModel,
                    settingsPopupModel,
                    popupManager,
                    fileman,
                    regex,
                    package,
                    path,
                    cultureInfo,
                    xElement,
                    encoding,
                    convert,
                    unitsHelper,
                    math,
                    d,
                    unitValueMm,
                    xmlManager,
                    settings,
                    persistenceManager,
                    i,
                    registry,
                    configManager);

            // The map is loaded here with no try block, so any exception from Load or Combine
            // leaves the constructor and no instance is created.
            var xmlPath = _path.Combine(_package.GetCurrentInstalledLocationPath(), _FeatureMapFile);
            _XmlFeatureOrder = _xElement.Load(xmlPath);
            // Evaluated before CreateComponents because the passthrough component receives this
            // flag in its constructor.
            _isPasstroughApp = callingApplicationHelper.IsPDFPassPasstroughCompatible(_settings.SourceAppDisplayName, _settings.SourceAppVersion);
            // Runs last, after every field is assigned, because the component constructors receive
            // those fields. The whole dictionary is therefore filled before the constructor
            // returns.
            CreateComponents();
        }

        /// <summary>
        /// Calls Initialize with the preset view model on every entry, including those added by the
        /// dependent pass. MoreOptions children are not dictionary entries, so this loop does not
        /// reach them. No exception is caught here: one failing entry stops the loop, and the
        /// remaining entries are left uninitialized.
        /// </summary>
        public void Initialize(IPrinterExtensionEventArgsBase args, IPresetViewModel presetViewModel)
        {
            foreach (var item in Dictionary)
            {
                item.Value.Initialize(presetViewModel);
            }
        }

        public void UnInitialize()
        {
        }

        /// <summary>
        /// Pass one creates the top-level components, SetMoreOptions then attaches children to
        /// them, and CreateDependentComponents runs last because it requires "PaperSizes" and
        /// "MarginLayout" to be present already. The constructor already calls this method. A
        /// second call would try to add the same names again, and each such Add throws and is
        /// logged.
        /// </summary>
        public void CreateComponents()
        {
            // Matches only elements named exactly Group with no namespace. SetMoreOptions compares
            // local names case-insensitively instead, so it can visit groups that this pass skips.
            // Those visits find nothing, because their names are not in Dictionary.
            foreach (var group in _XmlFeatureOrder.Elements(_Node_Group))
            {
                // Read outside the try block. A Group without DisplayName throws here, and the
                // exception leaves CreateComponents and the constructor.
                var menuName = group.Attribute(_Attr_DisplayName).Value;

                // Takes only direct children of the group that are named Component, in any case,
                // and carry a Type attribute. Components nested inside MoreOptions are therefore
                // never created as top-level entries.
                foreach (var part in group.Elements()
                    .Where(x => _string.Equals(x.Name.LocalName, _Node_Component, StringComparison.OrdinalIgnoreCase)
                    && x.Attributes().Any(attr => attr.Name == _Attr_Type)))
                {
                    // Type is known to exist because of the filter, but Name is not checked. A
                    // Component without Name throws here, outside the try, and aborts the whole
                    // build.
                    var name = part.Attribute(_Attr_Name).Value;
                    var type = part.Attribute(_Attr_Type).Value;

                    // Each component is wrapped on its own, so a bad type, a missing Part
                    // attribute or a duplicate name loses only that entry and is logged.
                    try
                    {
                        // Empty Name or Type values skip the element silently, without logging.
                        if (!_string.IsNullOrEmpty(type)
                            && !_string.IsNullOrEmpty(name))
                        {
                            // Whatever ParseEnum returns for an unlisted type reaches the default
                            // case and adds nothing, and an exception it throws is caught below.
                            // Worked example: Group DisplayName="A" holding Name="X"
                            // Type="SimpleSwitchComponent" Part="P". The Part value is converted
                            // to key K, and if FeatureDictionary has K, Dictionary["X"] holds a
                            // SimpleSwitchComponentVM built with menu "A" and part K.
                            var componentType = _enumExtension.ParseEnum<ComponentType>(type, true);
                            switch (componentType)
                            {
                                case ComponentType.SimpleComboComponent:
                                    {
                                        // The converted Part value is both the lookup key and the
                                        // part handed to the view model. A missing Part attribute
                                        // throws here, and the catch logs it.
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();

                                        // A component is created only when the device's
                                        // composition model exposes this feature. Absent features
                                        // leave no entry and produce no log line.
                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new SimpleComboComponentVM(menuName,
                                                psname,
                                                _mainWindowViewModel,
                                                _compositionModel,
                                                _presetManager,
                                                _gpdStringDictionary,
                                                _log,
                                                _string);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                // Differs from the combo case in the services passed: it takes the
                                // boolean true-value dictionary and not the main window view
                                // model.
                                case ComponentType.SimpleSwitchComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();

                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new SimpleSwitchComponentVM(menuName,
                                                psname,
                                                _compositionModel,
                                                _presetManager,
                                                _gpdStringDictionary,
                                                _log,
                                                _trueValueDictionary,
                                                _string);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                // Built the same way as the switch case, with the same arguments,
                                // but as a PageMirrorImageComponentVM.
                                case ComponentType.PageMirrorImageComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();

                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new PageMirrorImageComponentVM(menuName,
                                                psname,
                                                _compositionModel,
                                                _presetManager,
                                                _gpdStringDictionary,
                                                _log,
                                                _trueValueDictionary,
                                                _string);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                case ComponentType.ImageRadioComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();
                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new ImageRadioComponentVM(menuName,
                                                psname,
                                                _mainWindowViewModel,
                                                _compositionModel,
                                                _presetManager,
                                                _gpdStringDictionary,
                                                _log,
                                                _string);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                // Checks ParameterDictionary and not FeatureDictionary, because
                                // this component edits a numeric parameter. It uses the copies
                                // range service.
                                case ComponentType.SimpleNumericComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();
                                        if (_compositionModel.DicPartViewModel.ParameterDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new SimpleNumericComponentVM(menuName, psname, _compositionModel,
                                                _presetManager,
                                                _sizeToRangeDataVmCopies,
                                                _gpdStringDictionary,
                                                _log,
                                                _string);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                // Ignores the Part attribute and always checks the fixed
                                // PageScaling key. A map entry of this type therefore works
                                // without Part.
                                case ComponentType.ScalingComponent:
                                    if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.Psk.PageScaling))
                                    {
                                        var newvm = new ScalingComponentVM(
                                             menuName,
                                             _compositionModel,
                                             _presetManager,
                                             _gpdStringDictionary,
                                             _log,
                                             _localizationHelper,
                                             _sizeToRangeDataVmScaling,
                                             _string,
                                             _math,
                                             _double);
                                        Dictionary.Add(name, newvm);
                                    }
                                    break;

                                // Also ignores Part and checks the fixed secure job storage key.
                                // The element's type name creates a JobSecureModeComponentVM.
                                case ComponentType.SecurityFeatureComponent:
                                    if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.Ns0000.JobStoragePrivateSecure))
                                    {
                                        var newvm = new JobSecureModeComponentVM(menuName, _compositionModel, _presetManager, _gpdStringDictionary, _log, _validationHelper, _string, _encoding, _convert);
                                        // Has its own try so that failing InitializeJobSecureMode
                                        // leaves the component out with a warning plus the logged
                                        // exception. A duplicate-name failure from Add is caught
                                        // by this same block and logged the same way.
                                        try
                                        {
                                            newvm.InitializeJobSecureMode(_trueValueDictionary);
                                            Dictionary.Add(name, newvm);
                                        }
                                        catch (Exception secureEx)
                                        {
                                            _log.W("JobSecureMode skipped");
                                            _log.E(secureEx);
                                        }
                                    }
                                    break;

                                // Receives the largest set of services, passed straight through.
                                // Which of them it uses is decided inside PaperSizeComponentVM. It
                                // is registered under its map Name, and CreateDependentComponents
                                // looks for "PaperSizes".
                                case ComponentType.PaperSizeComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();
                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new PaperSizeComponentVM(menuName, _mainWindowViewModel, _compositionModel, _deviceTabModel, _presetManager, _settingsPopupModel, _gpdStringDictionary, _log, _string, _localizationHelper, _popupManager, _validationHelper, _regex, _package, _path, _xElement, _convert, _unitsHelper, _math, _double, _unitValueMm, _settings);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                case ComponentType.PaperTypeComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();
                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            // Its Part is hidden right after construction but the
                                            // component is still registered, so it exists in
                                            // Dictionary without showing that part.
                                            var newvm = new PaperTypeComponentVM(menuName, _mainWindowViewModel, _compositionModel, _presetManager, _gpdStringDictionary, _log, _localizationHelper, _string);
                                            if (newvm.Part != null)
                                            {
                                                newvm.Part.IsVisible = false;
                                            }
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                case ComponentType.CMYKColorComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();
                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new CMYKColorComponentVM(menuName, _mainWindowViewModel, _compositionModel, _presetManager, _gpdStringDictionary, _log, _string);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                case ComponentType.InputBinComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();
                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new InputBinComponentVM(menuName, _mainWindowViewModel, _compositionModel, _presetManager, _settingsPopupModel, _gpdStringDictionary, _log, _string, _cultureInfo, _unitsHelper, _math, _double);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                case ComponentType.PrintQualityComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();
                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new PrintQualityComponentVM(menuName, _deviceTabModel, _mainWindowViewModel, _compositionModel, _presetManager, _gpdStringDictionary, _queue, _log, _string, _fileMan, _path, _xmlManager);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                // The account id type creates a plain SimpleTextBoxComponentVM,
                                // given a character-class pattern and a key string. How it applies
                                // them is decided by that class.
                                case ComponentType.AccountIdComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();

                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new SimpleTextBoxComponentVM(menuName, psname, _compositionModel, _presetManager, _gpdStringDictionary, _log, _string, @"[<>:\""\\\/|?*]", "accountIdValue");
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                // Creates ColorAdjustmentsComponent directly; this class name has
                                // no VM suffix. It is the only component given the persistence
                                // manager and the Int32 wrapper.
                                case ComponentType.ColorAdjustmentsComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();

                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            var newvm = new ColorAdjustmentsComponent(
                                                menuName,
                                                _mainWindowViewModel,
                                                _compositionModel,
                                                _presetManager,
                                                _gpdStringDictionary,
                                                _log,
                                                _string,
                                                _popupManager,
                                                _localizationHelper,
                                                _persistenceManager,
                                                _int);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                case ComponentType.ActivatePdfPasstroughComponent:
                                    {
                                        var psname = part.Attribute(_Attr_Part).Value.PrefixNameToXName();

                                        if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                        {
                                            // Gets the passthrough flag computed in the
                                            // constructor from the calling application, alongside
                                            // the usual switch services.
                                            var newvm = new ActivatePdfPasstroughComponentVM(menuName,
                                                psname,
                                                _compositionModel,
                                                _presetManager,
                                                _gpdStringDictionary,
                                                _log,
                                                _trueValueDictionary,
                                                _string,
                                                _isPasstroughApp);
                                            Dictionary.Add(name, newvm);
                                        }
                                    }
                                    break;

                                // Has no feature check, so it is added whenever Type and Name are
                                // non-empty. It receives the registry and the config manager.
                                case ComponentType.RenderingEngineComponent:
                                    {
                                        var newvm = new RenderingEngineComponentVM(menuName, _gpdStringDictionary, _log, _string, _registry, _presetManager, _configManager);
                                        Dictionary.Add(name, newvm);
                                    }
                                    break;

                                // Also added without any feature check. It works from the settings
                                // popup model and not from the composition model.
                                case ComponentType.UnitsPreferenceComponent:
                                    {
                                        var newvm = new UnitsPreferenceComponentVM(menuName, _settingsPopupModel, _presetManager, _gpdStringDictionary, _log, _string);
                                        Dictionary.Add(name, newvm);
                                    }
                                    break;

                                // Ignores Part and keys on the job storage delete toggle. The
                                // toggle and the secure job storage key are passed as the before
                                // and after parts.
                                case ComponentType.JobStorageDeleteComponent:
                                    if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.Ns0000.UI_DeleteFromJobStorageToggle))
                                    {
                                        var beforePart = PSNS.Ns0000.UI_DeleteFromJobStorageToggle;
                                        var afterPart = PSNS.Ns0000.JobStoragePrivateSecure;

                                        var newvm = new JobStorageDeleteComponentVM(menuName, beforePart, afterPart, _compositionModel, _presetManager, _gpdStringDictionary, _log, _trueValueDictionary, _string);
                                        Dictionary.Add(name, newvm);
                                    }
                                    break;

                                // Types handled in later passes, such as the family filtering and
                                // borderless keep-scale types, fall here and are skipped in this
                                // pass.
                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.E(ex);
                    }
                }
            }

            // Must run after the top-level loop, because it attaches children only to parents
            // already in Dictionary.
            SetMoreOptions();
            // Runs last so that its presence checks on "PaperSizes" and "MarginLayout" see every
            // top-level entry.
            CreateDependentComponents();
        }

        /// <summary>
        /// A second walk over the same groups and components, handling only two types. Every other
        /// type hits the default case, so nothing from the first pass is created again. The same
        /// rules apply to missing DisplayName or Name attributes.
        /// </summary>
        private void CreateDependentComponents()
        {
            foreach (var group in _XmlFeatureOrder.Elements(_Node_Group))
            {
                var menuName = group.Attribute(_Attr_DisplayName).Value;

                foreach (var part in group.Elements()
                    .Where(x => _string.Equals(x.Name.LocalName, _Node_Component, StringComparison.OrdinalIgnoreCase)
                    && x.Attributes().Any(attr => attr.Name == _Attr_Type)))
                {
                    var name = part.Attribute(_Attr_Name).Value;
                    var type = part.Attribute(_Attr_Type).Value;

                    try
                    {
                        if (!_string.IsNullOrEmpty(type)
                            && !_string.IsNullOrEmpty(name))
                        {
                            var componentType = _enumExtension.ParseEnum<ComponentType>(type, true);
                            switch (componentType)
                            {
                                // Needs the paper size entry, and receives this object so that it
                                // can reach that entry through Dictionary. The literal
                                // "PaperSizes" must equal the map Name exactly, including case.
                                case ComponentType.FamilyFilteringComponent:
                                    if (Dictionary.ContainsKey("PaperSizes"))
                                    {
                                        var newvm = new FamilyFilteringComponentVM(menuName, this, _settingsPopupModel, _presetManager, _gpdStringDictionary, _localizationHelper, _log, _string);
                                        Dictionary.Add(name, newvm);
                                    }
                                    break;

                                // Requires an entry named exactly "MarginLayout" and also receives
                                // this object. Without that entry, no component is added and
                                // nothing is logged.
                                case ComponentType.BorderlessKeepScaleComponent:
                                    if (Dictionary.ContainsKey("MarginLayout"))
                                    {
                                        var newvm = new BorderlessKeepScaleComponentVM(menuName, this, _presetManager, _gpdStringDictionary, _log, _string);
                                        Dictionary.Add(name, newvm);
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.E(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Adds child components under parents that implement IHasMoreOption. Children go into the
        /// parent's MoreOptions and never into Dictionary, so they are reachable only through their
        /// parent.
        /// </summary>
        private void SetMoreOptions()
        {
            // Compares local names case-insensitively and ignores namespaces, unlike the exact
            // Elements(_Node_Group) lookup used by the other two passes.
            var groupElements = _XmlFeatureOrder.Elements().Where(x => _string.Equals(x.Name.LocalName, _Node_Group, StringComparison.OrdinalIgnoreCase));
            foreach (var group in groupElements)
            {
                // Keeps components that have a MoreOptions element at any depth below them. The
                // Type attribute is not required here, unlike in the other passes.
                var featureComponents = group.Elements().Where(x => _string.Equals(x.Name.LocalName, _Node_Component, StringComparison.OrdinalIgnoreCase))
                    .Where(y => y.Descendants(_Node_MoreOptions).Any());

                var menuName = group.Attribute(_Attr_DisplayName).Value;
                foreach (var component in featureComponents)
                {
                    // First throws when Name is missing. This is outside any try, so the exception
                    // leaves SetMoreOptions, CreateComponents and the constructor.
                    var name = component.Attributes(_Attr_Name).First().Value;
                    // A parent that was never created, because its feature was absent or it
                    // failed, or that does not implement IHasMoreOption, gets no children, and
                    // nothing is logged.
                    if (Dictionary.ContainsKey(name) && Dictionary[name] is IHasMoreOption vm)
                    {
                        // Only the first MoreOptions element is used. Its Component descendants at
                        // every depth are taken, in document order.
                        foreach (var element in component.Descendants(_Node_MoreOptions).First().Descendants(_Node_Component))
                        {
                            // Both reads are outside the try. A child without Name or Type throws
                            // a null reference exception here that is not caught in this method.
                            var key = element.Attribute(_Attr_Name).Value;
                            var type = element.Attribute(_Attr_Type).Value;

                            try
                            {
                                if (!_string.IsNullOrEmpty(type)
                                    && !_string.IsNullOrEmpty(key))
                                {
                                    var componentType = _enumExtension.ParseEnum<ComponentType>(type, true);
                                    // Only combo, switch and CMYK children are supported. Any
                                    // other child type reaches the default case and is dropped.
                                    switch (componentType)
                                    {
                                        // Children get the parent group's DisplayName as their
                                        // menu name. A child whose part is absent from the model
                                        // is skipped.
                                        case ComponentType.SimpleComboComponent:
                                            {
                                                var psname = element.Attribute(_Attr_Part).Value.PrefixNameToXName();
                                                if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                                {
                                                    var newvm = new SimpleComboComponentVM(menuName, psname, _mainWindowViewModel, _compositionModel, _presetManager, _gpdStringDictionary, _log, _string);
                                                    // A child is attached only when its part exists and
                                                    // reports IsVisible true. A hidden or null part
                                                    // leaves the child out.
                                                    if (newvm?.Part?.IsVisible == true)
                                                    {
                                                        vm.MoreOptions.Add(newvm);
                                                    }
                                                }
                                            }
                                            break;

                                        case ComponentType.SimpleSwitchComponent:
                                            {
                                                var psname = element.Attribute(_Attr_Part).Value.PrefixNameToXName();
                                                if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(psname))
                                                {
                                                    var newvm = new SimpleSwitchComponentVM(menuName, psname, _compositionModel, _presetManager, _gpdStringDictionary, _log, _trueValueDictionary, _string);
                                                    if (newvm?.Part?.IsVisible == true)
                                                    {
                                                        vm.MoreOptions.Add(newvm);
                                                    }
                                                }
                                            }
                                            break;

                                        // Ignores the child's Part attribute and checks the fixed
                                        // CMYK inks key instead. Any Part value on a CMYK child
                                        // has no effect.
                                        case ComponentType.CMYKColorComponent:
                                            {
                                                if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.Ns0000.DocumentCMYKInks))
                                                {
                                                    var newvm = new CMYKColorComponentVM(menuName, _mainWindowViewModel, _compositionModel, _presetManager, _gpdStringDictionary, _log, _string);
                                                    if (newvm?.Part?.IsVisible == true)
                                                    {
                                                        vm.MoreOptions.Add(newvm);
                                                    }
                                                }
                                            }
                                            break;

                                        default:
                                            break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure on one child is logged and the loop continues with the
                                // next child of the same parent.
                                _log.E(ex);
                            }
                        }
                    }
                }
            }
        }
    }
}
