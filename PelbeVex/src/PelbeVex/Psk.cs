/*
 * Print Schema keyword names, mostly as pairs of a bare local name and a psk:-prefixed form, plus
 * the namespace URI, an xmlns declaration and a scheme-less path form.
 */
namespace PelbeVex
{
    public static class Psk
    {
        public const string Prefix = "psk";
        public const string Namespace = "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords";
        /// <summary>
        /// The same path as Namespace but without its scheme and with a trailing slash, so the two
        /// strings must be kept in step.
        /// </summary>
        public const string Schema = "schemas.microsoft.com/windows/2003/08/printing/printschemakeywords/";
        /// <summary>
        /// Repeats Namespace inside an xmlns attribute string for splicing into raw XML, so it must
        /// change together with Namespace.
        /// </summary>
        public const string XmlnsPsk = "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"";
        public const string DisplayName = "DisplayName";
        /// <summary>
        /// PickOne and PickMany are the selection type keywords used as values of
        /// psf:SelectionType.
        /// </summary>
        public const string PskPickOne = "psk:PickOne";
        public const string PskPickMany = "psk:PickMany";
        public const string PskConditional = "psk:Conditional";
        public const string PskUnconditional = "psk:Unconditional";
        public const string PskOptional = "psk:Optional";
        /// <summary>
        /// Bare local names; combine them with Prefix or Namespace before comparing them with
        /// qualified names.
        /// </summary>
        public const string None = "None";
        public const string PrintTicketSettings = "PrintTicketSettings";
        public const string DeviceSettings = "DeviceSettings";
        public const string AdminSetting = "AdminSetting";
        public const string DisplayUI = "DisplayUI";
        public const string PskPageMediaSize = "psk:PageMediaSize";
        public const string CustomMediaSize = "CustomMediaSize";
        public const string PskCustomMediaSize = "psk:CustomMediaSize";
        public const string MediaSizeHeight = "MediaSizeHeight";
        public const string MediaSizeWidth = "MediaSizeWidth";
        public const string PskMediaSizeHeight = "psk:MediaSizeHeight";
        public const string PskMediaSizeWidth = "psk:MediaSizeWidth";
        public const string PageMediaSizeMediaSizeWidth = "PageMediaSizeMediaSizeWidth";
        public const string PageMediaSizeMediaSizeHeight = "PageMediaSizeMediaSizeHeight";
        public const string PskPageMediaSizeMediaSizeWidth = "psk:PageMediaSizeMediaSizeWidth";
        public const string PskPageMediaSizeMediaSizeHeight = "psk:PageMediaSizeMediaSizeHeight";
        public const string PskPageScaling = "psk:PageScaling";
        public const string PskManualFeed = "psk:ManualFeed";
        public const string PageMediaSize = "PageMediaSize";
        public const string PskPageMediaType = "psk:PageMediaType";
        public const string PageMediaType = "PageMediaType";
        public const string PskPageOutputQuality = "psk:PageOutputQuality";
        public const string PageOutputQuality = "PageOutputQuality";
        /// <summary>
        /// Despite their bare-looking names, PageResolution and Transparency hold psk:-prefixed
        /// values.
        /// </summary>
        public const string PageResolution = "psk:PageResolution";
        public const string Transparency = "psk:Transparency";
        public const string PSK_JobDuplexAllDocumentsContiguously = "psk:JobDuplexAllDocumentsContiguously";
        public const string JobDuplexAllDocumentsContiguously = "JobDuplexAllDocumentsContiguously";
        public const string PskJobInputBin = "psk:JobInputBin";
        public const string JobInputBin = "JobInputBin";
        public const string PageInputBin = "PageInputBin";
        public const string PskJobOutputBin = "psk:JobOutputBin";
        public const string PskTwoSidedLongEdge = "psk:TwoSidedLongEdge";
        public const string PskTwoSidedShortEdge = "psk:TwoSidedShortEdge";
        public const string Psk_PageOutputColor = "psk:PageOutputColor";
        /// <summary>
        /// Uses a lower-case name but holds the prefixed form; its bare counterpart is AutoSelect,
        /// further down.
        /// </summary>
        public const string pskAutoSelect = "psk:AutoSelect";
        public const string PskISODLEnvelope = "psk:ISODLEnvelope";
        public const string PskLongEdgeFirst = "psk:LongEdgeFirst";
        public const string PskNorthAmericaLetter = "psk:NorthAmericaLetter";
        public const string NorthAmericaLetter = "NorthAmericaLetter";
        public const string PskShortEdgeFirst = "psk:ShortEdgeFirst";
        public const string JobDeviceLanguage = "JobDeviceLanguage";
        /// <summary>
        /// Naming styles vary (Psk_, psk_, PSK_, Psk, psk), so check the value, not the name, to
        /// see whether a constant is prefixed.
        /// </summary>
        public const string Psk_PostScript = "psk:PostScript";
        public const string Psk_DisplayName = "psk:DisplayName";
        public const string psk_PCL = "psk:PCL";
        /// <summary>
        /// FeedFace, ResolutionX, ResolutionY and FeedDirection also hold prefixed values despite
        /// their unprefixed names.
        /// </summary>
        public const string FeedFace = "psk:FeedFace";
        public const string ResolutionX = "psk:ResolutionX";
        public const string ResolutionY = "psk:ResolutionY";
        public const string FeedDirection = "psk:FeedDirection";
        public const string PSK_PCL_XL = "psk:PCL-XL";
        public const string PskJobDeviceLanguage = "psk:JobDeviceLanguage";
        /// <summary>
        /// These option values are prefixed; the bare None and DeviceSettings constants above are
        /// separate strings and do not compare equal to them.
        /// </summary>
        public const string Psk_OptionNone = "psk:None";
        public const string Psk_OptionDeviceSettings = "psk:DeviceSettings";
        public const string Psk_OptionBorderLess = "psk:Borderless";
        public const string PskJobPageOrder = "psk:JobPageOrder";
        public const string PageOutputColor = "PageOutputColor";
        public const string AutoSelect = "AutoSelect";
        public const string PostScript = "PostScript";
        public const string Psk_DocumentNUp = "psk:DocumentNUp";
        public const string Psk_PageInputBin = "psk:PageInputBin";
        public const string Psk_DocumentBinding = "psk:DocumentBinding";
        public const string DocumentBinding = "DocumentBinding";
        public const string Psk_PageBorderless = "psk:PageBorderless";
        public const string PageBorderless = "PageBorderless";
        public const string DocumentNUp = "DocumentNUp";
        public const string pskColor = "psk:Color";
        public const string pskPageColorManagement = "psk:PageColorManagement";
        public const string pskDevice = "psk:Device";
        /// <summary>
        /// Prefixed names for the copies and collate features.
        /// </summary>
        public const string PskJobCopiesAllDocuments = "psk:JobCopiesAllDocuments";
        public const string PskDocumentCollate = "psk:DocumentCollate";
    }
}
