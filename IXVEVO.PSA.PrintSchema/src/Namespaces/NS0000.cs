/*
 * Exposes a fixed set of XML names in one namespace. Each is a read-only property that asks the
 * base class for the XName whose local name is exactly the property's own name. The namespace
 * comes in through the primary constructor and goes straight to NamespaceBase, so an instance
 * works with whatever namespace it was given. This class holds no state of its own, and each
 * property access calls GetXName again rather than keeping the result.
 */
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

/// <summary>
/// http://schemas.hp.com/ptpc/2006/1.
/// </summary>
public class NS0000(XNamespace ns) : NamespaceBase(ns)
{
    /// <summary>
    /// NS0000 Prefix.
    /// </summary>
    public const string Prefix = "ns0000";

    /// <summary>
    /// The local name string must match the property name character for character; renaming a
    /// property without changing its string makes the two disagree, and renaming the string changes
    /// which element or attribute it matches.
    /// </summary>
    public XName ARCH_A => GetXName("ARCH_A");

    public XName ARCH_B => GetXName("ARCH_B");

    public XName ARCH_C => GetXName("ARCH_C");

    public XName ARCH_D => GetXName("ARCH_D");

    public XName ARCH_E => GetXName("ARCH_E");

    public XName ARCH_E1 => GetXName("ARCH_E1");

    public XName ARCH_E2 => GetXName("ARCH_E2");

    public XName ARCH_E3 => GetXName("ARCH_E3");

    public XName AllPages => GetXName("AllPages");

    public XName Alternate => GetXName("Alternate");

    public XName AutoRotate => GetXName("AutoRotate");

    public XName AutoSelect => GetXName("AutoSelect");

    public XName BlackText => GetXName("BlackText");

    public XName BorderlessAutomatic => GetXName("BorderlessAutomatic");

    public XName BorderlessManual => GetXName("BorderlessManual");

    public XName CID => GetXName("CID");

    public XName Center => GetXName("Center");

    public XName ClipContentsByMargins => GetXName("ClipContentsByMargins");

    public XName CloseToApplicationImageableSizeWithoutReductionPageImageable => GetXName("CloseToApplicationImageableSizeWithoutReductionPageImageable");

    public XName DataType => GetXName("DataType");

    public XName Disabled => GetXName("Disabled");

    public XName DocumentCMYKInks => GetXName("DocumentCMYKInks");

    public XName DocumentMargins => GetXName("DocumentMargins");

    public XName DocumentRGBColor => GetXName("DocumentRGBColor");

    public XName EXECUTIVE_JIS => GetXName("EXECUTIVE_JIS");

    public XName Enabled => GetXName("Enabled");

    public XName English_Canadian => GetXName("English_Canadian");

    public XName English_United_States => GetXName("English_United_States");

    public XName FillPage => GetXName("FillPage");

    public XName FitApplicationImageableSizeToPageImageableSize => GetXName("FitApplicationImageableSizeToPageImageableSize");

    public XName FitToPage => GetXName("FitToPage");

    public XName FitToRoll => GetXName("FitToRoll");

    public XName French_Canadian => GetXName("French_Canadian");

    public XName FullPage => GetXName("FullPage");

    public XName HP_2L_MM => GetXName("HP_2L_MM");

    public XName HP_3_5X5_IN_L_MM => GetXName("HP_3_5X5_IN_L_MM");

    public XName HP_4X12_IN_10X30_CM => GetXName("HP_4X12_IN_10X30_CM");

    public XName HP_4X5_IN_10X13_CM => GetXName("HP_4X5_IN_10X13_CM");

    public XName HP_5X7_IN_13X18_CM => GetXName("HP_5X7_IN_13X18_CM");

    public XName HP_8X10_IN => GetXName("HP_8X10_IN");

    public XName HP_B5_ISO_176X250_MM => GetXName("HP_B5_ISO_176X250_MM");

    public XName HP_OFUKU_HAGAKI_200X148_MM => GetXName("HP_OFUKU_HAGAKI_200X148_MM");

    /// <summary>
    /// The IDS_ names are handled like every other entry here: the full text, underscores and upper
    /// case included, is the local name.
    /// </summary>
    public XName IDS_ALREADY_NAME => GetXName("IDS_ALREADY_NAME");

    public XName IDS_AUTOMATIC => GetXName("IDS_AUTOMATIC");

    public XName IDS_CANCEL => GetXName("IDS_CANCEL");

    public XName IDS_CONFIRMATION_DELETE => GetXName("IDS_CONFIRMATION_DELETE");

    public XName IDS_CUSTOM => GetXName("IDS_CUSTOM");

    public XName IDS_CUSTOM_PAPER_SIZE => GetXName("IDS_CUSTOM_PAPER_SIZE");

    public XName IDS_DELETE => GetXName("IDS_DELETE");

    public XName IDS_INCH => GetXName("IDS_INCH");

    public XName IDS_INFORMATION => GetXName("IDS_INFORMATION");

    public XName IDS_INPUT_NAME => GetXName("IDS_INPUT_NAME");

    public XName IDS_JOB_BLANK_FIELD => GetXName("IDS_JOB_BLANK_FIELD");

    public XName IDS_LFP_APPLICATION_CONSTRAINT_MESSAGE => GetXName("IDS_LFP_APPLICATION_CONSTRAINT_MESSAGE");

    public XName IDS_LFP_BACKLIT_MATERIAL => GetXName("IDS_LFP_BACKLIT_MATERIAL");

    public XName IDS_LFP_CATEGORY_BANNER_AND_SIGN_MATERIAL => GetXName("IDS_LFP_CATEGORY_BANNER_AND_SIGN_MATERIAL");

    public XName IDS_LFP_CATEGORY_BLUEPRINT_PAPER => GetXName("IDS_LFP_CATEGORY_BLUEPRINT_PAPER");

    public XName IDS_LFP_CATEGORY_BOND_AND_COATED_PAPER => GetXName("IDS_LFP_CATEGORY_BOND_AND_COATED_PAPER");

    public XName IDS_LFP_CATEGORY_FILM => GetXName("IDS_LFP_CATEGORY_FILM");

    public XName IDS_LFP_CATEGORY_FINE_ART_MATERIAL => GetXName("IDS_LFP_CATEGORY_FINE_ART_MATERIAL");

    public XName IDS_LFP_CATEGORY_PHOTO_PAPER => GetXName("IDS_LFP_CATEGORY_PHOTO_PAPER");

    public XName IDS_LFP_CATEGORY_POSTER_PAPER => GetXName("IDS_LFP_CATEGORY_POSTER_PAPER");

    public XName IDS_LFP_CATEGORY_PROOFING_PAPER => GetXName("IDS_LFP_CATEGORY_PROOFING_PAPER");

    public XName IDS_LFP_CATEGORY_SELF_ADHESIVE_MATERIAL => GetXName("IDS_LFP_CATEGORY_SELF_ADHESIVE_MATERIAL");

    public XName IDS_LFP_CATEGORY_TECHNICAL_PAPER => GetXName("IDS_LFP_CATEGORY_TECHNICAL_PAPER");

    public XName IDS_LFP_CATEGORY_USE_PRINTER_SETTINGS => GetXName("IDS_LFP_CATEGORY_USE_PRINTER_SETTINGS");

    public XName IDS_LFP_COLOR_TOOLTIP => GetXName("IDS_LFP_COLOR_TOOLTIP");

    public XName IDS_LFP_CONSTRAINT_CONFLICT_MESSAGE => GetXName("IDS_LFP_CONSTRAINT_CONFLICT_MESSAGE");

    public XName IDS_LFP_GRAYSCALE_TOOLTIP => GetXName("IDS_LFP_GRAYSCALE_TOOLTIP");

    public XName IDS_LFP_MONOCHROME_TOOLTIP => GetXName("IDS_LFP_MONOCHROME_TOOLTIP");

    public XName IDS_MM => GetXName("IDS_MM");

    public XName IDS_MSIZECATEGORY_AMERICAN => GetXName("IDS_MSIZECATEGORY_AMERICAN");

    public XName IDS_MSIZECATEGORY_ANSI => GetXName("IDS_MSIZECATEGORY_ANSI");

    public XName IDS_MSIZECATEGORY_ARCHITECTURAL => GetXName("IDS_MSIZECATEGORY_ARCHITECTURAL");

    public XName IDS_MSIZECATEGORY_ISOB => GetXName("IDS_MSIZECATEGORY_ISOB");

    public XName IDS_MSIZECATEGORY_ISOC => GetXName("IDS_MSIZECATEGORY_ISOC");

    public XName IDS_MSIZECATEGORY_ISOJIS => GetXName("IDS_MSIZECATEGORY_ISOJIS");

    public XName IDS_MSIZECATEGORY_JIS => GetXName("IDS_MSIZECATEGORY_JIS");

    public XName IDS_MSIZECATEGORY_PHOTO => GetXName("IDS_MSIZECATEGORY_PHOTO");

    public XName IDS_MSIZECATEGORY_SUPERSIZE => GetXName("IDS_MSIZECATEGORY_SUPERSIZE");

    public XName IDS_NO => GetXName("IDS_NO");

    public XName IDS_OFF => GetXName("IDS_OFF");

    public XName IDS_OK => GetXName("IDS_OK");

    public XName IDS_ON => GetXName("IDS_ON");

    public XName IDS_PASSWORD_LENGTH => GetXName("IDS_PASSWORD_LENGTH");

    public XName IDS_PASSWORD_NOT_MATCH => GetXName("IDS_PASSWORD_NOT_MATCH");

    public XName IDS_PIN_NOT_ACCEPTED => GetXName("IDS_PIN_NOT_ACCEPTED");

    public XName IDS_PIN_NOT_MATCH => GetXName("IDS_PIN_NOT_MATCH");

    public XName IDS_PRESET => GetXName("IDS_PRESET");

    public XName IDS_RESTORE => GetXName("IDS_RESTORE");

    public XName IDS_RESTORE_PRESET_MSG_PART1 => GetXName("IDS_RESTORE_PRESET_MSG_PART1");

    public XName IDS_RESTORE_PRESET_MSG_PART2 => GetXName("IDS_RESTORE_PRESET_MSG_PART2");

    public XName IDS_RESTORE_PRESET_TITLE => GetXName("IDS_RESTORE_PRESET_TITLE");

    public XName IDS_SAVE => GetXName("IDS_SAVE");

    public XName IDS_SCALE_TO_FIT => GetXName("IDS_SCALE_TO_FIT");

    public XName IDS_SETTINGS => GetXName("IDS_SETTINGS");

    public XName IDS_STR_BIDI_SHEET_STDPAPER_LANDSCAPE => GetXName("IDS_STR_BIDI_SHEET_STDPAPER_LANDSCAPE");

    public XName IDS_STR_BIDI_UNKNOWN_SIZE => GetXName("IDS_STR_BIDI_UNKNOWN_SIZE");

    public XName IDS_STR_BIDI_WIDTH_HEIGHT_INCHES => GetXName("IDS_STR_BIDI_WIDTH_HEIGHT_INCHES");

    public XName IDS_STR_BIDI_WIDTH_HEIGHT_MM => GetXName("IDS_STR_BIDI_WIDTH_HEIGHT_MM");

    public XName IDS_STR_BIDI_WIDTH_INCHES => GetXName("IDS_STR_BIDI_WIDTH_INCHES");

    public XName IDS_STR_BIDI_WIDTH_MM => GetXName("IDS_STR_BIDI_WIDTH_MM");

    public XName IDS_STR_NOT_LOADED => GetXName("IDS_STR_NOT_LOADED");

    public XName IDS_VALID_ENTER => GetXName("IDS_VALID_ENTER");

    public XName IDS_VALID_TEXT_ENTER => GetXName("IDS_VALID_TEXT_ENTER");

    public XName IDS_YES => GetXName("IDS_YES");

    public XName INDEX10X12IN => GetXName("INDEX10X12IN");

    /// <summary>
    /// INDEX10X15 and INDEX10X15IN are separate local names, so a name with and without the IN
    /// suffix never match each other.
    /// </summary>
    public XName INDEX10X15 => GetXName("INDEX10X15");

    public XName INDEX10X15IN => GetXName("INDEX10X15IN");

    public XName INDEX11X14 => GetXName("INDEX11X14");

    public XName INDEX12X16IN => GetXName("INDEX12X16IN");

    public XName INDEX14X17IN => GetXName("INDEX14X17IN");

    public XName INDEX14X18IN => GetXName("INDEX14X18IN");

    public XName INDEX16X20IN => GetXName("INDEX16X20IN");

    public XName INDEX18X22IN => GetXName("INDEX18X22IN");

    public XName INDEX20X24IN => GetXName("INDEX20X24IN");

    public XName INDEX22X28IN => GetXName("INDEX22X28IN");

    public XName INDEX24X30IN => GetXName("INDEX24X30IN");

    public XName INDEX30X40CM => GetXName("INDEX30X40CM");

    public XName INDEX30X45CM => GetXName("INDEX30X45CM");

    public XName INDEX35X46CM => GetXName("INDEX35X46CM");

    public XName INDEX3X5 => GetXName("INDEX3X5");

    public XName INDEX40X60CM => GetXName("INDEX40X60CM");

    public XName INDEX4X6 => GetXName("INDEX4X6");

    public XName INDEX50X76CM => GetXName("INDEX50X76CM");

    public XName INDEX5X5 => GetXName("INDEX5X5");

    public XName INDEX5X7 => GetXName("INDEX5X7");

    public XName INDEX5X8 => GetXName("INDEX5X8");

    public XName INDEX60X90CM => GetXName("INDEX60X90CM");

    public XName INDEX9X13 => GetXName("INDEX9X13");

    public XName JobAccountId => GetXName("JobAccountId");

    public XName JobAlignment => GetXName("JobAlignment");

    public XName JobAutoSharpen => GetXName("JobAutoSharpen");

    public XName JobAutoTone => GetXName("JobAutoTone");

    public XName JobBidiValues => GetXName("JobBidiValues");

    public XName JobClickVersion => GetXName("JobClickVersion");

    public XName JobDeleteJobStorageDune => GetXName("JobDeleteJobStorageDune");

    public XName JobEnableAutoCutter => GetXName("JobEnableAutoCutter");

    public XName JobEnableCropLines => GetXName("JobEnableCropLines");

    public XName JobEnableMultiPageCutter => GetXName("JobEnableMultiPageCutter");

    public XName JobEnableVerticalCutter => GetXName("JobEnableVerticalCutter");

    public XName JobGlossEnhancer => GetXName("JobGlossEnhancer");

    public XName JobLocale => GetXName("JobLocale");

    public XName JobMarginsLayout => GetXName("JobMarginsLayout");

    public XName JobName => GetXName("JobName");

    public XName JobNameCustom => GetXName("JobNameCustom");

    public XName JobPhotoEnhancement => GetXName("JobPhotoEnhancement");

    public XName JobPin => GetXName("JobPin");

    public XName JobPreview => GetXName("JobPreview");

    public XName JobRemoveBlankAreas => GetXName("JobRemoveBlankAreas");

    public XName JobSeparatorPage => GetXName("JobSeparatorPage");

    public XName JobSeparatorPageAttributes => GetXName("JobSeparatorPageAttributes");

    public XName JobSeparatorPageConfigType => GetXName("JobSeparatorPageConfigType");

    public XName JobStorage => GetXName("JobStorage");

    public XName JobStorageDune => GetXName("JobStorageDune");

    public XName JobStorageJobName => GetXName("JobStorageJobName");

    public XName JobStoragePrivateSecure => GetXName("JobStoragePrivateSecure");

    public XName JobStoragePrivateSecureDpb => GetXName("JobStoragePrivateSecureDpb");

    public XName JobStoragePrivateSecureIpp => GetXName("JobStoragePrivateSecureIpp");

    public XName JobStorageStore => GetXName("JobStorageStore");

    public XName JobStorageUserName => GetXName("JobStorageUserName");

    public XName JobStringsCluster => GetXName("JobStringsCluster");

    public XName JobTouchByUser => GetXName("JobTouchByUser");

    public XName JobUserMargin => GetXName("JobUserMargin");

    public XName JobUserName => GetXName("JobUserName");

    public XName JobUserResolution => GetXName("JobUserResolution");

    public XName JobVars => GetXName("JobVars");

    public XName KeepLeft => GetXName("KeepLeft");

    public XName KeepRight => GetXName("KeepRight");

    public XName LFP_AUTO => GetXName("LFP_AUTO");

    public XName LFP_AUTOMATIC => GetXName("LFP_AUTOMATIC");

    public XName NA12X18 => GetXName("NA12X18");

    public XName NUpBorders => GetXName("NUpBorders");

    public XName NoRotation => GetXName("NoRotation");

    /// <summary>
    /// None is an ordinary XName whose local name is the text None; it is not an absent or null
    /// value.
    /// </summary>
    public XName None => GetXName("None");

    public XName NorthAmericaFSheet => GetXName("NorthAmericaFSheet");

    /// <summary>
    /// XML names are case-sensitive, so OFF here and Off below are two different XNames, as are ON
    /// and On; a lookup must use the exact spelling found in the document.
    /// </summary>
    public XName OFF => GetXName("OFF");

    public XName OFFICIO216X340MM => GetXName("OFFICIO216X340MM");

    public XName OFFICIO216X343MM => GetXName("OFFICIO216X343MM");

    public XName OFFICIO216X347MM => GetXName("OFFICIO216X347MM");

    public XName ON => GetXName("ON");

    public XName Off => GetXName("Off");

    public XName On => GetXName("On");

    public XName Oversize => GetXName("Oversize");

    public XName PS => GetXName("PS");

    public XName PageBlackText => GetXName("PageBlackText");

    public XName PageColorAdjustmentBlue => GetXName("PageColorAdjustmentBlue");

    public XName PageColorAdjustmentGreen => GetXName("PageColorAdjustmentGreen");

    public XName PageColorAdjustmentLightness => GetXName("PageColorAdjustmentLightness");

    public XName PageColorAdjustmentRed => GetXName("PageColorAdjustmentRed");

    public XName PageColorAdjustments => GetXName("PageColorAdjustments");

    public XName PageDevmodeSnapshot => GetXName("PageDevmodeSnapshot");

    public XName PageInputBinPrev => GetXName("PageInputBinPrev");

    public XName PageMediaSizeCustomSizeName => GetXName("PageMediaSizeCustomSizeName");

    public XName PageMediaTypePrev => GetXName("PageMediaTypePrev");

    public XName PagePantoneEmulation => GetXName("PagePantoneEmulation");

    public XName PagePdfPassthroughActivated => GetXName("PagePdfPassthroughActivated");

    public XName PageRotate => GetXName("PageRotate");

    public XName PageRotate180 => GetXName("PageRotate180");

    public XName PageScalingTargetMediaSizeHeight => GetXName("PageScalingTargetMediaSizeHeight");

    public XName PageScalingTargetMediaSizeName => GetXName("PageScalingTargetMediaSizeName");

    public XName PageScalingTargetMediaSizeWidth => GetXName("PageScalingTargetMediaSizeWidth");

    /// <summary>
    /// PrinterAttributesFeature writes a property with this same local name, PrinterAttributes,
    /// under its hp prefix.
    /// </summary>
    public XName PrinterAttributes => GetXName("PrinterAttributes");

    public XName PrivateSecureDelete => GetXName("PrivateSecureDelete");

    public XName PrivateSecureEncryptJob => GetXName("PrivateSecureEncryptJob");

    public XName PrivateSecureOff => GetXName("PrivateSecureOff");

    public XName PrivateSecurePINtoPrint => GetXName("PrivateSecurePINtoPrint");

    public XName PromptOnPrinting => GetXName("PromptOnPrinting");

    public XName RA3 => GetXName("RA3");

    public XName RA4 => GetXName("RA4");

    /// <summary>
    /// RefDevCap is also the local name PrinterAttributesFeature writes inside the
    /// PrinterAttributes property.
    /// </summary>
    public XName RefDevCap => GetXName("RefDevCap");

    public XName Rotate180 => GetXName("Rotate180");

    public XName Rotate270 => GetXName("Rotate270");

    public XName Rotate90 => GetXName("Rotate90");

    public XName SRA3 => GetXName("SRA3");

    public XName SRA4 => GetXName("SRA4");

    public XName SUPERBA3 => GetXName("SUPERBA3");

    public XName SUPERCA2 => GetXName("SUPERCA2");

    public XName SUPERDA1 => GetXName("SUPERDA1");

    public XName SeparatorPageDateAndTime => GetXName("SeparatorPageDateAndTime");

    public XName SeparatorPageDocumentName => GetXName("SeparatorPageDocumentName");

    public XName SeparatorPageMediaInputBin => GetXName("SeparatorPageMediaInputBin");

    public XName SeparatorPageMediaType => GetXName("SeparatorPageMediaType");

    public XName SeparatorPageUserName => GetXName("SeparatorPageUserName");

    public XName ShowEJADialog => GetXName("ShowEJADialog");

    public XName Standard => GetXName("Standard");

    public XName Tabloid => GetXName("Tabloid");

    public XName TargetMediaSize1 => GetXName("TargetMediaSize1");

    public XName UI_DeleteFromJobStorageToggle => GetXName("UI_DeleteFromJobStorageToggle");

    public XName UserName => GetXName("UserName");

    public XName UserNameCustom => GetXName("UserNameCustom");
}
