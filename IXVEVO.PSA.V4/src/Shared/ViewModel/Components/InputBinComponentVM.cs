/*
 * Exposes the printer's input-bin feature as a settings component and rewrites each bin option's
 * display name to show what media is loaded, in the form "Tray : size type". The constructor looks
 * up the input-bin part in the composition model, subscribes to its selection changes and to unit
 * changes, reads the initial display unit, and builds the first set of labels. The labels are
 * rebuilt from the option model properties whenever the length unit changes, so the pieces after "
 * :" are stripped before each rebuild. The summary properties compare the current selection
 * against the initial value, the default preset, or a given preset, and they reuse three shared
 * summary items.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    /// <seealso cref="IXVEVO.PSA.V4.Shared.ViewModel.Components.ComponentViewModel" />
    /// <seealso cref="IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces.IInputBinComponentVM" />
    public class InputBinComponentVM : ComponentViewModel, IInputBinComponentVM, ISummarizable, IHasMoreOption
    {
        #region Fields

        /// <summary>
        /// Shows the extra option components on the main window; it is created once in the
        /// constructor.
        /// </summary>
        private readonly ICommand _MoreOptionButtonClicked;
        /// <summary>
        /// Exposed as-is through MoreOptions, so callers fill this list directly; a click copies
        /// its contents at that moment.
        /// </summary>
        private readonly List<IComponentViewModel> _MoreOptions = new List<IComponentViewModel>();
        /// <summary>
        /// Set from the composition model's input-bin feature, and may stay null when the printer
        /// has no such feature.
        /// </summary>
        private IFeaturePartViewModel _Part;

        /// <summary>
        /// The detail summary item
        /// </summary>
        private readonly ISummaryItem _DetailSummaryItem;

        /// <summary>
        /// The change summary item
        /// </summary>
        private readonly ISummaryItem _ChangeSummaryItem;

        /// <summary>
        /// The save summary item
        /// </summary>
        private readonly ISummaryItem _SaveSummaryItem;

        /// <summary>
        /// The composition model
        /// </summary>
        private readonly ICompositionModel _compositionModel;

        /// <summary>
        /// The preset manager
        /// </summary>
        private readonly IPresetManager _presetManager;

        /// <summary>
        /// The culture info
        /// </summary>
        private readonly ICultureInfoWrapper _cultureInfo;

        /// <summary>
        /// The math wrapper
        /// </summary>
        private readonly IMathWrapper _math;

        /// <summary>
        /// The Double wrapper
        /// </summary>
        private readonly IDoubleWrapper _double;

        /// <summary>
        /// The description
        /// </summary>
        private string _Description;

        /// <summary>
        /// The units helper
        /// </summary>
        private readonly IUnitsHelper _unitsHelper;

        /// <summary>
        /// The is mm
        /// </summary>
        private bool _IsMM;

        /// <summary>
        /// The Metric unit type
        /// </summary>
        private const string MM = "mm";

        /// <summary>
        /// Matched against the option's unit property; when it matches, dimensions are scaled from
        /// hundredths of a millimetre to microns before any lookup.
        /// </summary>
        private const string hundredthOfmm = "hundredthOfmm";
        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is mm.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is mm; otherwise, <c>false</c>.
        /// </value>
        public bool IsMM
        {
            // Starts from the device display unit and later follows the settings popup's
            // LengthUnitTypeChanged event.
            get { return _IsMM; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InputBinComponentVM"/> class.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        /// <param name="mainWindowViewModel">The main window view model.</param>
        /// <param name="compositionModel">The composition model.</param>
        /// <param name="presetManager">The preset manager.</param>
        /// <param name="settingsPopupModel">The settings popup model.</param>
        /// <param name="gpdStringDictionary">The GPD string dictionary.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="stringWrapper">The string wrapper.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <param name="unitsHelper">The units helper.</param>
        /// <param name="math">The math.</param>
        /// <param name="d">Double wrapper</param>
        public InputBinComponentVM(string groupName,
            IMainWindowViewModel mainWindowViewModel,
            ICompositionModel compositionModel,
            IPresetManager presetManager,
            ISettingsPopupModel settingsPopupModel,
            IGPDStringDictionary gpdStringDictionary,
            IPSALogger logger,
            IStringWrapper stringWrapper,
            ICultureInfoWrapper cultureInfo,
            IUnitsHelper unitsHelper,
            IMathWrapper math,
            IDoubleWrapper d)
            : base(groupName, gpdStringDictionary, logger, stringWrapper)
        {
            _compositionModel = compositionModel;
            _presetManager = presetManager;
            _cultureInfo = cultureInfo;
            _unitsHelper = unitsHelper;
            _math = math;
            _double = d;

            // Part goes through its property setter here, which also raises InputBinPartChanged
            // and a property change.
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.Psk.PageInputBin))
            {
                Part = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.PageInputBin];
            }

            if (Part != null)
            {
                // Each selection change may update the job-touch and previous-bin parameters and
                // refreshes the summaries.
                Part.SelectionChanged += Part_SelectionChanged;
                // The automation id is built from the feature's local name, and the fixed text
                // "Input Bin" is used when the feature is absent.
                _AutomationID = base.CreateAutomationID(ViewModelType.Component, new object[] { Part.Name.LocalName });
            }
            else
            {
                _AutomationID = base.CreateAutomationID(ViewModelType.Component, new object[] { "Input Bin" });
            }

            _DisplayName = Part?.DisplayName;

            _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);

            _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);

            _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);

            _Description = "";

            // The handler copies MoreOptions into a new ObservableCollection, so later changes to
            // the list reach the main window only on the next click.
            _MoreOptionButtonClicked = new RelayCommand
                (
                    null,
                    x =>
                    {
                        mainWindowViewModel.MoreOptionViewModel = new ObservableCollection<IComponentViewModel>(MoreOptions);
                        return;
                    }
                );

            // The comparison ignores case, so "MM" or "Mm" also selects millimetres; any other
            // unit string selects inches.
            _IsMM = _stringWrapper.Equals(_compositionModel.PrinterExtensionArgs.PropertyBags.UPB.DisplayUnit, MM, System.StringComparison.OrdinalIgnoreCase);
            if (Part != null)
            {
                // Labels are only built when a part exists; a printer without the input-bin
                // feature gets no label pass here.
                UpdateMediaStatusforInputBin(Part.Items);
            }
            // This subscription is made even without a part; the handler then rebuilds the labels
            // in the newly chosen unit.
            settingsPopupModel.LengthUnitTypeChanged += Instance_LengthUnitTypeChanged;
        }


        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when [input bin part changed].
        /// </summary>
        public event InputBinPartChangedHandler InputBinPartChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets or sets the is visible.
        /// </summary>
        /// <value>
        /// The is visible.
        /// </value>
        public override bool IsVisible
        {
            get
            {
                // Visible only when the underlying feature part is visible and the group has not
                // hidden this component.
                return _Part.IsVisible && !_IsHiddenByGroup;
            }

            set
            {
                OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Gets the more option button clicked.
        /// </summary>
        /// <value>
        /// The more option button clicked.
        /// </value>
        public ICommand MoreOptionButtonClicked => _MoreOptionButtonClicked;

        /// <summary>
        /// Gets the more options.
        /// </summary>
        /// <value>
        /// The more options.
        /// </value>
        public List<IComponentViewModel> MoreOptions => _MoreOptions;

        /// <summary>
        /// Gets or sets the part.
        /// </summary>
        /// <value>
        /// The part.
        /// </value>
        public IFeaturePartViewModel Part
        {
            get
            {
                return _Part;
            }

            set
            {
                _Part = value;
                // Raised before the property change notification on every assignment, including
                // one that sets the same part again.
                InputBinPartChanged?.Invoke(this);
                OnPropertyChanged("Part");
            }
        }

        /// <summary>
        /// Gets the change summary.
        /// </summary>
        /// <value>
        /// The change summary.
        /// </value>
        public override ISummaryItem ChangeSummary
        {
            get
            {
                // The same summary instance is cleared and refilled on each read, so any earlier
                // holder of it sees the new values.
                _ChangeSummaryItem.Values.Clear();
                // This compares option references, so only a selection of a different option
                // object from the initial one counts as a change.
                if (Part.InitialValue != Part.SelectedItem)
                {
                    _ChangeSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }
                return _ChangeSummaryItem;
            }
        }

        /// <summary>
        /// Gets the save preset summary.
        /// </summary>
        /// <value>
        /// The save preset summary.
        /// </value>
        public override ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();
                // A save entry is listed only when the default preset has this feature and its
                // first option name differs from the current selection.
                if (_presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&
                    _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != Part.SelectedItem.Name)
                {
                    _SaveSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }
                return _SaveSummaryItem;
            }
        }

        /// <summary>
        /// Gets the detail preset summary.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <returns></returns>
        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            // The shared detail item is emptied first, so a preset that matches the default or
            // lacks this feature returns an empty item.
            _DetailSummaryItem.Values.Clear();

            // The preset's first option name is compared with the default preset's first option
            // name; both presets must contain the feature.
            if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&
                param.FeatureModels.ContainsKey(Part.Name) &&
                            _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != param.FeatureModels[Part.Name].Options[0].Name)
            {
                // The option is resolved by name in the live item list to get its display name; an
                // option name the part does not offer adds nothing.
                var option = Part.Items.FirstOrDefault(x => x.Name == param.FeatureModels[Part.Name].Options[0].Name);

                if (option != null)
                    _DetailSummaryItem.Values.Add(option.DisplayName);
            }

            return _DetailSummaryItem;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the SelectionChanged event of the Part control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="newvalue">The newly selected option.</param>
        private void Part_SelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            // The job-touch logic runs only when some feature key text contains the JobTouchByUser
            // name.
            if (_compositionModel.DicPartViewModel.FeatureDictionary.Keys.Any(x => _stringWrapper.Contains(x, PSNS.Ns0000.JobTouchByUser.ToString(), System.StringComparison.CurrentCulture)))
            {
                var jobtouchpart = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Ns0000.JobTouchByUser] as IFeaturePartViewModel;
                var ppbinprevpart = _compositionModel.DicPartViewModel.ParameterDictionary[PSNS.Ns0000.PageInputBinPrev] as IParameterDefPartViewModel;
                var ppbinprevname = PSNS.PrefixNameToXName((string)ppbinprevpart.Value);

                // The previous bin is recorded only while job touch is not yet On and the new bin
                // differs from the stored previous bin. The switch to On comes last, so later
                // selections skip this block.
                if (jobtouchpart != null && ppbinprevpart != null && jobtouchpart.SelectedItem != null && jobtouchpart.SelectedItem.Name != PSNS.Ns0000.On && ppbinprevname != newvalue.Name)
                {
                    // The new bin name is stored as the previous-bin value and marked as applied
                    // to the ticket before the job-touch flag changes.
                    ppbinprevpart.Value.AsString = newvalue.Name.ToString();
                    ppbinprevpart.IsAppliedToTIcket = true;
                    // When the job-touch feature offers no On option, the current selection is
                    // kept.
                    jobtouchpart.SelectedItem = jobtouchpart.Items.FirstOrDefault(x => x.Name == PSNS.Ns0000.On) ?? jobtouchpart.SelectedItem;
                }
            }


            // The summaries are notified on every selection, whether or not the job-touch block
            // ran.
            NotifySummaryChanged(this);
        }

        /// <summary>
        /// Rewrites DisplayName on each bin option in place. It reads the dimensions, the unit and
        /// the media type from the option model, and the format "{0} : {1}" gives, for example,
        /// "Tray 1 : A4 Plain".
        /// </summary>
        private void UpdateMediaStatusforInputBin(ObservableCollection<IOptionPartViewModel> Items)
        {
            foreach (var option in Items)
            {
                // Automatic or auto-select options are skipped and keep their plain names.
                if (option.Name != PSNS.Ns0000.LFP_AUTOMATIC && option.Name != PSNS.Ns0000.LFP_AUTO && option.Name != PSNS.Psk.AutoSelect)
                {
                    const string format = "{0} : {1}";
                    // A base name comes from the option's own display name, or, when that is
                    // empty, from the XML element of its DisplayName model property.
                    if (option.Model.Properties.ContainsKey(PSNS.Psk.DisplayName) || !_stringWrapper.IsNullOrEmpty(option.DisplayName))
                    {
                        var displayName = _stringWrapper.IsNullOrEmpty(option.DisplayName) ? (option.Model.Properties[PSNS.Psk.DisplayName].OriginXmlElement.Value) : option.DisplayName;
                        if (!_stringWrapper.IsNullOrEmpty(displayName))
                        {
                            // Strips any earlier " : media" suffix so that refreshing after a unit
                            // change does not stack a second status onto the name. The cut is made
                            // at " :" (space then colon), so a name that contains ':' without a
                            // space before it is kept whole.
                            var displayNameWithoutColon = displayName.Contains(" :") ? _stringWrapper.Substring(displayName, 0, _stringWrapper.IndexOf(displayName, " :", System.StringComparison.CurrentCulture)) : displayName;
                            // All three of width, height and unit must be present; otherwise the
                            // bin is labelled as not loaded.
                            if (option.Model.Properties.ContainsKey(PSNS.Psk12.xDimension) && option.Model.Properties.ContainsKey(PSNS.Psk12.yDimension) && option.Model.Properties.ContainsKey(PSNS.Psk12.unit))
                            {
                                double widthInMicrons, heightInMicrons;
                                string xDimension = (string)option.Model.Properties[PSNS.Psk12.xDimension].Value.Value;
                                string yDimension = (string)option.Model.Properties[PSNS.Psk12.yDimension].Value.Value;

                                // When either dimension fails to parse, the option's display name
                                // is left unchanged.
                                if (_double.TryParse(xDimension, out widthInMicrons) && _double.TryParse(yDimension, out heightInMicrons))
                                {
                                    var mediaLoadedPaper = string.Empty;
                                    // A bin counts as loaded when either dimension is positive,
                                    // which covers rolls that report only a width. When both are
                                    // zero or less, it is labelled not loaded.
                                    if (widthInMicrons > 0 || heightInMicrons > 0)
                                    {
                                        if (option.Model.Properties[PSNS.Psk12.unit].Value.Value.Equals(hundredthOfmm))
                                        {
                                            // Example: 84100 hundredths of a millimetre becomes
                                            // 84100 × 0.01 × 1000 = 841000 microns.
                                            widthInMicrons = widthInMicrons * 0.01 * 1000;
                                            heightInMicrons = heightInMicrons * 0.01 * 1000;
                                        }

                                        var mediaType = string.Empty;
                                        // A media type from the DisplayString property is
                                        // translated where possible and falls back to the raw
                                        // text.
                                        if (option.Model.Properties.ContainsKey("DisplayString"))
                                        {
                                            var priorMediaType = option.Model.Properties["DisplayString"].Value.Value.ToString();
                                            if (!_stringWrapper.IsNullOrEmpty(priorMediaType))
                                            {
                                                mediaType = GetMediaTypeName(priorMediaType) ?? priorMediaType;
                                            }
                                        }

                                        // Options whose local name contains "Roll", in any case,
                                        // are labelled by width alone, or by height when the width
                                        // is not positive.
                                        if (_stringWrapper.IndexOf(option.Name.LocalName, "Roll", System.StringComparison.OrdinalIgnoreCase) >= 0)
                                        {
                                            if (widthInMicrons > 0)
                                            {
                                                mediaLoadedPaper = GetStandardRollPaperName(widthInMicrons) ?? LocalizeWidthInMicrons(widthInMicrons);
                                            }
                                            else if (heightInMicrons > 0)
                                            {
                                                mediaLoadedPaper = GetStandardRollPaperName(heightInMicrons) ?? LocalizeWidthInMicrons(heightInMicrons);
                                            }
                                        }
                                        else
                                        {
                                            // Sheet bins first try to match a PageMediaSize option
                                            // by size, then format the label by orientation or
                                            // fall back to the raw dimensions.
                                            var manualOptionName = GetManualPaperSizeName(widthInMicrons, heightInMicrons);
                                            mediaLoadedPaper = GetManualPaperSize(widthInMicrons, heightInMicrons, manualOptionName);
                                        }
                                        // The size text and the media type are joined with a
                                        // single space before they go after the base name.
                                        option.DisplayName = _stringWrapper.Format(format, displayNameWithoutColon, _stringWrapper.Concat(new object[] { mediaLoadedPaper, " ", mediaType }));
                                    }
                                    else
                                    {
                                        option.DisplayName = _stringWrapper.Format(format, displayNameWithoutColon, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_STR_NOT_LOADED.LocalName));
                                    }
                                }
                            }
                            else
                            {
                                option.DisplayName = _stringWrapper.Format(format, displayNameWithoutColon, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_STR_NOT_LOADED.LocalName));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a loaded media type value into display text. A value with no colon is returned
        /// unchanged. A prefixed name is resolved through its local name in the string dictionary,
        /// and the original value is returned when the result is empty.
        /// </summary>
        private string GetMediaTypeName(string mediaTypeLoadedValue)
        {
            if (!_stringWrapper.Contains(mediaTypeLoadedValue, ':'))
            {
                return mediaTypeLoadedValue;
            }

            var optionName = PSNS.PrefixNameToXName(mediaTypeLoadedValue).LocalName;

            var mediaTypeOriginalString = _gpdStringDictionary.GetStringFromOptionName(optionName);
            // When the dictionary reports no string for the option, a warning is logged and the
            // returned text is tidied. For example, "IDS_LFP_PLAIN_PAPER" would become "PLAIN
            // PAPER".
            if (!_gpdStringDictionary.IsStringAvailableFromOptionName(optionName))
            {
                _log.W("String for option '" + mediaTypeLoadedValue + "' not found on resource file");
                if (_stringWrapper.StartsWith(mediaTypeOriginalString, "IDS_LFP_", System.StringComparison.CurrentCulture))
                {
                    mediaTypeOriginalString = _stringWrapper.Substring(mediaTypeOriginalString, "IDS_LFP_".Length, null);
                }

                mediaTypeOriginalString = _stringWrapper.Replace(mediaTypeOriginalString, '_', ' ');
            }

            if (_stringWrapper.IsNullOrEmpty(mediaTypeOriginalString))
            {
                return mediaTypeLoadedValue;
            }

            return mediaTypeOriginalString;
        }

        /// <summary>
        /// Maps a roll width in microns to a standard paper name, or returns null so that the
        /// caller formats the raw width instead.
        /// </summary>
        private string GetStandardRollPaperName(double widthInMicrons)
        {
            // The table is rebuilt on each call, so the names follow the current string
            // dictionary.
            var standardRollPaperSizeList = new Dictionary<int, string>
            {
                { 841000, _gpdStringDictionary.GetString(PSNS.Psk.ISOA0.LocalName) },
                { 594000, _gpdStringDictionary.GetString(PSNS.Psk.ISOA1.LocalName) },
                { 420000, _gpdStringDictionary.GetString(PSNS.Psk.ISOA2.LocalName) },
                { 728000, _gpdStringDictionary.GetString(PSNS.Psk.JISB1.LocalName) },
                { 1030000, _gpdStringDictionary.GetString(PSNS.Psk.JISB0.LocalName) }
            };

            // The keys are at least 113000 apart, so at most one key can fall within the
            // tolerance. For example, a width of 840000 is 1000 from 841000 and matches the ISOA0
            // name.
            foreach (var kvp in standardRollPaperSizeList)
            {
                // The tolerance is strict: a difference of exactly 2540 does not match.
                if (_math.Abs(widthInMicrons - kvp.Key) < 2540.0)
                {
                    return kvp.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Picks the sheet label. With no usable height, only the width is shown. A matched size
        /// name is used as-is for portrait or wrapped in the landscape format when the loaded width
        /// exceeds the height. Otherwise the width and height are shown as numbers.
        /// </summary>
        private string GetManualPaperSize(double loadedWidthInMicrons, double loadedHeightInMicrons, string manualOptionName)
        {
            if (loadedHeightInMicrons <= 0)
            {
                return LocalizeWidthInMicrons(loadedWidthInMicrons);
            }

            if (!_stringWrapper.IsNullOrEmpty(manualOptionName))
            {
                if (loadedWidthInMicrons > loadedHeightInMicrons)
                {
                    return _stringWrapper.Format(_gpdStringDictionary.GetString(PSNS.Ns0000.IDS_STR_BIDI_SHEET_STDPAPER_LANDSCAPE.LocalName), manualOptionName);
                }
                return manualOptionName;
            }

            return LocalizeWidthAndHeightInMicrons(loadedWidthInMicrons, loadedHeightInMicrons);
        }

        /// <summary>
        /// A width of zero or less gives the unknown-size string. Other widths are converted to
        /// inches or millimetres according to _IsMM and formatted with the invariant culture.
        /// </summary>
        private string LocalizeWidthInMicrons(double widthInMicrons)
        {
            if (widthInMicrons <= 0)
            {
                return _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_STR_BIDI_UNKNOWN_SIZE.LocalName);
            }

            if (!_IsMM)
            {
                return _stringWrapper.Format(_cultureInfo.InvariantCulture, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_STR_BIDI_WIDTH_INCHES.LocalName), _unitsHelper.MicronsToInches(widthInMicrons));
            }
            return _stringWrapper.Format(_cultureInfo.InvariantCulture, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_STR_BIDI_WIDTH_MM.LocalName), _unitsHelper.MicronsToMm(widthInMicrons));
        }

        /// <summary>
        /// The same unit choice as the width-only label, with both dimensions converted and passed
        /// to the two-value format string.
        /// </summary>
        private string LocalizeWidthAndHeightInMicrons(double widthInMicrons, double heightInMicrons)
        {
            if (_IsMM)
            {
                return _stringWrapper.Format(_cultureInfo.InvariantCulture, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_STR_BIDI_WIDTH_HEIGHT_MM.LocalName), _unitsHelper.MicronsToMm(widthInMicrons), _unitsHelper.MicronsToMm(heightInMicrons));
            }
            return _stringWrapper.Format(_cultureInfo.InvariantCulture, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_STR_BIDI_WIDTH_HEIGHT_INCHES.LocalName), _unitsHelper.MicronsToInches(widthInMicrons), _unitsHelper.MicronsToInches(heightInMicrons));
        }

        /// <summary>
        /// Looks for a PageMediaSize option whose width and height are each within 1000 microns of
        /// the loaded size, and returns its display name. It returns an empty string when the
        /// height is not positive, when nothing matches, or when the feature is absent.
        /// </summary>
        private string GetManualPaperSizeName(double widthInMicrons, double heightInMicrons)
        {
            if (heightInMicrons <= 0)
            {
                return string.Empty;
            }

            // The dimensions are swapped so that the width is the smaller one, which lets a
            // landscape-loaded sheet match its portrait media option. For example, 297000 by
            // 210000 is compared as 210000 by 297000.
            if (widthInMicrons > heightInMicrons)
            {
                var temp = heightInMicrons;
                heightInMicrons = widthInMicrons;
                widthInMicrons = temp;
            }

            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.Psk.PageMediaSize))
            {
                foreach (IOptionPartViewModel option in _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.PageMediaSize].Items)
                {
                    if (option.Model.ScoredProperties.ContainsKey(PSNS.Psk.MediaSizeWidth) && option.Model.ScoredProperties.ContainsKey(PSNS.Psk.MediaSizeHeight))
                    {
                        // Only options that carry both width and height scored properties are
                        // considered; the first one within tolerance wins.
                        double widthInOption = (int)option.Model.ScoredProperties[PSNS.Psk.MediaSizeWidth].Value.Value;
                        double heightInOption = (int)option.Model.ScoredProperties[PSNS.Psk.MediaSizeHeight].Value.Value;
                        if (_math.Abs(widthInMicrons - widthInOption) < 1000 && _math.Abs(heightInMicrons - heightInOption) < 1000)
                        {
                            return option.DisplayName;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Stores the new unit before rebuilding, because the label helpers read _IsMM. The rebuild
        /// strips the old " : ..." suffixes so that the labels are reformatted rather than appended
        /// to.
        /// </summary>
        private void Instance_LengthUnitTypeChanged(bool isMM)
        {
            _IsMM = isMM;
            UpdateMediaStatusforInputBin(Part.Items);
        }
        #endregion
    }
}
