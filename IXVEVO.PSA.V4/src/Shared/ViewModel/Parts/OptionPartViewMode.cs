/*
 * Wraps one print-schema option for display. The constructors work out a display name from the
 * localization helper, then the DisplayString scored property or the DisplayName property, or else
 * a given resource key. They also build automation ids and set the first visible, enabled and
 * category flags. The DisplayName getter looks up names that are still resource keys through the
 * GPD string dictionary. DeleteCommand raises DeleteOptionEvent, and setting WarningLevel raises
 * WarningLevelChanged. OptionSelectedPartViewModel adds a selection flag on top.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model;
using IXVEVO.PSA.V4.Shared.Model.Constraints;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Runtime.Versioning;
using System.Windows.Input;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts
{
    public class OptionPartViewModel : ViewModelBase, IOptionPartViewModel
    {
        #region Constructors

        public OptionPartViewModel(IOptionModel model, bool isCategory, IGPDStringDictionary gpdStringDictionary, ILocalizationHelper localizationHelper, IStringWrapper stringWrapper, IPSALogger log)
        {
            _string = stringWrapper;
            _gpdStringDictionary = gpdStringDictionary;
            // A null model throws ArgumentNullException.
            _Model = model ?? throw new ArgumentNullException(nameof(model));
            _Name = _Model.Name;

            if (model.Name != null)
            {
                _DisplayName = localizationHelper.GetIDSWorkAround(_Model.Name.NamespaceName, _Model.Name.LocalName);
            }

            // DisplayString is preferred over the DisplayName property. If neither exists, the
            // helper's empty result stays. Text not starting with "IDS_" counts as already
            // translated.
            if (_string.IsNullOrEmpty(_DisplayName))
            {
                if (_Model.ScoredProperties.ContainsKey("DisplayString") || _Model.Properties.ContainsKey(PSNS.Psk.DisplayName))
                {
                    _DisplayName = (string)(_Model.ScoredProperties.ContainsKey("DisplayString") ? _Model.ScoredProperties["DisplayString"].Value.Value : _Model.Properties[PSNS.Psk.DisplayName].Value.Value);
                    if (!_string.StartsWith(_DisplayName, "IDS_", StringComparison.CurrentCulture))
                    {
                        _IsTranslated = true;
                    }
                }
            }

            // An option without a name, such as a pages-per-sheet entry, takes its id from the
            // PagesPerSheet scored value. Any exception is logged and the id stays null.
            if (model.Name != null)
            {
                _AutomationID = CreateAutomationID(ViewModelType.Option, _Model.Name.LocalName);
            }
            else
            {
                try
                {
                    if (model.ScoredProperties.ContainsKey(PSNS.Psk.PagesPerSheet))
                    {
                        IScoredPropertyModel pagesPerSheet = model.ScoredProperties[PSNS.Psk.PagesPerSheet];
                        _AutomationID = CreateAutomationID(ViewModelType.Option, pagesPerSheet.Value.Value);
                    }
                }
                catch (Exception exception)
                {
                    var errorMsg = "Exception in optionpartviewmodel";

                    log.E($"{errorMsg}: {exception.Message}");
                }
            }

            // A null id still gives ".DeleteButton", because string concatenation treats null as
            // empty.
            DeleteAutomationID = _AutomationID + ".DeleteButton";
            DeleteCommand = new RelayCommand(null, Delete);

            _IsVisible = true;
            // Category entries start disabled, and the IsEnabled setter then ignores writes for
            // them.
            _IsEnabled = !isCategory;
            IsCategory = isCategory;
            _IsSupported = true;
        }

        /// <summary>
        /// Shows the given resource key as the display name. Since _IsTranslated stays false,
        /// DisplayName looks the key up. DeleteCommand and DeleteAutomationID stay null on this
        /// path.
        /// </summary>
        public OptionPartViewModel(IOptionModel model, bool isCategory, string idsString, IGPDStringDictionary gpdStringDictionary, ILocalizationHelper localizationHelper, IStringWrapper stringWrapper, IPSALogger log)
        {
            _string = stringWrapper;
            _gpdStringDictionary = gpdStringDictionary;
            _Model = model ?? throw new ArgumentNullException(nameof(model));
            _Name = _Model.Name;
            _DisplayName = idsString;

            if (model.Name != null)
            {
                _AutomationID = CreateAutomationID(ViewModelType.Option, _Model.Name.LocalName);
            }

            _IsVisible = true;
            _IsEnabled = !isCategory;
            IsCategory = isCategory;
            _IsSupported = true;
        }

        /// <summary>
        /// Same as the first constructor with isCategory false.
        /// </summary>
        public OptionPartViewModel(IOptionModel model, IGPDStringDictionary gpdStringDictionary, ILocalizationHelper localizationHelper, IStringWrapper stringWrapper, IPSALogger log)
            : this(model, false, gpdStringDictionary, localizationHelper, stringWrapper, log)
        {
        }

        #endregion

        #region Events


        /// <summary>
        /// Raised on every WarningLevel set, even when the value is unchanged.
        /// </summary>
        public event WarningLevelChangedEventHandler WarningLevelChanged;

        /// <summary>
        /// Raised by Delete when DeleteCommand runs.
        /// </summary>
        public event DeleteOptionPartViewModel DeleteOptionEvent;

        #endregion

        #region Properties

        public string AutomationID
        {
            get { return _AutomationID; }
        }

        public bool IsCategory
        {
            get => _IsCategory;

            set
            {
                _IsCategory = value;
                OnPropertyChanged(nameof(IsCategory));
            }
        }

        public string DisplayName
        {
            get
            {
                // An untranslated value is treated as a resource key and looked up; a translated
                // one is returned as is.
                if (_IsTranslated == false)
                {
                    return _gpdStringDictionary.GetString(_DisplayName);
                }
                else
                {
                    return _DisplayName;
                }
            }

            set
            {
                // Works out the translated flag again from the "IDS_" prefix and writes the new
                // text back into the model's DisplayName property.
                _DisplayName = value;

                if (!_string.StartsWith(_DisplayName, "IDS_", StringComparison.CurrentCulture))
                {
                    _IsTranslated = true;
                }
                else
                {
                    _IsTranslated = false;
                }

                OnPropertyChanged(nameof(DisplayName));
                if (_Model != null)
                {
                    _Model.Properties[PSNS.Psk.DisplayName].Value.Value.AsString = value;
                }
            }
        }

        public bool IsEnabled
        {
            get => _IsEnabled;

            set
            {
                // Writes are ignored while the entry is a category.
                if (IsCategory is false)
                {
                    _IsEnabled = value;
                    OnPropertyChanged(nameof(IsEnabled));
                }
            }
        }

        public bool IsVisible
        {
            // Options constrained by Job or Application report invisible whatever _IsVisible
            // holds.
            get => _IsVisible && _Model?.ConstrainedType != OptionConstrainedType.Job && _Model?.ConstrainedType != OptionConstrainedType.Application;

            set
            {
                _IsVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        public bool IsDropdownOpen
        {
            get => _IsDropdownOpen;

            set
            {
                if (_IsDropdownOpen != value)
                {
                    _IsDropdownOpen = value;
                    OnPropertyChanged(nameof(IsDropdownOpen));
                }
            }
        }


        /// <summary>
        /// Computed on each read; it raises no change notification of its own.
        /// </summary>
        public bool IsTreeViewPadding => IsDropdownOpen == true && IsCategory is false;

        public bool CanDelete { get => _canDelete; set { _canDelete = value; OnPropertyChanged(nameof(CanDelete)); } }
        public ICommand DeleteCommand { get; }
        public string DeleteAutomationID { get; }
        public IOptionModel Model => _Model;

        public XName Name
        {
            get => _Name;

            protected set => _Name = value;
        }
        public ConstraintSet.WarningLevelType WarningLevel
        {
            get => _WarningLevel;

            set
            {
                _WarningLevel = value;
                WarningLevelChanged?.Invoke(this, _WarningLevel);
                OnPropertyChanged(nameof(WarningLevel));
            }
        }

        #endregion

        #region Fields
        protected string _AutomationID;
        #endregion

        #region Methods
        /// <summary>
        /// Plain auto-property; changing it raises no notification.
        /// </summary>
        public bool IsLocked { get; set; } = false;

        #endregion

        #region Fields

        private readonly IOptionModel _Model;
        private readonly IGPDStringDictionary _gpdStringDictionary;
        private string _DisplayName;
        private bool _IsEnabled = true;
        private bool _IsVisible = true;
        private bool _IsCategory;
        private bool _IsTranslated;
        private bool _IsDropdownOpen;
        private XName _Name;
        private ConstraintSet.WarningLevelType _WarningLevel;

        private readonly IStringWrapper _string;
        private bool _canDelete;
        private bool _IsSupported = true;
        /// <summary>
        /// No change notification is raised when this is set.
        /// </summary>
        public bool IsSupported { get => _IsSupported; set => _IsSupported = value; }

        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        private void Delete(object obj)
        {
            DeleteOptionEvent?.Invoke(this);
        }

        #endregion
    }

    /// <summary>
    /// Option view model with a selection flag, built through the non-category constructor.
    /// </summary>
    public class OptionSelectedPartViewModel : OptionPartViewModel, IOptionSelectedPartViewModel
    {
        #region Constructors

        public OptionSelectedPartViewModel(IOptionModel model, IGPDStringDictionary gpdStringDictionary, ILocalizationHelper localizationHelper, IStringWrapper stringWrapper, IPSALogger log)
            : base(model, gpdStringDictionary, localizationHelper, stringWrapper, log)
        {
        }

        #endregion

        #region Properties

        public bool IsSelected
        {
            get => _IsSelected;

            set
            {
                // Notifies only when the value actually changes.
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }

        #endregion

        #region Fields

        private bool _IsSelected;

        #endregion
    }
}
