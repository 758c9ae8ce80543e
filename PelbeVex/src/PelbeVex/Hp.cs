/*
 * Groups the element and value names used in print ticket XML. Many carry the prefix declared by
 * XMLHp, and others are bare local names.
 */
namespace PelbeVex
{
    /// <summary>
    /// Collection of common strings in print ticket documents.
    /// </summary>
    public static class Hp
    {
        /// <summary>
        /// Prefix must equal the prefix in XMLHp and in every prefixed name below, because those
        /// are written as literals rather than built from it.
        /// </summary>
        public const string Prefix = "hp";
        /// <summary>
        /// Namespace is the URI the prefix is bound to in XMLHp. Schema is the same text without
        /// the scheme and with a trailing slash.
        /// </summary>
        public const string Namespace = "http://schemas.hp.com/ptpc/2006/1";
        public const string Schema = "schemas.hp.com/ptpc/2006/1/";

        /// <summary>
        /// Declares the "ixvevo" prefix, which the prefixed names below depend on.
        /// </summary>
        public const string XMLHp = "xmlns:hp=\"http://schemas.hp.com/ptpc/2006/1\"";

        /// <summary>
        /// The pairs with and without "ixvevo:" are the same name, with and without the prefix.
        /// </summary>
        public const string HpJobUserRes = "hp:JobUserResolution";
        public const string JobUserRes = "JobUserResolution";

        /// <summary>
        /// Keep the spelling Marigin as written: HpJobDeviceMarigin and JobDeviceMarigin are the
        /// prefixed and bare forms of one name and must stay in step.
        /// </summary>
        public const string HpJobDeviceMarigin = "hp:JobDeviceMarigin";
        public const string HpJobBidiValues = "hp:JobBidiValues";

        public const string HpDisplayString = "hp:DisplayString";

        /// <summary>
        /// PQ_OptimalRes, hp_pdf and PrintModeCategory hold prefixed names with no bare counterpart
        /// in this class.
        /// </summary>
        public const string PQ_OptimalRes = "hp:OptimalRes";

        public const string hp_pdf = "hp:pdf";

        public const string PrintModeCategory = "hp:PrintModeCategory";

        public const string JobDeviceMarigin = "JobDeviceMarigin";

        /// <summary>
        /// These names, and the color adjustment, cutter and passthrough names further down, are
        /// bare, with no prefix.
        /// </summary>
        public const string JobHoldForAttendedMode = "JobHoldForAttendedMode";
        public const string JobEnableVerticalCutter = "JobEnableVerticalCutter";

        public const string PagePantoneEmulation = "PagePantoneEmulation";
        public const string DocumentCMYKInks = "DocumentCMYKInks";

        /// <summary>
        /// HpJobFolderStyle and JobFolderStyle are a pair. FinishingTemplate is prefixed, while
        /// UsePrinterDefault is bare.
        /// </summary>
        public const string HpJobFolderStyle = "hp:JobFolderStyle";
        public const string JobFolderStyle = "JobFolderStyle";
        public const string FinishingTemplate = "hp:FinishingTemplate";
        public const string UsePrinterDefault = "UsePrinterDefault";

        /// <summary>
        /// IppDisplayString is the bare form of HpDisplayString.
        /// </summary>
        public const string IppDisplayString = "DisplayString";

        /// <summary>
        /// These fold, borderless, margin, gloss enhancer, clipping, oversize and blank-area names
        /// are all prefixed.
        /// </summary>
        public const string IsFoldable = "hp:IsFoldable";
        public const string SupportBorderless = "hp:SupportBorderless";
        public const string JobMarginsLayout = "hp:JobMarginsLayout";
        public const string SupportGlossEnhancer = "hp:SupportGlossEnhancer";
        public const string JobGlossEnhancer = "hp:JobGlossEnhancer";

        public const string JobUserMargin = "hp:JobUserMargin";

        public const string ClipContentsByMargins = "hp:ClipContentsByMargins";
        public const string Oversize = "hp:Oversize";

        public const string JobRemoveBlankAreas = "hp:JobRemoveBlankAreas";

        /// <summary>
        /// On is a prefixed value name rather than a bare one.
        /// </summary>
        public const string On = "hp:On";

        /// <summary>
        /// Lightness, red, green and blue each have their own bare name alongside the
        /// PageColorAdjustments group name.
        /// </summary>
        public const string PageColorAdjustmentLightness = "PageColorAdjustmentLightness";
        
        public const string PageColorAdjustmentRed = "PageColorAdjustmentRed";
        public const string PageColorAdjustmentGreen = "PageColorAdjustmentGreen";
        public const string PageColorAdjustmentBlue = "PageColorAdjustmentBlue";

        public const string PageColorAdjustments = "PageColorAdjustments";

        /// <summary>
        /// HpPageRotate is prefixed, but HpNoRotation holds the bare text NoRotation. So an Hp
        /// start on a member name does not show whether its value carries the prefix.
        /// </summary>
        public const string HpPageRotate = "hp:PageRotate";

        public const string HpNoRotation = "NoRotation";

        public const string PagePdfPassthroughActivated = "PagePdfPassthroughActivated";

        /// <summary>
        /// JobEnableAutoCutter and JobEnableMultiPageCutter are bare names, like
        /// JobEnableVerticalCutter.
        /// </summary>
        public const string JobEnableAutoCutter = "JobEnableAutoCutter";

        public const string JobEnableMultiPageCutter = "JobEnableMultiPageCutter";
    }
}
