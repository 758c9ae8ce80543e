/*
 * IPP attribute keywords held as const strings. Because they are const, their values are compiled
 * into callers, so changing one requires rebuilding the code that uses it.
 */
namespace PelbeVex
{
    public static class IppAttributes
    {
        /// <summary>
        /// Keywords ending in -supported list a printer's choices, and keywords ending in -default
        /// name the value it uses when a job does not specify one.
        /// </summary>
        public const string MediaSourceSupported = "media-source-supported";
        public const string MediaSupported = "media-supported";
        public const string MediaSizeSupported = "media-size-supported";
        public const string MediaSize = "media-size";
        public const string DocumentFormatSupported = "document-format-supported";
        /// <summary>
        /// A collection-valued attribute; its members include media-size and the margin keywords
        /// defined further down.
        /// </summary>
        public const string MediaColDefault = "media-col-default";
        public const string PrinterDeviceId = "printer-device-id";
        public const string MediaDefault = "media-default";
        public const string MediaTypeSupported = "media-type-supported";
        public const string MediaLeftMarginSupported = "media-left-margin-supported";
        public const string MediaRightMarginSupported = "media-right-margin-supported";
        public const string MediaTopMarginSupported = "media-top-margin-supported";
        public const string MediaBottomMarginSupported = "media-bottom-margin-supported";
        public const string PrintQualitySupported = "print-quality-supported";
        public const string PrintQualityDefault = "print-quality-default";
        public const string PrinterResolutionSupported = "printer-resolution-supported";
        public const string PrinterResolutionDefault = "printer-resolution-default";
        /// <summary>
        /// These keywords carry a vendor prefix, so they are not part of the base IPP keyword set.
        /// </summary>
        public const string HpOutputbinsSupported = "hp-outputbins-supported";
        public const string HpPrintQualitySupported = "hp-print-quality-supported";
        public const string MediaColReady = "media-col-ready";
        public const string HpRgbProfilesOptionsSupported = "hp-rgb-profiles-options-supported";
        public const string HpCmykProfilesOptionsSupported = "hp-cmyk-profiles-options-supported";
        public const string HpPantoneEmulationSupported = "hp-pantone-emulation-supported";
        public const string OutputBinDefault = "output-bin-default";
        public const string OutputBinSupported = "output-bin-supported";
        public const string FinishingsColDatabase = "finishings-col-database";
        public const string FinishingsSupported = "finishings-supported";
        public const string PrinterStringsLanguagesSupported = "printer-strings-languages-supported";
        public const string PrinterStringsUri = "printer-strings-uri";
        public const string HpSaveJobStorageAvailable = "hp-save-job-storage-available";
        public const string JobAccountIdSupported = "job-account-id-supported";
        public const string XImagePositionSupported = "x-image-position-supported";
        public const string XImagePositionDefault = "x-image-position-default";
        public const string HpPdfPassthroughSupported = "hp-pdf-passthrough-supported";
        public const string HpDriverInfoUri = "hp-driver-info-uri";
        public const string PrinterFirmwareStringVersion = "printer-firmware-string-version";
        public const string PrintRenderingIntentSupported = "print-rendering-intent-supported";
        /// <summary>
        /// These are member names inside a media-size collection, not top-level printer attributes.
        /// </summary>
        public const string XDimension = "x-dimension";
        public const string YDimension = "y-dimension";
        /// <summary>
        /// These are margin member names inside a media collection, distinct from the -supported
        /// margin lists above.
        /// </summary>
        public const string MediaTopMargin = "media-top-margin";
        public const string MediaBottomMargin = "media-bottom-margin";
        public const string MediaLeftMargin = "media-left-margin";
        public const string MediaRightMargin = "media-right-margin";
        public const string CopiesSupported = "copies-supported";
        public const string MultipleDocumentHandlingSupported = "multiple-document-handling-supported";
        public const string FinishingTemplateSupported = "finishing-template-supported";
        /// <summary>
        /// The name and the value differ here: HorizontalCutter holds trim-after-pages.
        /// </summary>
        public const string HorizontalCutter = "trim-after-pages";
    }
}
