/*
 * Builds the view model for one print-schema feature and its nested features. The constructor
 * wraps each option in an option view model, leaving out options constrained by Application or
 * Job, and builds a child of the same type for each nested feature before choosing a first
 * selection. The SelectedItem setter decides which option may become selected, based on the lock
 * and the option's warning level. It also keeps the previous selection, which
 * IsLfpConstraintMsgVisible can restore for a few features when the constraint message closes.
 * CurrentTicket writes the selection, plus any sub-features marked as applied, into a psf:Feature
 * element.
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
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts
{
    /// <summary>
    /// Holds the option list, the selection, and the constraint-message state for one feature.
    /// Nested features are kept by name as view models of the same interface.
    /// </summary>
    public class FeaturePartViewModel : PartViewModelBase, IFeaturePartViewModel
    {
        #region Constructors

        public FeaturePartViewModel(
            IFeatureModel model,
            IMemberInfoGetting memberInfoGetting,
            IGPDStringDictionary gpdStringDictionary,
            IPSALogger log,
            ILocalizationHelper localizationHelper,
            IStringWrapper stringWrapper,
            IXElementWrapper xElement,
            IValidationHelper validationHelper,
            string optionNameSelectedForDisabled = "")
            : base(model, gpdStringDictionary, stringWrapper)
        {
            // Only the model is null-checked, and a null model throws ArgumentNullException. The
            // other dependencies are stored as given.
            _Model = model ?? throw new ArgumentNullException(nameof(model));
            _memberInfoGetting = memberInfoGetting;
            _xElement = xElement;
            _stringWrapper = stringWrapper;

            if (_Model.Name != null)
            {
                // The display name is first looked up through the localization helper using the
                // feature's namespace and local name.
                _DisplayName = localizationHelper.GetIDSWorkAround(_Model.Name.NamespaceName, _Model.Name.LocalName);
            }

            // If the helper gave nothing, the model's DisplayName property is used instead. A
            // value that does not start with "IDS_" is marked as already translated; otherwise it
            // stays a resource key.
            if (_string.IsNullOrEmpty(_DisplayName))
            {
                _DisplayName = (string)_Model.Properties[PSNS.Psk.DisplayName].Value.Value;
                if (!_string.StartsWith(_DisplayName, "IDS_", StringComparison.CurrentCulture))
                {
                    _IsTranslated = true;
                }
            }

            // Removes spaces from the local name, so "Page Size" becomes
            // "PageSize_ConstraintMessageBoxName".
            _constraintMessageBoxName = _Model.Name.LocalName.Replace(" ", string.Empty) + "_ConstraintMessageBoxName";

            // Each nested feature gets its own view model, built recursively with the same
            // dependencies. No optionNameSelectedForDisabled is passed, so children built here
            // start unlocked.
            foreach (var feature in _Model.Features.Values)
            {
                _SubFeatures.Add(feature.Name, new FeaturePartViewModel(feature, _memberInfoGetting, _gpdStringDictionary, log, localizationHelper, _string, _xElement, validationHelper));
            }

            foreach (var o in _Model.Options)
            {
                // Options with a null name skip this check and go to the plain branch. Custom-form
                // options get a CustomOptionPartViewModel whose button command does nothing.
                if (o.Name != null && validationHelper.CheckIsCustomForm(o.Name.LocalName, _stringWrapper))
                {
                    // In both branches, options constrained by Application or Job never enter the
                    // list.
                    if (o.ConstrainedType != OptionConstrainedType.Application &&
                        o.ConstrainedType != OptionConstrainedType.Job)
                    {
                        var customOptionVM = new CustomOptionPartViewModel(o, _gpdStringDictionary, localizationHelper, _string, log)
                        {
                            IsCustom = true,
                            CustomButtonClicked = new RelayCommand(null, _ => { })
                        };

                        _OptionItemVMs.Add(customOptionVM);
                    }
                }
                else
                {
                    if (o.ConstrainedType != OptionConstrainedType.Application && o.ConstrainedType != OptionConstrainedType.Job)
                    {
                        OptionPartViewModel optionsVM;

                        // The None option of PageColorManagement shows the fixed resource key
                        // IDS_APPLICATION_MANAGED_COLORS instead of its own name.
                        if (_Model.Name.LocalName == "PageColorManagement" && o.Name.LocalName == "None")
                        {
                            optionsVM = new OptionPartViewModel(o, false, "IDS_APPLICATION_MANAGED_COLORS", _gpdStringDictionary, localizationHelper, _string, log);
                        }
                        else
                        {
                            optionsVM = new OptionPartViewModel(o, _gpdStringDictionary, localizationHelper, _string, log);
                        }

                        _OptionItemVMs.Add(optionsVM);
                    }
                }
            }

            if (_OptionItemVMs.Count > 0)
            {
                // Selects the option named by the argument, or the first option if none matches.
                // SetInitialValue must run before IsLocked is set, because it returns early while
                // locked. From then on the setter always falls back to InitialValue.
                if (!stringWrapper.IsNullOrEmpty(optionNameSelectedForDisabled))
                {
                    var selectedOption = _OptionItemVMs.FirstOrDefault(o => o.Model.Name.LocalName == optionNameSelectedForDisabled);
                    SelectedItem = selectedOption ?? _OptionItemVMs[0];
                    SetInitialValue();
                    IsLocked = true;
                }
                else
                {
                    // The setter still applies its warning-level check to this first option.
                    SelectedItem = _OptionItemVMs[0];
                }
            }

            // A feature with fewer than two options offers no choice and is hidden. With zero
            // options it is also unsupported. Children are hidden and take this feature's
            // IsSupported. Example: one option gives IsVisible false with IsSupported unchanged.
            if (_OptionItemVMs.Count < 2)
            {
                IsVisible = false;
                if (_OptionItemVMs.Count == 0)
                {
                    IsSupported = false;
                }
                foreach (var item in _SubFeatures)
                {
                    item.Value.IsVisible = false;
                    item.Value.IsSupported = IsSupported;
                }
            }

            // Initialize last selected item
            _lastValueSelected = SelectedItem;
            // Starts false, so a parent's CurrentTicket leaves this feature out until a caller
            // sets the flag.
            _IsAppliedToTIcket = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised from the SelectedItem setter with the new selection, and only when the reference
        /// actually changes.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Raised only by NotifyItemsChanged.
        /// </summary>
        public event ItemsChangedEventHandler ItemsChanged;

        #endregion

        #region Properties

        // Constraints related properties

        public ObservableCollection<string> ConstraintTargets
        {
            get { return _ConstraintTargets; }
            set
            {
                _ConstraintTargets = value;
                OnPropertyChanged(nameof(ConstraintTargets));
            }
        }

        /// <summary>
        /// Setting the sources also notifies LfpConstraintSources, because that value is built from
        /// them.
        /// </summary>
        public ObservableCollection<string> ConstraintSources
        {
            get => _ConstraintSources;

            set
            {
                _ConstraintSources = value;
                OnPropertyChanged(nameof(ConstraintSources));
                OnPropertyChanged(nameof(LfpConstraintSources));
            }
        }

        /// <summary>
        /// Joins the sources with ", ", so ["A","B"] becomes "A, B", then passes the result to
        /// GetConstraintMessage. Reading this property therefore also updates
        /// IsApplicationConstraint.
        /// </summary>
        public string LfpConstraintSources
        {
            get
            {
                string constraintSources = string.Empty;
                foreach (var constraintSource in ConstraintSources)
                {
                    constraintSources += ((constraintSources.Length > 0) ? ", " : string.Empty) + constraintSource;
                }

                return GetConstraintMessage(constraintSources);
            }
        }

        public XElement CurrentTicket
        {
            get
            {
                // With nothing selected there is no ticket fragment.
                if (SelectedItem == null)
                {
                    return null;
                }

                var element = new XElement(PSNS.Psf.Feature);
                element.SetAttributeValue("name", PSNS.XNameToPrefixName(Model.Name));
                // Reparsing the option's XML string gives a separate element, so the removals
                // below leave the option model's element untouched. The fragment keeps no
                // psf:Property descendants and no constrained attribute.
                var child = _xElement.Parse(SelectedItem.Model.OriginXmlElement.ToString(), LoadOptions.None);
                child.Descendants(PSNS.Psf.Property).Remove();
                child.Attribute("constrained")?.Remove();
                element.Add(child);
                // Sub-feature tickets are nested only when their IsAppliedToTIcket flag is set,
                // and each of them applies the same rule to its own children.
                SubFeatures.Values.ToList().ForEach(sub =>
                {
                    if (sub.IsAppliedToTIcket)
                    {
                        element.Add(sub.CurrentTicket);
                    }
                });

                return element;
            }
        }

        /// <summary>
        /// Filled once by SetInitialValue; stays null if that never ran unlocked.
        /// </summary>
        public IOptionPartViewModel InitialValue
        {
            get
            {
                return _InitialValue;
            }
        }

        public bool IsAppliedToTIcket { get => _IsAppliedToTIcket; set => _IsAppliedToTIcket = value; }

        public bool IsConstraintMessageVisible
        {
            get
            {
                // Mirrors IsLfpConstraintMsgVisible, whose setter raises the change notification
                // for this property too.
                return IsLfpConstraintMsgVisible;
            }
        }

        public bool IsConstraintMessageVisibleChecked
        {
            get => _IsConstraintMessageVisibleChecked;

            set
            {
                _IsConstraintMessageVisibleChecked = value;
                OnPropertyChanged(nameof(IsConstraintMessageVisibleChecked));
            }
        }

        public bool IsApplicationConstraint
        {
            get => _IsApplicationConstraint;

            set
            {
                _IsApplicationConstraint = value;
                OnPropertyChanged(nameof(IsApplicationConstraint));
            }
        }

        /// <summary>
        /// If the text mentions JobApplicationName, the message names the application and
        /// IsApplicationConstraint becomes true. Otherwise it is the sources followed by a space
        /// and the conflict text, for example "A, B " + the text for
        /// IDS_LFP_CONSTRAINT_CONFLICT_MESSAGE.
        /// </summary>
        private string GetConstraintMessage(string lfpConstraintSources)
        {
            if (lfpConstraintSources.Contains("JobApplicationName"))
            {
                // Split() with no arguments splits on whitespace, so the last word is taken as the
                // application name.
                var appName = lfpConstraintSources.Split().Last();
                Shared.Model.Constraints.Constants.ApplicationNameConstants.ApplicationNameMap.TryGetValue(appName, out var appNameMapping);

                IsApplicationConstraint = true;

                // The mapped name is used when the map has one, else the raw word. A null result
                // from Format becomes an empty string.
                return _stringWrapper.Format(_gpdStringDictionary.GetString("IDS_LFP_APPLICATION_CONSTRAINT_MESSAGE"), appNameMapping ?? appName) ?? "";
            }
            else
            {
                IsApplicationConstraint = false;

                return lfpConstraintSources + " " + _gpdStringDictionary.GetString("IDS_LFP_CONSTRAINT_CONFLICT_MESSAGE");
            }

        }

        public ObservableCollection<IOptionPartViewModel> Items
        {
            get
            {
                return _OptionItemVMs;
            }
            set
            {
                // Replacing the collection does not touch SelectedItem, which may then point at an
                // item outside the new list.
                _OptionItemVMs = value;
                OnPropertyChanged(nameof(Items));
            }
        }
        public ObservableCollection<IOptionPartViewModel> CompleteItems { get; set; }

        /// <summary>
        /// While locked, the stored InitialValue wins over the given value, or the given value is
        /// taken if there is none. While unlocked, any value whose WarningLevel is not Disable is
        /// accepted.
        /// </summary>
        public IOptionPartViewModel SelectedItem
        {
            get => _SelectedItem;

            set
            {
                IOptionPartViewModel selected = null;
                bool shouldSelect = false;

                if (IsLocked)
                {
                    if (InitialValue == null)
                    {
                        shouldSelect = true;
                        selected = value;
                    }
                    else
                    {
                        shouldSelect = true;
                        selected = InitialValue;
                    }
                }
                else if (value?.WarningLevel != ConstraintSet.WarningLevelType.Disable)
                {
                    shouldSelect = true;
                    selected = value;
                }

                // Compares by reference. The outgoing selection is saved before SelectionChanged
                // and PropertyChanged fire.
                if (shouldSelect && !ReferenceEquals(_SelectedItem, selected))
                {
                    _lastValueSelected = _SelectedItem;
                    _SelectedItem = selected;
                    SelectionChanged?.Invoke(this, _SelectedItem);
                    OnPropertyChanged(nameof(SelectedItem));
                }
            }
        }

        public XNameDictionary<IFeaturePartViewModel> SubFeatures
        {
            get { return _SubFeatures; }
        }

        /// <summary>
        /// Every set raises three notifications. When the flag goes from true to false for a
        /// feature in _selectedItemFeatureChangesConstrained, the selection goes back to
        /// _lastValueSelected through the setter's rules. That revert stores the current item as
        /// the new last value, so a second revert swaps them back.
        /// </summary>
        public bool IsLfpConstraintMsgVisible
        {
            get => _IsLfpConstraintMsgVisible;
            set
            {
                var prevValue = _IsLfpConstraintMsgVisible;
                _IsLfpConstraintMsgVisible = value;
                OnPropertyChanged(nameof(IsLfpConstraintMsgVisible));
                // The property name is taken from the expression through _memberInfoGetting.
                OnPropertyChanged(_memberInfoGetting.GetMemberName(() => IsConstraintMessageVisible));
                OnPropertyChanged(nameof(LfpConstraintSources));

                if (prevValue != _IsLfpConstraintMsgVisible && !_IsLfpConstraintMsgVisible && _selectedItemFeatureChangesConstrained.Contains(Model.Name.LocalName))
                {
                    SelectedItem = _lastValueSelected;
                }
            }
        }

        public string ConstraintMessageBoxName
        {
            get => _constraintMessageBoxName;
        }
        public IFeatureModel Model
        {
            get => _Model;
        }

        #endregion

        #region Methods 

        /// <summary>
        /// Passes the current Items collection. Callers decide when to raise it.
        /// </summary>
        public void NotifyItemsChanged()
        {
            ItemsChanged?.Invoke(this, Items);
        }

        /// <summary>
        /// Moves the selection to another item before removing the item, so the selection never
        /// points at a removed option. If no other enabled item exists, null goes through the setter's
        /// rules.
        /// </summary>
        public void RemoveItem(IOptionPartViewModel item)
        {
            // Removing an item that is not selected leaves the selection as it is.
            if (SelectedItem == item)
            {
                SelectedItem = Items.FirstOrDefault(i => i != item && i.WarningLevel != ConstraintSet.WarningLevelType.Disable);
            }

            Items.Remove(item);
        }

        /// <summary>
        /// Writes the fields directly, bypassing the setters. No PropertyChanged or
        /// SelectionChanged is raised, the lock and warning-level checks are skipped, and
        /// _lastValueSelected is left unchanged.
        /// </summary>
        public void ForceItemSourceChange(ObservableCollection<IOptionPartViewModel> items, IOptionPartViewModel selectedItem)
        {
            // Set the items directly to prevent crash on changing the ItemSource after it has been set
            _OptionItemVMs = items;

            // Set the currently selected item directly for the same reason.
            _SelectedItem = selectedItem;
        }

        /// <summary>
        /// Does nothing while locked. A second call throws FieldAccessException once a value is
        /// recorded. Otherwise it stores the current selection, which may be null, and notifies.
        /// </summary>
        public void SetInitialValue()
        {
            if (IsLocked)
            {
                return;
            }

            if (_InitialValue != null)
            {
                throw new FieldAccessException("Initial value can be set only 1 time.");
            }

            _InitialValue = _SelectedItem;
            OnPropertyChanged(nameof(InitialValue));
        }

        #endregion

        #region Fields

        private readonly IFeatureModel _Model;
        /// <summary>
        /// Keyed by each sub-feature's XName, as filled in the constructor.
        /// </summary>
        private XNameDictionary<IFeaturePartViewModel> _SubFeatures = new XNameDictionary<IFeaturePartViewModel>();
        private IOptionPartViewModel _InitialValue;
        private ObservableCollection<string> _ConstraintTargets = new ObservableCollection<string>();
        private ObservableCollection<string> _ConstraintSources = new ObservableCollection<string>();
        private bool _IsAppliedToTIcket;
        private bool _IsConstraintMessageVisibleChecked;
        private bool _IsApplicationConstraint;
        private IOptionPartViewModel _SelectedItem;
        private bool _IsLfpConstraintMsgVisible;
        private IMemberInfoGetting _memberInfoGetting;
        private ObservableCollection<IOptionPartViewModel> _OptionItemVMs = new ObservableCollection<IOptionPartViewModel>();

        private IXElementWrapper _xElement;
        private string _constraintMessageBoxName;

        private IStringWrapper _stringWrapper;
        /// <summary>
        /// The selection held before the latest change. IsLfpConstraintMsgVisible uses it to
        /// revert.
        /// </summary>
        private IOptionPartViewModel _lastValueSelected;
        private bool _IsEnabledWithinFeature = true;
        /// <summary>
        /// Local names of features whose selection reverts when their constraint message is hidden.
        /// </summary>
        private readonly List<string> _selectedItemFeatureChangesConstrained = new List<string>()
        {
            "DocumentRGBColor",
            "DocumentCMYKInks",
            "JobFolderStyle"
        };

        /// <summary>
        /// Also notifies IsEnabled, because that value combines this flag with the base flag.
        /// </summary>
        public bool IsEnabledWithinFeature
        {
            get => _IsEnabledWithinFeature;
            set
            {
                _IsEnabledWithinFeature = value;
                OnPropertyChanged(nameof(IsEnabledWithinFeature));
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        /// <summary>
        /// Hides the base property. A read is true only when both the base flag and the
        /// within-feature flag are true; a write goes to the base flag only. Access through a
        /// base-typed reference sees only the base flag.
        /// </summary>
        public new bool IsEnabled { get => base.IsEnabled && _IsEnabledWithinFeature; set => base.IsEnabled = value; }

        #endregion
    }
}
