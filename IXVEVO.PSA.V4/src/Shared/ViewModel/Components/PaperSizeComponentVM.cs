/*
 * Turns the printer's media size feature into a grouped paper size drop-down, and lets the user
 * add, edit and delete custom sizes through a popup. InitItems rebuilds Part.CompleteItems so that
 * each family header has its sizes sorted beneath it and the custom group comes last.
 * GetFamilySelection then applies the persisted family checkboxes, and RefreshFamilies copies only
 * the entries of selected families into Part.Items and restores the selection. Clients whose queue
 * name starts with two backslashes store custom sizes in the UPB CustomMediaSizesString and in
 * DicPaperSize; other clients add a printer form. A change to page scaling re-runs a check that
 * disables sizes whose scaled dimensions fall outside the capability limits, and that check ends
 * with RefreshFamilies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Input;
using System.Xml.Linq;
using Windows.Data.Xml.Dom;

using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;

using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;

using RalbeTia;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    /// <summary>
    /// ViewModel for a drop down style component that also allows for adding in new options to the list
    /// </summary>
    public class PaperSizeComponentVM : ComponentViewModel, IPaperSizeComponentVM
    {
        #region Private Feilds

        /// <summary>
        /// Command for the more-options button. Each run copies MoreOptions into a new collection
        /// on the main window view model, so later changes to the list appear there only after the
        /// next run.
        /// </summary>
        private readonly ICommand _MoreOptionButtonClicked;
        private readonly List<IComponentViewModel> _MoreOptions = new List<IComponentViewModel>();
        private readonly bool _IsSharedClient;
        private ICommand _AddButtonCommand;
        private string _AddButtonName;
        private string _AddCustomAutomationId;
        private IParameterDefPartViewModel _CustomDisplayNamePartVM;
        private IFeaturePartViewModel _Part;
        /// <summary>
        /// Holds the popup built by the latest ShowPopup call. Its Save command reads width,
        /// height, name and tag from this field when clicked.
        /// </summary>
        private IUICustomPaperSizePopup _PopupVM;

        /// <summary>
        /// A verbatim string, so it is two backslash characters. The constructor compares it with
        /// the first two characters of the queue name, so a name such as \\server\queue marks a
        /// shared client.
        /// </summary>
        private const string _SharedModelNameSymbol = @"\\";

        /// <summary>
        /// Each summary item is created once and handed out on every read; the summary members
        /// clear and refill its Values each time.
        /// </summary>
        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;
        private bool _AddButtonEnabled;
        private bool _AddCustomButtonEnabled;
        private string _Description;
        private bool _IsDropdownOpen;

        /// <summary>
        /// Bounds read from the MediaSizeWidth/Height parameter definitions. They stay 0 when
        /// either definition is missing, but then the constructor returns before any scaling check
        /// can use them.
        /// </summary>
        private readonly int minMediaSizeWidth;
        private readonly int maxMediaSizeHeight;
        private readonly int minMediaSizeHeight;
        /// <summary>
        /// Prefix used for custom option names and DicPaperSize keys, for example
        /// "&lt;prefix&gt;:UserForm3".
        /// </summary>
        private readonly string IppPrefix;

        private readonly char _FamiliesSeparator = ';';
        private readonly char _FamilyValueSeparator = ':';
        private readonly ILocalizationHelper _localizationHelper;
        private readonly ICompositionModel _compositionModel;
        private readonly IPresetManager _presetManager;
        private readonly ISettingsPopupModel _settingsPopupModel;
        private readonly IPopupManager _popupManager;
        private readonly IDeviceTabModel _deviceTabModel;
        private readonly Util.Interfaces.IValidationHelper _validationHelper;
        private readonly IRegexWrapper _regex;
        private readonly IPackageWrapper _package;
        private readonly IPathWrapper _path;
        private readonly IXElementWrapper _xElement;
        private readonly IConvertWrapper _convert;
        private readonly IMathWrapper _math;
        private readonly IDoubleWrapper _double;
        private readonly DCALib.View.Converters.UnitValue2MM _unitValueMm;
        private const string MM = "mm";
        private const string In = "in";
        private readonly ISettingsUISessionWrapper _settings;
        private readonly IUnitsHelper _unitsHelper;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Initializes a new instance of the PaperSizeComponentVM class
        /// </summary>
        /// <param name="groupName">Name of the group the component belongs to</param>
        /// <param name="localizationHelper">LocalizationHelper object</param>
        public PaperSizeComponentVM(string groupName, IMainWindowViewModel mainWindowViewModel, ICompositionModel compositionModel, IDeviceTabModel deviceTabModel, IPresetManager presetManager, ISettingsPopupModel settingsPopupModel, IGPDStringDictionary gpdStringDictionary, IPSALogger logger, IStringWrapper stringWrapper, ILocalizationHelper localizationHelper, IPopupManager popupManager, Util.Interfaces.IValidationHelper validationHelper, IRegexWrapper regex, IPackageWrapper package, IPathWrapper path, IXElementWrapper xElement, IConvertWrapper convert, IUnitsHelper unitsHelper, IMathWrapper math, IDoubleWrapper d, DCALib.View.Converters.UnitValue2MM unitValueMm, ISettingsUISessionWrapper settings)
        : base(groupName, gpdStringDictionary, logger, stringWrapper)
        {
            // Part and CustomDisplayNamePartVM must be set before InitItems, which reads Part's
            // item lists. The summary items are built after _DisplayName is taken from Part.
            this._compositionModel = compositionModel;
            this._presetManager = presetManager;
            this._settingsPopupModel = settingsPopupModel;
            this._localizationHelper = localizationHelper;
            this._popupManager = popupManager;
            this._deviceTabModel = deviceTabModel;
            this._validationHelper = validationHelper;
            this._regex = regex;
            this._package = package;
            this._path = path;
            this._xElement = xElement;
            this._convert = convert;
            this._unitsHelper = unitsHelper;
            this._math = math;
            this._double = d;
            this._settings = settings;
            this._unitValueMm = unitValueMm;
            var capNode = _compositionModel.PrinterExtensionArgs.PrinterCapabilityXml;
            // GetPrefixOfNamespace gives null when the capability XML does not declare that
            // namespace, and "ns0000" is used then.
            IppPrefix = capNode.GetPrefixOfNamespace("http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp") ?? "ns0000";

            // Both lookups are guarded, so a capability set without the media size feature or the
            // custom size name parameter leaves that property null.
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.Psk.PageMediaSize))
                Part = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.PageMediaSize];
            if (_compositionModel.DicPartViewModel.ParameterDictionary.ContainsKey(PSNS.Ns0000.PageMediaSizeCustomSizeName))
                CustomDisplayNamePartVM = _compositionModel.DicPartViewModel.ParameterDictionary[PSNS.Ns0000.PageMediaSizeCustomSizeName];
            if (Part != null)
            {
                // These subscriptions route every later selection change and IsEnabled change on
                // the feature into the family checkboxes and the add button.
                Part.SelectionChanged += Part_SelectionChanged;
                Part.PropertyChanged += Part_PropertyChanged;
                // The automation id uses the feature's local name, or the fixed text "Paper Size"
                // when there is no feature.
                _AutomationID = CreateAutomationID(ViewModelType.Component, Part.Name.LocalName);
            }
            else _AutomationID = CreateAutomationID(ViewModelType.Component, "Paper Size");

            if (CustomDisplayNamePartVM != null)
            {
                CustomDisplayNamePartVM.ValueChanged += new ValueChangedEventHandler(CustomDisplayNamePartVM_ValueChanged);
            }

            // Shared-client test: the first two characters of the queue name must equal two
            // backslashes, compared with the current culture.
            _IsSharedClient = _stringWrapper.Equals(_stringWrapper.Substring(_compositionModel.PrinterExtensionArgs.QueueName, 0, 2), _SharedModelNameSymbol, System.StringComparison.CurrentCulture);
            // Families starts empty so that readers never see null; InitItems replaces it through
            // RefreshFamilies.
            Families = [];
            InitItems();

            _DisplayName = Part?.DisplayName;
            _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);

            _Description = "";
            // The add button label is "+ " followed by the localized custom string.
            _AddButtonName = string.Format("+ {0}", _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_CUSTOM.LocalName));
            AddCustomAutomationID = "Option.AddCustomButton";
            _AddButtonEnabled = true;

            // The add button opens the popup in add mode, with no item.
            AddButtonCommand = new RelayCommand(null, x => ShowPopup());
            
            _MoreOptionButtonClicked = new RelayCommand(null, (x) =>
            {
                mainWindowViewModel.MoreOptionViewModel = new ObservableCollection<IComponentViewModel>(MoreOptions);
            });

            // Without both the height and the width parameter definitions the constructor stops
            // here. The limits stay 0, no scaling check runs, and no handler is attached to the
            // scale parameter.
            if (!_compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels.ContainsKey(PSNS.Psk.PageMediaSizeMediaSizeHeight.LocalName) || !_compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels.ContainsKey(PSNS.Psk.PageMediaSizeMediaSizeWidth.LocalName)) { return; }
            var pageMediaHeightModel = _compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels[PSNS.Psk.PageMediaSizeMediaSizeHeight];
            // Only max height, min height and min width are read, so the scaling check never tests
            // width against an upper bound.
            maxMediaSizeHeight = (int)pageMediaHeightModel.Properties[PSNS.Psf.MaxValue].Value.Value;
            minMediaSizeHeight = (int)pageMediaHeightModel.Properties[PSNS.Psf.MinValue].Value.Value;
            var pageMediaWidthModel = _compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels[PSNS.Psk.PageMediaSizeMediaSizeWidth];
            minMediaSizeWidth = (int)pageMediaWidthModel.Properties[PSNS.Psf.MinValue].Value.Value;
            var pageScaling = _compositionModel.DicPartViewModel.ParameterDictionary[PSNS.Psk.PageScalingScale];
            // Runs the limit check once with the current scale so that out-of-range sizes start
            // disabled; the subscription that follows keeps them in step with later scale changes.
            CheckAllowedDocumentSizesForLFP((int)pageScaling.Value);
            pageScaling.ValueChanged += OnPageScalingScaleValueChanged;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True if the add button should be enabled
        /// </summary>
        public bool AddButtonEnabled
        {
            get { return _AddButtonEnabled; }
            set
            {
                // Also raises AddButtonVisible, which only returns this value and would otherwise
                // not refresh in the view.
                _AddButtonEnabled = value;
                OnPropertyChanged("AddButtonEnabled");
                OnPropertyChanged("AddButtonVisible");
            }
        }

        /// <summary>
        /// True if the add custom button should be enabled
        /// </summary>
        public bool AddCustomButtonEnabled
        {
            get { return _AddCustomButtonEnabled; }
            set
            {
                // Also raises AddCustomButtonVisible, which depends on Part.IsLocked as well; a
                // change to IsLocked alone raises nothing here.
                _AddCustomButtonEnabled = value;
                OnPropertyChanged("AddCustomButtonEnabled");
                OnPropertyChanged("AddCustomButtonVisible");
            }
        }

        /// <summary>
        /// True if the custom button should be visible
        /// </summary>
        public bool AddButtonVisible
        {
            get { return AddButtonEnabled; }
        }

        /// <summary>
        /// True if the Custom button should be visible
        /// </summary>
        public bool AddCustomButtonVisible
        {
            // Reads Part directly, so Part must be set.
            get { return AddCustomButtonEnabled && !Part.IsLocked; }
        }

        /// <summary>
        /// The command object reference instance which contains necessary informations needed for command invoking channel.
        /// </summary>
        public ICommand AddButtonCommand
        {
            get { return _AddButtonCommand; }
            set
            {
                _AddButtonCommand = value;
                OnPropertyChanged("AddButtonCommand");
            }
        }

        /// <summary>
        /// The name to show on the add button
        /// </summary>
        public string AddButtonName
        {
            get { return _AddButtonName; }
            set
            {
                _AddButtonName = value;
                OnPropertyChanged("AddButtonName");
            }
        }

        /// <summary>
        /// The automationID that should be assigned to the AddCustom Button
        /// </summary>
        public string AddCustomAutomationID
        {
            get { return _AddCustomAutomationId; }
            set
            {
                _AddCustomAutomationId = value;
                OnPropertyChanged("AddCustomAutomationID");
            }
        }

        /// <summary>
        /// The tooltip to show on the add button
        /// </summary>
        public string AddButtonToolTip { get; set; }

        /// <summary>
        /// Value of paper size pcm
        /// </summary>
        public IParameterDefPartViewModel CustomDisplayNamePartVM
        {
            get { return _CustomDisplayNamePartVM; }
            set
            {
                _CustomDisplayNamePartVM = value;
                OnPropertyChanged("CustomDisplayNamePartVM");
            }
        }

        /// <summary>
        /// Desctiption of the DropDownComponentVM
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                OnPropertyChanged("Description");
            }
        }

        public override bool IsVisible
        {
            // Visible only when the feature itself is visible and the group has not hidden this
            // component.
            get { return _Part.IsVisible && !_IsHiddenByGroup; }
            // The setter ignores the value and only raises the notification, so the view re-reads
            // the computed getter.
            set { OnPropertyChanged("IsVisible"); }
        }

        public bool IsDropdownOpen
        {
            get { return _IsDropdownOpen; }
            set
            {
                // Acts only on a real change. The flag is copied to each visible item; entries
                // that exist only in CompleteItems are not touched.
                if (_IsDropdownOpen != value)
                {
                    _IsDropdownOpen = value;
                    foreach (var option in Part.Items)
                    {
                        option.IsDropdownOpen = value;
                    }
                    OnPropertyChanged("IsDropdownOpen");
                }
            }
        }

        public ICommand MoreOptionButtonClicked
        {
            get { return _MoreOptionButtonClicked; }
        }

        public List<IComponentViewModel> MoreOptions
        {
            get { return _MoreOptions; }
        }

        public IFeaturePartViewModel Part
        {
            get { return _Part; }
            set
            {
                _Part = value;
                OnPropertyChanged("Part");
            }
        }

        public override ISummaryItem ChangeSummary
        {
            get
            {
                // The same instance is returned on every read, so it is cleared first. A value is
                // added only when the selected item is a different object from the initial one; an
                // unchanged feature yields an empty list.
                _ChangeSummaryItem.Values.Clear();
                if (Part.InitialValue != Part.SelectedItem)
                {
                    _ChangeSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }
                return _ChangeSummaryItem;
            }            
        }

        public override ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();
                // Reports the selection only when a default preset copy exists, contains this
                // feature, and its first option's name differs from the selected item's name.
                if ((_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name)) && _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != Part.SelectedItem.Name)
                {
                    _SaveSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }
                return _SaveSummaryItem;
            }
        }

        public List<IOptionSelectedPartViewModel> Families { get; private set; }

        #endregion

        #region Validate
        public bool CheckifFormExist([MarshalAs(UnmanagedType.LPTStr)] string formName)
        {
            return false;
        }

        public bool EditUserForm([MarshalAs(UnmanagedType.LPTStr)] string formName, int cx, int cy, int left, int top, int right, int bottom)
        {
            return false;
        }

        public void DeleteUserForm([MarshalAs(UnmanagedType.LPTStr)] string formName)
        {
        }

        public int EnumUserForms(StringBuilder returnedStr)
        {
            return 0;
        }

        /// <summary>
        /// Calculate the index of new added Custom Paper Size
        /// </summary>
        /// <returns>the Index of new added Custom Paper Size</returns>
        public string CustomPaperSizeNameIndex()
        {
            // Keeps the display names that IsCustomName accepts, strips the custom string and
            // parses the rest as a number. With the custom string X, names "X01", "X02" and "X04"
            // give {1, 2, 4}.
            var items = Part.Items
                .Where(x => IsCustomName(x.DisplayName)).ToList()
                .OrderBy(option => _stringWrapper.Replace(option.DisplayName, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_CUSTOM.LocalName), String.Empty, StringComparison.OrdinalIgnoreCase))
                .Select(option => Decimal.Parse(_stringWrapper.Replace(option.DisplayName, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_CUSTOM.LocalName), String.Empty, StringComparison.OrdinalIgnoreCase)))
                .ToList();
            // Tries i = 0, 1, 2 and so on, and stops at the first i where i+1 is not in use. With
            // {1, 2, 4} it stops at i = 2, giving "03". With no custom names the loop does not run
            // and the result is "01"; with {1, 2} it runs to the end and also gives "03".
            decimal i = 0;
            for (; i < items.Count; i++)
            {
                if (!items.Contains(i + 1))
                {
                    break;
                }
            }
            // "{0:00}" pads to at least two digits, which is the form IsCustomName requires;
            // values of 100 and above print in full.
            return _stringWrapper.Format("{0:00}", i + 1);
        }

        /// <summary>
        /// Returns the index after which item belongs in the family whose header is at
        /// categoryIndex, keeping that family sorted by width and then by height, ascending. It
        /// moves forward while the next entry belongs to the same family and is smaller than item.
        /// </summary>
        public int SearchPosition(IList<IOptionPartViewModel> items, int categoryIndex, IOptionPartViewModel item)
        {
            // Return Category position if item not found.
            bool findPosition = false;
            int retval = categoryIndex;
            while (!findPosition)
            {
                // Append option to the end of printDevice option.
                if (retval == items.Count - 1 || (items[retval + 1]?.IsCategory ?? false))
                {
                    findPosition = true;
                    continue;
                }
                var widthOfItemToInsert = item.Model.ScoredProperties[PSNS.Psk.MediaSizeWidth].Value.Value;
                var widthOfItemeInCollection = items[retval + 1].Model.ScoredProperties[PSNS.Psk.MediaSizeWidth].Value.Value;
                // Example: header at 0, members with widths 210 and 297 at 1 and 2. Inserting
                // width 250 moves past 210 (retval 1), then stops at 297, so the caller inserts at
                // index 2.
                if ((int)widthOfItemToInsert > (int)widthOfItemeInCollection)
                {
                    retval++;
                    continue;
                }
                else if ((int)widthOfItemeInCollection == (int)widthOfItemToInsert)
                {
                    var heightOfItemToInsert = item.Model.ScoredProperties[PSNS.Psk.MediaSizeHeight].Value.Value;
                    var heightOfItemInCollection = items[retval + 1].Model.ScoredProperties[PSNS.Psk.MediaSizeHeight].Value.Value;
                    if ((int)heightOfItemToInsert > (int)heightOfItemInCollection)
                    {
                        retval++;
                        continue;
                    }
                    else
                        findPosition = true;
                }
                else
                    findPosition = true;
            }
            return retval;
        }

        /// <summary>
        /// Rebuilds Part.CompleteItems as a grouped list. It holds a header per family in
        /// LFPPaperCategoryOrder order, each family's sizes sorted beneath it, then a custom header
        /// followed by the custom sizes. It ends by refreshing the visible Part.Items. It runs in
        /// the constructor and again after a custom size is created.
        /// </summary>
        public void InitItems()
        {
            IOptionPartViewModel customMediaSizeVM = null;
            var newList = new ObservableCollection<IOptionPartViewModel>();
            var families = new List<IOptionSelectedPartViewModel>();
            // Sizes are read from CompleteItems as well as Part.Items, so sizes of hidden families
            // are kept when the list is rebuilt.
            var sourceItems = (Part.CompleteItems ?? Enumerable.Empty<IOptionPartViewModel>()).Union(Part.Items).Where(i => !i.IsCategory).ToList();
            // sourceItems was already materialized by ToList, so assigning the new empty list here
            // does not change it. newList is filled afterwards, and CompleteItems sees every
            // addition because it is the same instance. Union drops duplicates, and old headers
            // are excluded so they are rebuilt fresh.
            Part.CompleteItems = newList;
            // Takes the families of the sizes present through PaperCategories, removes duplicates,
            // keeps those LFPPaperCategoryOrder knows, and sorts them by that order value, from
            // ANSI at 0 to Photo at 70.
            var familyCategories = sourceItems
                .Where(prt => PaperCategories.ContainsKey(prt.Name.LocalName))
                .Select(prt => PaperCategories[prt.Name.LocalName])
                .Distinct().ToList()
                .Where(cat => LFPPaperCategoryOrder.ContainsKey(cat))
                .OrderBy(cat => LFPPaperCategoryOrder[cat]).ToList();

            foreach (var familyCategory in familyCategories)
            {
                // A family whose string model is missing gets neither a checkbox entry nor a
                // header. Its sizes are then skipped below, because their header is not found.
                var category = _gpdStringDictionary.GetModel(familyCategory);
                if (category != null)
                {
                    // Every family starts selected; GetFamilySelection later replaces this with
                    // the persisted state.
                    families.Add(new OptionSelectedPartViewModel(category, _gpdStringDictionary, _localizationHelper, _stringWrapper, _log) { IsSelected = true });
                    newList.Add(new OptionPartViewModel(category, true, _gpdStringDictionary, _localizationHelper, _stringWrapper, _log));
                }
            }

            // Only two kinds of source item reach newList: sizes whose family has a header, and
            // custom items. Any other size is left out of CompleteItems.
            foreach (IOptionPartViewModel optionItemVM in sourceItems)
            {
                if (PaperCategories.ContainsKey(optionItemVM.Name.LocalName))
                {
                    string category = PaperCategories[optionItemVM.Name.LocalName];
                    var optionItemFamily = newList.FirstOrDefault(node => _stringWrapper.Equals(node.Name.LocalName, category, StringComparison.OrdinalIgnoreCase));
                    if (optionItemFamily != null)
                    {
                        int index = newList.IndexOf(optionItemFamily);
                        // Inserts one past the index SearchPosition returns, which keeps the
                        // family sorted.
                        var itemPosition = SearchPosition(newList, index, optionItemVM);
                        newList.Insert(itemPosition + 1, optionItemVM);
                    }
                }                
                // CustomMediaSize is remembered so it can be removed from Part.Items after the
                // loop.
                if (optionItemVM.Name != null && _stringWrapper.Equals(optionItemVM.Name.LocalName, PSNS.Psk.CustomMediaSize.LocalName, StringComparison.OrdinalIgnoreCase))
                {
                    customMediaSizeVM = optionItemVM;
                }

                if (optionItemVM is ICustomOptionPartViewModel customVM)
                {
                    // Custom items sit under one header named by the custom string. That header is
                    // created and appended the first time a custom item is met; all family headers
                    // were added earlier, so the custom group stays at the end.
                    var customOption = newList.FirstOrDefault(node => _stringWrapper.Equals(node.Name.LocalName, PSNS.Ns0000.IDS_CUSTOM.LocalName, StringComparison.OrdinalIgnoreCase));
                    if (customOption == null)
                    {
                        var option = _gpdStringDictionary.GetModel(PSNS.Ns0000.IDS_CUSTOM.LocalName);
                        if (option != null)
                        {
                            newList.Add(new OptionPartViewModel(option, true, _gpdStringDictionary, _localizationHelper, _stringWrapper, _log));
                        }
                        newList.Add(customVM);
                    }
                    else
                    {
                        // Each later custom item goes right after the header, so custom items end
                        // up in the reverse of their source order.
                        var index = newList.IndexOf(customOption);
                        newList.Insert(index + 1, customVM);
                    }
                    // On a shared client, each custom item gets a DicPaperSize entry if its key is
                    // not there yet, so edit and delete can find it by display name. The string
                    // has the same "key=name,width,height" shape as a UPB CustomMediaSizesString
                    // entry, for example "<prefix>:UserForm3=Poster,500,700".
                    if (_IsSharedClient && !_compositionModel.DicPaperSize.ContainsKey($"{IppPrefix}:{customVM.Model.Name.LocalName}"))
                    {
                        var customName = $"{IppPrefix}:{customVM.Model.Name.LocalName}";
                        var mediaSizeWidth = customVM.Model.ScoredProperties[PSNS.Psk.MediaSizeWidth].Value.Value;
                        var mediaSizeHeight = customVM.Model.ScoredProperties[PSNS.Psk.MediaSizeHeight].Value.Value;

                        var pageMediaSizeOption = $"{customName}={customVM.DisplayName},{(String)mediaSizeWidth},{(String)mediaSizeHeight}";
                        _compositionModel.DicPaperSize.Add(customName, new PaperSizeModel(pageMediaSizeOption));

                    }

                    // On a shared client, an item that the validation helper does not accept as a
                    // custom form is marked not custom and gets no edit command. Otherwise its
                    // custom button opens the popup in edit mode for that item.
                    if (_IsSharedClient && !_validationHelper.CheckIsCustomForm(customVM.Name.LocalName, _stringWrapper))
                    {
                        customVM.IsCustom = false;
                    }
                    else
                    {
                        customVM.CustomButtonClicked = new RelayCommand(null, (x) =>
                        {
                            ShowPopup(customVM, true);
                        });
                    }
                }
            }

            // The custom family is added after the loop so it comes last among the filter
            // checkboxes. It is added whether or not any custom sizes exist.
            var customSize = _gpdStringDictionary.GetModel(PSNS.Ns0000.IDS_CUSTOM.LocalName);
            if (customSize != null)
            {
                families.Add(new OptionSelectedPartViewModel(customSize, _gpdStringDictionary, _localizationHelper, _stringWrapper, _log) { IsSelected = true });
            }
            if (customMediaSizeVM != null)
                Part.Items.Remove(customMediaSizeVM);
            
            // Persisted selections must be applied before RefreshFamilies filters by IsSelected.
            GetFamilySelection(families);
            RefreshFamilies(families);

            // Only for Letter or A4 does this call UpdateSelectedFamily. That disables the
            // checkbox of the family holding the selection, so that family cannot be hidden.
            if (_stringWrapper.Equals(Part.SelectedItem.Name.LocalName, PSNS.Psk.NorthAmericaLetter.LocalName, StringComparison.CurrentCulture) ||
                _stringWrapper.Equals(Part.SelectedItem.Name.LocalName, PSNS.Psk.ISOA4.LocalName, StringComparison.CurrentCulture))
                UpdateSelectedFamily(Part.SelectedItem);
        }

        /// <summary>
        /// check if the input name is a customer name
        /// </summary>
        /// <param name="name">given name</param>
        /// <returns>if the input name is a customer name, return true,else return false</returns>
        public bool IsCustomName(string name)
        {
            // Accepts only the exact form "custom string + digits", where the digits formatted
            // with "{0:00}" give the same text back. With custom string X: "X07" and "x07" pass,
            // "X7" fails because it formats to "07", "X007" fails, and "X07X" fails the digits
            // test.
            var removedCustomId = _stringWrapper.Replace(name, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_CUSTOM.LocalName), String.Empty, StringComparison.OrdinalIgnoreCase);
            var nameIsMatched = _stringWrapper.Contains(name, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_CUSTOM.LocalName), StringComparison.OrdinalIgnoreCase);
            // A five-second timeout bounds the regex match on names the user typed.
            var timeout = new TimeSpan(0, 0, 0, 5);
            if (nameIsMatched && _regex.IsMatch(removedCustomId, @"^\d+$", RegexOptions.None, timeout))
            {
                var indexWithFormat = _stringWrapper.Format("{0:00}", decimal.Parse(removedCustomId));
                // Replace removed every occurrence of the custom string. Requiring name to equal
                // that string plus the digits makes "7X" and "X0X7" fail.
                if (_stringWrapper.Equals(removedCustomId, indexWithFormat, StringComparison.CurrentCulture) &&
                    _stringWrapper.Equals(name, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_CUSTOM.LocalName) + removedCustomId, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the family list, then keeps only the CompleteItems entries whose family is
        /// selected. A header is matched by its own name, a known size through PaperCategories, and
        /// a custom item through the custom family. Anything else maps to an empty name, matches no
        /// family and is dropped.
        /// </summary>
        public void RefreshFamilies(List<IOptionSelectedPartViewModel> families)
        {
            Families = families;
            var options = Part.CompleteItems
                .Where(opt =>
                {
                    var category = string.Empty;
                    if (opt.IsCategory) category = opt.Model.Name.LocalName;
                    else if (PaperCategories.TryGetValue(opt.Model.Name.LocalName, out string familyString)) category = familyString;
                    else if (opt is ICustomOptionPartViewModel) category = PSNS.Ns0000.IDS_CUSTOM.LocalName;
                    // Find gives null for an unknown family, and that counts as not selected.
                    return Families.Find(fam => _stringWrapper.Compare(fam.Model.Name.LocalName, category, StringComparison.OrdinalIgnoreCase) == 0)?.IsSelected ?? false;
                }).ToList();

            // If every family is deselected, nothing matches and Part.Items is left as it was;
            // only the constraint message is recomputed.
            if (options.Any())
            {
                // The selection is matched by local name because Part.Items becomes a new
                // collection. If the old selection was filtered out, the first entry that is not a
                // header is selected.
                var selectedItemLocalName = Part.SelectedItem.Model.Name.LocalName;
                Part.Items = new ObservableCollection<IOptionPartViewModel>(options);
                var partItem = Part;
                var selectedOption = Part.Items.FirstOrDefault(i => _stringWrapper.Equals(i.Model.Name.LocalName, selectedItemLocalName, StringComparison.CurrentCulture))
                    // select the first selectable paper size option not family
                    ?? Part.Items.First(i => !i.IsCategory);
                partItem.SelectedItem = selectedOption;

                // Custom item enabled in paper size
                AddCustomButtonEnabled = Families.Find(opt => _stringWrapper.Equals((opt.Model.Name.LocalName), PSNS.Ns0000.IDS_CUSTOM.LocalName, StringComparison.CurrentCulture))?.IsSelected ?? true;
                Part.NotifyItemsChanged();
            }
            // Runs on every refresh, because the visible items decide which constraint targets are
            // listed.
            AddLfpPaperSizeScalingConstraints();
        }

        private void GetFamilySelection(List<IOptionSelectedPartViewModel> families)
        {
            // Persisted map from each family's AutomationID to its checkbox state. A family with
            // no stored entry keeps its current IsSelected.
            var persistencyFamilies = _settingsPopupModel.GetPaperFamilyPersistency();
            families.ForEach(opt => 
            {
                var isSelected = persistencyFamilies.ContainsKey(opt.AutomationID) ? persistencyFamilies[opt.AutomationID] : opt.IsSelected;
                opt.IsSelected = isSelected;
            });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Create one custom option by Xml element
        /// </summary>
        /// <param name="element">one Xml element</param>
        /// <returns></returns>
        OptionModel CreateCustomOptionModel(XElement element)
        {
            OptionModel custom = new OptionModel(_log, element);
            return custom;
        }

        /// <summary>
        /// Create one custom option Xml element
        /// </summary>
        /// <param name="displayName">displayname of custom id</param>
        /// <param name="customId">the UI id of custom option</param>
        /// <param name="width">the width of paper size</param>
        /// <param name="height">the height of paper size</param>
        /// <returns>the generated kml element</returns>
        XElement CreateCustomOptionXML(string displayName, string customId, double width, double height)
        {
            // Builds a print schema Option element named "<prefix>:<customId>" with
            // constrained="psk:None", integer MediaSizeWidth and MediaSizeHeight scored
            // properties, and a string DisplayName property. CreateCustomOptionModel turns it into
            // the model of a new custom item.
            XNamespace nameSpace = PSNS.Psf.Feature.Namespace;
            XNamespace xsi = PSNS.Xsi.Namespace;
            // The psf and xsi declarations are attached explicitly, so LINQ to XML serializes
            // those prefixes instead of generating its own.
            XAttribute nameSpaceAttr = new XAttribute(XNamespace.Xmlns + "psf", nameSpace);
            XAttribute xsiAttr = new XAttribute(XNamespace.Xmlns + "xsi", xsi);
            XAttribute nameAttr = new XAttribute("name", $"{IppPrefix}:{customId}");
            XAttribute constrainedAttr = new XAttribute("constrained", "psk:None");
            // The width and height become the element text in their default string form.
            // CreateCustomPaperSize passes integers, so for example 210 is written as "210", with
            // no decimal part.
            XElement widthValue = new XElement(nameSpace + "Value", new XAttribute(xsi + "type", "xsd:integer"), xsiAttr, width);
            XElement widthElement = new XElement(nameSpace + "ScoredProperty", new XAttribute("name", "psk:MediaSizeWidth"), widthValue);
            XElement heightValue = new XElement(nameSpace + "Value", new XAttribute(xsi + "type", "xsd:integer"), xsiAttr, height);
            XElement heightElement = new XElement(nameSpace + "ScoredProperty", new XAttribute("name", "psk:MediaSizeHeight"), heightValue);
            XElement displayValue = new XElement(nameSpace + "Value", new XAttribute(xsi + "type", "xsd:string"), xsiAttr, displayName);
            XElement displayElement = new XElement(nameSpace + "Property", new XAttribute("name", "psk:DisplayName"), displayValue);
            XElement optionElement = new XElement(nameSpace + "Option", constrainedAttr, nameAttr, nameSpaceAttr, widthElement, heightElement, displayElement);
            return optionElement;
        }

        private void CustomDisplayNamePartVM_ValueChanged(object sender, MultiTypeWrapper newvalue)
        {
            // Runs when the custom size name parameter changes. It acts only if the ticket's media
            // size option has a DisplayName property and the new value is not empty, and then
            // selects the item whose display name matches exactly (current culture,
            // case-sensitive). If several items match, the last one in Part.Items ends up
            // selected.
            if (_compositionModel.FeatureCompositionModel.TicketModel.FeatureModels[PSNS.Psk.PageMediaSize.LocalName].Options[0].Properties.ContainsKey(PSNS.Psk.DisplayName) && !_stringWrapper.IsNullOrEmpty((string)CustomDisplayNamePartVM.Value))
            {
                foreach (var item in Part.Items)
                {
                    if (_stringWrapper.Equals(item.DisplayName, (string)CustomDisplayNamePartVM.Value, StringComparison.CurrentCulture) && Part.SelectedItem != item)
                    {
                        Part.SelectedItem = item;
                    }
                }
            }
        }

        private void DeleteCustomOptionInUPB(string displayName)
        {
            // Entries are separated by ';' and each has the form "key=name,width,height"; the name
            // is the text between '=' and the first ','.
            var values = _stringWrapper.Split(_compositionModel.PrinterExtensionArgs.PropertyBags.UPB.CustomMediaSizesString, ';', StringSplitOptions.None);
            var result = "";
            // Rebuilds the string without the entries named displayName and removes their keys
            // from DicPaperSize. Blank pieces are dropped and each kept entry ends with ';'.
            // Example: "p:U1=A,10,20;p:U2=B,30,40;" with "A" becomes "p:U2=B,30,40;".
            foreach (var value in values)
            {
                if (!_stringWrapper.IsNullOrWhiteSpace(value))
                {
                    if (_stringWrapper.Equals(_stringWrapper.Split(_stringWrapper.Split(value, '=', StringSplitOptions.None)[1], ',', StringSplitOptions.None)[0], displayName, StringComparison.CurrentCulture))
                    {
                        _compositionModel.DicPaperSize.Remove(_stringWrapper.Split(value, '=', StringSplitOptions.None)[0]);
                    }
                    else
                    {
                        result += value + ";";
                    }
                }
            }
            _compositionModel.PrinterExtensionArgs.PropertyBags.UPB.CustomMediaSizesString = result;
        }

        private void EditCustomOptionInUPB(IOptionPartViewModel optionItemVM, string displayName, int width, int height)
        {
            // Finds the entry by the item's current display name and rewrites it with the same key
            // and the new name, width and height. The DicPaperSize model under that key is updated
            // in place, so both stores agree. Example: "p:U1=A,10,20;" edited to B, 30, 40 gives
            // "p:U1=B,30,40;".
            var values = _stringWrapper.Split(_compositionModel.PrinterExtensionArgs.PropertyBags.UPB.CustomMediaSizesString, ';', StringSplitOptions.None);
            var result = "";
            foreach (var value in values)
            {
                if (!_stringWrapper.IsNullOrWhiteSpace(value))
                {
                    if (_stringWrapper.Equals(_stringWrapper.Split(_stringWrapper.Split(value, '=', StringSplitOptions.None)[1], ',', StringSplitOptions.None)[0], optionItemVM.DisplayName, StringComparison.CurrentCulture))
                    {
                        result = result + _stringWrapper.Split(value, '=', StringSplitOptions.None)[0] + "=" + displayName + "," + width.ToString() + "," + height.ToString() + ";";
                        var paperSizeModel = _compositionModel.DicPaperSize[_stringWrapper.Split(value, '=', StringSplitOptions.None)[0]];
                        paperSizeModel.DisplayName = displayName;
                        paperSizeModel.Width = width;
                        paperSizeModel.Height = height;
                    }
                    else
                    {
                        result += value + ";";
                    }
                }
            }
            _compositionModel.PrinterExtensionArgs.PropertyBags.UPB.CustomMediaSizesString = result;
        }

        /// <summary>
        /// Falls back to tag when the name field is empty. SetTagOfPaperSizeName sets the tag to
        /// the original name in edit mode, or to the next free custom name in add mode.
        /// </summary>
        private string GetDisplayName(string name, string tag)
        {
            if (!_stringWrapper.IsNullOrEmpty(name)) return name;
            else return tag;
        }

        private bool IsExistingCustomOption(string displayName)
        {
            // Uses the same case-sensitive, current-culture name test that DeleteCustomOptionInUPB
            // and EditCustomOptionInUPB use to find the entry.
            return _compositionModel.DicPaperSize.Values.Any(paperSize => _stringWrapper.Equals(paperSize.DisplayName, displayName, StringComparison.CurrentCulture));
        }

        private void Part_SelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            // For a custom item, the item's display name is written into the custom name
            // parameter, and both parts are flagged to go into the ticket. This branch does not
            // update the family checkboxes or the summary.
            if (newvalue is ICustomOptionPartViewModel && CustomDisplayNamePartVM != null)
            {
                if (CustomDisplayNamePartVM != null)
                {
                    CustomDisplayNamePartVM.IsAppliedToTIcket = true;
                    CustomDisplayNamePartVM.Value.AsString = newvalue.DisplayName;
                }
                if (Part != null)
                    Part.IsAppliedToTIcket = true;
            }
            else if (newvalue != null)
            {
                // Non-custom selections, and custom ones when there is no name parameter, update
                // which family checkbox is locked and notify the summary.
                UpdateSelectedFamily(newvalue);
                NotifySummaryChanged(this);
            }
        }

        private void Part_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsEnabled")
            {
                // Copies the feature's IsEnabled to the add button, whose setter also raises
                // AddButtonVisible.
                AddButtonEnabled = Part.IsEnabled;
            }
        }

        private void UpdateSelectedFamily(IOptionPartViewModel newvalue)
        {
            // First re-enables every family, then disables only the family that holds newvalue, so
            // the user cannot hide the group with the current selection. A size that is neither
            // custom nor in PaperCategories leaves all families enabled.
            Families.ForEach(opt => opt.IsEnabled = true);
            if (newvalue is ICustomOptionPartViewModel)
            {
                var customFamilyOption = Families.Find(opt => _stringWrapper.Compare((opt.Model.Name.LocalName), PSNS.Ns0000.IDS_CUSTOM.LocalName, StringComparison.OrdinalIgnoreCase) == 0);
                if (customFamilyOption != null)
                {
                    customFamilyOption.IsEnabled = false;
                    return;
                }
            }
            else if (PaperCategories.TryGetValue(newvalue.Model.Name.LocalName, out string familyString))
            {
                var familyOption = Families.Find(opt => _stringWrapper.Compare(opt.Model.Name.LocalName, familyString, StringComparison.OrdinalIgnoreCase) == 0);
                if (familyOption != null)
                {
                    familyOption.IsEnabled = false;
                }
                return;
            }
        }

        /// <summary>
        /// Show the delete message
        /// </summary>
        private void ShowMessagePopup(string message, ICustomOptionPartViewModel optionItemVM)
        {
            // Confirmation dialog for deleting a custom size; Close and No only drop this dialog.
            var deleteVM = new UIMessagePopupVM(_gpdStringDictionary.GetString(PSNS.Ns0000.IDS_DELETE.LocalName), message)
            {
                CloseCommand = new RelayCommand(null, (x) => _popupManager.GlobalPopupServices.ModalService.GoBackward(false, 1))
            };
            deleteVM.Commands.Add(new FeaturePopupCommand(PSNS.Ns0000.IDS_YES.LocalName, new RelayCommand(null, (x) =>
            {
                // Moves the selection before the removal, so Part never points at a removed item.
                // The new selection is the first entry that is neither a header nor disabled by
                // the scaling check.
                if (Part.SelectedItem == optionItemVM)
                {
                    Part.SelectedItem = Part.Items.First(item => !item.IsCategory && item.WarningLevel != Model.Constraints.ConstraintSet.WarningLevelType.Disable);
                }

                // Shared clients remove the entry from the UPB string and DicPaperSize; other
                // clients go through the user form calls.
                if (_IsSharedClient)
                {
                    if (IsExistingCustomOption(optionItemVM.DisplayName)) DeleteCustomOptionInUPB(optionItemVM.DisplayName);
                }
                else
                {
                    if (CheckifFormExist(optionItemVM.DisplayName)) DeleteUserForm(optionItemVM.DisplayName);
                }

                // Removed from both lists; otherwise a later RefreshFamilies, which rebuilds
                // Part.Items from CompleteItems, would bring it back.
                Part.Items.Remove(optionItemVM);
                Part.CompleteItems.Remove(optionItemVM);
                // If the custom header is now the last entry, no custom item follows it, so that
                // header is removed too. Part.Items and CompleteItems are checked separately.
                var temp = Part.Items.FirstOrDefault(node => _stringWrapper.Equals(node.Name.LocalName, PSNS.Ns0000.IDS_CUSTOM.LocalName, StringComparison.OrdinalIgnoreCase));
                if (temp != null && _stringWrapper.Equals(Part.Items.Last().Model.Name.LocalName, temp.Model.Name.LocalName, StringComparison.CurrentCulture)) Part.Items.Remove(temp);

                temp = Part.CompleteItems.FirstOrDefault(node => _stringWrapper.Equals(node.Name.LocalName, PSNS.Ns0000.IDS_CUSTOM.LocalName, StringComparison.OrdinalIgnoreCase));
                if (temp != null && _stringWrapper.Equals(Part.CompleteItems.Last().Model.Name.LocalName, temp.Model.Name.LocalName, StringComparison.CurrentCulture)) Part.CompleteItems.Remove(temp);

                //close yes/no popup
                _popupManager.GlobalPopupServices.ModalService.GoBackward(false, 1);
                //close custom page size popup
                _popupManager.GlobalPopupServices.ModalService.GoBackward(false, 1);
            }), true, _gpdStringDictionary));
            deleteVM.Commands.Add(new FeaturePopupCommand(PSNS.Ns0000.IDS_NO.LocalName, new RelayCommand(null, (x) => _popupManager.GlobalPopupServices.ModalService.GoBackward(false, 1)), false, _gpdStringDictionary));
            _popupManager.ShowPopupDialog(deleteVM);
        }

        /// <summary>
        /// Show the Custom  PaperSize Popup
        /// </summary>
        private void ShowPopup()
        {
            // Add mode: no item and not editing.
            ShowPopup(null);
        }

        private void ShowPopup(ICustomOptionPartViewModel optionItemVM, bool isEditMode = false)
        {
            // The add button stays disabled while the popup is open; Close, Save, Delete and
            // Cancel each enable it again.
            AddButtonEnabled = false;
            _PopupVM = new UICustomPaperSizePopup(isEditMode, optionItemVM, _settingsPopupModel.IsMM, this._compositionModel, _gpdStringDictionary, _deviceTabModel, _validationHelper, _stringWrapper, _package, _path, _xElement, _convert, _math, _unitValueMm)
            {
                CloseCommand = new RelayCommand(null, (x) =>
                {
                    _popupManager.GlobalPopupServices.ModalService.GoBackward(false, 1);
                    AddButtonEnabled = true;
                })
            };
            // Must run after the popup exists, because it writes the popup's Tag and, in add mode,
            // its ErrorMessage.
            SetTagOfPaperSizeName(isEditMode);

            _PopupVM.Commands.Add(new FeaturePopupCommand(PSNS.Ns0000.IDS_SAVE.LocalName, new RelayCommand(null, (x) =>
            {
                // An invalid form closes nothing, and the popup stays open.
                if (_PopupVM.IsValid)
                {
                    // Width and height are converted to int before the popup is switched to IsMM.
                    int width = _convert.ToInt32(_PopupVM.Width);
                    int height = _convert.ToInt32(_PopupVM.Height);
                    _PopupVM.IsMM = true;
                    string displayName = GetDisplayName(_PopupVM.PaperSizeName, _PopupVM.Tag);
                    if (isEditMode)
                    {
                        EditCustomPaperSize(optionItemVM, displayName, width, height);
                        _popupManager.GlobalPopupServices.ModalService.GoBackward(true, 1);
                    }
                    else
                    {
                        CreateCustomPaperSize(displayName, width, height);
                        _popupManager.GlobalPopupServices.ModalService.GoBackward(true, 1);
                    }
                }
                AddButtonEnabled = true;
            }), true, _gpdStringDictionary));

            // Delete is offered only in edit mode and opens a confirmation dialog, whose Yes
            // action closes both that dialog and this popup.
            if (isEditMode)
            {
                _PopupVM.Commands.Add(new FeaturePopupCommand(PSNS.Ns0000.IDS_DELETE.LocalName, new RelayCommand(null, (x) =>
                {
                    ShowMessagePopup(_gpdStringDictionary.GetString(PSNS.Ns0000.IDS_CONFIRMATION_DELETE.LocalName), optionItemVM);
                    AddButtonEnabled = true;
                }), false, _gpdStringDictionary));
            }
            // Disable all actions and fields if in lockdown for this option item and shared client
            if (_IsSharedClient && optionItemVM != null && !_validationHelper.CheckIsCustomForm(optionItemVM.Name.LocalName, _stringWrapper))
            {
                // At this point only Save and, in edit mode, Delete exist. Cancel is added
                // afterwards, so it stays enabled and a locked popup can still be closed.
                foreach (var command in _PopupVM.Commands)
                {
                    command.IsEnabled = false;
                }
                // Also blocks the input fields, so a locked form cannot be changed.
                _PopupVM.IsEnabledInput = false;
            }

            _PopupVM.Commands.Add(new FeaturePopupCommand(PSNS.Ns0000.IDS_CANCEL.LocalName, new RelayCommand(null, (x) =>
            {
                _popupManager.GlobalPopupServices.ModalService.GoBackward(true, 1);
                AddButtonEnabled = true;
            }), false, _gpdStringDictionary));
            _popupManager.ShowPopupDialog(_PopupVM);
        }

        private void SetTagOfPaperSizeName(bool isEditMode)
        {
            if (isEditMode)
            {
                _PopupVM.Tag = _PopupVM.OriginalPaperSizeName;
            }
            else
            {
                // Example: with custom sizes 01 and 02 present, the tag is the custom string
                // followed by "03". The error message starts as the blank-field text because the
                // name field opens empty.
                _PopupVM.Tag = $"{_gpdStringDictionary.GetString(PSNS.Ns0000.IDS_CUSTOM.LocalName)}{CustomPaperSizeNameIndex()}";
                _PopupVM.ErrorMessage = _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_JOB_BLANK_FIELD.LocalName);
            }
        }

        /// <summary>
        /// Create one new paper size by a given name.
        /// </summary>
        /// <param name="displayName">the displayName name of paper size</param>
        /// <param name="width">the width of paper size</param>
        /// <param name="height">the height of paper size</param>
        private async void CreateCustomPaperSize(string displayName, int width, int height)
        {
            // Adds a form of the new size to the printer of the IPP print device and finds that
            // form's position in the printer's form list. It then builds a custom option named
            // UserForm<position>, adds it, selects it and sorts it into the list.
            try
            {
                IntPtr printer = IntPtr.Zero;
                if (WinFormWrapper.OpenPrinter(_settings.IppPrintDevice.PrinterName, ref printer, IntPtr.Zero))
                {
                    // The form has no flags, and its imageable area covers the full width ×
                    // height, starting at 0, 0.
                    WinFormWrapper.FORM_INFO_1 form = new WinFormWrapper.FORM_INFO_1()
                    {
                        Flags = 0,
                        Size = new WinFormWrapper.SIZE
                        {
                            cx = width,
                            cy = height
                        },
                        ImageableArea = new WinFormWrapper.RECTL
                        {
                            left = 0,
                            top = 0,
                            right = width,
                            bottom = height
                        },
                        pName = displayName
                    };
                    // The outcome of AddForm is only written to the console; the enumeration below
                    // runs whether or not the form was added.
                    Console.WriteLine(WinFormWrapper.AddForm(printer, 1, ref form) ? "Form added successfully." : "Failed to add form.");
                    uint level = 2;
                    uint needed = 0, returned = 0;
                    // The first call passes no buffer and only reports, in needed, how many bytes
                    // the whole list takes; the second call fills a buffer of that size.
                    WinFormWrapper.EnumForms(printer, level, IntPtr.Zero, 0, ref needed, ref returned);
                    IntPtr buffer = Marshal.AllocHGlobal((int)needed);
                    int count = 0;

                    if (WinFormWrapper.EnumForms(printer, level, buffer, needed, ref needed, ref returned))
                    {
                        long performer = buffer.ToInt64();
                        // Steps through the records by the managed size of FORM_INFO_2 and keeps
                        // the index of the last record whose name, width and height all match the
                        // new form.
                        for (int i = 0; i < returned; i++)
                        {
                            var item = Marshal.PtrToStructure<WinFormWrapper.FORM_INFO_2>(new IntPtr(performer + (i * Marshal.SizeOf(typeof(WinFormWrapper.FORM_INFO_2)))));
                            if (item.pName == displayName && item.Size.cx == width && item.Size.cy == height)
                            {
                                count = i;
                            }
                        }
                    }

                    // The unmanaged buffer is freed as soon as the records have been read.
                    Marshal.FreeHGlobal(buffer);
                    if (count != 0)
                    {
                        // Example: a match at index 5 gives the id "UserForm5" and an option named
                        // "<prefix>:UserForm5".
                        var customId = $"UserForm{count}";
                        XElement pageMediaSizeOption = CreateCustomOptionXML(displayName, customId, width, height);
                        var custom = new CustomOptionPartViewModel(CreateCustomOptionModel(pageMediaSizeOption), _gpdStringDictionary, _localizationHelper, _stringWrapper, _log) { IsCustom = true };
                        // The item goes into Part.Items before InitItems, which takes Part.Items
                        // as a source. The new size therefore lands in the custom group and stays
                        // selected by name after the rebuild, as long as the custom family is
                        // shown.
                        Part.Items.Add(custom);
                        Part.SelectedItem = custom;
                        InitItems();
                        Part.NotifyItemsChanged();
                        // Device capabilities are refreshed so they can pick up the new form.
                        _settings.IppPrintDevice.RefreshPrintDeviceCapabilities();
                    }

                    WinFormWrapper.ClosePrinter(printer);
                }
            }
            catch (Exception ex)
            {
                // Any exception in adding or enumerating forms is logged, and the list is left
                // unchanged.
                _log.E(() => ex);
            }
        }

        /// <summary>
        /// Create the persistence node of a custom paper size
        /// </summary>
        /// <param name="displayName">the displayname of custom option</param>
        /// <param name="customId">the UI id of custom option</param>
        /// <param name="width">the width of paper size</param>
        /// <param name="height">the height of paper size</param>       
        /// <returns>return the doc node of customer form</returns>
        XmlElement CreateCustomOptionXMLPersistence(XmlDocument doc, string displayName, string customId, double width, double height)
        {
            // Builds a CustomSize element with Id, Name, Width and Height written in invariant
            // culture, and isSelected and inPDC set to false.
            XmlElement node = doc.CreateElement("CustomSize");
            node.SetAttribute("Id", customId);
            node.SetAttribute("Name", displayName);
            node.SetAttribute("Width", width.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("Height", height.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("isSelected", "false");
            node.SetAttribute("inPDC", "false");
            return node;
        }

        private void EditCustomPaperSize(ICustomOptionPartViewModel optionItemVM, string displayName, int width, int height)
        {
            // Updates the backing store first, found by the item's old display name: the UPB
            // string on shared clients, the user form on other clients. It then rewrites the
            // width, height and display name in the item's model.
            if (_IsSharedClient)
            {
                if (IsExistingCustomOption(optionItemVM.DisplayName)) EditCustomOptionInUPB(optionItemVM, displayName, width, height);
            }
            else
            {
                if (CheckifFormExist(optionItemVM.DisplayName))
                {
                    EditUserForm(displayName, width, height, 0, 0, width, height);
                }
            }

            int index = -1;
            // Position in CompleteItems, taken before the model changes; it is -1 if the item is
            // absent.
            index = Part.CompleteItems.IndexOf(optionItemVM);

            optionItemVM.Model.ScoredProperties[PSNS.Psk.MediaSizeWidth.LocalName].Value.Value.AsInt = width;
            optionItemVM.Model.ScoredProperties[PSNS.Psk.MediaSizeHeight.LocalName].Value.Value.AsInt = height;
            optionItemVM.Model.Properties[PSNS.Psk.DisplayName.LocalName].Value.Value.AsString = displayName;
            optionItemVM.SetDisplayName(displayName);

            if (index >= 0)
            {
                // Writing the same item back into its slot lets a collection that reports
                // replacements, such as the ObservableCollection that InitItems assigns, refresh
                // that entry.
                Part.CompleteItems[index] = optionItemVM;
            }
            // Selecting another entry and then the edited one again forces a real selection
            // change, so bindings to the selection pick up the new name and size.
            Part.SelectedItem = Part.Items.First(item => !item.IsCategory);

            // The edited item must still be in Part.Items for this index to be valid.
            int l = Part.Items.IndexOf(optionItemVM);
            Part.Items[l] = optionItemVM;
            Part.SelectedItem = optionItemVM;
        }

        #endregion

        #region Abstract Override

        /// <summary>
        /// Returns a summary containing the currently selected items of the component
        /// </summary>
        /// <param name="param">Group to add summary to</param>
        /// <returns></returns>
        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            // Lists the size that param selects only when its option name differs from the default
            // preset's choice. The display name comes from the matching entry in Part.Items, so a
            // size filtered out of the visible list adds nothing.
            _DetailSummaryItem.Values.Clear();
            if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) && param.FeatureModels.ContainsKey(Part.Name) && _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != param.FeatureModels[Part.Name].Options[0].Name)
            {
                var selectedItem = Part.Items.FirstOrDefault(x => x.Name == param.FeatureModels[Part.Name].Options[0].Name);
                if (selectedItem != null) _DetailSummaryItem.Values.Add(selectedItem.DisplayName);
            }
            return _DetailSummaryItem;
        }

        private void OnPageScalingScaleValueChanged(object sender, object newvalue)
        {
            // Ignores null, non-double and NaN values; otherwise the scale is converted to int and
            // the limits are checked again.
            if (newvalue == null || newvalue is not double scale || _double.IsNaN(scale)) return;
            CheckAllowedDocumentSizesForLFP(_convert.ToInt32(newvalue));
        }

        private void CheckAllowedDocumentSizesForLFP(int value)
        {
            // Dividing by 100.0 keeps the fraction: a scale of 150 gives 1.5, where integer
            // division would give 1.
            double multiplier = value / 100.0;
            // Works on CompleteItems, so sizes of hidden families are marked too and are correct
            // when their family is shown again.
            foreach (var option in Part.CompleteItems)
            {
                if (!option.IsCategory)
                {
                    // Each item is reset first, so a size that fits again after a scale change
                    // becomes selectable again.
                    option.WarningLevel = Model.Constraints.ConstraintSet.WarningLevelType.Normal;
                    option.IsEnabled = true;
                    double width = (int)option.Model.ScoredProperties[PSNS.Psk.MediaSizeWidth].Value.Value * multiplier;
                    double height = (int)option.Model.ScoredProperties[PSNS.Psk.MediaSizeHeight].Value.Value * multiplier;

                    // Example: at scale 200, a size of 210 × 297 becomes 420 × 594. With a max
                    // height of 500 it is disabled. At scale 100 it stays enabled if 210 and 297
                    // meet the minimums.
                    if (width < minMediaSizeWidth || height < minMediaSizeHeight || height > maxMediaSizeHeight)
                    {
                        option.WarningLevel = Model.Constraints.ConstraintSet.WarningLevelType.Disable;
                        option.IsEnabled = false;
                    }
                }
            }
            // Rebuilds the visible list from the updated items, which also recomputes the
            // constraint message.
            RefreshFamilies(Families);
        }

        private void AddLfpPaperSizeScalingConstraints()
        {
            // Both lists are cleared and rebuilt from scratch on each call.
            Part.ConstraintSources.Clear();
            Part.ConstraintTargets.Clear();
            // Only visible items are listed as targets, each in the form "<feature> - <size>".
            foreach (var option in Part.Items)
            {
                if (!option.IsCategory && !option.IsEnabled && option.WarningLevel == Model.Constraints.ConstraintSet.WarningLevelType.Disable)
                {
                    Part.ConstraintTargets.Add($"{Part.DisplayName} - {option.DisplayName}");
                }
            }
            if (Part.ConstraintTargets.Any())
            {
                // The scale parameter is added as the single source only when at least one target
                // exists. The message flag is therefore true exactly when some visible size is
                // disabled.
                var pageScaling = _compositionModel.DicPartViewModel.ParameterDictionary[PSNS.Psk.PageScalingScale];
                Part.ConstraintSources.Add($"{pageScaling.DisplayName} - {(string)pageScaling.Value}");
            }
            Part.IsLfpConstraintMsgVisible = Part.ConstraintSources.Count > 0 && Part.ConstraintTargets.Count > 0;
        }
        #endregion

        /// <summary>
        /// Category for the paper size. (ISOJIS, Architect ... )
        /// </summary>
        public static readonly Dictionary<string, string> PaperCategories = new()
        {
            { PSNS.Psk.NorthAmericaLetter.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ANSI.LocalName },
            { PSNS.Psk.NorthAmericaTabloid.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ANSI.LocalName },
            { PSNS.Psk.NorthAmericaLegal.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_AMERICAN.LocalName },
            { PSNS.Psk.NorthAmericaStatement.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_AMERICAN.LocalName },
            { PSNS.Psk.NorthAmericaExecutive.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_AMERICAN.LocalName },
            { PSNS.Psk.ISOA3.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.ISOA4.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.ISOA5.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.JISB4.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_JIS.LocalName },
            { PSNS.Psk.JISB5.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_JIS.LocalName },
            { PSNS.Psk.NorthAmerica11x17.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Psk.NorthAmericaCSheet.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ANSI.LocalName },
            { PSNS.Psk.NorthAmericaDSheet.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ANSI.LocalName },
            { PSNS.Psk.NorthAmericaESheet.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ANSI.LocalName },
            { PSNS.Psk.ISOB4.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOB.LocalName },
            { PSNS.Psk.JapanHagakiPostcard.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Psk.ISOA2.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.ISOA6.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.JapanDoubleHagakiPostcardRotated.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Psk.JISB6.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_JIS.LocalName },
            { PSNS.Ns0000.Tabloid.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ANSI.LocalName },
            { PSNS.Ns0000.NorthAmericaFSheet.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ANSI.LocalName },
            { PSNS.Psk.ISOA1.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.ISOA0.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.JISB3.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_JIS.LocalName },
            { PSNS.Psk.JISB2.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_JIS.LocalName },
            { PSNS.Psk.JISB1.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_JIS.LocalName },
            { PSNS.Ns0000.ARCH_A.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ARCHITECTURAL.LocalName },
            { PSNS.Ns0000.ARCH_B.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ARCHITECTURAL.LocalName },
            { PSNS.Ns0000.ARCH_C.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ARCHITECTURAL.LocalName },
            { PSNS.Ns0000.ARCH_D.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ARCHITECTURAL.LocalName },
            { PSNS.Ns0000.ARCH_E2.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ARCHITECTURAL.LocalName },
            { PSNS.Ns0000.ARCH_E3.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ARCHITECTURAL.LocalName },
            { PSNS.Ns0000.ARCH_E1.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ARCHITECTURAL.LocalName },
            { PSNS.Ns0000.ARCH_E.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ARCHITECTURAL.LocalName },
            { PSNS.Ns0000.SUPERBA3.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_SUPERSIZE.LocalName },
            { PSNS.Ns0000.SUPERCA2.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_SUPERSIZE.LocalName },
            { PSNS.Ns0000.SUPERDA1.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_SUPERSIZE.LocalName },
            { PSNS.Psk.ISOC2.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOC.LocalName },
            { PSNS.Psk.ISOC3.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOC.LocalName },
            { PSNS.Psk.ISOC4.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOC.LocalName },
            { PSNS.Psk.JISB0.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_JIS.LocalName },
            { PSNS.Psk.ISOB0.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOB.LocalName },
            { PSNS.Ns0000.INDEX10X12IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Psk.NorthAmerica10x12.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX10X15IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX12X16IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX14X17IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Psk.NorthAmerica14x17.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX14X18IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX16X20IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX18X22IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX20X24IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX22X28IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX24X30IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX30X40CM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX30X45CM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX40X60CM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX50X76CM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX60X90CM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.EXECUTIVE_JIS.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_JIS.LocalName },
            { PSNS.Psk.NorthAmericaGermanLegalFanfold.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_AMERICAN.LocalName },
            { PSNS.Ns0000.NA12X18.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX4X6.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX5X7.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX5X8.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.RA3.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Ns0000.SRA3.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Ns0000.RA4.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Ns0000.SRA4.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.ISORA3.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.ISOSRA3.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.ISORA4.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Psk.ISOSRA4.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName },
            { PSNS.Ns0000.INDEX10X15.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.OFFICIO216X340MM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_AMERICAN.LocalName },
            { PSNS.Ns0000.OFFICIO216X343MM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_AMERICAN.LocalName },
            { PSNS.Ns0000.OFFICIO216X347MM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_AMERICAN.LocalName },
            { PSNS.Ns0000.INDEX3X5.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX9X13.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.HP_2L_MM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.HP_3_5X5_IN_L_MM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.HP_4X5_IN_10X13_CM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.HP_4X12_IN_10X30_CM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.HP_5X7_IN_13X18_CM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.HP_8X10_IN.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.HP_B5_ISO_176X250_MM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.HP_OFUKU_HAGAKI_200X148_MM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX11X14.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Ns0000.INDEX5X5.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
            { PSNS.Psk.ISOB1.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOB.LocalName },
            { PSNS.Psk.ISOB2.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOB.LocalName },
            { PSNS.Psk.ISOB3.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOB.LocalName },
            { PSNS.Psk.ISOC1.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOC.LocalName },
            { PSNS.Psk.ISOC0.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_ISOC.LocalName },
            { PSNS.Ns0000.INDEX35X46CM.LocalName, PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName },
        };

        /// <summary>
        /// Lfp Paper category order for CustomOption and Paper Sets: A4 and Lettter
        /// </summary>
        private static readonly Dictionary<String, int> LFPPaperCategoryOrder = new()
        {
            {PSNS.Ns0000.IDS_MSIZECATEGORY_ANSI.LocalName, 0},
            {PSNS.Ns0000.IDS_MSIZECATEGORY_AMERICAN.LocalName, 10 },
            {PSNS.Ns0000.IDS_MSIZECATEGORY_ISOJIS.LocalName, 20},
            {PSNS.Ns0000.IDS_MSIZECATEGORY_JIS.LocalName, 30},
            {PSNS.Ns0000.IDS_MSIZECATEGORY_ARCHITECTURAL.LocalName, 40},
            {PSNS.Ns0000.IDS_MSIZECATEGORY_ISOB.LocalName, 50},
            {PSNS.Ns0000.IDS_MSIZECATEGORY_ISOC.LocalName, 51},
            {PSNS.Ns0000.IDS_MSIZECATEGORY_SUPERSIZE.LocalName, 60},
            {PSNS.Ns0000.IDS_MSIZECATEGORY_PHOTO.LocalName, 70},

            { PSNS.Ns0000.IDS_CUSTOM.LocalName, 100 }
        };
    }
}
