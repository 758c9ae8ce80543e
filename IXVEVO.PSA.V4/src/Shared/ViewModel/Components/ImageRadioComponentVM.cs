/*
 * Shows one print-schema feature, found by name in the composition model's feature dictionary, as
 * a row of image radio buttons. It keeps those radios and the feature's selected option in step. A
 * checked radio sets the feature's SelectedItem, and each SelectionChanged from the feature
 * rebuilds every radio from the current selection and notifies summary listeners. In the job
 * margins layout feature, the borderless manual option has no radio of its own: the borderless
 * automatic radio stands for it, and manual is chosen instead of automatic while the keep-scale
 * flag is set. The summary members compare the selection with the initial value or the default
 * preset and list borderless manual as two entries.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Versioning;
using System.Windows.Input;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using Microsoft.UI.Xaml.Media.Imaging;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components;

[SupportedOSPlatform("windowsdesktop")]
public sealed class ImageRadioComponentVM : ComponentViewModel, IImageRadioComponentVM, IComponentViewModel
{
    /// <summary>
    /// The feature this component renders; the radios, summaries and visibility all read from it.
    /// </summary>
    private IFeaturePartViewModel _Part;
    private readonly ICommand _MoreOptionButtonClicked;
    private readonly XName _Name;
    public IFeaturePartViewModel Part { get => _Part; set => _Part = value; }
    private bool _IsShowMoreOption;
    private readonly ISummaryItem _DetailSummaryItem;
    private readonly ISummaryItem _ChangeSummaryItem;
    private readonly ISummaryItem _SaveSummaryItem;
    private readonly ICompositionModel _compositionModel;
    private readonly IPresetManager _presetManager;
    /// <summary>
    /// Both are captured by CreateRadioItem while it scans the job margins layout options and stay
    /// null for other features. The keep-scale swaps and the summaries use them to map between the
    /// two borderless variants.
    /// </summary>
    private IOptionPartViewModel _borderlessManualOption;
    private IOptionPartViewModel _borderlessAutomaticOption;

    public ICommand MoreOptionButtonClicked => _MoreOptionButtonClicked;

    /// <summary>
    /// Written directly when the feature's initial value arrives, so the selection does not move;
    /// the public setter also changes the selection.
    /// </summary>
    private bool _isKeepScaleSelected = false;
    public bool IsKeepScaleSelected
    {
        get => _isKeepScaleSelected;
        // Setting true while borderless automatic is selected switches to borderless manual, and
        // setting false while manual is selected switches back. With any other selection, only the
        // flag is stored.
        set
        {
            _isKeepScaleSelected = value;
            if (_isKeepScaleSelected && Part.SelectedItem.Name == PSNS.Ns0000.BorderlessAutomatic)
            {
                Part.SelectedItem = _borderlessManualOption;
            }
            else if (!_isKeepScaleSelected && Part.SelectedItem.Name == PSNS.Ns0000.BorderlessManual)
            {
                Part.SelectedItem = _borderlessAutomaticOption;
            }
        }
    }
    /// <summary>
    /// Returned by MoreOptions; its count decides IsShowMoreOption.
    /// </summary>
    private readonly List<IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces.IComponentViewModel> _MoreOptions = [];


    public ObservableCollection<IUIImageRadioFeatureVM> Items { get; } = [];

    public ImageRadioComponentVM(
        string groupName,
        XName name,
        IMainWindowViewModel mainWindowViewModel,
        ICompositionModel compositionModel,
        IPresetManager presetManager,
        IGPDStringDictionary gpdStringDictionary,
        RalbeTia.IPSALogger log,
        IStringWrapper stringWrapper) : base(groupName, gpdStringDictionary, log, stringWrapper)
    {
        _compositionModel = compositionModel;

        _presetManager = presetManager;

        _Name = name ??
            throw new ArgumentNullException(nameof(name));

        // Radios are built only when the feature offers at least two options. With a single
        // option, Items stays empty until the first SelectionChanged rebuild.
        _Part = _compositionModel.DicPartViewModel.FeatureDictionary[_Name];
        if (Part.Items.Count > 1)
        {
            CreateRadioItem();
        }
        Part.SelectionChanged += Part_SelectionChanged;
        Part.PropertyChanged += Part_OnPropertyChanged;

        OnPropertyChanged("IsChecked");
        _AutomationID = CreateAutomationID(ViewModelType.Component, _Part.Name.LocalName);

        // Each click hands the main window a new collection copied from MoreOptions, so later
        // changes to the list do not alter what was handed over.
        _MoreOptionButtonClicked = new RelayCommand(null, x =>
        {
            mainWindowViewModel.MoreOptionViewModel = [.. MoreOptions];
        });

        _DisplayName = _Part?.DisplayName;

        // The three summary objects are created once and reused; each summary member clears Values
        // before refilling it.
        _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
        _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
        _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);
    }

    /// <summary>
    /// Appends one radio per displayable option, numbering Col from 0 in the order radios are
    /// added, so skipped options leave no gaps. Image and tooltip depend on the feature: colour
    /// options also get a localized display name written back to the option. Unrecognized options
    /// of the three known features are disabled, logged and skipped. Any other feature gets a radio
    /// with no image for every option. Items is not cleared here, so callers clear it first to
    /// avoid duplicates.
    /// </summary>
    public void CreateRadioItem()
    {
        int col = 0;
        foreach (IOptionPartViewModel o in _Part.Items)
        {
            string displayName = o.DisplayName;
            BitmapImage img = null;
            if (_stringWrapper.Equals(_Part.Name.LocalName, PSNS.Psk.PageOutputColor.LocalName, StringComparison.CurrentCulture))
            {
                if (o.Name == PSNS.Psk.Color)
                {
                    displayName = _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_LFP_COLOR_TOOLTIP.LocalName);
                    o.DisplayName = displayName;
                    img = new BitmapImage(new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/co_radio_btn_img_ic_color.png"));
                }
                else if (o.Name == PSNS.Psk.Monochrome)
                {
                    displayName = _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_LFP_MONOCHROME_TOOLTIP.LocalName);
                    o.DisplayName = displayName;
                    img = new BitmapImage(new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/co_radio_btn_img_ic_lfp_black_white.png"));
                }
                else if (o.Name == PSNS.Psk.Grayscale)
                {
                    displayName = _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_LFP_GRAYSCALE_TOOLTIP.LocalName);
                    o.DisplayName = displayName;
                    img = new BitmapImage(new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/co_radio_btn_img_ic_gray_black.png"));
                }
                else
                {
                    DisableUnknownOption(o);
                    _log.E("Unknown option " + o.Name + " in feature " + PSNS.Psk.PageOutputColor.LocalName);
                    continue;
                }
            }
            else if (_stringWrapper.Equals(_Part.Name.LocalName, PSNS.Psk.PageOrientation.LocalName, StringComparison.CurrentCulture))
            {
                if (o.Name == PSNS.Psk.Portrait)
                {
                    img = new BitmapImage(new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/co_radio_btn_img_ic_portrait.png"));
                }
                else if (o.Name == PSNS.Psk.Landscape)
                {
                    img = new BitmapImage(new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/co_radio_btn_img_ic_landscape.png"));
                }
                else
                {
                    DisableUnknownOption(o);
                    _log.E("Unknown option " + o.Name + " in feature " + PSNS.Psk.PageOrientation.LocalName);
                    continue;
                }
            }
            else if (_stringWrapper.Equals(_Part.Name.LocalName, PSNS.Ns0000.JobMarginsLayout.LocalName, StringComparison.CurrentCulture))
            {
                if (o.Name == PSNS.Ns0000.Standard)
                {
                    img = new BitmapImage(new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/co_radio_btn_img_ic_lfp_standard.png"));
                }
                else if (o.Name == PSNS.Ns0000.ClipContentsByMargins)
                {
                    img = new BitmapImage(new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/co_radio_btn_img_ic_lfp_clipcontentsbymargin.png"));
                }
                else if (o.Name == PSNS.Ns0000.Oversize)
                {
                    img = new BitmapImage(new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/co_radio_btn_img_ic_lfp_oversize.png"));
                }
                else if (PSNS.Ns0000.BorderlessAutomatic == o.Name)
                {
                    _borderlessAutomaticOption = o;
                    img = new BitmapImage(new Uri("ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/Image/co_radio_btn_img_ic_lfp_borderless.png"));
                }
                else if (PSNS.Ns0000.BorderlessManual == o.Name)
                {
                    // Borderless manual gets no radio; it is kept so that choosing the automatic
                    // radio can be redirected to it.
                    _borderlessManualOption = o;
                    continue;
                }
                else
                {
                    DisableUnknownOption(o);
                    _log.E("Unknown option " + o.Name + " in feature " + PSNS.Ns0000.JobMarginsLayout.LocalName);
                    continue;
                }
            }

            // Example: with borderless manual selected, the borderless automatic radio is checked
            // and every other radio is unchecked. Otherwise only the radio whose name matches the
            // selection is checked.
            bool isChecked = Part.SelectedItem.Name == PSNS.Ns0000.BorderlessManual ? PSNS.Ns0000.BorderlessAutomatic == o.Name : Part.SelectedItem.Name == o.Name;
            var item = new UIImageRadioFeatureVM(o)
            {
                GroupName = _Part.Name,
                Col = col,
                ImageSource = img,
                ToolTipText = displayName,
                IsChecked = isChecked
            };
            // Subscribing after the initializer keeps the initial IsChecked value from being
            // pushed back into the feature's selection.
            item.PropertyChanged += OnRadioPropertyChanged;
            col++;
            Items.Add(item);
        }
    }

    /// <summary>
    /// Marks the option unsupported, hidden and disabled, with a Disable warning level.
    /// </summary>
    private void DisableUnknownOption(IOptionPartViewModel option)
    {
        option.WarningLevel = ConstraintSet.WarningLevelType.Disable;
        option.IsEnabled = false;
        option.IsVisible = false;
        option.IsSupported = false;
    }

    /// <summary>
    /// Reacts only when a radio becomes checked; unchecked radios are ignored, because the newly
    /// checked one sets the selection. If no option matches the radio's name, the feature's first
    /// option is selected. While keep-scale is set, borderless automatic becomes borderless manual.
    /// </summary>
    private void OnRadioPropertyChanged(object sender, PropertyChangedEventArgs args)
    {
        if (sender is IUIImageRadioFeatureVM vm &&
            _stringWrapper.Equals(args.PropertyName, "IsChecked", StringComparison.CurrentCulture) &&
            vm.IsChecked)
        {
            var selectedOptionPart = _Part.Items.FirstOrDefault(x => vm.Name.AsXName.Equals(x.Name)) ?? _Part.Items[0];
            _Part.SelectedItem = ShouldSelectManualOption(selectedOptionPart) ? _borderlessManualOption : selectedOptionPart;
        }
    }

    void Part_OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Sets the keep-scale flag from whether the initial value is borderless manual, writing
        // the field so the selection is untouched. It then unsubscribes, so only the first
        // InitialValue change is handled.
        if (_stringWrapper.Equals(e.PropertyName, "InitialValue", StringComparison.CurrentCulture))
        {
            _isKeepScaleSelected = Part.InitialValue.Name == PSNS.Ns0000.BorderlessManual;
            Part.PropertyChanged -= Part_OnPropertyChanged;
        }
    }

    public override bool IsVisible
    {
        // Visible only when the feature is visible and the group has not hidden this component.
        // The setter ignores its value and only raises the notification, so bindings re-read the
        // getter.
        get => _Part.IsVisible && !this._IsHiddenByGroup;
        set
        {
            OnPropertyChanged("IsVisible");
        }
    }

    private void Part_SelectionChanged(object sender, IOptionPartViewModel newValue)
    {
        // While keep-scale is set, borderless automatic is redirected to borderless manual. Every
        // radio is then rebuilt so checked states follow the new selection; unlike the
        // constructor, this rebuild runs whatever the option count.
        Part.SelectedItem = ShouldSelectManualOption(newValue) ? _borderlessManualOption : newValue;

        // Clear Columns
        Items.Clear();
        CreateRadioItem();

        NotifySummaryChanged(this);
    }

    /// <summary>
    /// True only for borderless automatic with keep-scale set; with keep-scale off, it is false for
    /// every option.
    /// </summary>
    private bool ShouldSelectManualOption(IOptionPartViewModel value)
    {
        return IsKeepScaleSelected && value.Name == PSNS.Ns0000.BorderlessAutomatic;
    }

    /// <summary>
    /// Fills the detail summary only when the given preset and the default preset both define this
    /// feature and their first options differ by name; the matching option is found by local name
    /// alone. Example: a preset selecting borderless manual against a standard default gives two
    /// entries: the automatic option's display name, then the manual option's display name, " : "
    /// and the localized ON string. Otherwise the shared item is returned empty.
    /// </summary>
    public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
    {
        _DetailSummaryItem.Values.Clear();

        bool isDifferentFromPresetDefautItems = _presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(_Part.Name) &&
                param.FeatureModels.ContainsKey(_Part.Name) &&
                _presetManager.DefaultPresetCopy.FeatureModels[_Part.Name].Options[0].Name != param.FeatureModels[_Part.Name].Options[0].Name;

        if (isDifferentFromPresetDefautItems)
        {
            // get selected item display name from model
            var selectedItem = _Part.Items.FirstOrDefault(x => x.Name.LocalName == param.FeatureModels[_Part.Name].Options[0].Name.LocalName);

            if (null != selectedItem)
            {
                // jobmargin layout feature.
                if (selectedItem.Name == PSNS.Ns0000.BorderlessManual)
                {
                    _DetailSummaryItem.Values.Add(_borderlessAutomaticOption.DisplayName);
                    _DetailSummaryItem.Values.Add(_borderlessManualOption.DisplayName + " : " + _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_ON.LocalName));
                }
                else
                {
                    _DetailSummaryItem.Values.Add(selectedItem.DisplayName);
                }
            }
        }
        return _DetailSummaryItem;
    }

    public override ISummaryItem ChangeSummary
    {
        get
        {
            _ChangeSummaryItem.Values.Clear();
            // A change is detected when the selected option is a different object from the initial
            // value; nothing is added while they are the same object.
            if (!Object.ReferenceEquals(_Part.InitialValue, _Part.SelectedItem))
            {
                // jobmargin layout feature.
                if (_Part.SelectedItem.Name == PSNS.Ns0000.BorderlessManual)
                {
                    _ChangeSummaryItem.Values.Add(_borderlessAutomaticOption.DisplayName);
                    _ChangeSummaryItem.Values.Add(_borderlessManualOption.DisplayName + " : " + _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_ON.LocalName));
                }
                else
                {
                    _ChangeSummaryItem.Values.Add(_Part.SelectedItem.DisplayName);
                }
            }
            return this._ChangeSummaryItem;
        }
    }

    public override ISummaryItem SavePresetSummary
    {
        get
        {
            this._SaveSummaryItem.Values.Clear();
            // Lists the selected option's display name when it differs by name from the default
            // preset's first option for this feature. Unlike the other summaries, borderless
            // manual is listed as a single entry here.
            if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(_Part.Name) && _presetManager.DefaultPresetCopy.FeatureModels[_Part.Name].Options[0].Name != _Part.SelectedItem.Name)
            {
                this._SaveSummaryItem.Values.Add(_Part.SelectedItem.DisplayName);
            }
            return this._SaveSummaryItem;
        }
    }
    public bool IsShowMoreOption
    {
        get => _IsShowMoreOption;
        set
        {
            _IsShowMoreOption = value;
        }
    }

    public List<IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces.IComponentViewModel> MoreOptions
    {
        get
        {
            // Reading MoreOptions also sets IsShowMoreOption to whether the list holds any entry,
            // without raising a change notification.
            _IsShowMoreOption = _MoreOptions.Count > 0;
            return _MoreOptions;
        }
    }
}
