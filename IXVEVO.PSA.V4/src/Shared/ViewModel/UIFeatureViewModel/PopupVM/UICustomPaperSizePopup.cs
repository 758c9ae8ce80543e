/*
 * Backs a dialog for creating or editing a custom paper size. The constructor reads the printer's
 * width and height limits in microns, rounds them to 0.01 mm and 0.01 inch steps, and clamps the
 * starting size into the active range. The Width, Height and PaperSizeName setters check their
 * value again and then set IsEnabled on each command whose display name equals the localized Save
 * string, so the Save button follows IsValid. IsMM switches between the millimetre and inch ranges
 * and refreshes the bound limits, step and format. Every size, including Width and Height, stays
 * in microns; only the Limit texts convert to millimetres or inches.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.DCALib.View.Converters;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    /// <summary>
    /// 自訂義紙張尺寸使用的ViewModel
    /// </summary>
    public class UICustomPaperSizePopup : FeaturePopupViewModelBase, IUICustomPaperSizePopup
    {
        /// <summary>
        /// Two backslash characters; in PaperSizeName, a queue name that starts with them marks a
        /// shared printer.
        /// </summary>
        private const string _SharedModelNameSymbol = @"\\";

        /// <summary>
        /// 10 microns, so millimetre limits snap to multiples of 0.01 mm.
        /// </summary>
        private const int _conversionFactorMM = 10;

        /// <summary>
        /// Gives a range such as "(50.01-330 mm)", with at most two decimals for each bound.
        /// </summary>
        private const string _customNumberFormat = "({0:0.##}-{1:0.##} {2})";

        /// <summary>
        /// 254 microns is 0.01 inch, so inch limits snap to multiples of it.
        /// </summary>
        public const int ConversionFactorInches = 254;

        /// <summary>
        /// Created on the first PaperSizeName set and reused after that; each later validation only
        /// changes its Name.
        /// </summary>
        private CustomItemNameValidationArgs<IPaperSizeModel> _CustomItemNameVlidationArgs;

        private string _ErrorMessage;

        private string _Format;

        private double _Height;

        private bool _IsEditMode;

        private bool _IsInch;

        /// <summary>
        /// Starts true, so in the constructor the IsMM = true assignment returns early, and only
        /// the direct ChangeUnits call after it sets up the unit state.
        /// </summary>
        private bool _IsMM = true;

        private bool _IsValidHeight = true;

        private bool _IsValidName;

        private bool _IsValidWidth = true;

        private bool _IsEnabledInput = true;

        private bool _IsDecimalNumber = true;

        private int _MaxLength;

        private int _MaxLengthPaperSizeName = 31;

        /// <summary>
        /// Limits in microns for each unit: the MM pair is snapped to 10-micron steps and the Inch
        /// pair to 254-micron steps. MinSizeRange and MaxSizeRange hold whichever pair matches
        /// IsMM.
        /// </summary>
        private readonly Size _MaxSizeInchRange;

        private readonly Size _MaxSizeMMRange;

        private Size _MaxSizeRange;

        private Size _MinSizeInchRange;

        private Size _MinSizeMMRange;

        private Size _MinSizeRange;

        private string _OriginalPaperSizeName;

        private string _PaperSizeName;

        private string _Tag;

        /// <summary>
        /// Step for the number inputs: 1 in millimetre mode and 0.1 in inch mode, set by
        /// ChangeUnits.
        /// </summary>
        private double _Tick = 1;

        private string _UnitType;

        private double _Width;

        private readonly ICompositionModel _compositionModel;

        private readonly IGPDStringDictionary _gpdStringDictionary;

        private readonly IDeviceTabModel _deviceTabModel;

        private readonly IValidationHelper _validationHelper;

        private readonly IStringWrapper _string;

        private readonly IConvertWrapper _convert;

        private readonly IMathWrapper _math;

        private readonly UnitValue2MM _unitValueMM;

        /// <summary>
        /// Order matters here. ChangeUnits runs before the limits are loaded, so the ranges it
        /// publishes are still zero; they are assigned again further down when the parameter
        /// definitions carry limits. OriginalPaperSizeName is set before PaperSizeName because the
        /// first PaperSizeName set copies both into the validation arguments.
        /// </summary>
        public UICustomPaperSizePopup(bool isEditMode, ICustomOptionPartViewModel customFeatureOptionItemVM, bool isMM, ICompositionModel compositionModel, IGPDStringDictionary gpdStringDictionary, IDeviceTabModel deviceTabModel, IValidationHelper validationHelper, IStringWrapper stringWrapper, IPackageWrapper packageWrapper, IPathWrapper pathWrapper, IXElementWrapper xElement, IConvertWrapper convert, IMathWrapper math, UnitValue2MM unitValueMm)
        {
            _compositionModel = compositionModel;
            _gpdStringDictionary = gpdStringDictionary;
            _deviceTabModel = deviceTabModel;
            _validationHelper = validationHelper;
            _string = stringWrapper;
            _convert = convert;
            _math = math;
            _unitValueMM = unitValueMm;
            // 是否為編輯模式
            IsEditMode = isEditMode;
            // 自訂Popup的 Header / Title
            Title = PSNS.Ns0000.IDS_CUSTOM_PAPER_SIZE.LocalName;
            // 重新整理的毫米及英吋的DDK情境下，是否為公制測量系統
            IsMM = isMM;
            // 依選取公可切換判斷英吋或毫米
            ChangeUnits();

            // In edit mode the name and size come from the existing option. Width and height are
            // cast to int, so they are whole microns. They are written to the fields, which skips
            // the setters' checks; CheckDeafultValue clamps them later.
            if (IsEditMode)
            {
                OriginalPaperSizeName = customFeatureOptionItemVM.Model.Properties[PSNS.Psk.DisplayName].Value.Value.ToString();
                // This setter validates the name, but the Commands list is still empty during
                // construction, so no Save button is updated yet.
                PaperSizeName = (string)customFeatureOptionItemVM.Model.Properties[PSNS.Psk.DisplayName].Value.Value;
                IScoredPropertyModel width = customFeatureOptionItemVM.Model.ScoredProperties[PSNS.Psk.MediaSizeWidth];
                _Width = (int)width.Value.Value; // 寬度值
                IScoredPropertyModel height = customFeatureOptionItemVM.Model.ScoredProperties[PSNS.Psk.MediaSizeHeight];
                _Height = (int)height.Value.Value; // 長度值
            }

            IParameterDefModel mediaSizeWidthParameterDefModel = _compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels[PSNS.Psk.PageMediaSizeMediaSizeWidth];
            IParameterDefModel mediaSizeHeightParameterDefModel = _compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels[PSNS.Psk.PageMediaSizeMediaSizeHeight];
            _UnitType = (string)mediaSizeWidthParameterDefModel.Properties[PSNS.Psf.UnitType].Value.Value; // 單位是微米

            // 計算最小值
            string minWidthInMicronsString;
            string maxWidthInMicronsString;
            string minHeightInMicronsString;
            string maxHeightInMicronsString;

            // Fallback limits come from DefaultDPB.xml in the package's install folder. They are
            // used only for a limit whose parameter definition holds 0.
            string path = pathWrapper.Combine(packageWrapper.GetCurrentInstalledLocationPath(), "IXVEVO.PSA.PELMELIAPrintLib", @"SupportedFiles\DefaultDPB.xml");
            var xml = xElement.Load(path);
            // Each lookup scans the FeaturesDefinition children for a matching name attribute.
            // First throws if none matches, so all four entries must exist even when no fallback
            // is needed.
            maxWidthInMicronsString = xml?.Element("PDLs").Element("Key").Element("FeaturesDefinition").Elements().First(x => _string.Equals(x.Attribute("name")!.Value, "MaxPrinterWidthInMicrons", StringComparison.CurrentCulture)).Attribute("value")!.Value!;
            minWidthInMicronsString = xml?.Element("PDLs").Element("Key").Element("FeaturesDefinition").Elements().First(x => _string.Equals(x.Attribute("name")!.Value, "MinPrinterWidthInMicrons", StringComparison.CurrentCulture)).Attribute("value")!.Value!;
            maxHeightInMicronsString = xml?.Element("PDLs").Element("Key").Element("FeaturesDefinition").Elements().First(x => _string.Equals(x.Attribute("name")!.Value, "MaxPrinterHeightInMicrons", StringComparison.CurrentCulture)).Attribute("value")!.Value!;
            minHeightInMicronsString = xml?.Element("PDLs").Element("Key").Element("FeaturesDefinition").Elements().First(x => _string.Equals(x.Attribute("name")!.Value, "MinPrinterHeightInMicrons", StringComparison.CurrentCulture)).Attribute("value")!.Value!;

            // Unless both parameters have MinValue, the minimum ranges are never assigned and stay
            // (0,0).
            if (mediaSizeWidthParameterDefModel.Properties.ContainsKey(PSNS.Psf.MinValue) && mediaSizeHeightParameterDefModel.Properties.ContainsKey(PSNS.Psf.MinValue))
            {
                double mediaSizeWidthMinValue = (int)mediaSizeWidthParameterDefModel.Properties[PSNS.Psf.MinValue].Value.Value == 0 ? int.Parse(minWidthInMicronsString) : (int)mediaSizeWidthParameterDefModel.Properties[PSNS.Psf.MinValue].Value.Value;
                double mediaSizeHeightMinValue = (int)mediaSizeHeightParameterDefModel.Properties[PSNS.Psf.MinValue].Value.Value == 0 ? int.Parse(minHeightInMicronsString) : (int)mediaSizeHeightParameterDefModel.Properties[PSNS.Psf.MinValue].Value.Value;
                // Minimums round up, so the smallest allowed size still meets the printer limit:
                // 50005 microns becomes 50010 here and 50038 (197 × 254) for inches.
                double mediaSizeWidthMinValueInMMMapping = (_math.Ceiling(mediaSizeWidthMinValue / (double)ConversionFactorMM)) * ConversionFactorMM;
                double mediaSizeHeightMinValueInMMMapping = (_math.Ceiling(mediaSizeHeightMinValue / (double)ConversionFactorMM)) * ConversionFactorMM;
                _MinSizeMMRange = new Size(mediaSizeWidthMinValueInMMMapping, mediaSizeHeightMinValueInMMMapping); // 最小值的毫米換算值

                double mediaSizeWidthMinValueInInchesMapping = (_math.Ceiling(mediaSizeWidthMinValue / (double)ConversionFactorInches)) * ConversionFactorInches;
                double mediaSizeHeightMinValueInInchesMapping = (_math.Ceiling(mediaSizeHeightMinValue / (double)ConversionFactorInches)) * ConversionFactorInches;
                _MinSizeInchRange = new Size(mediaSizeWidthMinValueInInchesMapping, mediaSizeHeightMinValueInInchesMapping); // 最小值的英吋換算值

                _MinSizeRange = _IsMM ? _MinSizeMMRange : _MinSizeInchRange; // 最小值的當前單位值
            }

            // Unless both parameters have MaxValue, the maximum ranges keep their (0,0) default.
            if (mediaSizeWidthParameterDefModel.Properties.ContainsKey(PSNS.Psf.MaxValue) && mediaSizeHeightParameterDefModel.Properties.ContainsKey(PSNS.Psf.MaxValue))
            {
                double mediaSizeWidthMaxValue = (int)mediaSizeWidthParameterDefModel.Properties[PSNS.Psf.MaxValue].Value.Value == 0 ? int.Parse(maxWidthInMicronsString) : (int)mediaSizeWidthParameterDefModel.Properties[PSNS.Psf.MaxValue].Value.Value;
                double mediaSizeHeightMaxValue = (int)mediaSizeHeightParameterDefModel.Properties[PSNS.Psf.MaxValue].Value.Value == 0 ? int.Parse(maxHeightInMicronsString) : (int)mediaSizeHeightParameterDefModel.Properties[PSNS.Psf.MaxValue].Value.Value;
                // Maximums truncate instead, so they stay within the limit: 330005 microns becomes
                // 330000 for millimetres and 329946 (1299 × 254) for inches.
                double mediaSizeWidthMaxValueInMMMapping = _math.Truncate(mediaSizeWidthMaxValue / (double)ConversionFactorMM) * ConversionFactorMM;
                double mediaSizeHeightMaxValueInMMMapping = _math.Truncate(mediaSizeHeightMaxValue / (double)ConversionFactorMM) * ConversionFactorMM;
                _MaxSizeMMRange = new Size(mediaSizeWidthMaxValueInMMMapping, mediaSizeHeightMaxValueInMMMapping); // 最大值的毫米換算值

                double mediaSizeWidthMaxValueInInchesMapping = _math.Truncate(mediaSizeWidthMaxValue / (double)ConversionFactorInches) * ConversionFactorInches;
                double mediaSizeHeightMaxValueInInchesMapping = _math.Truncate(mediaSizeHeightMaxValue / (double)ConversionFactorInches) * ConversionFactorInches;
                _MaxSizeInchRange = new Size(mediaSizeWidthMaxValueInInchesMapping, mediaSizeHeightMaxValueInInchesMapping); // 最大值的英吋換算值

                _MaxSizeRange = _IsMM ? _MaxSizeMMRange : _MaxSizeInchRange; // 最大值的當前單位值
            }

            // One less than the digit count of the maximum height in microns: 330000 gives 6 − 1 =
            // 5.
            MaxLength = _IsMM ? MaxSizeRange.Height.ToString().Length - 1 : MaxSizeRange.Height.ToString().Length - 1;

            // A new size starts at 0, so this clamps it to the minimum width and height.
            CheckDeafultValue(); // 檢查初始值為預設值
            SupportBackwardCompatibility(); // 支援向後相容
        }

        /// <summary>
        /// The PaperSizeName setter raises this property's notification; this setter raises none
        /// itself.
        /// </summary>
        public string ErrorMessage
        {
            get => _ErrorMessage;
            set
            {
                _ErrorMessage = value;
            }
        }

        public string Format
        {
            get => _Format;
            set
            {
                _Format = value;
                OnPropertyChanged();
            }
        }

        public int ConversionFactorMM => _conversionFactorMM;

        public string LFPFormatForMM => "{0:0.##}"; // 大圖輸出專用格式化

        /// <summary>
        /// Height is in microns. A set updates IsValidHeight, then calls CheckWidthValidity, which
        /// also sets the Save button again using the new height result.
        /// </summary>
        public double Height
        {
            get => _Height;
            set
            {
                _Height = value;
                IsValidHeight = _Height >= MinSizeRange.Height && _Height <= MaxSizeRange.Height;
                CheckWidthValidity();
                OnPropertyChanged();
            }
        }

        public bool IsComponentValid => IsValid;

        public bool IsEditMode
        {
            get { return _IsEditMode; }
            set
            {
                if (_IsEditMode != value) // 當數值與目前相同時跳出，避免Bind遞迴。
                {
                    _IsEditMode = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Derived from IsEditMode and raises no notification of its own.
        /// </summary>
        public bool IsSaveMode => !IsEditMode;

        /// <summary>
        /// Returns early when the value is unchanged, so ChangeUnits runs only on a real switch;
        /// IsMM's own notification is raised inside ChangeUnits.
        /// </summary>
        public bool IsMM
        {
            get => _IsMM;
            set
            {
                if (value == _IsMM)
                {
                    return;
                }
                _IsMM = value;
                _IsInch = !value;
                ChangeUnits();
            }
        }

        /// <summary>
        /// Name validity is false until PaperSizeName is first set, so a new popup stays invalid
        /// until a name passes validation.
        /// </summary>
        public bool IsValid => _IsValidWidth && _IsValidHeight && _IsValidName;

        public bool IsValidHeight
        {
            get { return _IsValidHeight; }
            set
            {
                _IsValidHeight = value;
                OnPropertyChanged();
            }
        }

        public bool IsValidWidth
        {
            get { return _IsValidWidth; }
            set
            {
                _IsValidWidth = value;
                OnPropertyChanged();
            }
        }

        public string LimitLength
        {
            get
            {
                // Dividing the micron limits by 1000 gives millimetres; in inch mode GetMM2Inch
                // then divides by 25.4, so a maximum of 329946 shows as 12.99.
                double min = _convert.ToDouble(MinSizeRange.Height / 1000d);
                double max = _convert.ToDouble(MaxSizeRange.Height / 1000d);

                if (!IsMM)
                {
                    //英吋：最小值～最大值(英吋)
                    return _string.Format(_customNumberFormat, GetMM2Inch(min), GetMM2Inch(max), _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_INCH.LocalName));
                }

                //毫米：最小值～最大值(毫米)
                return _string.Format(_customNumberFormat, min, max, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_MM.LocalName));
            }
        }

        /// <summary>
        /// Same conversion as LimitLength, applied to the width range.
        /// </summary>
        public string LimitWidth
        {
            get
            {
                double min = _convert.ToDouble(MinSizeRange.Width / 1000d);
                double max = _convert.ToDouble(MaxSizeRange.Width / 1000d);

                if (!IsMM)
                {
                    return _string.Format(_customNumberFormat, GetMM2Inch(min), GetMM2Inch(max), _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_INCH.LocalName));
                }

                return _string.Format(_customNumberFormat, min, max, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_MM.LocalName));
            }
        }

        public int MaxLength
        {
            get { return _MaxLength; }
            set
            {
                _MaxLength = value;
                OnPropertyChanged();
            }
        }

        public Size MaxSizeRange
        {
            get { return _MaxSizeRange; }
            set
            {
                _MaxSizeRange = value;
                OnPropertyChanged();
            }
        }

        public Size MinSizeRange
        {
            get { return _MinSizeRange; }
            set
            {
                _MinSizeRange = value;
                OnPropertyChanged();
            }
        }

        public string OriginalPaperSizeName
        {
            get => _OriginalPaperSizeName;
            set
            {
                _OriginalPaperSizeName = value;
            }
        }

        public string PaperSizeName
        {
            get => _PaperSizeName;
            set
            {
                _PaperSizeName = value;

                // The arguments copy OriginalPaperSizeName at this moment, so it must already be
                // set; later changes to it are not passed on, since only Name is updated below.
                if (_CustomItemNameVlidationArgs == null)
                {
                    // 判斷是否為 Shared 印表機
                    bool isSharedPrinter = _string.Equals(_string.Substring(_compositionModel.PrinterExtensionArgs.QueueName, 0, 2), _SharedModelNameSymbol, StringComparison.CurrentCulture);
                    List<IPaperSizeModel> paperSizeAllModelList = _compositionModel.DicPaperSize.Values.ToList();
                    _CustomItemNameVlidationArgs = new CustomItemNameValidationArgs<IPaperSizeModel>(PaperSizeName, OriginalPaperSizeName, paperSizeAllModelList, 1, 31, true, isSharedPrinter, _compositionModel.PrinterExtensionArgs.PersistenceManager, _deviceTabModel.SelectedPrinterDestinationModel.DisplayName, _compositionModel, _string, _gpdStringDictionary);
                }

                _CustomItemNameVlidationArgs.Name = _PaperSizeName;
                (bool validity, string errorMessage) = _validationHelper.Validate(_CustomItemNameVlidationArgs);
                _IsValidName = validity;
                ErrorMessage = errorMessage;

                // Save buttons are found by comparing each command's display name with the
                // localized Save string, so a button whose label differs from that string is left
                // unchanged.
                foreach (IFeaturePopupCommand popupCommand in Commands)
                {
                    if (_string.Equals(popupCommand.DisplayName, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_SAVE.LocalName), StringComparison.CurrentCulture))
                    {
                        popupCommand.IsEnabled = IsValid;
                    }
                }

                OnPropertyChanged();
                // ErrorMessage's own setter raises nothing, so its notification is sent here.
                OnPropertyChanged(nameof(ErrorMessage));
            }
        }

        public string Tag
        {
            get => _Tag;
            set
            {
                _Tag = value;
            }
        }

        public double Tick
        {
            get => _Tick;
            set
            {
                _Tick = value;
            }
        } // 步進間隔

        public string UnitType
        {
            get => _UnitType;
            set
            {
                _UnitType = value;
            }
        } // 單位是微米

        /// <summary>
        /// Unlike Height, a width set does not check height again; it only recomputes IsValidWidth
        /// and the Save button.
        /// </summary>
        public double Width
        {
            get => _Width;
            set
            {
                _Width = value;
                CheckWidthValidity();
                OnPropertyChanged();
            }
        }

        public bool IsEnabledInput
        {
            get => _IsEnabledInput;
            set
            {
                _IsEnabledInput = value;
                OnPropertyChanged();
            }
        } // 是否啟用NumberBox

        public bool IsDecimalNumber
        {
            get => _IsDecimalNumber;
            set
            {
                _IsDecimalNumber = value;
                OnPropertyChanged();
            }
        } // 是否為小數點模式

        /// <summary>
        /// The default of 31 equals the maximum length passed to the name validation arguments;
        /// changing this property does not change that limit.
        /// </summary>
        public int MaxLengthPaperSizeName
        {
            get { return _MaxLengthPaperSizeName; }
            set { _MaxLengthPaperSizeName = value; }
        }

        // 比較初始值與最大值/最小值後，將值取代為最大/最小值
        public void CheckDeafultValue()
        {
            // 比較長度值在不在範圍內，如果小於最小值的話等於最小值；如果大於最大值的話等於最大值
            if (_Height < MinSizeRange.Height)
            {
                // Writes the field directly, so neither IsValidHeight nor PropertyChanged is
                // updated; for example, 0 with a 50010 minimum becomes 50010.
                _Height = MinSizeRange.Height;
            }
            else if (_Height > MaxSizeRange.Height)
            {
                _Height = MaxSizeRange.Height;
            }

            // 比較寬度值在不在範圍內，如果小於最小值的話等於最小值；如果大於最大值的話等於最大值
            if (_Width < MinSizeRange.Width)
            {
                _Width = MinSizeRange.Width;
            }
            else if (_Width > MaxSizeRange.Width)
            {
                _Width = MaxSizeRange.Width;
            }
        }

        /// <summary>
        /// 支援向後相容(針對文字)
        /// </summary>
        private void SupportBackwardCompatibility()
        {
            AddMissingStrings(); // 字串複寫呼叫
        }

        /// <summary>
        /// 複寫字串
        /// </summary>
        private void AddMissingStrings()
        {
            // 如果找不到該項目的話，則直接寫死
            Dictionary<string, string> missStringDictionary = [];
            missStringDictionary["IDS_PAPER_SIZE_NAME"] = "Paper Size Name"; // 這串字元遺失
            missStringDictionary["IDS_CUSTOM"] = "Custom"; // 這串字元遺失
            missStringDictionary["IDS_WIDTH"] = "Width"; // 這串字元遺失
            missStringDictionary["IDS_LENGTH"] = "Length"; // 這串字元遺失
            // Passes the fallback English strings for these four keys to the dictionary in one
            // call.
            _gpdStringDictionary.AddStrings(missStringDictionary);
        }

        // Bind Width值和Mini/Max範圍
        private void CheckWidthValidity()
        {
            // Width is valid only inside the current unit's range, inclusive at both ends.
            bool validity = !(_Width == double.NaN) && _Width >= MinSizeRange.Width && _Width <= MaxSizeRange.Width;
            IsValidWidth = validity;

            // Same Save lookup as in PaperSizeName, run after every width or height change.
            foreach (IFeaturePopupCommand popupCommand in Commands)
            {
                if (_string.Equals(popupCommand.DisplayName, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_SAVE.LocalName), StringComparison.CurrentCulture))
                {
                    popupCommand.IsEnabled = IsValid;
                }
            }
        }

        // 選取公可後切英制(micron to inch)/公制(micron to mm)
        private void ChangeUnits()
        {
            // The ranges are assigned through their properties, so their notifications fire; Tick,
            // Format and MaxLength are written to fields and announced together below.
            MinSizeRange = _IsMM ? _MinSizeMMRange : _MinSizeInchRange;
            MaxSizeRange = _IsMM ? _MaxSizeMMRange : _MaxSizeInchRange;

            _Tick = _IsMM ? 1 : 0.1;
            // Both units use the 0.## format, so apart from the ranges only Tick differs between
            // modes.
            _Format = _IsMM ? LFPFormatForMM : "{0:0.##}";
            _MaxLength = _IsMM ? MaxSizeRange.Height.ToString().Length - 1 : MaxSizeRange.Height.ToString().Length - 1;

            if (!_IsMM)
            {
                // Only on a switch to inches: a width or height sitting exactly on the millimetre
                // minimum, such as a clamped new size, moves to the inch minimum so it is not
                // below it; 50010 becomes 50038.
                if (Width == _MinSizeMMRange.Width)
                {
                    _Width = _MinSizeInchRange.Width;
                }
                if (Height == _MinSizeMMRange.Height)
                {
                    _Height = _MinSizeInchRange.Height;
                }
            }

            // Notifies every dependent binding, including Width and Height, whose fields may have
            // changed above without going through their setters.
            OnPropertyChanged(nameof(IsMM));
            OnPropertyChanged(nameof(LimitWidth));
            OnPropertyChanged(nameof(LimitLength));
            OnPropertyChanged(nameof(Tick));
            OnPropertyChanged(nameof(Format));
            OnPropertyChanged(nameof(MaxLength));
            OnPropertyChanged(nameof(Height));
            OnPropertyChanged(nameof(Width));
        }

        private double GetMM2Inch(double orig)
        {
            // 25.4 millimetres per inch.
            return orig / 25.4;
        }
    }
}
