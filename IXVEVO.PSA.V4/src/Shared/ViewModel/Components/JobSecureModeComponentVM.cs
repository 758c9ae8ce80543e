/*
 * Backs a job storage panel by binding booleans and text items to print schema features and
 * parameters that it looks up by name in the shared composition model, and builds summary lines
 * describing what changed. InitializeJobSecureMode must run before any other member is used. It
 * resolves the features, derives the starting flags from their selected options, builds the user
 * name and job name switch items, registers a JobVars property holding the chosen names, and
 * subscribes to selection and value events. Data then flows both ways: setters write the matching
 * option back into a feature's SelectedItem, and feature events reset the flags, mirror typed
 * values into the switch items and request summary refreshes. The PIN parameter drives
 * IsPinEnabled and IsPinValid, which in turn pick the secure mode option and the error text.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using System;
using System.ComponentModel;
using System.Linq;
using System.Security.Principal;
using System.Xml.Linq;
using PSNS = IXVEVO.PSA.PrintSchema.Namespaces.PSNS;
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    /// <summary>
    /// Holds the view state for the secure mode, user name, job name and store-job choices. The
    /// feature references stay null until InitializeJobSecureMode runs, so properties that
    /// dereference them, such as IsVisible or IsRenderPrintMode, fail if they are read before then.
    /// </summary>
    public class JobSecureModeComponentVM : ComponentViewModel, IJobSecureModeComponentVM
    {
        private readonly ICompositionModel _compositionModel;
        private readonly IPresetManager _presetManager;
        private readonly IValidationHelper _validationHelper;
        /// <summary>
        /// Supplies the key bytes that Encrypt XORs with.
        /// </summary>
        private readonly PelbeVex.Wrappers.Interfaces.IEncodingWrapper _encoding;
        /// <summary>
        /// Produces the Base64 text that Encrypt returns.
        /// </summary>
        private readonly PelbeVex.Wrappers.Interfaces.IConvertWrapper _convert;

        /// <summary>
        /// SummaryInitializations creates these once, and their getters clear and refill the Values
        /// list on every read, so callers always receive the same instance with new contents.
        /// </summary>
        private ISummaryItem _ChangeSummaryItem;
        private ISummaryItem _DetailSummaryItem;
        private ISummaryItem _SaveSummaryItem;

        private bool _SupportAlphanumeric;
        /// <summary>
        /// JobVars property registered in the composition model's PropertyDictionary;
        /// SetJobVarsUserName and SetJobVarsJobName replace its UserName and JobName children
        /// whenever they run.
        /// </summary>
        public IPropertyPartViewModel _JobVars;

        /// <summary>
        /// The job and user name baselines are set to empty during initialization, and
        /// ChangeSummary compares against them only when they are non-empty.
        /// </summary>
        private bool _InitialIsJobStorageStore;
        private string _InitialJobName;
        private string _InitialUserName;
        private bool _IsJobStorageStore;
        private bool _IsPinValid;
        private bool _IsPinEnabled;
        /// <summary>
        /// There is one flag per secure mode option, and the setters refuse any change that would
        /// leave all four false.
        /// </summary>
        private bool _IsPrivateSecureOff;
        private bool _IsPrivateSecureDelete;
        private bool _IsPrivateSecureEncryptJob;
        private bool _IsPrivateSecurePINtoPrint;
        /// <summary>
        /// Set during InitializeSecureModeItem when the secure mode feature offers the IPP option;
        /// it switches validation and the change summary to PIN-based rules.
        /// </summary>
        private bool _IsIppPrivateSecureMode;
        private bool _IsCustomJobName;
        private bool _IsCustomJobUserName;

        private ISwitchItem _JobNameItem;
        /// <summary>
        /// The true item is the option whose name the true-value dictionary returns, and the false
        /// item is the first other option; both stay null when the store feature has a single
        /// option.
        /// </summary>
        private IOptionPartViewModel _JobStorageStoreFalseItem;
        private IOptionPartViewModel _JobStorageStoreTrueItem;
        private string _PinErrorMessage;
        private string _PWErrorMessage;
        private ISwitchItem _UserNameItem;

        public IXVEVO.PSA.V4.Shared.Util.PasswordValidationArgs _PasswordValidationArgs { get; set; }

        /// <summary>
        /// These are null until InitializeJobSecureMode looks them up, and they remain null for any
        /// name the composition model does not contain.
        /// </summary>
        private IFeaturePartViewModel? _secureMode;
        private IFeaturePartViewModel? _featureUserName;
        private IFeaturePartViewModel? _featureJobName;
        private IFeaturePartViewModel? _jobStorageStore;
        private IParameterDefPartViewModel? _featurePin;
        private IParameterDefPartViewModel? _featurePassword;
        private IParameterDefPartViewModel? _featureUserNameValue;
        private IParameterDefPartViewModel? _featureJobNameValue;

        public IFeaturePartViewModel SecureMode => _secureMode;
        public IFeaturePartViewModel FeatureUserName => _featureUserName;
        public IFeaturePartViewModel FeatureJobName => _featureJobName;
        public IFeaturePartViewModel JobStorageStore  => _jobStorageStore;
        public IParameterDefPartViewModel FeaturePIN => _featurePin;
        public IParameterDefPartViewModel FeaturePassword => _featurePassword;
        public IParameterDefPartViewModel FeatureUserNameValue => _featureUserNameValue;
        public IParameterDefPartViewModel FeatureJobNameValue => _featureJobNameValue;

        /// <summary>
        /// Checks ContainsKey before indexing, so a feature name that is not registered yields null
        /// instead of reaching the indexer.
        /// </summary>
        private IFeaturePartViewModel? GetFeatureDict(System.Xml.Linq.XName name)
        {
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(name))
                return _compositionModel.DicPartViewModel.FeatureDictionary[name];

            return null;
        }

        /// <summary>
        /// Same lookup as GetFeatureDict, applied to the parameter dictionary.
        /// </summary>
        private IParameterDefPartViewModel? GetParamDict(System.Xml.Linq.XName name)
        {
            if (_compositionModel.DicPartViewModel.ParameterDictionary.ContainsKey(name))
                return _compositionModel.DicPartViewModel.ParameterDictionary[name];
            return null;
        }

        /// <summary>
        /// Only stores the dependencies; nothing is resolved here, so InitializeJobSecureMode has
        /// to be called before the component is used.
        /// </summary>
        public JobSecureModeComponentVM(string groupName, ICompositionModel compositionModel, IPresetManager presetManager, IGPDStringDictionary gpdStringDictionary, IPSALogger logger, IValidationHelper validationHelper, IStringWrapper stringWrapper, IEncodingWrapper encoding, IConvertWrapper convert) : base(groupName, gpdStringDictionary, logger, stringWrapper)
        {
            _compositionModel = compositionModel;
            _presetManager = presetManager;
            _validationHelper = validationHelper;
            _encoding = encoding;
            _convert = convert;
        }

        /// <summary>
        /// Order matters here. The store feature is synced before any handler is attached, so
        /// setting its selection does not trigger OnStorageStorePartVMSelectionChanged. The switch
        /// items are built before InitializeJobVars, which reads their values. The second round of
        /// selection handlers is attached only after the flags are set, so setting IsCustomJobName
        /// and IsCustomJobUserName during setup does not re-enter their selection handlers.
        /// </summary>
        public void InitializeJobSecureMode(IPrintSchemaBooleanTrueValueDictionary trueValueDictionary)
        {
            // The four features and the PIN, user name and job name parameters are dereferenced
            // below without null checks, so the composition model must contain each of them.
            _secureMode = GetFeatureDict(Ns0000.JobStoragePrivateSecure);
            _featureUserName = GetFeatureDict(Ns0000.JobStorageUserName);
            _featureJobName = GetFeatureDict(Ns0000.JobStorageJobName);
            _jobStorageStore = GetFeatureDict(Ns0000.JobStorageStore);

            _featurePin = GetParamDict(Ns0000.JobPin);
            _featureUserNameValue  = GetParamDict(Ns0000.JobUserName);
            _featureJobNameValue  = GetParamDict(Ns0000.JobName);

            _AutomationID = CreateAutomationID(ViewModelType.Component, SecureMode.Name.LocalName);
            Visible = true;

            InitializeJobStorageStore(trueValueDictionary);

            // These handlers log the change and request a summary refresh; the secure mode, user
            // name and job name features each get a second handler later.
            SecureMode.SelectionChanged += OnPartVMSelectionChanged;
            FeatureUserName.SelectionChanged += OnPartVMSelectionChanged;
            FeatureJobName.SelectionChanged += OnPartVMSelectionChanged;
            JobStorageStore.SelectionChanged += OnStorageStorePartVMSelectionChanged;

            // PIN edits arrive as PropertyChanged events, and only the Value property is acted on,
            // in OnFeaturePINPropertyChanged.
            FeaturePIN.PropertyChanged += OnFeaturePINPropertyChanged;
            FeatureUserNameValue.ValueChanged += FeatureUserNameValue_ValueChanged;
            FeatureJobNameValue.ValueChanged += FeatureJobNameValue_ValueChanged;

            InitializeUserNameItem(trueValueDictionary);
            InitializeJobNameItem(trueValueDictionary);
            InitializeSecureModeItem();
            InitializeJobVars();

            _SupportAlphanumeric = false;

            SecureMode.SelectionChanged += OnSecureMode_SelectionChanged;
            FeatureUserName.SelectionChanged += OnFeatureUserName_SelectionChanged;
            FeatureJobName.SelectionChanged += OnFeatureJobName_SelectionChanged;
            // The display name must be set before SummaryInitializations, because each summary
            // item receives DisplayName when it is constructed.
            _DisplayName = _gpdStringDictionary.GetString("IDS_JOBSTORAGETAB_NAME");

            SummaryInitializations();
        }

        /// <summary>
        /// All three summary items share the display name and take this component as their owner.
        /// </summary>
        private void SummaryInitializations()
        {
            _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);
        }

        /// <summary>
        /// Builds a JobVars property with three string children: DataType fixed to "String", and
        /// UserName and JobName set to the typed text. When that text is null or empty, the switch
        /// item default is used instead: the account name for the user and the localized automatic
        /// title for the job. The property is marked as applied to the ticket and added to the
        /// composition model.
        /// </summary>
        private void InitializeJobVars()
        {
            _JobVars = new PropertyPartViewModel(null, Ns0000.JobVars, null, _stringWrapper);
            _JobVars.IsAppliedToTIcket = true;
            var jobVarsDataType = new PropertyPartViewModel(PSNS.Xsd.String, Ns0000.DataType, "String", _stringWrapper);
            var jobVarsUserName = new PropertyPartViewModel(PSNS.Xsd.String, Ns0000.UserName, _stringWrapper.IsNullOrEmpty(UserNameItem.InputValue) ? UserNameItem.DefaultInputValue : UserNameItem.InputValue, _stringWrapper);
            var jobVarsJobName = new PropertyPartViewModel(PSNS.Xsd.String, Ns0000.JobName, _stringWrapper.IsNullOrEmpty(JobNameItem.InputValue) ? JobNameItem.DefaultInputValue : JobNameItem.InputValue, _stringWrapper);

            _JobVars.Properties.Add(jobVarsDataType.Name, jobVarsDataType);
            _JobVars.Properties.Add(jobVarsUserName.Name, jobVarsUserName);
            _JobVars.Properties.Add(jobVarsJobName.Name, jobVarsJobName);

            _compositionModel.DicPartViewModel.PropertyDictionary.Add(Ns0000.JobVars, _JobVars);
        }

        /// <summary>
        /// Derives the starting option flags from the secure mode feature's current selection.
        /// </summary>
        private void InitializeSecureModeItem()
        {
            var pinToPrintIpp = SecureMode.Items.FirstOrDefault(x => x.Name == Ns0000.JobStoragePrivateSecureIpp);

            // The IPP flag is set whenever the IPP option is present, even when it is the only
            // option.
            if (SecureMode.Items.Count(x => x.Name == Ns0000.JobStoragePrivateSecureIpp) > 0)
                _IsIppPrivateSecureMode = true;

            // Flags are derived only when there is a real choice; with a single option all four
            // stay false.
            if (SecureMode.Items.Count > 1)
            {
                _IsPrivateSecureOff = SecureMode.SelectedItem.Name == Ns0000.PrivateSecureOff;
                _IsPrivateSecureDelete = SecureMode.SelectedItem.Name == Ns0000.PrivateSecureDelete;
                _IsPrivateSecureEncryptJob = SecureMode.SelectedItem.Name == Ns0000.PrivateSecureEncryptJob;
                _IsPrivateSecurePINtoPrint = SecureMode.SelectedItem.Name == Ns0000.PrivateSecurePINtoPrint;
            }
        }

        /// <summary>
        /// Builds the job name switch item, whose default input is the localized automatic title.
        /// Setting IsCustomJobName from the current selection re-selects either the custom option
        /// or the option named JobName, and keeps the current selection when the wanted option is
        /// missing.
        /// </summary>
        private void InitializeJobNameItem(IPrintSchemaBooleanTrueValueDictionary trueValueDictionary)
        {
            IsCustomJobName = FeatureJobName.SelectedItem.Name == Ns0000.JobNameCustom;
            var defaultTitle = _gpdStringDictionary.GetString(Ns0000.IDS_AUTOMATIC.LocalName);
            // isTrue says whether the first option is the one the dictionary names as the true
            // value, which tells InitializeSwitchItem which index is the true item.
            var isTrue = FeatureJobName.Items[0].Name == trueValueDictionary.GetTrueValueName(FeatureJobName.Name);
            var jobnameItem = InitializeSwitchItem(FeatureJobName
                , defaultTitle
                , isTrue
                , SetJobVarsJobName);

            JobNameItem = jobnameItem;
            _InitialJobName = string.Empty;
        }

        /// <summary>
        /// Builds the user name switch item, whose default input is the account name from
        /// FetchCurrentUserName; IsCustomJobUserName re-selects the options in the same way as the
        /// job name item.
        /// </summary>
        private void InitializeUserNameItem(IPrintSchemaBooleanTrueValueDictionary trueValueDictionary)
        {
            IsCustomJobUserName = FeatureUserName.SelectedItem.Name == Ns0000.UserNameCustom;
            var defaultValue = FetchCurrentUserName();
            var isTrue = FeatureUserName.Items[0].Name == trueValueDictionary.GetTrueValueName(FeatureUserName.Name);

            var usrItem = InitializeSwitchItem(FeatureUserName
                , defaultValue
                , isTrue
                , SetJobVarsUserName);

            UserNameItem = usrItem;
            _InitialUserName = string.Empty;
        }

        /// <summary>
        /// With a single option, the part is hidden and that option serves as both the true and the
        /// false item, so toggling cannot change the selection. With two or more options, only the
        /// first two are used: index 0 is the true item when isTrueValue is set, otherwise index 1
        /// is. The action stored here is SetJobVarsJobName or SetJobVarsUserName.
        /// </summary>
        private SwitchItem InitializeSwitchItem(IFeaturePartViewModel featureUserName, string defaultValue, bool isTrueValue, Action action)
        {
            if (featureUserName.Items.Count == 1)
            {
                featureUserName.IsVisible = false;

                var switchItem1 = new SwitchItem
                {
                    Part = featureUserName,
                    TrueItem = featureUserName.Items[0],
                    FalseItem = featureUserName.Items[0],
                    AfterChangedAction = action,
                    DefaultInputValue = defaultValue
                };

                return switchItem1;
            }

            var switchItem2 = new SwitchItem
            {
                Part = featureUserName,
                TrueItem = featureUserName.Items[isTrueValue ? 0 : 1],
                FalseItem = featureUserName.Items[isTrueValue ? 1 : 0],
                AfterChangedAction = action,
                DefaultInputValue = defaultValue
            };

            return switchItem2;
        }

        /// <summary>
        /// Keeps the part after the last backslash of the Windows identity name, so DOMAIN\name
        /// gives name; a name with no backslash is returned whole.
        /// </summary>
        private string FetchCurrentUserName()
        {
            var win = WindowsIdentity.GetCurrent();
            var usr = _stringWrapper.Split(win.Name, '\\', StringSplitOptions.None);
            var userName = usr.Last();
            return userName;
        }

        /// <summary>
        /// Enumerable.First throws InvalidOperationException when no option carries the true name.
        /// With a single option, the store feature is hidden and the flag is cleared.
        /// </summary>
        private void InitializeJobStorageStore(IPrintSchemaBooleanTrueValueDictionary trueValueDictionary)
        {
            var trueName = trueValueDictionary.GetTrueValueName(Ns0000.JobStorageStore);

            if (JobStorageStore.Items.Count > 1)
            {
                _JobStorageStoreTrueItem = JobStorageStore.Items.First(x => x.Name == trueName);
                _JobStorageStoreFalseItem = JobStorageStore.Items.First(x => x.Name != trueName);
                // Assigning through the property also writes the matching item back to
                // SelectedItem, which here is the item already selected.
                IsJobStorageStore = JobStorageStore.SelectedItem.Name == _JobStorageStoreTrueItem.Name ? true : false;
                JobStorageStore.IsVisible = true;
            }
            else
            {
                JobStorageStore.IsVisible = false;
                IsJobStorageStore = false;
            }
        }


        /// <summary>
        /// Rebuilt on every read. Each line joins a feature display name directly to a value with
        /// no separator, and a line appears only when the current selection differs from the
        /// feature's InitialValue.
        /// </summary>
        public override ISummaryItem ChangeSummary
        {
            get
            {
                _ChangeSummaryItem.Values.Clear();
                if (SecureMode.InitialValue != SecureMode.SelectedItem)
                {
                    // In IPP mode, the line reports the PIN as on or off instead of naming the
                    // mode, for example the PIN display name followed by the localized On string.
                    if (IsIppPrivateSecureMode)
                    {
                        string isPinEnabled = IsPinEnabled ? _gpdStringDictionary.GetString(Ns0000.IDS_ON.LocalName) : _gpdStringDictionary.GetString(Ns0000.IDS_OFF.LocalName);
                        _ChangeSummaryItem.Values.Add(FeaturePIN.DisplayName + isPinEnabled);
                    }
                    else
                    {
                        _ChangeSummaryItem.Values.Add(SecureMode.DisplayName + SecureMode.SelectedItem.DisplayName);
                    }
                }

                if (FeatureUserName.InitialValue != FeatureUserName.SelectedItem)
                {
                    // A custom user name that is still empty is reported with the default account
                    // name instead of blank text.
                    if (_stringWrapper.IsNullOrEmpty(UserNameItem.InputValue))
                        _ChangeSummaryItem.Values.Add(FeatureUserName.DisplayName + UserNameItem.DefaultInputValue);
                    else
                        _ChangeSummaryItem.Values.Add(FeatureUserName.DisplayName + UserNameItem.InputValue);
                }
                else if(!_stringWrapper.IsNullOrEmpty(_InitialUserName) && !_stringWrapper.Equals(_InitialUserName, UserNameItem.InputValue, System.StringComparison.CurrentCulture))
                {
                    _ChangeSummaryItem.Values.Add(FeatureUserName.DisplayName + UserNameItem.InputValue);
                }

                if (FeatureJobName.InitialValue != FeatureJobName.SelectedItem)
                {
                    // An empty custom job name is reported with the automatic title default.
                    if (_stringWrapper.IsNullOrEmpty(JobNameItem.InputValue))
                        _ChangeSummaryItem.Values.Add(FeatureJobName.DisplayName + JobNameItem.DefaultInputValue);
                    else
                        _ChangeSummaryItem.Values.Add(FeatureJobName.DisplayName + JobNameItem.InputValue);
                }
                else if(!_stringWrapper.IsNullOrEmpty(_InitialJobName) && !_stringWrapper.Equals(_InitialJobName, JobNameItem.InputValue, System.StringComparison.CurrentCulture))
                {
                    _ChangeSummaryItem.Values.Add(FeatureJobName.DisplayName + JobNameItem.InputValue);
                }

                return _ChangeSummaryItem;
            }
        }

        public bool InitialIsJobStorageStore
        {
            get => _InitialIsJobStorageStore;
            set => _InitialIsJobStorageStore = value;
        }

        public bool IsIppPrivateSecureMode => _IsIppPrivateSecureMode;

        /// <summary>
        /// Only a PIN-requiring mode can make the component invalid. In IPP mode, both PIN-to-print
        /// and delete need a valid PIN; otherwise only PIN-to-print does. Any other selection, or
        /// no selection, counts as valid.
        /// </summary>
        public bool IsComponentValid
        {
            get
            {
                bool componentValid = true;
                if (IsIppPrivateSecureMode)
                {
                    if ((SecureMode.SelectedItem != null && SecureMode.SelectedItem.Name == Ns0000.PrivateSecurePINtoPrint) || (SecureMode.SelectedItem != null && SecureMode.SelectedItem.Name == Ns0000.PrivateSecureDelete))
                    {
                        componentValid = IsPinValid;
                    }
                }
                else
                {
                    if ((SecureMode.SelectedItem != null && SecureMode.SelectedItem.Name == Ns0000.PrivateSecurePINtoPrint))
                    {
                        componentValid = IsPinValid;
                    }
                }

                return componentValid;
            }
        }

        /// <summary>
        /// Writing the flag selects the stored true or false option on the feature before raising
        /// the change, so the binding and the feature stay in step.
        /// </summary>
        public bool IsJobStorageStore
        {
            get => _IsJobStorageStore;
            set
            {
                JobStorageStore.SelectedItem = value ? _JobStorageStoreTrueItem : _JobStorageStoreFalseItem;
                _IsJobStorageStore = value;
                OnPropertyChanged(nameof(IsJobStorageStore));
            }
        }

        /// <summary>
        /// Also sets PinErrorMessage: empty when valid, and the localized invalid-PIN text
        /// otherwise.
        /// </summary>
        public bool IsPinValid
        {
            get => _IsPinValid;
            set
            {
                _IsPinValid = value;

                if (_IsPinValid)
                {
                    PinErrorMessage = string.Empty;
                }
                else
                {
                    PinErrorMessage = _gpdStringDictionary.GetString("STR_JOBSTORAGE_INVALIDPIN");
                }

                OnPropertyChanged(nameof(IsPinValid));
            }
        }

        /// <summary>
        /// True when the secure mode feature offers more than one option.
        /// </summary>
        public bool IsRenderPrintMode => SecureMode.Items.Count > 1;

        public override bool IsVisible
        {
            get
            {
                // Visible only when the group has not hidden it, Visible is set and the secure
                // mode feature itself is visible.
                if (!_IsHiddenByGroup && Visible && SecureMode.IsVisible) return true;
                return false;
            }
            set
            {
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        public ISwitchItem JobNameItem
        {
            get => _JobNameItem;
            set => _JobNameItem = value;
        }

        public int JobNameMaxLength => 64;
        public string PinErrorMessage
        {
            get => _PinErrorMessage;
            set
            {
                _PinErrorMessage = value;
                OnPropertyChanged(nameof(PinErrorMessage));
            }
        }
        public string PWErrorMessage
        {
            get => _PWErrorMessage;
            set
            {
                _PWErrorMessage = value;
                OnPropertyChanged(nameof(PWErrorMessage));
            }
        }
        /// <summary>
        /// The message the control shows: the PIN error, else the password error.
        /// </summary>
        public string ErrorMessage => string.IsNullOrEmpty(PinErrorMessage) ? PWErrorMessage : PinErrorMessage;

        /// <summary>
        /// The new value is stored first and then checked. If every flag is now false, this one is
        /// forced back to true and the setter returns without selecting or notifying, so clearing
        /// the only set flag is refused. A true value selects the Off option when the feature has
        /// one.
        /// </summary>
        public bool IsPrivateSecureOff
        {
            get => _IsPrivateSecureOff;
            set
            {
                _IsPrivateSecureOff = value;

                if (!EnsureAtLeastOneSecureModeOption())
                {
                    _IsPrivateSecureOff = true;
                    return;
                }

                if (value == true)
                {
                    SecureMode.SelectedItem = SecureMode.Items.FirstOrDefault(x => x.Name == Ns0000.PrivateSecureOff) ?? SecureMode.SelectedItem;
                }
                OnPropertyChanged(nameof(IsPrivateSecureOff));
            }
        }

        public bool IsPrivateSecureDelete
        {
            get => _IsPrivateSecureDelete;
            set
            {
                _IsPrivateSecureDelete = value;

                // Same guard as IsPrivateSecureOff: a refused clear restores true and skips the
                // notification.
                if (!EnsureAtLeastOneSecureModeOption())
                {
                    _IsPrivateSecureDelete = true;
                    return;
                }

                if (value)
                {
                    SecureMode.SelectedItem = SecureMode.Items.FirstOrDefault(x => x.Name == Ns0000.PrivateSecureDelete) ?? SecureMode.SelectedItem;
                }
                OnPropertyChanged(nameof(IsPrivateSecureDelete));
            }
        }

        public bool IsPrivateSecureEncryptJob
        {
            get => _IsPrivateSecureEncryptJob;
            set
            {
                _IsPrivateSecureEncryptJob = value;

                // Same guard as IsPrivateSecureOff.
                if (!EnsureAtLeastOneSecureModeOption())
                {
                    _IsPrivateSecureEncryptJob = true;
                    return;
                }

                if (value == true)
                {
                    SecureMode.SelectedItem = SecureMode.Items.FirstOrDefault(x => x.Name == Ns0000.PrivateSecureEncryptJob) ?? SecureMode.SelectedItem;
                }
                OnPropertyChanged(nameof(IsPrivateSecureEncryptJob));
            }
        }

        /// <summary>
        /// Besides selecting the option, turning PIN-to-print on rechecks the PIN: an empty PIN
        /// value makes IsPinValid false and sets the invalid-PIN message.
        /// </summary>
        public bool IsPrivateSecurePinToPrint
        {
            get => _IsPrivateSecurePINtoPrint;
            set
            {
                _IsPrivateSecurePINtoPrint = value;

                if (!EnsureAtLeastOneSecureModeOption())
                {
                    _IsPrivateSecurePINtoPrint = true;
                    return;
                }

                if (value)
                {
                    SecureMode.SelectedItem = SecureMode.Items.FirstOrDefault(x => x.Name == Ns0000.PrivateSecurePINtoPrint) ?? SecureMode.SelectedItem;

                    if (string.IsNullOrEmpty(FeaturePIN.Value.AsString))
                    {
                        IsPinValid = false;
                    }
                    else
                    {
                        IsPinValid = true;
                    }
                }
                OnPropertyChanged(nameof(IsPrivateSecurePinToPrint));
            }
        }

        /// <summary>
        /// Selects the custom option, or the option named JobName for the automatic case, and keeps
        /// the current selection when the wanted option is absent. IsAutomaticJobName is notified
        /// too because it is derived from this flag.
        /// </summary>
        public bool IsCustomJobName
        {
            get => _IsCustomJobName;
            set
            {
                if(value)
                {
                    FeatureJobName.SelectedItem = FeatureJobName.Items.FirstOrDefault(x => x.Name == Ns0000.JobNameCustom) ?? FeatureJobName.SelectedItem;
                }
                else
                {
                    FeatureJobName.SelectedItem = FeatureJobName.Items.FirstOrDefault(x => x.Name == Ns0000.JobName) ?? FeatureJobName.SelectedItem;
                }
                _IsCustomJobName = value;
                OnPropertyChanged(nameof(IsCustomJobName));
                OnPropertyChanged(nameof(IsAutomaticJobName));
            }
        }

        public bool IsAutomaticJobName => !IsCustomJobName;

        /// <summary>
        /// Same selection logic as IsCustomJobName, using the custom and UserName options, with
        /// IsAutomaticJobUserName notified alongside.
        /// </summary>
        public bool IsCustomJobUserName
        {
            get => _IsCustomJobUserName;
            set
            {
                if (value)
                {
                    FeatureUserName.SelectedItem = FeatureUserName.Items.FirstOrDefault(x => x.Name == Ns0000.UserNameCustom) ?? FeatureUserName.SelectedItem;
                }
                else
                {
                    FeatureUserName.SelectedItem = FeatureUserName.Items.FirstOrDefault(x => x.Name == Ns0000.UserName) ?? FeatureUserName.SelectedItem;
                }
                _IsCustomJobUserName = value;
                OnPropertyChanged(nameof(IsCustomJobUserName));
                OnPropertyChanged(nameof(IsAutomaticJobUserName));
            }
        }

        public bool IsAutomaticJobUserName => !IsCustomJobUserName;

        /// <summary>
        /// Compares the current secure mode against the first option stored for it in a copy of the
        /// default preset, and lists the selected option's display name when they differ. When no
        /// default preset exists, the summary comes back empty.
        /// </summary>
        public override ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();
                var defaultPreset = _presetManager.DefaultPresetCopy;
                if (defaultPreset != null)
                {
                    var jobVars = defaultPreset.PropertyModels.ContainsKey(Ns0000.JobVars) ? defaultPreset.PropertyModels[Ns0000.JobVars] : null;
                    if (defaultPreset.FeatureModels.ContainsKey(SecureMode.Name) && defaultPreset.FeatureModels[SecureMode.Name].Options[0].Name != SecureMode.SelectedItem.Name)
                    {
                        _SaveSummaryItem.Values.Add(SecureMode.SelectedItem.DisplayName);
                    }
                    if (SecureMode.Items[0] != SecureMode.SelectedItem)
                    {
                        ModifySummaryItemPresetSpecifics(defaultPreset, jobVars);
                    }
                }
                return _SaveSummaryItem;
            }
        }

        [Obsolete]
        private void ModifySummaryItemPresetSpecifics(IPresetModel defaultPreset, IPrintPropertiesModel jobVars)
        {
        }

        public bool SupportAlphanumeric
        {
            get => _SupportAlphanumeric;
            set => _SupportAlphanumeric = value;
        }

        public ISwitchItem UserNameItem
        {
            get => _UserNameItem;
            set => _UserNameItem = value;
        }

        public int UserNameMaxLength => 64;

        public bool Visible { get; set; }

        /// <summary>
        /// Locks the PIN parameter while disabled and picks the secure mode. When disabled, Off is
        /// chosen. When enabled, Delete is chosen if the delete-from-storage toggle feature exists
        /// and is On, otherwise PIN-to-print. A missing option keeps the current selection.
        /// Finally, an empty PIN while enabled is invalid, and every other case counts as valid.
        /// </summary>
        public bool IsPinEnabled
        {
            get => _IsPinEnabled;
            set
            {
                _IsPinEnabled = value;
                FeaturePIN.IsLocked = !_IsPinEnabled;

                XName featureToSet = Ns0000.PrivateSecureOff;
                var isJobDeleteMode = _compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(Ns0000.UI_DeleteFromJobStorageToggle)
                    && _compositionModel.DicPartViewModel.FeatureDictionary[Ns0000.UI_DeleteFromJobStorageToggle].SelectedItem.Name.Equals(Ns0000.On);
                if (value)
                {
                    featureToSet = isJobDeleteMode ? Ns0000.PrivateSecureDelete : Ns0000.PrivateSecurePINtoPrint;
                }
                SecureMode.SelectedItem = SecureMode.Items.FirstOrDefault(x => x.Name == featureToSet) ?? SecureMode.SelectedItem;

                // For example, clearing the PIN makes OnFeaturePINPropertyChanged set this to
                // false: the PIN is locked, Off is selected and IsPinValid becomes true, which
                // clears the error text.
                if (string.IsNullOrEmpty(FeaturePIN.Value.AsString) && _IsPinEnabled)
                {
                    IsPinValid = false;
                }
                else
                {
                    IsPinValid = true;
                }
                OnPropertyChanged(nameof(IsPinEnabled));
            }
        }

        /// <summary>
        /// Returns whatever the encoding wrapper's GetUTF8Bytes yields for str; Encrypt uses the
        /// result as its key.
        /// </summary>
        public byte[] GetASCIIBytes(string str)
        {
            return _encoding.GetUTF8Bytes(str);
        }

        /// <summary>
        /// Copies the string's UTF-16 code units as raw memory, two bytes per char in the machine's
        /// byte order; for example, a 3-char string gives 6 bytes.
        /// </summary>
        public byte[] GetBytes(string str)
        {
            var bytes = new byte[str.Length * sizeof(char)];

            System.Buffer.BlockCopy(_stringWrapper.ToCharArray(str), 0, bytes, 0, bytes.Length);

            return bytes;
        }

        /// <summary>
        /// XORs each byte of the input's UTF-16 form with the key bytes repeated cyclically, then
        /// returns Base64. With an n-byte key, byte i uses key byte i mod n; for n = 4, byte 6 uses
        /// key byte 2. XORing the Base64-decoded result with the same key restores the UTF-16
        /// bytes.
        /// </summary>
        public string Encrypt(string inputstring)
        {
            var aByte = GetASCIIBytes("XOR_KEY_PLACEHOLDER");
            var bytes = GetBytes(inputstring);

            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= aByte[i % aByte.Length];
            }

            return _convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Describes a saved preset relative to the default preset. When the preset's secure mode
        /// differs from the default, it lists the mode and the store choice. When the preset's mode
        /// is not the feature's first option, it also lists the job and user name values that
        /// differ from the default's JobVars. Returns an empty summary when the preset has no
        /// secure mode entry or there is no default preset.
        /// </summary>
        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            _DetailSummaryItem.Values.Clear();
            if (param.FeatureModels.ContainsKey(SecureMode.Name))
            {
                var defaultPreset = _presetManager.DefaultPresetCopy;
                if (defaultPreset == null)
                    return _DetailSummaryItem;
                var defaultJobVars = defaultPreset.PropertyModels.ContainsKey(Ns0000.JobVars) ? defaultPreset.PropertyModels[Ns0000.JobVars] : null;
                var jobVars = param.PropertyModels.ContainsKey(Ns0000.JobVars) ? param.PropertyModels[Ns0000.JobVars] : null;

                if (defaultPreset.FeatureModels.ContainsKey(SecureMode.Name) && param.FeatureModels.ContainsKey(SecureMode.Name) && defaultPreset.FeatureModels[SecureMode.Name].Options[0].Name != param.FeatureModels[SecureMode.Name].Options[0].Name)
                {
                    var mode = SecureMode.Items.FirstOrDefault(x => x.Name == param.FeatureModels[SecureMode.Name].Options[0].Name);
                    if (mode != null)
                        _DetailSummaryItem.Values.Add(mode.DisplayName);

                    if (SecureMode.Items[0].Name != param.FeatureModels[SecureMode.Name].Options[0].Name)
                    {
                        // The store choice is read from the store feature nested under the
                        // preset's secure mode feature model and matched to a local option by
                        // name; no match adds nothing.
                        var jobStorage = JobStorageStore.Items.FirstOrDefault(x => x.Name == param.FeatureModels[SecureMode.Name].Features[JobStorageStore.Name].Options[0].Name);
                        if (jobStorage != null)
                            _DetailSummaryItem.Values.Add(JobStorageStore.DisplayName + ":" + jobStorage.DisplayName);
                    }
                }
                // The name lines depend only on the preset's mode not being the first option,
                // independent of the block above.
                if (SecureMode.Items[0].Name != param.FeatureModels[SecureMode.Name].Options[0].Name)
                {
                    if (defaultPreset.FeatureModels.ContainsKey(FeatureJobName.Name) && param.FeatureModels.ContainsKey(FeatureJobName.Name) && defaultPreset.FeatureModels[FeatureJobName.Name].Options[0].Name != param.FeatureModels[FeatureJobName.Name].Options[0].Name)
                    {
                        // When the default has a JobName value, the preset's value is listed only
                        // if it differs; otherwise any non-empty preset value is listed.
                        if (defaultJobVars != null && defaultJobVars.Properties.ContainsKey(Ns0000.JobName))
                        {
                            var val = (string)jobVars.Properties[Ns0000.JobName].Value.Value;
                            if ((string)defaultJobVars.Properties[Ns0000.JobName].Value.Value != val)
                                _DetailSummaryItem.Values.Add(FeatureJobName.DisplayName + ": " + val);
                        }
                        else if (!_stringWrapper.IsNullOrEmpty((string)jobVars.Properties[Ns0000.JobName].Value.Value))
                            _DetailSummaryItem.Values.Add(FeatureJobName.DisplayName + ": " + (string)jobVars.Properties[Ns0000.JobName].Value.Value);
                    }

                    if (defaultPreset.FeatureModels.ContainsKey(FeatureUserName.Name) && param.FeatureModels.ContainsKey(FeatureUserName.Name) && defaultPreset.FeatureModels[FeatureUserName.Name].Options[0].Name != param.FeatureModels[FeatureUserName.Name].Options[0].Name)
                    {
                        // Same rule as for the job name, applied to UserName.
                        if (defaultJobVars != null && defaultJobVars.Properties.ContainsKey(Ns0000.UserName))
                        {
                            var val = (string)jobVars.Properties[Ns0000.UserName].Value.Value;
                            if ((string)defaultJobVars.Properties[Ns0000.UserName].Value.Value != val)
                                _DetailSummaryItem.Values.Add(FeatureUserName.DisplayName + ": " + val);
                        }
                        else if (!_stringWrapper.IsNullOrEmpty((string)jobVars.Properties[Ns0000.UserName].Value.Value))
                            _DetailSummaryItem.Values.Add(FeatureUserName.DisplayName + ": " + (string)jobVars.Properties[Ns0000.UserName].Value.Value);
                    }
                }
            }
            return _DetailSummaryItem;
        }

        /// <summary>
        /// The log line uses the sender's automation id when it is a part view model and its type
        /// name otherwise; listeners are then told that the summary changed.
        /// </summary>
        private void OnPartVMSelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            var name = sender.GetType().Name;
            if (sender is IPartViewModelBase partVM)
                name = partVM.AutomationID;

            _log.I("JobStorage: " + name + " changed option to " + newvalue.DisplayName);
            NotifySummaryChanged(this);
        }

        /// <summary>
        /// Clears both error texts, then raises ErrorMessage because it is derived from them and
        /// their setters do not notify it. Each branch sets the new flag to true before clearing
        /// the others, because the setters refuse to leave all four false: moving from Off to
        /// Delete by clearing Off first would find every flag false and force Off back on.
        /// </summary>
        private void OnSecureMode_SelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            PinErrorMessage = PWErrorMessage = string.Empty;
            OnPropertyChanged(nameof(ErrorMessage));

            var newValue = (sender as IFeaturePartViewModel).SelectedItem;
            if (newValue.Name == Ns0000.PrivateSecureOff)
            {
                IsPrivateSecureOff = true;
                IsPrivateSecureDelete = IsPrivateSecureEncryptJob = IsPrivateSecurePinToPrint = false;
            }
            else if (newValue.Name == Ns0000.PrivateSecureDelete)
            {
                IsPrivateSecureDelete = true;
                IsPrivateSecureOff = IsPrivateSecureEncryptJob = IsPrivateSecurePinToPrint = false;
            }
            else if (newValue.Name == Ns0000.PrivateSecureEncryptJob) 
            {
                IsPrivateSecureEncryptJob = true;
                IsPrivateSecureOff = IsPrivateSecureDelete = IsPrivateSecurePinToPrint = false;
            }
            else if (newValue.Name == Ns0000.PrivateSecurePINtoPrint)
            {
                IsPrivateSecurePinToPrint = true;
                IsPrivateSecureOff = IsPrivateSecureDelete = IsPrivateSecureEncryptJob = false;
            }

            // The user name part's visibility is copied to the job name part and the store
            // feature, and the store feature is applied to the ticket only while it is visible.
            JobStorageStore.IsVisible = JobNameItem.Part.IsVisible = UserNameItem.Part.IsVisible;
            JobStorageStore.IsAppliedToTIcket = JobStorageStore.IsVisible ? true : false;
        }

        /// <summary>
        /// Keeps IsCustomJobName in step with a selection made elsewhere. If the new option is
        /// neither the custom one nor the one named JobName, the setter moves the selection to the
        /// JobName option when that option exists.
        /// </summary>
        private void OnFeatureJobName_SelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            var newValue = (sender as IFeaturePartViewModel).SelectedItem;
            if (newValue.Name == Ns0000.JobNameCustom)
            {
                IsCustomJobName = true;
            }
            else
            {
                IsCustomJobName = false;
            }
        }

        /// <summary>
        /// Same as the job name handler, using the custom and UserName options.
        /// </summary>
        private void OnFeatureUserName_SelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            var newValue = (sender as IFeaturePartViewModel).SelectedItem;
            if (newValue.Name == Ns0000.UserNameCustom)
            {
                IsCustomJobUserName = true;
            }
            else
            {
                IsCustomJobUserName = false;
            }
        }

        /// <summary>
        /// Mirrors the job name parameter's value into the switch item's input text through
        /// MultiTypeWrapper's string conversion.
        /// </summary>
        private void FeatureJobNameValue_ValueChanged(object sender, MultiTypeWrapper newvalue)
        {
            JobNameItem.InputValue = (string)newvalue;
        }

        /// <summary>
        /// Mirrors the user name parameter's value into the user name switch item.
        /// </summary>
        private void FeatureUserNameValue_ValueChanged(object sender, MultiTypeWrapper newvalue)
        {
            UserNameItem.InputValue = (string)newvalue;
        }

        /// <summary>
        /// Re-derives the store flag from the feature's new selection; the setter writes back the
        /// same item and raises IsJobStorageStore before the summary refresh.
        /// </summary>
        private void OnStorageStorePartVMSelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            if (JobStorageStore.Items.Count > 1)
            {
                IsJobStorageStore = JobStorageStore.SelectedItem.Name == _JobStorageStoreTrueItem.Name ? true : false;
            }
            else
            {
                IsJobStorageStore = false;
            }

            NotifySummaryChanged(this);
        }

        /// <summary>
        /// Only Value changes matter: a non-empty PIN enables PIN mode and an empty one disables
        /// it, and IsPinEnabled then picks the secure mode and validity.
        /// </summary>
        private void OnFeaturePINPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                IsPinEnabled = !String.IsNullOrEmpty(FeaturePIN.Value.AsString);
            }
        }

        /// <summary>
        /// Replaces the JobName child of JobVars with a new property holding the typed name, or the
        /// default when the input is null, empty or whitespace, and adds the child if it is
        /// missing. Unlike InitializeJobVars, whitespace-only input falls back to the default here.
        /// The summary refresh runs even when _JobVars is null.
        /// </summary>
        private void SetJobVarsJobName()
        {
            if (_JobVars != null)
            {
                if (_JobVars.Properties.ContainsKey(Ns0000.JobName))
                    _JobVars.Properties[Ns0000.JobName] = new PropertyPartViewModel(PSNS.Xsd.String, Ns0000.JobName, _stringWrapper.IsNullOrWhiteSpace(JobNameItem.InputValue) ? JobNameItem.DefaultInputValue : JobNameItem.InputValue, _stringWrapper);
                else
                {
                    var jobVarsJobName = new PropertyPartViewModel(PSNS.Xsd.String, Ns0000.JobName, _stringWrapper.IsNullOrWhiteSpace(JobNameItem.InputValue) ? JobNameItem.DefaultInputValue : JobNameItem.InputValue, _stringWrapper);
                    _JobVars.Properties.Add(jobVarsJobName.Name, jobVarsJobName);
                }
            }
            NotifySummaryChanged(this);
        }

        /// <summary>
        /// Same replacement as SetJobVarsJobName, applied to the UserName child with the
        /// account-name default.
        /// </summary>
        private void SetJobVarsUserName()
        {
            if (_JobVars != null)
            {
                if (_JobVars.Properties.ContainsKey(Ns0000.UserName))
                    _JobVars.Properties[Ns0000.UserName] = new PropertyPartViewModel(PSNS.Xsd.String, Ns0000.UserName, _stringWrapper.IsNullOrWhiteSpace(UserNameItem.InputValue) ? UserNameItem.DefaultInputValue : UserNameItem.InputValue, _stringWrapper);
                else
                {
                    var jobVarsUserName = new PropertyPartViewModel(PSNS.Xsd.String, Ns0000.UserName, _stringWrapper.IsNullOrWhiteSpace(UserNameItem.InputValue) ? UserNameItem.DefaultInputValue : UserNameItem.InputValue, _stringWrapper);
                    _JobVars.Properties.Add(jobVarsUserName.Name, jobVarsUserName);
                }
            }
            NotifySummaryChanged(this);
        }

        /// <summary>
        /// True while any of the four option flags is set; each setter calls it after storing its
        /// new value to refuse a change that would leave none set.
        /// </summary>
        private bool EnsureAtLeastOneSecureModeOption()
        {
            return IsPrivateSecureOff || IsPrivateSecureDelete || IsPrivateSecureEncryptJob || IsPrivateSecurePinToPrint;
        }
    }
}
