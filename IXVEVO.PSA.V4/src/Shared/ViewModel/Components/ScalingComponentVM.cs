/*
 * Builds the page-scaling section of the print settings view model. It gathers the scaling
 * feature, its target-media-size and offset-alignment sub-features, a percent scale part and
 * related features from the composition model, and keeps their visibility, enabled state and
 * ticket inclusion in line with the chosen scaling option. The constructor copies the page media
 * sizes into the target-size list and wires handlers, so that selection, value and layout changes
 * call RectifyValues and then NotifySummaryChanged. Media-size changes are mirrored into the
 * target list or recompute the allowed scale range. Three summary properties build display lines
 * by comparing current choices with initial values or with the default preset.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    /// <summary>
    /// Holds no scaling state of its own beyond the three flags below. Everything else is read from
    /// or written to the wrapped parts, and the summary objects are refilled on every request.
    /// </summary>
    public class ScalingComponentVM : ComponentViewModel, IScalingComponentVM
    {
        /// <summary>
        /// The feature parts are looked up once in the constructor from the composition model's
        /// feature dictionary, while the scale part is created there as a new
        /// SimpleNumericComponentVM. The fields are readonly, so handlers subscribed in the
        /// constructor stay bound to these same instances.
        /// </summary>
        private readonly IFeaturePartViewModel _PageScalingPartVM;
        private readonly ISimpleNumericComponentVM _PageScalingScalePartVM;
        private readonly IFeaturePartViewModel _ScaleOffsetAlignmentPartVM;
        private readonly IFeaturePartViewModel _TargetMediaSizePartVM;
        private readonly IFeaturePartViewModel _JobInputBinPartVM;
        private readonly IFeaturePartViewModel _PageRotatePartVM;
        private readonly IFeaturePartViewModel _JobMarginLayoutPartVM;

        /// <summary>
        /// Each summary getter clears and refills one of these instances and returns it. Callers
        /// therefore receive the same object on every call, and its contents change with each
        /// request.
        /// </summary>
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;

        private readonly ILocalizationHelper _localizationHelper;
        private readonly ICompositionModel _compositionModel;
        private readonly IPresetManager _presetManager;
        private readonly IMathWrapper _math;
        private readonly IDoubleWrapper _double;

        /// <summary>
        /// Scale-to-fit starts on. RectifyValues writes the field back to true directly, which
        /// skips the setter, the ScaleToFitChanged event and the property notification.
        /// </summary>
        private bool _IsScaleToFit = true;
        private bool _IsScaleToFitVisible = true;
        private bool _IsValid = true;

        // The page scaling scale is a percent. Define the percent values of the minimum
        // and the maximum values.
        private readonly Int32 _MinScaleValue = 25;
        /// <summary>
        /// Used only by CheckMinAndMaxScalingsForLFP to clamp the computed range. For example, a
        /// computed minimum of 12 becomes 25, and a computed maximum of 900 becomes 400.
        /// </summary>
        private readonly Int32 _MaxScaleValue = 400;

        /// <summary>
        /// Raised only from the IsScaleToFit setter, carrying the new value, before the scale and
        /// alignment parts are updated.
        /// </summary>
        public event ScaleToFitChangedHandler ScaleToFitChanged;

        /// <summary>
        /// Given as a percent like the limits above, so 100 leaves the page at its own size.
        /// </summary>
        public int PageScalingDefaultValue { get; } = 100;

        public ScalingComponentVM(
            string groupName,
            ICompositionModel compositionModel,
            IPresetManager presetManager,
            IGPDStringDictionary gpdStringDictionary,
            IPSALogger logger,
            ILocalizationHelper localizationHelper,
            ISizeToRangeDataVM sizeToRangeDataVm,
            IStringWrapper stringWrapper,
            IMathWrapper math,
            IDoubleWrapper d)
            : base(groupName, gpdStringDictionary, logger, stringWrapper)
        {
            _compositionModel = compositionModel;
            _presetManager = presetManager;
            _localizationHelper = localizationHelper;
            _math = math;
            _double = d;

            // Both sub-features are resolved from the PageScaling feature, so all three lookups
            // must succeed before any list copying or event wiring takes place.
            _PageScalingPartVM = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.PageScaling];
            _TargetMediaSizePartVM = _PageScalingPartVM.SubFeatures[PSNS.Ns0000.TargetMediaSize1];
            _ScaleOffsetAlignmentPartVM = _PageScalingPartVM.SubFeatures[PSNS.Psk.ScaleOffsetAlignment];
            _PageScalingScalePartVM = new SimpleNumericComponentVM(
                string.Empty,
                PSNS.Psk.PageScalingScale,
                _compositionModel,
                _presetManager,
                sizeToRangeDataVm,
                _gpdStringDictionary,
                logger,
                _stringWrapper);
            // Marks the scale part's range description as a percent so its min and max, set later
            // from the media size, read as percentages.
            _PageScalingScalePartVM.PartSizeToRangDescription.UnitType = PropertyUnitType.Percent.ToString();
            _JobInputBinPartVM = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.PageInputBin];
            _PageRotatePartVM = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.PageRotate];
            _JobMarginLayoutPartVM = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Ns0000.JobMarginsLayout];

            // The target-size list is replaced only when the part supports forced item
            // replacement. Otherwise it keeps whatever items it already had, and no collection
            // handler is attached.
            if (_TargetMediaSizePartVM is IForceItemsChange featureItemSource)
            {
                var tempList = new List<IOptionPartViewModel>();

                // CompleteItems is preferred whenever it has entries, and Items is used otherwise.
                // The collection handler is attached only to the list actually copied, so later
                // adds, removes and replaces on that list reach the target sizes through
                // PageMediaSizeItemsChanged.
                if (_compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.PageMediaSize].CompleteItems.Any())
                {
                    var completeItems = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.PageMediaSize].CompleteItems;
                    completeItems.CollectionChanged += PageMediaSizeItemsChanged;
                    tempList = completeItems.ToList();
                }
                else
                {
                    var items = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.PageMediaSize].Items;
                    items.CollectionChanged += PageMediaSizeItemsChanged;
                    tempList = items.ToList();
                }

                var newItemList = new ObservableCollection<IOptionPartViewModel>();
                // Each media size is wrapped in a new OptionPartViewModel around the same Model.
                // The target list therefore holds its own view-model objects, selected
                // independently of the PageMediaSize part.
                tempList.ForEach(item => newItemList.Add(new OptionPartViewModel(item.Model, item.IsCategory, _gpdStringDictionary, _localizationHelper, _stringWrapper, _log)));

                if (newItemList.Count > 0)
                {
                    // The first non-category copy becomes the initial target size. First throws if
                    // every copied item is a category, and the Count check only covers the empty
                    // list.
                    featureItemSource.ForceItemSourceChange(newItemList, newItemList.First(item => !item.IsCategory));
                }

            }

            // The alignment options are rebuilt the same way, but without the category flag. The
            // preferred selection is the item whose local name matches Center. FirstOrDefault
            // yields null when none matches, and that null is passed on unchanged.
            if (_ScaleOffsetAlignmentPartVM is IForceItemsChange featureItemSource2)
            {
                var anchorItems =
                    _compositionModel
                    .DicPartViewModel
                    .FeatureDictionary[PSNS.Psk.PageScaling]
                    .SubFeatures[PSNS.Psk.ScaleOffsetAlignment];

                var newItemList = new ObservableCollection<IOptionPartViewModel>();
                anchorItems
                    .Items
                    .ToList()
                    .ForEach(item => newItemList.Add(new OptionPartViewModel(
                        item.Model,
                        _gpdStringDictionary,
                        _localizationHelper,
                        _stringWrapper, _log)));

                IOptionPartViewModel center = newItemList.FirstOrDefault(item => _stringWrapper.Equals(item.Name?.LocalName, PSNS.Ns0000.Center.LocalName, StringComparison.CurrentCulture));

                featureItemSource2.ForceItemSourceChange(newItemList, center);
            }

            // The automation id is derived from the PageScaling feature's local name, not from the
            // group name.
            _AutomationID = CreateAutomationID(ViewModelType.Component, _PageScalingPartVM.Name.LocalName);
            // Runs before any handler is subscribed. The alignment selection that RectifyValues
            // may set therefore does not re-enter OnPageScalingPartVM_SelectionChanged or trigger
            // a summary notification during construction.
            RectifyValues();

            // Scaling, alignment and target-size selections share one handler, so each of them
            // leads to the same rectify-then-notify sequence.
            _PageScalingPartVM.SelectionChanged += OnPageScalingPartVM_SelectionChanged;
            _ScaleOffsetAlignmentPartVM.SelectionChanged += OnPageScalingPartVM_SelectionChanged;
            _TargetMediaSizePartVM.SelectionChanged += OnPageScalingPartVM_SelectionChanged;
            _PageScalingScalePartVM.Part.ValueChanged += OnPageScalingScalePartVM_ValueChanged;
            var pageMedialSizePartVM = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.PageMediaSize];
            // Sets the scale range from the media size selected at construction. Later selections
            // update the range through OnDocumentSizeSelectedChanged.
            CheckMinAndMaxScalingsForLFP(pageMedialSizePartVM.SelectedItem);
            pageMedialSizePartVM.SelectionChanged += OnDocumentSizeSelectedChanged;
            _JobInputBinPartVM.SelectionChanged += OnJobInputBinSelectedChanged;
            _JobMarginLayoutPartVM.SelectionChanged += OnJobMarginLayoutSelectedChanged;
            _PageRotatePartVM.SelectionChanged += OnPageRotateSelectedChanged;
            // ItemsChanged delivers the complete replacement list rather than a delta.
            // OnMediaSizeItemsChanged therefore works out the differences by local name.
            pageMedialSizePartVM.ItemsChanged += OnMediaSizeItemsChanged;

            // The summary items are created last, after _DisplayName is set, because they take
            // DisplayName at creation.
            _DisplayName = _PageScalingPartVM.DisplayName;
            _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);
        }

        /// <summary>
        /// Brings the target-size list into line with a new media-size list in three passes,
        /// matching items by local name: add the missing ones, remove the ones no longer present,
        /// then reorder to the new order. The list is edited in place, so the target part keeps its
        /// collection object.
        /// </summary>
        private void OnMediaSizeItemsChanged(object sender, ObservableCollection<IOptionPartViewModel> newvalue)
        {
            var targetMSizes = _TargetMediaSizePartVM.Items;

            // IN
            var addNewItems = newvalue.Where(option => !targetMSizes.Any(oldOpt => _stringWrapper.Equals(option.Name.LocalName, oldOpt.Name.LocalName, StringComparison.CurrentCulture))).ToList();
            AddItemTargetMediaSize(addNewItems);

            // OUT
            addNewItems = targetMSizes.Where(option => !newvalue.Any(newOpt => _stringWrapper.Equals(option.Name?.LocalName, newOpt.Name.LocalName, StringComparison.CurrentCulture))).ToList();
            RemoveItemTargetMediaSize(addNewItems);

            // Moves each target item to the position its name has in the new list. For new [A,B,C]
            // and target [B,A,C]: at index 0, A sits at position 1 and moves to 0, giving [A,B,C];
            // B and C are then moved onto their own positions. Every name must exist in the target
            // list by now, or First throws.
            addNewItems = newvalue.ToList();
            int index = 0;
            foreach (var option in addNewItems)
            {
                var oldSelection = _TargetMediaSizePartVM.SelectedItem.Name.LocalName;
                var oldIndex = targetMSizes.IndexOf(_TargetMediaSizePartVM.SelectedItem);
                var newIndex = targetMSizes.IndexOf(targetMSizes.First(item => _stringWrapper.Equals(item.Name.LocalName, option.Name.LocalName, StringComparison.CurrentCulture)));

                if (newIndex == oldIndex || index == oldIndex)
                    oldSelection = _TargetMediaSizePartVM.SelectedItem.Name.LocalName;

                // If the move leaves the target part without a selection, it is restored by
                // looking up the previously selected name in the reordered list.
                targetMSizes.Move(newIndex, index);
                if (_TargetMediaSizePartVM.SelectedItem == null)
                    _TargetMediaSizePartVM.SelectedItem = targetMSizes.First(item => _stringWrapper.Equals(item.Name.LocalName, oldSelection, StringComparison.CurrentCulture));
                index++;
            }
        }

        /// <summary>
        /// When turned on, the scale part is excluded from the ticket, disabled and reset to its
        /// default value, and the alignment is disabled. When turned off, both are re-enabled and
        /// the scale is included again. Summary and property notifications follow either change.
        /// </summary>
        public bool IsScaleToFit
        {
            get { return _IsScaleToFit; }
            set
            {
                _IsScaleToFit = value;
                ScaleToFitChanged?.Invoke(_IsScaleToFit);

                if (IsScaleToFit)
                {
                    _PageScalingScalePartVM.Part.IsAppliedToTIcket = false;
                    _ScaleOffsetAlignmentPartVM.IsEnabledWithinFeature = false;
                    _PageScalingScalePartVM.Part.IsEnabled = false;
                    _PageScalingScalePartVM.Part.Value = _PageScalingScalePartVM.Part.DefaultValue;
                }
                else
                {
                    _PageScalingScalePartVM.Part.IsAppliedToTIcket = true;
                    _ScaleOffsetAlignmentPartVM.IsEnabledWithinFeature = true;
                    _PageScalingScalePartVM.Part.IsEnabled = true;
                }
                NotifySummaryChanged(this);
                OnPropertyChanged(nameof(IsScaleToFit));
            }
        }

        public bool IsScaleToFitVisible
        {
            get { return _IsScaleToFitVisible; }
            set
            {
                _IsScaleToFitVisible = value;
                OnPropertyChanged(nameof(IsScaleToFitVisible));
            }
        }

        /// <summary>
        /// Set from outside this class and read by IsComponentValid, which uses it only for the
        /// custom-scale and fit-to-page options.
        /// </summary>
        public bool IsValid
        {
            get { return _IsValid; }
            set
            {
                _IsValid = value;
                OnPropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// Visible when any of the four parts is visible, unless the group hides the component. For
        /// example, with only the target-size part visible and _IsHiddenByGroup false, the result
        /// is true.
        /// </summary>
        public override bool IsVisible
        {
            get => (_PageScalingPartVM.IsVisible ||
                    _PageScalingScalePartVM.IsVisible ||
                    _ScaleOffsetAlignmentPartVM.IsVisible ||
                    _TargetMediaSizePartVM.IsVisible) &&
                   _IsHiddenByGroup == false;
            // The assigned value is ignored. Setting the property only raises a notification, so
            // bindings re-read the derived getter.
            set => OnPropertyChanged(nameof(IsVisible));
        }

        public IFeaturePartViewModel PageScalingPartVM => _PageScalingPartVM;

        public ISimpleNumericComponentVM PageScalingScalePartVM => _PageScalingScalePartVM;

        public IFeaturePartViewModel ScaleOffsetAlignmentPartVM => _ScaleOffsetAlignmentPartVM;

        /// <summary>
        /// Looks up the localized label each time, using the local name of the IDS_SCALE_TO_FIT
        /// key.
        /// </summary>
        public string ScaledToFitDisplayName => _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_SCALE_TO_FIT.LocalName);

        public IFeaturePartViewModel TargetMediaSizePartVM => _TargetMediaSizePartVM;

        /// <summary>
        /// Only the custom-scale and fit-to-page options depend on IsValid. Every other scaling
        /// option reports valid whatever IsValid holds.
        /// </summary>
        public bool IsComponentValid
        {
            get
            {
                var valid = true;

                if (_PageScalingPartVM.SelectedItem.Name == PSNS.Psk.CustomSquare
                    || _PageScalingPartVM.SelectedItem.Name == PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize)
                {
                    valid = IsValid;
                }

                return valid;
            }
        }

        /// <summary>
        /// Lists what differs from the initial values held in the parts. Selections are compared by
        /// object identity and the scale by Equals, and an unchanged component returns an empty
        /// list.
        /// </summary>
        public override ISummaryItem ChangeSummary
        {
            get
            {
                _ChangeSummaryItem.Values.Clear();

                if (!ReferenceEquals(_PageScalingPartVM.InitialValue, _PageScalingPartVM.SelectedItem))
                {
                    _ChangeSummaryItem.Values.Add(_PageScalingPartVM.SelectedItem.DisplayName);
                }

                // For fit-to-page, the summary depends on whether the option was newly chosen or
                // was already the initial one. A newly chosen fit lists the target size and the
                // scale-to-fit state unconditionally, plus alignment and scale when scale-to-fit
                // is off and they differ from their initial values.
                if (_PageScalingPartVM.SelectedItem.Name == PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize)
                {
                    if (_PageScalingPartVM.InitialValue.Name !=
                        PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize)
                    {
                        _ChangeSummaryItem.Values.Add($"{_TargetMediaSizePartVM.DisplayName}: {_TargetMediaSizePartVM.SelectedItem.DisplayName}");

                        XName value = _IsScaleToFit ? PSNS.Ns0000.IDS_ON : PSNS.Ns0000.IDS_OFF;
                        if (!_IsScaleToFit &&
                            !ReferenceEquals(_ScaleOffsetAlignmentPartVM.InitialValue,
                                _ScaleOffsetAlignmentPartVM.SelectedItem))
                            _ChangeSummaryItem.Values.Add($"{_ScaleOffsetAlignmentPartVM.DisplayName}: {_ScaleOffsetAlignmentPartVM.SelectedItem.DisplayName}");

                        if (!_IsScaleToFit && !_PageScalingScalePartVM.Part.InitialValue.Equals(_PageScalingScalePartVM.Part.Value))
                            _ChangeSummaryItem.Values.Add($"{_PageScalingScalePartVM.DisplayName}: {(string)_PageScalingScalePartVM.Part.Value}");

                        _ChangeSummaryItem.Values.Add(
                            $"{ScaledToFitDisplayName}: {_gpdStringDictionary.GetString(value.LocalName)}");
                    }
                    else
                    {
                        if (_PageScalingPartVM.InitialValue.Name ==
                            PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize)
                        {
                            if (!ReferenceEquals(_TargetMediaSizePartVM.InitialValue, _TargetMediaSizePartVM.SelectedItem))
                            {
                                _ChangeSummaryItem.Values.Add($"{_TargetMediaSizePartVM.DisplayName}: {_TargetMediaSizePartVM.SelectedItem.DisplayName}");
                            }

                            if (!_IsScaleToFit &&
                                !ReferenceEquals(_ScaleOffsetAlignmentPartVM.InitialValue,
                                    _ScaleOffsetAlignmentPartVM.SelectedItem))
                                _ChangeSummaryItem.Values.Add($"{_ScaleOffsetAlignmentPartVM.DisplayName}: {_ScaleOffsetAlignmentPartVM.SelectedItem.DisplayName}");

                            // Checking initial IsScaleToFit value to set the ScaledToFit summary
                            bool InitialIsScaleToFit = _compositionModel.FeatureCompositionModel.TicketModel.FeatureModels[PSNS.Psk.PageScaling]
                                                                       .Options[0].Name != PSNS.Psk.CustomSquare;
                            if (InitialIsScaleToFit != _IsScaleToFit)
                            {
                                XName toFitDisplayValue = _IsScaleToFit ? PSNS.Ns0000.IDS_ON : PSNS.Ns0000.IDS_OFF;
                                _ChangeSummaryItem.Values.Add($"{ScaledToFitDisplayName}: {_gpdStringDictionary.GetString(toFitDisplayValue.LocalName)}");
                            }

                            if (!_IsScaleToFit && !_PageScalingScalePartVM.Part.InitialValue.Equals(_PageScalingScalePartVM.Part.Value))
                                _ChangeSummaryItem.Values.Add($"{_PageScalingScalePartVM.DisplayName}: {(string)_PageScalingScalePartVM.Part.Value}");
                        }
                    }
                }

                // For the custom scale, the scale value is always listed when the option was newly
                // chosen. When custom scale was already the initial option, it is listed only if
                // the value changed. The alignment is listed whenever its selected object differs
                // from the initial one.
                if (_PageScalingPartVM.SelectedItem.Name == PSNS.Psk.CustomSquare)
                {
                    if (_PageScalingPartVM.InitialValue.Name != PSNS.Psk.CustomSquare)
                    {
                        _ChangeSummaryItem.Values.Add($"{_PageScalingScalePartVM.DisplayName}: {(string)_PageScalingScalePartVM.Part.Value}");
                    }
                    else
                    {
                        if (!_PageScalingScalePartVM.Part.InitialValue.Equals(_PageScalingScalePartVM.Part.Value))
                            _ChangeSummaryItem.Values.Add($"{_PageScalingScalePartVM.DisplayName}: {(string)_PageScalingScalePartVM.Part.Value}");
                    }

                    if (!ReferenceEquals(_ScaleOffsetAlignmentPartVM.InitialValue, _ScaleOffsetAlignmentPartVM.SelectedItem))
                        _ChangeSummaryItem.Values.Add($"{_ScaleOffsetAlignmentPartVM.DisplayName}: {_ScaleOffsetAlignmentPartVM.SelectedItem.DisplayName}");
                }

                return _ChangeSummaryItem;
            }
        }

        /// <summary>
        /// Compares the current choices with a copy of the default preset. The summary stays empty
        /// when that preset has no PageScaling feature or when the selected option is none of None,
        /// fit-to-page and custom scale.
        /// </summary>
        public override ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();

                var presetModel = _presetManager.DefaultPresetCopy;
                if (presetModel.FeatureModels.ContainsKey(_PageScalingPartVM.Name))
                {
                    // For None, only the option's display name is listed, and only when the
                    // preset's first PageScaling option differs.
                    if (_PageScalingPartVM.SelectedItem.Name == PSNS.Psk.None)
                    {
                        if (presetModel.FeatureModels[_PageScalingPartVM.Name].Options[0].Name !=
                            _PageScalingPartVM.SelectedItem.Name)
                        {
                            // DisplayName on page scaling. e.g.: Page scaling: FIt to page
                            _SaveSummaryItem.Values.Add(_PageScalingPartVM.SelectedItem.DisplayName);
                        }
                    }
                    else if (_PageScalingPartVM.SelectedItem.Name ==
                             PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize)
                    {
                        // this is the first selected time and because it is fit to page, the default target media size will be the default of the MediaSizes.
                        // e.g.: Page scaling: fit to page, target meaida size:  16 in * 20 in, Scale to fit: Off, Scale offset alignment: Center, Size alignments
                        if (!presetModel.FeatureModels[_PageScalingPartVM.Name]
                                .Features.ContainsKey(PSNS.Ns0000.TargetMediaSize1))
                        {
                            _SaveSummaryItem.Values.Add(_PageScalingPartVM.SelectedItem.DisplayName);

                            _SaveSummaryItem.Values.Add(
                                $"{_TargetMediaSizePartVM.DisplayName}: {_TargetMediaSizePartVM.SelectedItem.DisplayName}");

                            XName value = _IsScaleToFit ? PSNS.Ns0000.IDS_ON : PSNS.Ns0000.IDS_OFF;
                            _SaveSummaryItem.Values.Add(
                                $"{ScaledToFitDisplayName}: {_gpdStringDictionary.GetString(value.LocalName)}");
                            if (!_IsScaleToFit)
                            {
                                _SaveSummaryItem.Values.Add($"{_ScaleOffsetAlignmentPartVM.DisplayName}: {_ScaleOffsetAlignmentPartVM.SelectedItem.DisplayName}");
                                _SaveSummaryItem.Values.Add($"{_PageScalingScalePartVM.DisplayName}: {(string)_PageScalingScalePartVM.Part.Value}");
                            }
                        }
                        else
                        {
                            // The preset already carries a target size, so the target size is
                            // listed only when its name differs from the preset's. The
                            // scale-to-fit lines are added only when the scaling option itself
                            // differs.
                            var targetMediaSizeFromModel =
                                presetModel.FeatureModels[_PageScalingPartVM.Name]
                                    .Features[PSNS.Ns0000.TargetMediaSize1].Options[0].Name;
                            if (targetMediaSizeFromModel != _TargetMediaSizePartVM.SelectedItem.Name)
                                _SaveSummaryItem.Values.Add($"{_TargetMediaSizePartVM.DisplayName}: {_TargetMediaSizePartVM.SelectedItem.DisplayName}");

                            if (presetModel.FeatureModels[_PageScalingPartVM.Name].Options[0].Name !=
                                _PageScalingPartVM.SelectedItem.Name)
                            {
                                // In this branch the selected option is fit-to-page, so the
                                // ternary always yields IDS_ON.
                                XName value = _PageScalingPartVM.SelectedItem.Name == PSNS.Psk.CustomSquare
                                    ? PSNS.Ns0000.IDS_OFF
                                    : PSNS.Ns0000.IDS_ON;
                                _SaveSummaryItem.Values.Add(
                                    $"{ScaledToFitDisplayName}: {_gpdStringDictionary.GetString(value.LocalName)}");
                                if (!_IsScaleToFit)
                                {
                                    _SaveSummaryItem.Values.Add($"{_ScaleOffsetAlignmentPartVM.DisplayName}: {_ScaleOffsetAlignmentPartVM.SelectedItem.DisplayName}");
                                    _SaveSummaryItem.Values.Add($"{_PageScalingScalePartVM.DisplayName}: {(string)_PageScalingScalePartVM.Part.Value}");
                                }
                            }
                        }
                    }
                    else if (_PageScalingPartVM.SelectedItem.Name == PSNS.Psk.CustomSquare)
                    {
                        // Custom scale gets a full listing (alignment, option name and scale) when
                        // the preset is not a plain custom scale, meaning its option differs or it
                        // carries a target size. Otherwise only a scale value that differs from
                        // the preset's parameter is listed.
                        if (presetModel.FeatureModels[_PageScalingPartVM.Name]
                                .Options[0].Name != PSNS.Psk.CustomSquare ||
                            presetModel.FeatureModels[_PageScalingPartVM.Name]
                                .Features.ContainsKey(PSNS.Ns0000.TargetMediaSize1))
                        {
                            // The option name listed defaults to the selected custom-scale display
                            // name and is swapped below in one case.
                            var selectedScaleToFitDisplayName = _PageScalingPartVM.SelectedItem.DisplayName;

                            _SaveSummaryItem.Values.Add($"{_ScaleOffsetAlignmentPartVM.DisplayName}: {_ScaleOffsetAlignmentPartVM.SelectedItem.DisplayName}");

                            if (presetModel.FeatureModels[_PageScalingPartVM.Name]
                                    .Options[0].Name == PSNS.Psk.CustomSquare)
                            {
                                // page scale should be on if it is a total paper in the preset
                                selectedScaleToFitDisplayName =
                                    _PageScalingPartVM.Items.FirstOrDefault(x =>
                                            x.Name == PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize)
                                        ?.DisplayName;
                            }

                            _SaveSummaryItem.Values.Add(selectedScaleToFitDisplayName);
                            _SaveSummaryItem.Values.Add($"{_PageScalingScalePartVM.DisplayName}: {(string)_PageScalingScalePartVM.Part.Value}");
                        }
                        else if (!presetModel.ParameterInitModel[_PageScalingScalePartVM.Part.Name].Value.Value.Equals(_PageScalingScalePartVM.Part.Value))
                        {
                            // The scale parameter is compared through Equals against the preset's
                            // stored parameter value, not against the part's initial value.
                            _SaveSummaryItem.Values.Add($"{_PageScalingScalePartVM.DisplayName}: {(string)_PageScalingScalePartVM.Part.Value}");
                        }
                    }
                }

                return _SaveSummaryItem;
            }
        }

        /// <summary>
        /// A null selection is ignored, so clearing a list does not trigger rectification or a
        /// summary refresh.
        /// </summary>
        private void OnPageScalingPartVM_SelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            if (newvalue == null)
                return;
            RectifyValues();
            NotifySummaryChanged(this);
        }

        /// <summary>
        /// Any edit to the scale value re-runs RectifyValues, which reapplies enabled and ticket
        /// flags for the current option, and then refreshes summaries.
        /// </summary>
        private void OnPageScalingScalePartVM_ValueChanged(object sender, MultiTypeWrapper newvalue)
        {
            RectifyValues();
            NotifySummaryChanged(this);
        }

        private void OnPageRotateSelectedChanged(object sender, IOptionPartViewModel newvalue)
        {
            RectifyValues();
            NotifySummaryChanged(this);
        }

        private void OnJobMarginLayoutSelectedChanged(object sender, IOptionPartViewModel newvalue)
        {
            RectifyValues();
            NotifySummaryChanged(this);
        }

        /// <summary>
        /// Derives visibility, enabled state and ticket inclusion of the sub-parts from the
        /// selected scaling option. It runs after every relevant change, so these flags always
        /// reflect the latest option instead of accumulating edits.
        /// </summary>
        private void RectifyValues()
        {
            // Target size is shown only for fit-to-page, the scale box only for custom scale, and
            // the alignment for every option except None.
            _TargetMediaSizePartVM.IsVisible = _PageScalingPartVM.SelectedItem.Name == PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize;
            _ScaleOffsetAlignmentPartVM.IsVisible = _PageScalingPartVM.SelectedItem.Name != PSNS.Psk.None;
            // Both flags are written to their fields directly: the scale-to-fit switch is hidden
            // and forced on without raising ScaleToFitChanged or property notifications.
            _IsScaleToFitVisible = false;
            _IsScaleToFit = true;
            PageScalingScalePartVM.IsVisible = _PageScalingPartVM.SelectedItem.Name == PSNS.Psk.CustomSquare;
            _PageScalingScalePartVM.Part.IsEnabled = _PageScalingPartVM.SelectedItem.Name != PSNS.Psk.None;
            _ScaleOffsetAlignmentPartVM.IsEnabledWithinFeature = _PageScalingPartVM.SelectedItem.Name != PSNS.Psk.None;

            var paramDic = _compositionModel.DicPartViewModel.ParameterDictionary;
            // The three target-size parameters are excluded on every call, and none of the
            // branches below includes them again.
            paramDic[PSNS.Ns0000.PageScalingTargetMediaSizeName].IsAppliedToTIcket = false;
            paramDic[PSNS.Ns0000.PageScalingTargetMediaSizeWidth].IsAppliedToTIcket = false;
            paramDic[PSNS.Ns0000.PageScalingTargetMediaSizeHeight].IsAppliedToTIcket = false;

            // None excludes scale, target size and alignment from the ticket and stops here. Scale
            // and alignment were already disabled above.
            if (_PageScalingPartVM.SelectedItem.Name == PSNS.Psk.None)
            {
                _PageScalingScalePartVM.Part.IsAppliedToTIcket = false;
                _TargetMediaSizePartVM.IsAppliedToTIcket = false;
                _ScaleOffsetAlignmentPartVM.IsAppliedToTIcket = false;
                return;
            }

            // Fit-to-page includes target size and alignment. Because _IsScaleToFit was just reset
            // to true, the inner block runs on every call for this option: it disables scale and
            // alignment and selects Center, and First throws if no Center item exists.
            if (_PageScalingPartVM.SelectedItem.Name == PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize)
            {
                _TargetMediaSizePartVM.IsAppliedToTIcket = true;
                _ScaleOffsetAlignmentPartVM.IsAppliedToTIcket = true;

                if (IsScaleToFit)
                {
                    _PageScalingScalePartVM.Part.IsEnabled = false;
                    _ScaleOffsetAlignmentPartVM.IsEnabledWithinFeature = false;
                    _ScaleOffsetAlignmentPartVM.SelectedItem = _ScaleOffsetAlignmentPartVM
                        .Items
                        .First(x => x.Name == PSNS.Psk.Center);
                }

                return;
            }

            // Fit-to-roll excludes the scale and includes the target size. The alignment's ticket
            // flag is not touched here, so it keeps whatever an earlier call left.
            if (_PageScalingPartVM.SelectedItem.Name == PSNS.Ns0000.FitToRoll)
            {
                _PageScalingScalePartVM.Part.IsAppliedToTIcket = false;
                _TargetMediaSizePartVM.IsAppliedToTIcket = true;
                return;
            }

            // Custom scale includes scale and alignment and excludes target size. Any other option
            // falls through with its ticket flags left as they were.
            if (_PageScalingPartVM.SelectedItem.Name == PSNS.Psk.CustomSquare)
            {
                _PageScalingScalePartVM.Part.IsAppliedToTIcket = true;
                _ScaleOffsetAlignmentPartVM.IsAppliedToTIcket = true;
                _TargetMediaSizePartVM.IsAppliedToTIcket = false;
            }
        }

        /// <summary>
        /// Describes how the preset passed in differs from the default preset copy. It reads
        /// options and parameters from the two models, and takes display names and the alignment
        /// choice from the current parts.
        /// </summary>
        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            _DetailSummaryItem.Values.Clear();

            var presetModel = _presetManager.DefaultPresetCopy;
            // ScaleToFit compared with the part Name
            if (presetModel == null || !param.FeatureModels.ContainsKey(_PageScalingPartVM.Name)
                || !presetModel.FeatureModels.ContainsKey(_PageScalingPartVM.Name))
            {
                // An empty summary is returned when there is no default preset or when either
                // model lacks the PageScaling feature.
                return _DetailSummaryItem;
            }

            var initialFeatureModel = presetModel.FeatureModels[_PageScalingPartVM.Name];
            var currentTicketModel = param.FeatureModels[_PageScalingPartVM.Name];
            // A preset with None lists only that option's display name, and only if the default
            // preset's option differs.
            if (currentTicketModel.Options[0].Name == PSNS.Psk.None)
            {
                if (initialFeatureModel.Options[0].Name != currentTicketModel.Options[0].Name)
                {
                    var item = _PageScalingPartVM.Items.FirstOrDefault(x => x.Name == currentTicketModel.Options[0].Name);
                    if (item != null)
                        _DetailSummaryItem.Values.Add(item.DisplayName);
                }
            }
            else
            {
                // A preset containing a target size is a fit-to-page setup. Its target size name
                // is a string parameter, compared with item names converted by
                // PSNS.XNameToPrefixName.
                if (currentTicketModel.Features.ContainsKey(PSNS.Ns0000.TargetMediaSize1))
                {
                    var currentMediaSizeName =
                        (string)param.ParameterInitModel[PSNS.Ns0000.PageScalingTargetMediaSizeName].Value.Value;
                    // When the default preset has no target size, the full fit listing is
                    // produced: option name, target size, scale-to-fit state and alignment.
                    // Lookups that find nothing are skipped.
                    if (!initialFeatureModel.Features.ContainsKey(PSNS.Ns0000.TargetMediaSize1))
                    {
                        //if the target media size doesn't exists in the preset, it means that the global is Fit to page.
                        var item = _PageScalingPartVM.Items.FirstOrDefault(x => x.Name == PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize);
                        if (item != null)
                            _DetailSummaryItem.Values.Add(item.DisplayName);

                        var targetMediaValue = _TargetMediaSizePartVM.Items.FirstOrDefault(x =>
                            _stringWrapper.Equals(PSNS.XNameToPrefixName(x.Name), currentMediaSizeName, StringComparison.CurrentCulture));
                        if (targetMediaValue != null)
                            _DetailSummaryItem.Values.Add($"{_TargetMediaSizePartVM.DisplayName}: {targetMediaValue.DisplayName}");

                        //add the scale to fit summary
                        XName value = currentTicketModel.Options[0].Name == PSNS.Psk.CustomSquare ? PSNS.Ns0000.IDS_OFF : PSNS.Ns0000.IDS_ON;
                        // Scale-to-fit is reported OFF only when the preset's option is
                        // CustomSquare and ON for any other option.
                        _DetailSummaryItem.Values.Add(
                            $"{ScaledToFitDisplayName}: {_gpdStringDictionary.GetString(value.LocalName)}");

                        // Add the Scale Offset Alignment summary
                        _DetailSummaryItem.Values.Add($"{_ScaleOffsetAlignmentPartVM.DisplayName}: {_ScaleOffsetAlignmentPartVM.SelectedItem.DisplayName}");
                    }
                    else
                    {
                        // When both presets carry a target size, the size is listed only if the
                        // name strings differ, and the scale-to-fit state only if the options
                        // differ. The alignment is always listed.
                        string initialMediaSizeName =
                            (string)presetModel.ParameterInitModel[PSNS.Ns0000.PageScalingTargetMediaSizeName].Value.Value;

                        if (!_stringWrapper.Equals(initialMediaSizeName, currentMediaSizeName, StringComparison.CurrentCulture))
                        {
                            var targetMediaValue = _TargetMediaSizePartVM.Items.FirstOrDefault(x =>
                                _stringWrapper.Equals(PSNS.XNameToPrefixName(x.Name), currentMediaSizeName, StringComparison.CurrentCulture));
                            if (targetMediaValue != null)
                                _DetailSummaryItem.Values.Add($"{_TargetMediaSizePartVM.DisplayName}: {targetMediaValue.DisplayName}");
                        }

                        if (initialFeatureModel.Options[0].Name != currentTicketModel.Options[0].Name)
                        {
                            XName value = currentTicketModel.Options[0].Name == PSNS.Psk.CustomSquare ? PSNS.Ns0000.IDS_OFF : PSNS.Ns0000.IDS_ON;
                            _DetailSummaryItem.Values.Add(
                                $"{ScaledToFitDisplayName}: {_gpdStringDictionary.GetString(value.LocalName)}");
                        }

                        // Add the Scale Offset Alignment summary
                        _DetailSummaryItem.Values.Add($"{_ScaleOffsetAlignmentPartVM.DisplayName}: {_ScaleOffsetAlignmentPartVM.SelectedItem.DisplayName}");
                    }
                }
                else
                {
                    // Custom scale without a target size: the scale parameter is read as an int.
                    // The full listing is produced when the default preset is not a plain custom
                    // scale; otherwise only a scale that differs from the default's value is
                    // listed.
                    if (currentTicketModel.Options[0].Name == PSNS.Psk.CustomSquare &&
                        !currentTicketModel.Features.ContainsKey(PSNS.Ns0000.TargetMediaSize1))
                    {
                        var currentScaleValue =
                            (int)param.ParameterInitModel[_PageScalingScalePartVM.Part.Name].Value.Value;
                        if (initialFeatureModel.Options[0].Name != PSNS.Psk.CustomSquare ||
                            presetModel.FeatureModels[_PageScalingPartVM.Name]
                                .Features.ContainsKey(PSNS.Ns0000.TargetMediaSize1))
                        {
                            var selectedItem = _PageScalingPartVM.Items.FirstOrDefault(x => x.Name == currentTicketModel.Options[0].Name);
                            if (presetModel.FeatureModels[_PageScalingPartVM.Name].Options[0].Name ==
                                PSNS.Psk.CustomSquare)
                            {
                                // When the default preset's option is CustomSquare (here it also
                                // carries a target size), the fit-to-page display name is shown in
                                // place of the custom option's name, as SavePresetSummary does.
                                selectedItem =
                                    _PageScalingPartVM.Items.FirstOrDefault(x =>
                                        x.Name == PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize);
                            }

                            _DetailSummaryItem.Values.Add(selectedItem.DisplayName);
                            _DetailSummaryItem.Values.Add($"{_PageScalingScalePartVM.DisplayName}: {currentScaleValue.ToString()}");
                        }
                        else if ((Int32)presetModel.ParameterInitModel[_PageScalingScalePartVM.Part.Name]
                                     .Value.Value != currentScaleValue)
                        {
                            _DetailSummaryItem.Values.Add($"{_PageScalingScalePartVM.DisplayName}: {currentScaleValue.ToString()}");
                        }

                        // Add the Scale Offset Alignment summary
                        _DetailSummaryItem.Values.Add($"{_ScaleOffsetAlignmentPartVM.DisplayName}: {_ScaleOffsetAlignmentPartVM.SelectedItem.DisplayName}");
                    }
                }
            }
            return _DetailSummaryItem;
        }

        /// <summary>
        /// A new media size only recomputes the scale range. It does not rectify flags or refresh
        /// summaries.
        /// </summary>
        private void OnDocumentSizeSelectedChanged(object sender, IOptionPartViewModel newvalue)
        {
            CheckMinAndMaxScalingsForLFP(newvalue);
        }

        private void OnJobInputBinSelectedChanged(object sender, IOptionPartViewModel newvalue)
        {
            RectifyValues();
            NotifySummaryChanged(this);
        }

        /// <summary>
        /// Narrows the allowed scale so the scaled page height stays within the device's height
        /// limits, then clamps it to 25–400%. For example, with a height of 297 and limits 100 to
        /// 1000: min = ceil(100×100/297) = 34 and max = floor(1000×100/297) = 336, so the range
        /// becomes 34–336.
        /// </summary>
        private void CheckMinAndMaxScalingsForLFP(IOptionPartViewModel newvalue)
        {
            // Check if the length of the medias in the print option can be checked
            //
            if (!_compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels.ContainsKey(PSNS.Psk.PageMediaSizeMediaSizeHeight.LocalName))
                return;

            // The presence check uses the local name string, while the read uses the XName. Both
            // refer to the media height parameter definition.
            var pageMediaSizeParameter = _compositionModel.FeatureCompositionModel.CapabilityModel.
                ParameterDefModels[PSNS.Psk.PageMediaSizeMediaSizeHeight];

            // Check if the media sizes are predefined such as A4, A3 in mm
            // MediaSizeName, MediaSizeWidth and MediaSizeHeight are defined in the definitio of the print option.
            //
            if (newvalue is { Model.ScoredProperties.Count: 2 } && pageMediaSizeParameter.Properties.ContainsKey(PSNS.Psf.MaxValue))
            {
                // The height comes from the option's MediaSizeHeight scored property, parsed from
                // its XML element text through the wrapper.
                double mediaSizeValue = _double.Parse(newvalue.Model.ScoredProperties[PSNS.Psk.MediaSizeHeight.LocalName].OriginXmlElement.Value);

                double maxPossibleMediaSizeValue = (Int32)pageMediaSizeParameter.Properties[PSNS.Psf.MaxValue].Value.Value;
                double minPossibleMediaSizeValue = (Int32)pageMediaSizeParameter.Properties[PSNS.Psf.MinValue].Value.Value;

                // The scaling ratio must be min/max ratio
                //
                Int32 minPossibleValue = (Int32)_math.Ceiling(minPossibleMediaSizeValue * 100 / mediaSizeValue);
                Int32 maxPossibleValue = (Int32)_math.Floor(maxPossibleMediaSizeValue * 100 / mediaSizeValue);

                // Min scaling is 25%
                //
                _PageScalingScalePartVM.Part.MinValue = minPossibleValue < _MinScaleValue ?
                    _MinScaleValue : minPossibleValue;

                // Max scaling is 400%
                //
                _PageScalingScalePartVM.Part.MaxValue = maxPossibleValue > _MaxScaleValue ?
                    _MaxScaleValue : maxPossibleValue;

                // The range description is updated with the same min and max and then told to
                // refresh, so the shown range matches the part's limits.
                _PageScalingScalePartVM.PartSizeToRangDescription.MinValue = _PageScalingScalePartVM.Part.MinValue;
                _PageScalingScalePartVM.PartSizeToRangDescription.MaxValue = _PageScalingScalePartVM.Part.MaxValue;
                _PageScalingScalePartVM.RaisePartSizeToRangDescriptionOnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors incremental changes of the page media size list into the target list. Only Add,
        /// Remove and Replace are handled; other actions, such as Move or Reset, leave the target
        /// list as it is.
        /// </summary>
        private void PageMediaSizeItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    AddItemTargetMediaSize(e.NewItems);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    RemoveItemTargetMediaSize(e.OldItems);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    EditItemTargetMediaSize(e.NewItems);
                    break;
            }
        }

        /// <summary>
        /// Appends a new view model for each added media size, keeping its category flag. Entries
        /// that are not option view models are skipped, and the null-conditional calls skip the add
        /// when the part or its Items is null.
        /// </summary>
        private void AddItemTargetMediaSize(IList options)
        {
            if (options == null)
                return;

            foreach (var option in options)
            {
                if (option is IOptionPartViewModel optionPartViewModel)
                {
                    _TargetMediaSizePartVM?.Items?.Add(new OptionPartViewModel(optionPartViewModel.Model, optionPartViewModel.IsCategory, _gpdStringDictionary, _localizationHelper, _stringWrapper, _log));
                }
            }
        }

        /// <summary>
        /// Updates a matching target item in place, found by full name, instead of replacing it.
        /// Width and height values are copied into its existing scored properties and its display
        /// name is taken over, so the item's identity and any selection of it are kept.
        /// </summary>
        private void EditItemTargetMediaSize(IList options)
        {
            if (options == null)
                return;

            foreach (var option in options)
            {
                if (option is IOptionPartViewModel optionPartViewModel)
                {
                    var optionSelected = _TargetMediaSizePartVM?.Items?.FirstOrDefault(i => i.Name == optionPartViewModel.Name);
                    if (optionSelected != null)
                    {
                        // Each dimension is copied only when both the old and the new option have
                        // that scored property; a missing one leaves the old value.
                        if (optionSelected.Model.ScoredProperties[PSNS.Psk.MediaSizeWidth.LocalName] is { } width)
                        {
                            if (optionPartViewModel.Model.ScoredProperties[PSNS.Psk.MediaSizeWidth.LocalName] is { } newWidth)
                            {
                                width.Value.Value = newWidth.Value.Value;
                            }
                        }
                        if (optionSelected.Model.ScoredProperties[PSNS.Psk.MediaSizeHeight.LocalName] is { } height)
                        {
                            if (optionPartViewModel.Model.ScoredProperties[PSNS.Psk.MediaSizeHeight.LocalName] is { } newHeight)
                            {
                                height.Value.Value = newHeight.Value.Value;
                            }
                        }

                        optionSelected.DisplayName = optionPartViewModel.DisplayName;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the target items whose names match the removed options, moving the selection
        /// away first when it points at one of them.
        /// </summary>
        private void RemoveItemTargetMediaSize(IList options)
        {
            if (options == null)
                return;

            foreach (var option in options)
            {
                if (option is IOptionPartViewModel optionPartViewModel)
                {
                    var optionSelected = _TargetMediaSizePartVM?.Items?.FirstOrDefault(i => i.Name == optionPartViewModel.Name);
                    if (optionSelected != null)
                    {
                        // sanity check -- cannot remove the currently selected media size
                        if (_TargetMediaSizePartVM.SelectedItem.Name == optionSelected.Name)
                        {
                            // The replacement selection is the first item that is not a category,
                            // not disabled and not among the options being removed. First throws
                            // if no such item remains.
                            _TargetMediaSizePartVM.SelectedItem = _TargetMediaSizePartVM.Items.First(i => !i.IsCategory && i.WarningLevel != Model.Constraints.ConstraintSet.WarningLevelType.Disable && !options.OfType<IOptionPartViewModel>().Any(o => o.Name == i.Name));
                        }

                        _TargetMediaSizePartVM.Items.Remove(optionSelected);
                    }
                }
            }
        }
    }
}
