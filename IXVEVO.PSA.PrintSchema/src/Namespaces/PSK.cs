/*
 * Maps print schema keyword names to XName values, one read-only property per keyword, each
 * passing its fixed local name string to GetXName inherited from NamespaceBase. The namespace
 * comes from the caller through the primary constructor, so the class gives names in whatever
 * namespace it is built with. The properties are expression-bodied and hold no state, so every
 * access calls GetXName anew. Prefix is a separate constant that these properties never read.
 */
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

/// <summary>
/// http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords.
/// </summary>
public class PSK(XNamespace ns) : NamespaceBase(ns)
{
    /// <summary>
    /// PSK Prefix.
    /// </summary>
    public const string Prefix = "psk";

    /// <summary>
    /// Members follow no sorted order, so search the whole class for an existing name before adding
    /// one. A duplicate property name will not compile, but the same string under two property
    /// names will.
    /// </summary>
    public XName PageMirrorImage => GetXName("PageMirrorImage");

    public XName MirrorImageWidth => GetXName("MirrorImageWidth");

    public XName Angle => GetXName("Angle");

    public XName AutoSelect => GetXName("AutoSelect");

    public XName Plain => GetXName("Plain");

    public XName BindingGutter => GetXName("BindingGutter");

    public XName Booklet => GetXName("Booklet");

    public XName Borderless => GetXName("Borderless");

    public XName BottomCenter => GetXName("BottomCenter");

    public XName EconoMode => GetXName("EconoMode");

    public XName BottomLeft => GetXName("BottomLeft");

    /// <summary>
    /// Normal, Draft and High are bare option names with no feature in them. One property therefore
    /// serves every feature whose option carries that name, and the caller supplies the context.
    /// </summary>
    public XName Normal => GetXName("Normal");

    public XName Draft => GetXName("Draft");

    public XName High => GetXName("High");

    public XName BottomRight => GetXName("BottomRight");

    public XName CardStock => GetXName("CardStock");

    public XName Center => GetXName("Center");

    public XName CenterLeft => GetXName("CenterLeft");

    public XName CenterRight => GetXName("CenterRight");

    public XName Collated => GetXName("Collated");

    public XName Uncollated => GetXName("Uncollated");

    public XName Color => GetXName("Color");

    public XName Conditional => GetXName("Conditional");

    public XName CustomMediaSize => GetXName("CustomMediaSize");

    public XName CustomSquare => GetXName("CustomSquare");

    public XName DeviceBitsPerPixel => GetXName("DeviceBitsPerPixel");

    public XName DeviceSettings => GetXName("DeviceSettings");

    public XName DisplayName => GetXName("DisplayName");

    public XName DisplayUI => GetXName("DisplayUI");

    public XName DocumentBinding => GetXName("DocumentBinding");

    public XName DocumentBindingGutter => GetXName("DocumentBindingGutter");

    public XName DocumentCollate => GetXName("DocumentCollate");

    public XName DocumentHolePunch => GetXName("DocumentHolePunch");

    public XName DocumentNUp => GetXName("DocumentNUp");

    public XName DriverBitsPerPixel => GetXName("DriverBitsPerPixel");

    public XName EnvelopePlain => GetXName("EnvelopePlain");

    public XName Grayscale => GetXName("Grayscale");

    public XName ISOA4 => GetXName("ISOA4");

    public XName JobDeviceLanguage => GetXName("JobDeviceLanguage");

    public XName JobDuplexAllDocumentsContiguously => GetXName("JobDuplexAllDocumentsContiguously");

    public XName JobOutputBin => GetXName("JobOutputBin");

    public XName JobPageOrder => GetXName("JobPageOrder");

    public XName JobStapleAllDocuments => GetXName("JobStapleAllDocuments");

    public XName Label => GetXName("Label");

    public XName Landscape => GetXName("Landscape");

    public XName Layering => GetXName("Layering");

    public XName LeftBottom => GetXName("LeftBottom");

    public XName LeftEdge => GetXName("LeftEdge");

    /// <summary>
    /// MediaSizeHeight and MediaSizeWidth are plain names. The longer PageMediaSizeMediaSizeHeight
    /// and PageMediaSizeMediaSizeWidth further down are their own literal strings and are not
    /// joined from these at run time.
    /// </summary>
    public XName MediaSizeHeight => GetXName("MediaSizeHeight");

    public XName MediaSizeWidth => GetXName("MediaSizeWidth");

    public XName Monochrome => GetXName("Monochrome");

    /// <summary>
    /// The property named None returns the keyword whose local name is "None". It stands for a
    /// named keyword, not for the absence of a value.
    /// </summary>
    public XName None => GetXName("None");

    public XName NorthAmericaLetter => GetXName("NorthAmericaLetter");

    public XName OneSided => GetXName("OneSided");

    public XName Overlay => GetXName("Overlay");

    /// <summary>
    /// PageInputBin and JobInputBin, which is declared near the end, are distinct strings. Using
    /// one in place of the other yields a different name, even though the two differ only in their
    /// first word.
    /// </summary>
    public XName PageInputBin => GetXName("PageInputBin");

    public XName PageMediaSize => GetXName("PageMediaSize");

    /// <summary>
    /// The local name here is the whole concatenated string. For example, the width lookup gives
    /// the local name PageMediaSizeMediaSizeWidth, which is twenty-seven characters long, not
    /// MediaSizeWidth.
    /// </summary>
    public XName PageMediaSizeMediaSizeHeight => GetXName("PageMediaSizeMediaSizeHeight");

    public XName PageMediaSizeMediaSizeWidth => GetXName("PageMediaSizeMediaSizeWidth");

    public XName PageMediaType => GetXName("PageMediaType");

    public XName PageBorderless => GetXName("PageBorderless");

    public XName PageOrientation => GetXName("PageOrientation");

    public XName PageOutputColor => GetXName("PageOutputColor");

    public XName PageResolution => GetXName("PageResolution");

    public XName PageMaxAppResolution => GetXName("PageMaxAppResolution");

    public XName PageScaling => GetXName("PageScaling");

    public XName PageRotate => GetXName("PageRotate");

    public XName PageScalingScale => GetXName("PageScalingScale");

    public XName PagesPerSheet => GetXName("PagesPerSheet");

    public XName PageWatermark => GetXName("PageWatermark");

    /// <summary>
    /// The PageWatermarkText names keep Text in the middle as part of one literal. Only the exact
    /// string passed to GetXName counts, not the property name, if the two ever drift apart.
    /// </summary>
    public XName PageWatermarkTextAngle => GetXName("PageWatermarkTextAngle");

    public XName PageWatermarkTextColor => GetXName("PageWatermarkTextColor");

    public XName PageWatermarkTextFontSize => GetXName("PageWatermarkTextFontSize");

    public XName PageWatermarkTextText => GetXName("PageWatermarkTextText");

    public XName PageWatermarkTransparency => GetXName("PageWatermarkTransparency");

    public XName PCL => GetXName("PCL");

    public XName Portrait => GetXName("Portrait");

    public XName PresentationDirection => GetXName("PresentationDirection");

    public XName RightBottom => GetXName("RightBottom");

    public XName RightEdge => GetXName("RightEdge");

    public XName SaddleStitch => GetXName("SaddleStitch");

    public XName Scale => GetXName("Scale");

    public XName ScaleOffsetAlignment => GetXName("ScaleOffsetAlignment");

    public XName Standard => GetXName("Standard");

    /// <summary>
    /// The staple positions form a family whose strings differ only in their suffix, such as
    /// StapleDualLeft and StapleDualRight. A one-word slip in the literal changes which name comes
    /// back.
    /// </summary>
    public XName StapleDualBottom => GetXName("StapleDualBottom");

    public XName StapleDualLeft => GetXName("StapleDualLeft");

    public XName StapleDualRight => GetXName("StapleDualRight");

    public XName StapleDualTop => GetXName("StapleDualTop");

    public XName StapleTopLeft => GetXName("StapleTopLeft");

    public XName StapleTopRight => GetXName("StapleTopRight");

    public XName Text => GetXName("Text");

    public XName TopCenter => GetXName("TopCenter");

    public XName TopEdge => GetXName("TopEdge");

    public XName TopLeft => GetXName("TopLeft");

    public XName TopRight => GetXName("TopRight");

    public XName RightCenter => GetXName("RightCenter");

    public XName LeftCenter => GetXName("LeftCenter");

    public XName TwoSidedLongEdge => GetXName("TwoSidedLongEdge");

    public XName TwoSidedShortEdge => GetXName("TwoSidedShortEdge");

    public XName Underlay => GetXName("Underlay");

    public XName JobInputBin => GetXName("JobInputBin");

    public XName NorthAmericaTabloid => GetXName("NorthAmericaTabloid");

    public XName NorthAmericaLegal => GetXName("NorthAmericaLegal");

    public XName NorthAmericaStatement => GetXName("NorthAmericaStatement");

    public XName NorthAmericaExecutive => GetXName("NorthAmericaExecutive");

    public XName ISOA3 => GetXName("ISOA3");

    public XName ISOA5 => GetXName("ISOA5");

    public XName JISB4 => GetXName("JISB4");

    public XName JISB5 => GetXName("JISB5");

    /// <summary>
    /// XML naming rules allow digits inside a local name as long as the name starts with a letter.
    /// NorthAmerica11x17 and NorthAmerica10x12 are therefore valid as written, but a keyword
    /// beginning with a digit would not be.
    /// </summary>
    public XName NorthAmerica11x17 => GetXName("NorthAmerica11x17");

    public XName NorthAmericaCSheet => GetXName("NorthAmericaCSheet");

    public XName NorthAmericaDSheet => GetXName("NorthAmericaDSheet");

    public XName NorthAmericaESheet => GetXName("NorthAmericaESheet");

    public XName JapanHagakiPostcard => GetXName("JapanHagakiPostcard");

    public XName ISOA2 => GetXName("ISOA2");

    public XName ISOA6 => GetXName("ISOA6");

    public XName JapanChou3Envelope => GetXName("JapanChou3Envelope");

    public XName JapanChou4Envelope => GetXName("JapanChou4Envelope");

    public XName JapanDoubleHagakiPostcardRotated => GetXName("JapanDoubleHagakiPostcardRotated");

    public XName JISB6 => GetXName("JISB6");

    public XName NorthAmericaFSheet => GetXName("NorthAmericaFSheet");

    /// <summary>
    /// ISOA1 and ISOA0 appear after ISOA2 and ISOA6. The A-series sizes are spread through the
    /// class, so search by name rather than by position.
    /// </summary>
    public XName ISOA1 => GetXName("ISOA1");

    public XName ISOA0 => GetXName("ISOA0");

    public XName JISB3 => GetXName("JISB3");

    public XName JISB2 => GetXName("JISB2");

    public XName JISB1 => GetXName("JISB1");

    public XName NorthAmericaArchitectureASheet => GetXName("NorthAmericaArchitectureASheet");

    public XName NorthAmericaArchitectureBSheet => GetXName("NorthAmericaArchitectureBSheet");

    public XName NorthAmericaArchitectureCSheet => GetXName("NorthAmericaArchitectureCSheet");

    public XName NorthAmericaArchitectureDSheet => GetXName("NorthAmericaArchitectureDSheet");

    public XName NorthAmericaArchitectureESheet => GetXName("NorthAmericaArchitectureESheet");

    public XName ISOC2 => GetXName("ISOC2");

    public XName ISOC3 => GetXName("ISOC3");

    public XName ISOC4 => GetXName("ISOC4");

    /// <summary>
    /// The JISB and ISOB sizes share digits but not prefixes. JISB0 to JISB6 and ISOB0 to ISOB4 are
    /// all declared, so no number in either run is absent.
    /// </summary>
    public XName JISB0 => GetXName("JISB0");

    public XName ISOB4 => GetXName("ISOB4");

    public XName NorthAmericaGermanLegalFanfold => GetXName("NorthAmericaGermanLegalFanfold");

    public XName ISOB1 => GetXName("ISOB1");

    public XName ISOB2 => GetXName("ISOB2");

    public XName ISOB3 => GetXName("ISOB3");

    public XName ISOC1 => GetXName("ISOC1");

    public XName ISOC0 => GetXName("ISOC0");

    public XName ISOB0 => GetXName("ISOB0");

    public XName MediaTypeLoaded => GetXName("MediaTypeLoaded");

    public XName JobCopiesAllDocuments => GetXName("JobCopiesAllDocuments");

    public XName ManualFeed => GetXName("ManualFeed");

    /// <summary>
    /// ISORA3 and ISOSRA3 differ only by the S, as do ISORA4 and ISOSRA4. A typo between them still
    /// returns a valid but different name.
    /// </summary>
    public XName ISORA3 => GetXName("ISORA3");

    public XName ISOSRA3 => GetXName("ISOSRA3");

    public XName ISORA4 => GetXName("ISORA4");

    public XName ISOSRA4 => GetXName("ISOSRA4");

    public XName NorthAmerica10x12 => GetXName("NorthAmerica10x12");

    /// <summary>
    /// Any further keyword follows the same pattern: a property name plus a literal that must match
    /// the schema spelling exactly, because XML names are case-sensitive.
    /// </summary>
    public XName NorthAmerica14x17 => GetXName("NorthAmerica14x17");
}
