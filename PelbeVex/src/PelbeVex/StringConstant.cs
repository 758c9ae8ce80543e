/*
 * Shared store of strings and chars used across the code: file and folder names, relative paths,
 * XML element and attribute names, print schema keywords, IPP keys, hook arguments, resource-id
 * prefixes and MIME types, plus arrays that group some of them. Most members are const, so their
 * values are copied into each caller at compile time, and a change reaches another assembly only
 * after it is rebuilt. Several constants are built from others by concatenation, nameof or
 * interpolation, so editing a base value changes every value derived from it. The arrays are
 * static readonly fields filled from constants, so it does not matter that they appear before
 * those constants in the file.
 */
namespace PelbeVex
{
    public static class StringConstant
    {
        /// <summary>
        /// readonly fixes only the array reference. Any element can still be overwritten, and the
        /// write would be seen by every reader of this one shared instance.
        /// </summary>
        public static readonly string[] hooksEnabledFeatures = new string[]
        {
            JobCopiesAllDocumentsComponent,
            PageOrientationComponent,
            DocumentCollateComponent,
            PageMediaSizeComponent,
            GroupNameComponent,
            PagePdfPassthroughActivatedComponent,
            UnitsPreferenceComponent,
            FamilyFilteringComponent,
            DriverConfigurationComponent,
        };

        /// <summary>
        /// Holds the first four entries of hooksEnabledFeatures, in the same order. The two arrays
        /// are separate literals, so adding a component to one does not add it to the other.
        /// </summary>
        public static readonly string[] virtualPrinterHooksEnabledFeatures = new string[]
        {
            JobCopiesAllDocumentsComponent,
            PageOrientationComponent,
            DocumentCollateComponent,
            PageMediaSizeComponent,
        };

        /// <summary>
        /// The single entry is an IPP-style "-supported" attribute name, not a "Component." id like
        /// the arrays above.
        /// </summary>
        public static readonly string[] Pcl3FeaturedSupported =
        {
            ReversePageOrder
        };

        /// <summary>
        /// Holds the group's display text, "Driver configuration". DriverConfigurationComponent
        /// refers to the same group by a resource-id-based component name instead.
        /// </summary>
        public static readonly string[] CollapsedGroups =
        {
            DriverConfigurationGroup
        };
        /// <summary>
        /// CopyCount resolves to "JobCopiesAllDocuments", so the array holds the bare keywords
        /// "DocumentCollate" and "JobCopiesAllDocuments" with no namespace prefix.
        /// </summary>
        public static readonly string[] PresetDiscardedFeaturesParams =
        {
            DocumentCollate,
            CopyCount
        };
        /// <summary>
        /// These are bare names without the "psk:" prefix that Psk_PageOrientation carries.
        /// </summary>
        public static readonly string[] PreviewDisabledFeatures =
        {
            PageMediaSize,
            PageOrientation
        };

        public const char colon = ':';
        /// <summary>
        /// All fields are fixed-width and HH is the 24-hour clock, so timestamps in this format
        /// sort in time order as plain strings. MM is the month and mm is minutes.
        /// </summary>
        public const string DateFormat = "yyyyMMdd-HHmmss";
        public const string DriverName = "IXVEVO Smart Universal Printing";
        public const string MicrosoftIPPClassDriver = "Microsoft IPP Class Driver";
        public const string HPClickPrintConnector = "IXVEVO Click Print Connector";

        public const string Valid = "Valid";
        public const string Platform = "Platform";
        public const string PlatformAtlas = "Atlas";
        public const string PlatformDune = "Dune";
        public const string CanDoCopies = "CanDoCopies";

        public const string INF = ".inf";
        /// <summary>
        /// Concatenation gives a backslash, an asterisk and ".inf", which suits a directory path
        /// with no trailing separator. Changing INF changes this pattern too.
        /// </summary>
        public const string EXPRESSION_ALL_FILES = "\\*" + INF;
        /// <summary>
        /// The trailing space here and the spaces around TO let the three be joined around two
        /// names with no extra separators.
        /// </summary>
        public const string SUCCESSFULLY_INSTALLED = "Successfully installed ";
        public const string TO = " to ";
        public const string STRINGS_SECTION = "Strings";
        /// <summary>
        /// These two section names differ only in case. A case-sensitive comparison treats them as
        /// different keys.
        /// </summary>
        public const string CHALLIS_MANUFACTURER_SECTION = "Manufacturer";
        public const string UPD_MANUFACTURER_SECTION = "MANUFACTURER";
        public const string OEMTYPE64BIT = "amd64";
        public const string OEMTYPE32BIT = "x86";
        public const string OEMTYPEARM64BIT = "arm64";
        public const string COPY = "Copy ";
        /// <summary>
        /// Both tokens are wrapped in percent signs. A search for them must include the percent
        /// signs.
        /// </summary>
        public const string CHALLIS_ARCHITECTURE_IDENTIFIER = "%OEM%";
        public const string UPD_ARCHITECTURE_IDENTIFIER = "%IXVEVO%";
        public const string HP_MODELS = "HP_Models";

        //Xml const
        public const string QUERYSTRING = "QueryString";
        public const string SCHEMA = "Schema";
        public const string ATTR = "attr";
        /// <summary>
        /// Same URI as Namespace.XmlNsIpp, but bound to the ns0000 prefix held in Namespace.Ns0000.
        /// In the verbatim string the doubled quotes yield single quote characters.
        /// </summary>
        public const string XmlNs0000MSIppNameSpace = @"xmlns:ns0000=""http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp""";
        /// <summary>
        /// These three copy the Namespace member of another type. They compile only while those
        /// members are constants themselves.
        /// </summary>
        public const string PSF = Psf2.Namespace;
        public const string PSK = Psk.Namespace;
        public const string PTPCNS = Hp.Namespace;
        public const string configfileName = "AppConfig.xml";
        public const string PresetFileName = "Presets.xml";
        public const string DPBFileName = "PdlDPB.xml";
        public const string UPBFileName = "UserProperties.xml";
        public const string PersistenceFileName = "persistence.xml";
        public const string JobCreationAttributesFileName = "JobCreationAttributes.json";

        public const string AddCustomButton = "Option.AddCustomButton";
        public const string AddColorAdjustmentButton = "Option.AddColorAdjustmentButton";

        public const string MS = "ms";
        public const string xmlns = "xmlns";

        public const string Snapshot = "Snapshot";
        //PA simulator functions
        public const string DPB = "DPB";

        //Remote capability file name
        public const string CID = "CID";

        //PT Option names
        public const string PCLXL = "PCLXL";
        public const string PCL6 = "PCL6";
        public const string PCL3 = "PCL3";
        public const string PDF = "PDF";
        public const string PCLM = "pclm";
        public const string PCLmS = "PCLmS";
        public const string POSTSCRIPT = "POSTSCRIPT";
        public const string PCL3GUI = "PCL3GUI";
        public const string PCL3GUIBERT = "PCL3GUIBERT";
        public const string PS = "PS";

        //Simplex/Duplex detection
        public const string psftype = "psftype";

        //Topaz
        public const string Default = "default";
        public const string False = "false";
        public const string True = "true";
        public const string ProductTypes = "productTypes";
        public const string DevCap = "devCap";
        public const string ProductcapsXML = "productcaps.xml";

        // LFP constants
        public const string StaticLFPPdcFilePath = "SupportedFiles\\Static_PDC.xml";
        public const string PrinterPdcConfigFolder = "Config";
        public const string PrinterPdcXml = "PrinterPdc.xml";
        public const string PrinterPdcProcessedXml = "PrinterPdcProcessed.xml";
        public const string DefaultLFPDPBFilePath = "SupportedFiles\\DefaultDPB.xml";
        public const string DefaultParsedLFPDPBFilePath = "SupportedFiles\\DefaultDPBParsed.xml";
        public const string LFPDPBFilesPath = "PropertyBags\\";
        public const string StaticDPBMap = "SupportedFiles\\DPBMap.xml";

        /// <summary>
        /// The start and end tags must change together. xmlns="" resets the default namespace to
        /// none for the content wrapped between them.
        /// </summary>
        public const string StaticPdcRootNodeName = "<PrintDeviceCapabilities_Static xmlns=\"\">";
        public const string StaticPdcRootNodeNameEnd = "</PrintDeviceCapabilities_Static>";
        public const string Auto = "Auto";

        public const string Product_Unknown = "Product_Unknown";

        /// <summary>
        /// These lowercase or hyphenated option names differ from the uppercase PT option names
        /// above. The two sets are not interchangeable in a case-sensitive comparison.
        /// </summary>
        public const string pclxl_pt_option_name = "PCL-XL";
        public const string pdf_pt_option_name = "pdf";
        public const string pcl_pt_option_name = "pcl";
        public const string pcl3_pt_option_name = "pcl3";
        public const string pcl3guibert_pt_option_name = "pcl3guibert";
        public const string pclm3_pt_option_name = "pclm3";

        /// <summary>
        /// Standard MIME type strings. The PCLmS type, pclms_mime_type, is declared further down.
        /// </summary>
        public const string pclxl_mime_type = "application/vnd.hp-PCLXL";
        public const string pdf_mime_type = "application/pdf";
        public const string ps_mime_type = "application/postscript";
        public const string pcl_mime_type = "application/vnd.hp-PCL";
        public const string pclm_mime_type = "application/PCLm";

        // Unit Testing
        public const string UnitTesting_PdcInitialFile = "PdcInitialFile.xml";
        public const string UnitTesting_PdcMasterFile = "_PdcMaster.xml";

        // V4Dir
        public const string SpoolV4DirPath = @"C:\Windows\System32\spool\V4Dirs\";
        /// <summary>
        /// The spool path and this registry path both end with a backslash, so a printer name can
        /// be appended directly. The hive is written out in full, the same form
        /// RenderingEngineHelper passes to the registry wrapper.
        /// </summary>
        public const string V4DirRegistryPath = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Print\Printers\";
        public const string V4DirRegistryKey = "PrintQueueV4DriverDirectory";
        public const string Printer_Name = "Name";
        /// <summary>
        /// The leading backslash appends this to a directory path that has no trailing separator.
        /// PdcXml holds the same file name without it.
        /// </summary>
        public const string _PdcXml = "\\pdc.xml";

        public const string JobDuplexAllDocumentsContiguously = "JobDuplexAllDocumentsContiguously";
        public const string PclmStripHeightPreferred = "PclmStripHeightPreferred";
        public const string ParameterRef = "ParameterRef";
        public const string ParameterInit = "ParameterInit";
        public const string JobStripHeightValue = "JobStripHeightValue";
        public const string Integer = "Integer";
        public const string ParameterDef = "ParameterDef";
        public const string DataType = "DataType";
        public const string Psf = "Psf";
        public const string name = "name";
        /// <summary>
        /// Concatenation gives a leading backslash, the PsaPrintLib folder name, and then
        /// Snapshot\DPB\DefaultTicket.xml. Renaming PsaPrintLib moves this path as well.
        /// </summary>
        public const string snapShotDefaultTiecktPath = "\\" + StringConstant.PsaPrintLib + "\\Snapshot\\DPB\\DefaultTicket.xml";
        /// <summary>
        /// Both values are wrapped in backslashes. QueueHelper.GetPath appends one straight after
        /// the property-bag folder name, giving the cache path, then \PELMELIA\, the folder, and
        /// \DPB\ or \QPB\.
        /// </summary>
        public const string DPBFolder = @"\DPB\";
        public const string QPBFolder = @"\QPB\";
        public const string DefaultTicket = "DefaultTicket.xml";
        public const string ModifiedPDCXml = "ModifiedPDC.xml";
        public const string Constraints = "constraints.xml";
        public const string PSAConstraints = "PSAconstraints.xml";

        /// <summary>
        /// The prefix tells what each value is: XmlNode for element names, XmlAttrib for attribute
        /// names, and XmlAttrib...Data for attribute values. XML matching is case-sensitive, so
        /// "False" here and False ("false") below are not interchangeable.
        /// </summary>
        public const string XmlNodeDeviceCap = "DeviceCap";
        public const string XmlNodeConstraint = "Constraint";
        public const string XmlNodeConditions = "Conditions";
        public const string XmlNodeSetters = "Setters";
        public const string XmlNodeCondition = "Condition";
        public const string XmlNodeOperation = "Operation";
        public const string XmlNodeOperand = "Operand";
        public const string XmlNodeSetter = "Setter";
        public const string XmlAttribOperator = "Operator";
        public const string XmlAttribType = "type";
        public const string XmlAttribAction = "Action";
        public const string XmlAttribActionDataSelect = "Select";
        public const string XmlAttribActionDataFalse = "False";
        public const string XmlAttribActionDataWarn = "Warn";
        public const string XmlAttribActionDataDisable = "Disable";
        public const string XmlAttribTypeDataIsEnabled = "IsEnabled";
        public const string XmlAttribTypeDataMessage = "Message";
        public const string XmlAttribValueDataMessageID = "IDS_CONSTRAINT_CONFLICT_MESSAGE";
        /// <summary>
        /// The keys and resolver values use the lowercase hyphenated IPP attribute style. Matching
        /// them against printer data depends on the exact spelling.
        /// </summary>
        public const string KEY_JOB_CONSTRAINTS_SUPPORTED = "job-constraints-supported";
        public const string KEY_JOB_RESOLVERS_SUPPORTED = "job-resolvers-supported";
        public const string KEY_MEDIA = "media";
        public const string KEY_SIDES = "sides";
        public const string KEY_MEDIA_TYPE = "media-type";
        public const string KEY_RESOLVER_NAME = "resolver-name";
        public const string VALUE_RESOLVER_NAME_FULL_BLEED_SIZES = "fullbleed-sizes";
        public const string VALUE_RESOLVER_NAME_DUPLEX_TYPES = "duplex-types";
        public const string VALUE_RESOLVER_NAME_DUPLEX_SIZES = "duplex-sizes";

        public const string DocumentHPEasyColor = "DocumentHPEasyColor";
        public const string PageColorManagement = "PageColorManagement";
        public const string JobMarginsLayout = "JobMarginsLayout";
        public const string JobDynamicLayoutAdjustment = "JobDynamicLayoutAdjustment";
        public const string Clip = "Clip";
        public const string LandscapeRotationOverride = "LandscapeRotationOverride";
        public const string LandscapeRotationOverrideOptionLANDSCAPE_CC270 = "LANDSCAPE_CC270";
        public const string PsaInitDataFileName = "PsaInitData.json";

        public const string microns = "microns";
        public const string LFPDevCap = "DJ2PCLAT";
        public const string ADBPDF = "ADBPDF";
        public const string Product_ADBPDF = "Product_ADBPDF";
        public const string PsaPrintLib = "IXVEVO.PSA.PELMELIAPrintLib";
        /// <summary>
        /// Built with nameof, so it resolves to "PelbeVex/IccSyncService/IccSyncService".
        /// Renaming either type changes this value.
        /// </summary>
        public const string IccSyncServiceJson = nameof(PelbeVex) + "/" + nameof(IccSyncService) + "/" + nameof(IccSyncService);
        /// <summary>
        /// Joined with a forward slash, unlike the backslash-separated file paths elsewhere in this
        /// class.
        /// </summary>
        public const string PsaPrintLibResources = PsaPrintLib + "/" + "Resources";
        public const string Psk_PageOrientation = "psk:PageOrientation";
        public const string pclms_mime_type = "application/PCLmS";
        public const string XmlWorkflowPtFilename = "WorkflowPt.xml";
        public const string CustomMediaSizesStringUpbNode = "CustomMediaSizesString";
        public const string FirstRunPersistenceNode = "FirstRun";

        //ICC Profile Options
        public const string DocumentRGBColor = "hp:DocumentRGBColor";
        public const string DocumentRGBColorNoPrefix = "DocumentRGBColor";
        public const string DocumentCMYKInks = "hp:DocumentCMYKInks";
        public const string DocumentCMYKInksNoPrefix = "DocumentCMYKInks";
        public const string PantoneEmulation = "hp:PagePantoneEmulation";
        public const string PantoneEmulationNoPrefix = "PagePantoneEmulation";
        public const string PageICMRenderingIntent = "psk:PageICMRenderingIntent";
        public const string PageICMRenderingIntentNoPrefix = "PageICMRenderingIntent";
        public const string RenderingIntentPhotographs = "psk:Photographs";

        //Margin
        public const string JobUserMargin = "hp:JobUserMargin";
        public const string _5mm = "hp:_5mm";
        public const string _3mm = "hp:_3mm";
        public const string Defaultsrgb = "defaultsrgb";

        //Fit to page
        public const string HpPageScalingTargetMediaSizeWidth = "PageScalingTargetMediaSizeWidth";
        public const string HpPageScalingTargetMediaSizeHeight = "PageScalingTargetMediaSizeHeight";

        //LFP Persistence
        public const string CustomSizesPersistenceNode = "CustomSizes";
        public const string CustomSizePersistenceNode = "CustomSize";
        public const string ScalingPersistenceNode = "Scaling";
        public const string FWUpdateDontShowAgain = "FWUpdateDontShowAgain";
        public const string ShowPSAInterfaceUI = "ShowPSAInterfaceUI";
        public const string ShowPSAInterfaceUIAndWait = "ShowPSAInterfaceUIAndWait";

        public const string CustomSizePrefix = "_";
        /// <summary>
        /// Equals the colon character followed by CustomSizePrefix, but it is written as its own
        /// literal and does not follow changes to either.
        /// </summary>
        public const string CustomSizeNodePrefix = ":_";
        public const string Id = "Id";
        public const string Name = "Name";
        public const string Width = "Width";
        public const string Height = "Height";
        public const string isSelected = "isSelected";
        public const string inPDC = "inPDC";

        //Name of custom size in pdc
        public const string CustomSizeOptionName = "CustomForm";

        //Name of user media
        public const string CustomSizeUserForm = "UserForm";
        public const string CustomMediaSize = "CustomMediaSize";

        //Preview Persistence
        public const string PersistenceNode = "Persistence";
        /// <summary>
        /// Preview status is stored as the text "Enabled" or "Disabled". Any other text matches
        /// neither constant.
        /// </summary>
        public const string PreviewPersistenceNode = "Preview";
        public const string PreviewEnabled = "Enabled";
        public const string PreviewDisabled = "Disabled";
        public const string PreviewOptionEnabled = "PreviewEnabled";
        public const string PreviewStatusTag = "Status";
        public const string PreviewSnapshotTag = "Snapshot";
        public const string UnitsPersistenceNode = "Units";
        public const string SizeFamiliesPersistenceNode = "SizeFamilies";

        public const string DefaultOptputBinNode = "DefaultOptputBinNode";
        public const string FirmwareVersionPersistenceNode = "FirmwareVersion";
        public const string PrinterModelPersistenceNode = "PrinterModel";
        public const string PdfPasstroughCompatible = "PdfPasstroughCompatible";

        //Hooks Arguments
        public const string HooksSilentParam = "--silent";
        public const string HooksProcessingParam = "--processing";
        public const string HooksCustomProtocol = "hppreview://";
        public const string HooksInstall = "InstallClick";
        public const string HooksInstallMandatory = "InstallClickMandatory";
        public const string HooksGetPreviewStatus = "GetPreviewStatus";
        public const string HooksSetPreviewStatus = "SetPreviewStatus";
        public const string HooksSetPreviewStatusVirtualPrinter = "SetPreviewStatusVirtualPrinter";
        public const string HooksCheckClickVersion = "CheckClickVersion";
        public const string HooksDisableMultiPagePreview = "HooksDisableMultiPagePreview";
        public const string InitFgProcessMessageBus = "InitFgProcessMessageBus";
        public const string StopFgProcessMessageBus = "StopFgProcessMessageBus";
        //Lfp Options
        public const string LfpIdsPrefix = "IDS_LFP_";
        //Common Options
        public const string IdsPrefix = "IDS_";
        public const string MIN_CLICK_VERSION = "3.9.55"; //Targeted Click version for General print (currently 3.9.55)
        public const string VIRTUAL_PRINTER_MIN_CLICK_VERSION = "4.11"; //Targeted Click version for virtual printer (click version will come with a greater version number then real printer.)
        public const string MIN_CLICK_VERSION_CONSTRAINT_MESSAGE = "IDS_LFP_CLICK_VERSION_CONSTRAINT_MESSAGE";
        public const string ABOUT_HP_CLICK_URL = "https://www.printvendor.example/click";
        public const string CONTACT_US_URL = "https://support.printvendor.example/contact";
        public const string HP_SUPPORT_URL = "https://virtualagent.printvendor.example";
        public const string HP_DRIVERS_URL = "https://support.printvendor.example/drivers/printers";

        //Component Names
        public const string JobCopiesAllDocumentsComponent = "Component.JobCopiesAllDocuments";
        public const string PageOrientationComponent = "Component.PageOrientation";
        public const string DocumentCollateComponent = "Component.DocumentCollate";
        public const string PageMediaSizeComponent = "Component.PageMediaSize";
        public const string GroupNameComponent = "Component.Group.IDS_TAB_NAME_BASIC";
        public const string PagePdfPassthroughActivatedComponent = "Component.PagePdfPassthroughActivated";
        public const string UnitsPreferenceComponent = "Component.UnitsPreference";
        public const string FamilyFilteringComponent = "Component.FamilyFiltering";
        public const string DriverConfigurationComponent = "Component.Group.IDS_DRIVER_CONFIGURATION";

        public const string ReversePageOrder = "ReversePageOrder-supported";

        public const string UPB = @"UPB\UPB";
        public const string SettingsPopupShowDescriptionUpbNode = "SettingsPopupShowDescription";
        public const string HpPrintSupportApp = "IXVEVO PrintSupportApp";

        public const string IPP = "ipp";

        //DPB Node Features
        public const string maxMediaWidthDPB = @"FeaturesDefinition/Feature[@name='MaxPrinterWidthInMicrons']";
        public const string minMediaWidthDPB = @"FeaturesDefinition/Feature[@name='MinPrinterWidthInMicrons']";
        public const string maxMediaHeightDPB = @"FeaturesDefinition/Feature[@name='MaxPrinterHeightInMicrons']";
        public const string minMediaHeightDPB = @"FeaturesDefinition/Feature[@name='MinPrinterHeightInMicrons']";
        public const string maxMediaWidthName = @"MaxPrinterWidthInMicrons";
        public const string minMediaWidthName = @"MinPrinterWidthInMicrons";
        public const string maxMediaHeightName = @"MaxPrinterHeightInMicrons";
        public const string minMediaHeightName = @"MinPrinterHeightInMicrons";

        /// <summary>
        /// A relative path whose parent element is the value of ScalingPersistenceNode.
        /// </summary>
        public const string pageScalingPersistenceNode = @"Scaling/PageScaling";

        public const string JobApplicationName = "JobApplicationName";

        //Previous files names, used exclusively for PreviewEngineHelper for simplicity
        public const string XpsInputFileName = "Input.xps";
        public const string PrnOutputFileName = "OutPut.prn";

        public const string MechanicalOffsetFeatureName = "JobHPMechOffset";

        /// <summary>
        /// These are plain static fields, neither const nor readonly. They are read at run time
        /// rather than copied into callers, and any code can reassign them.
        /// </summary>
        public static string BeamCID = "HPDJ2PCLS";
        public static string JupiterCID = "HPDJ2PST";

        public const string PrintQualityEconomodeLocalName = "Economode";
        public const string PrintQualityFastLocalName = "Draft";
        public const string PrintQualityNormalLocalName = "Normal";
        public const string PrintQualityBestLocalName = "High";
        public const string PrintQualityMaxDetailLocalName = "Max";
        public const string PrintQualityMorePassesLocalName = "MorePasses";

        public const string PrinterErrorTittleIds = "IDS_HP_CLICK_DRIVER_PRINTER_ERROR";
        public const string PrinterErrorMessageIds = "IDS_HP_CLICK_DRIVER_PRINTER_ERORR_MESSAGE";
        public const string HpSupportIds = "IDS_HP_CLICK_DRIVER_SUPPORT";
        public const string ContactUsIds = "IDS_TOAST_BUTTON_CONTACT_US";
        public const string PdcXml = "pdc.xml";
        public const string value = "value";
        public const string Off = "Off";
        public const string On = "On";
        public const string Psk_Driver = "psk:Driver";
        public const string sRGB = "sRGB";
        public const string IDS_ApplicationManagedColors = "IDS_APPLICATION_MANAGED_COLORS";
        public const string BackgroundForeground = "BgFgComm";
        public const string ForegroundBackground = "FgBgComm";
        public const string DerivedForDuneCustoms = "derived-";
        /// <summary>
        /// A four-pipe separator. Splitting on it with a plain string split keeps any single pipe
        /// that appears inside a parameter.
        /// </summary>
        public const string paramSep = "||||";
        public const char Hypen = '-';
        public const char Space = ' ';
        public const string CancellationFile = "cancelRequested";
        public const string CancellationFileProtection = "cancelRequestedProtection";


        //Parametric Custom Label
        public const string ColorAdjustmentsPersistenceNode = "ColorAdjustments";
        public const string LightnessPersistence = "L";
        public const string RedPersistence = "R";
        public const string GreenPersistence = "G";
        public const string BluePersistence = "B";
        /// <summary>
        /// An interpolated string with no holes is a constant. Doubled braces give single braces,
        /// so the value is "L{0:D2}R{1:D2}G{2:D2}B{3:D2}", and formatting 5, 10, 0, 3 with it
        /// yields "L05R10G00B03". The display format gives "L:5 R:10 G:0 B:3".
        /// </summary>
        public const string ColorAdjustmentsOptionNameFormat = $"L{{0:D2}}R{{1:D2}}G{{2:D2}}B{{3:D2}}";
        public const string ColorAdjustmentsDisplayNameFormat = $"L:{{0:D}} R:{{1:D}} G:{{2:D}} B:{{3:D}}";
        /// <summary>
        /// Expands to L(?&lt;L&gt;[0-9]+)R(?&lt;R&gt;[0-9]+)G(?&lt;G&gt;[0-9]+)B(?&lt;B&gt;[0-9]+).
        /// On "L05R10G00B03" it captures "05", "10", "00" and "03" in groups named after the four
        /// persistence letters. Only digits are accepted, with no sign, and the pattern is
        /// unanchored.
        /// </summary>
        public const string ColorAdjustmentsPattern = $"{LightnessPersistence}(?<{LightnessPersistence}>[0-9]+){RedPersistence}(?<{RedPersistence}>[0-9]+){GreenPersistence}(?<{GreenPersistence}>[0-9]+){BluePersistence}(?<{BluePersistence}>[0-9]+)";
        public const string DeleteButton = "DeleteButton";

        //Rendering Engine
        public const string LocalMachineKey = "HKEY_LOCAL_MACHINE";
        public const string RenderingEngine = "RenderingEngine";
        /// <summary>
        /// Resolves to "Component.RenderingEngine", following the same naming as the component ids
        /// above.
        /// </summary>
        public const string RenderingEngineComponent = $"Component.{RenderingEngine}";
        /// <summary>
        /// LocalMachineKey, a backslash and this path together match the literal key
        /// RenderingEngineHelper uses. That class writes the path inline, so the two are not
        /// linked.
        /// </summary>
        public const string ForceSoftwareRasterizationRegistryKeyPath = "SOFTWARE\\Policies\\Microsoft\\Windows NT\\Printers";
        public const string ForceSoftwareRasterizationRegistryValueName = "ForceSoftwareRasterization";
        /// <summary>
        /// RenderingEngineHelper.SetCpuRenderingEngine stores CPU when its registry write succeeds
        /// and GPU when the write throws.
        /// </summary>
        public const string CPU = "CPU";
        public const string GPU = "GPU";

        public const string DriverConfigurationGroup = "Driver configuration";

        /// <summary>
        /// In the verbatim string this is a character class of &lt; &gt; : " \ / | ? *, the
        /// characters Windows does not allow in file names.
        /// </summary>
        public const string AccountIdDisalowedPattern = @"[<>:""\\\/|?*]";
        public const string AccountIdAttribute = "accountIdValue";

        public const string Preset = "Preset";
        /// <summary>
        /// Bare keyword names. CopyCount's value, "JobCopiesAllDocuments", differs from its field
        /// name.
        /// </summary>
        public const string DocumentCollate = "DocumentCollate";
        public const string CopyCount = "JobCopiesAllDocuments";
        public const string PageMediaSize = "PageMediaSize";
        public const string PageOrientation = "PageOrientation";
    }
}
