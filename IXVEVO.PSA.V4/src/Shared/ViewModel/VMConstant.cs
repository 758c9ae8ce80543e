using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Runtime.CompilerServices;

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    public class VMConstant : IVMConstant
    {
        public const string AutomationID_Component = "Component";
        public const string AutomationID_Part = "Part";
        public const string AutomationID_Option = "Option";
        public const double ManualMarginCustomMaxHeight = 297.0; //Updated MAX HEIGHT to 297 as we are setting the area on screen according to A4
        public const double ManualMarginCustomMaxHeightGridSize = 148.0;
        /// <summary>
        /// Equals 148 / 297, ManualMarginCustomMaxHeightGridSize over ManualMarginCustomMaxHeight.
        /// </summary>
        public const double ManualMarginPreviewScaleFactor = 0.4983164983164983;

        // Added this variable to map with manual margin preview
        public const double ManualMarginTranslateGridSize = 12.0;

        public const double HPSOPSCustomMaxHeightGridSize = 188.0;
        //Code edited for DCE : Roll size calculation
        public const double LFPRollCustomMaxHeightGridSize = 213.0; //Updated from 210 to 213 as A4 (210/297) ratio max height should be 213 for Max width 168

        public const double DuplexCurlSize = 42.0;

        private const double _SFPCustomMaxHeight = 457.0;
        public double CustomMaxHeightGridSize { get; set; }

        private double _LFPCustomMaxHeight;
        private double _LFPCustomMaxWidth;

        private readonly ICompositionModel _compositionModel;
        private readonly IMathWrapper _math;

        public VMConstant(ICompositionModel compositionModel, IMathWrapper math)
        {
            _compositionModel = compositionModel;
            _math = math;
            // Sheet-paper preview height; with _SFPCustomMaxHeight of 457 the sheet scale factor
            // is 188 / 457, about 0.411.
            CustomMaxHeightGridSize = HPSOPSCustomMaxHeightGridSize;
            getLFPValues();
        }

        private readonly double _CustomMaxHeight = _SFPCustomMaxHeight;

        /// <summary>
        /// Reads the largest media width and height from the capability model and keeps whole
        /// units, e.g. 914400 becomes 914. Values stay unchanged when either parameter or its
        /// MaxValue is absent.
        /// </summary>
        private void getLFPValues()
        {
            if (_compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels.ContainsKey(PSNS.Psk.PageMediaSizeMediaSizeHeight.LocalName)
                 && _compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels.ContainsKey(PSNS.Psk.PageMediaSizeMediaSizeWidth.LocalName))
            {
                IParameterDefModel lfpWidthModel = _compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels[PSNS.Psk.PageMediaSizeMediaSizeWidth];
                IParameterDefModel lfpHeightModel = _compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels[PSNS.Psk.PageMediaSizeMediaSizeHeight];

                if (lfpWidthModel.Properties.ContainsKey(PSNS.Psf.MaxValue) && lfpHeightModel.Properties.ContainsKey(PSNS.Psf.MaxValue))
                {
                    // Casts the boxed value to int, so the stored property value must be an int.
                    int lfpW = (int)((IPropertyModel)lfpWidthModel.Properties[PSNS.Psf.MaxValue]).Value.Value;
                    int lfpH = (int)((IPropertyModel)lfpHeightModel.Properties[PSNS.Psf.MaxValue]).Value.Value;
                    _LFPCustomMaxWidth = _math.Truncate((double)lfpW / 1000.0);
                    _LFPCustomMaxHeight = _math.Truncate((double)lfpH / 1000.0);
                }
            }
        }

        // Code edited for LFP this is to set max width in changes for paper size compression for LFP
        public double CustomMaxWidthGridSize
        {
            get
            {
                // Preview width for roll paper is 168 grid units and 134 for sheet paper.
                return IsRoll ? 168 : 134;
            }
        }

        public double CustomMaxHeight
        {
            get
            {
                // For roll paper the maximum height comes from the capability model; it stays 0
                // until getLFPValues finds both limits.
                return IsRoll ? _LFPCustomMaxHeight : _CustomMaxHeight;
            }
        }

        public double BothPageBorderMargins
        {
            get
            {
                return PageBorderMargin * 2;
            }
        }

        public double BothPageMargins
        {
            get
            {
                return PageMargin * 2;
            }
        }

        //--------
        public double FinishingMargin
        {
            get { return 8.0 * PreviewScaleFactor; }
        }

        #region -- Folding constant --
        public const string FoldCFolding = "cfold";
        public const string FoldVFolding = "vfold";
        public const string FoldOutward = "outward";
        #endregion

        //--------
        public double PageBorderGap
        {
            // Half of PageBorderMargin, so it scales with PreviewScaleFactor too.
            get { return (PageBorderMargin / 2.0); }
        }

        public double PageBorderMargin
        {
            get { return ((4.23) * PreviewScaleFactor); }
        }

        public double PageMargin
        {
            get { return (4.23) * PreviewScaleFactor; }
        }
        // <summary>
        // /Updated Preview scaling factor with Maxheight to Height for Custom Margin   
        //Since custom symmrtric the max height value is combining with Integer value so factor is not properly.
        // </summary>   
        public double PreviewScaleFactor
        {
            // Rereads the capability limits on every call, and every scaled constant below calls
            // it.
            get 
            {
                getLFPValues();
                // Roll divides 168 by the maximum media width, e.g. 168 / 914 ≈ 0.184; if that
                // width is still 0 the result is infinity. Sheet uses 188 / 457 ≈ 0.411.
                return IsRoll? CustomMaxWidthGridSize / _LFPCustomMaxWidth : CustomMaxHeightGridSize / CustomMaxHeight;
            }
        }

        // Code edited for LFP this is to on resize if roll move to tray
        public bool IsRoll { get; set; }
        /// <summary>
        /// Physical distances below are multiplied into preview units, e.g. 80 × 0.411 ≈ 32.9 for
        /// sheet paper.
        /// </summary>
        public double Punch2HoleSpacing
        {
            get { return 80.0 * PreviewScaleFactor; }
        }

        public double Punch3HoleSpacing
        {
            get { return 38.1 * PreviewScaleFactor; }
        }

        public double Punch4HoleInnerSpacing
        {
            get { return 65.0 * PreviewScaleFactor; }
        }

        public double Punch4HoleOuterSpacing
        {
            get { return 45.0 * PreviewScaleFactor; }
        }

        public double Punch4HoleSWDInnerSpacing
        {
            get { return 70.0 * PreviewScaleFactor; }
        }

        public double Punch4HoleSWDOuterSpacing
        {
            get { return 21.0 * PreviewScaleFactor; }
        }

        public double PunchIconSize
        {
            get { return 8.0 * PreviewScaleFactor; }
        }

        public double Staple2Spacing
        {
            get { return (120) * PreviewScaleFactor; }
        }

        public double Staple3Spacing
        {
            get { return (50) * PreviewScaleFactor; }
        }

        public double StapleIconHeight
        {
            get { return 20 * PreviewScaleFactor; }
        }

        public double StapleIconSize
        {
            get
            {
                return 14 * PreviewScaleFactor;
            }
        }

        public double StapleIconWidth
        {
            get { return (4) * PreviewScaleFactor; }
        }

        public double WatermarkFontScaleFactor
        {
            // Preview units per point: grid height over the maximum height in inches, divided by
            // 72 points per inch.
            get
            {
                // Alphabet length: 26
                // Total length of preview image: 64
                // Case adjust length: IsFontSmallCap ? 0.7 : 1
                // Font size should be 38
                // Font scale factor  = (((64 / 26) * 0.01) * 38) * (0.7 ||1) / 1
                // Font scale for not small cap font = 0.09423076923076923076923076923077 
                // Font scale for small cap font = 0.07038461538461538461538461538462 
                // Since all the size we use has unit "point", which has 72 ppi resoultion 
                // We have to convert the unit from "mm" to "point"
                return CustomMaxHeightGridSize / (CustomMaxHeight / 25.4) / 72.0;
            }
        }

        public enum FinishingPos : int
        {
            None = 0,
            Left,
            Right,
            Top,
            Bottom,
            Center
        }

        #region -- image constant --

        public enum ImageID : int
        {
            Default = 0,
            /// <summary>
            /// None and Default share value 0, so converting 0 to a name may yield either one.
            /// </summary>
            None = 0,
            Booklet = 1,
            BookletNUpOrder,
            Duplex,
            Fold,
            Overlay,
            Punch,
            Staple
        }
        #endregion

        #region -- "swd" constant --
        public const string PunchSwedish = "swd";
        #endregion

        public const int PageMirrorImageScaleMirror = -1;
        public const int PageMirrorImageScaleNone = 1;
    }
}
