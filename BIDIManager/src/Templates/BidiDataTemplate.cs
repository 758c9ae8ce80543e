/*
 * Result object that GetDeviceIPPBidi creates fresh on each call and hands to every feature to
 * fill. Collections start as empty instances so a feature can add to them directly, as
 * CMYKProfiles does with AddRange. The exceptions are DPBs and AlignmentData, which stay null
 * until assigned. Scalars start at plain defaults: false, empty strings, print quality 4 and
 * all-zero nested templates. DPBData parses XML text into the single device property bag held by
 * DPB.
 */
using PelbeVex.Helpers.Xml;
using PelbeVex.Helpers.Xml.Interfaces;
using System.Collections.Generic;

namespace BIDIManager.Templates
{
	public class BidiDataTemplate
	{
        /// <summary>
        /// These flags start false and stay false unless a feature sets them, including after a
        /// failed query.
        /// </summary>
        private bool _margin300Supported;
        private bool _accountIdSupported;
		private bool _pdfPassthroughSupported;
		private bool _isPdfPdlInDPB;
		/// <summary>
		/// Not initialized, so DPBs is null until assigned; check for null before adding, unlike
		/// the other collections.
		/// </summary>
		private Dictionary<string, IXmlDevicePropertyBagWrapper> _dpBs;
		private bool _canPrinterDoCopies;
		private bool _canPrinterDoCollate;

        /// <summary>
        /// Starting empty rather than null means a template returned after a failed query still
        /// exposes usable empty collections.
        /// </summary>
        private Dictionary<string, MediaSizeTemplate> _mediaSizeIppList = new();
        private Dictionary<string, InputSourceTemplate> _mediaSourceSupportedList = new();
        private List<OutputBinTemplate> _outputBinList = new();
        private List<string> _mediaTypeList = new();
        private List<string> _printerDeviceIdList = new();
        /// <summary>
        /// This list is exposed as DevicePDLList; the device CID string is held separately in
        /// _deviceCid.
        /// </summary>
        private List<string> _deviceCIdList = new();
        private List<string> _documentFormatPdlList = new();
        private List<string> _pageOutputColorList = new();
        private List<string> _duplexList = new();

        private List<int> _printQualityList = new();
        /// <summary>
        /// Stays 4 unless a feature overwrites it.
        /// </summary>
        private int _printQualityDefault = 4;

        private List<HpPrintQualityTemplate> _hpPrintQualityList = new();
        /// <summary>
        /// Starts as a template with zero numbers and empty names, so the property is never null by
        /// default.
        /// </summary>
        private HpPrintQualityTemplate _hpPrintQualityDefault = new();

        private List<PrintQualityResolutionTemplate> _hpPrinterResolutionList = new();
        /// <summary>
        /// Starts as 0 by 0 with empty units.
        /// </summary>
        private PrintQualityResolutionTemplate _hpPrinterResolutionDefault = new();

        private string _mediaSizeDefault = string.Empty;
        /// <summary>
        /// Starts with all dimensions and margins at 0.
        /// </summary>
        private MediaColTemplate _mediaColDefault = new();
        private string _mediaTypeDefault = string.Empty;
        private string _pclmStripHeightSupported = string.Empty;
        private string _hpEasyColorDefault = string.Empty;

        private string _printerModel = string.Empty;
        private string _printerFirmwareVersion = string.Empty;
		private List<string> _rgbProfiles = new();
		private List<string> _cmykProfiles = new();
		private List<string> _pantoneEmulation = new();

		private string _deviceCid = string.Empty;
        /// <summary>
        /// Created once; DPB has no setter, and DPBData re-initializes this same instance instead
        /// of replacing it.
        /// </summary>
        private IXmlDevicePropertyBagWrapper _dpb = new XmlDevicePropertyBagWrapper();
        private Dictionary<string, FoldingStylesTemplate> _foldingStylesList = new();
        private Dictionary<string, System.Uri> _printerStringsLocalizationsList = new();
        private List<JobStorageTemplate> _jobStorageList = new();
        private string _outputBinDefault = string.Empty;
        private List<string> _printRenderingIntent = new();
        private List<string> _finishingTemplates = new();

        /// <summary>
        /// Setters replace the whole collection. Assigning null means the next feature that adds to
        /// it throws, which GetDeviceIPPBidi logs before moving on.
        /// </summary>
        public Dictionary<string, MediaSizeTemplate> MediaSizeIPPList {
            get => this._mediaSizeIppList;
            set => this._mediaSizeIppList = value;
        }

        public Dictionary<string, InputSourceTemplate> MediaSourceSupportedList {
            get => this._mediaSourceSupportedList;
            set => this._mediaSourceSupportedList = value;
        }

        public List<OutputBinTemplate> OutputBinList {
            get => this._outputBinList;
            set => this._outputBinList = value;
        }

        public List<string> MediaTypeList {
            get => this._mediaTypeList;
            set => this._mediaTypeList = value;
        }

        public List<string> PrinterDeviceIdList {
            get => this._printerDeviceIdList;
            set => this._printerDeviceIdList = value;
        }

        public List<string> DevicePDLList {
            get => this._deviceCIdList;
            set => this._deviceCIdList = value;
        }

        public List<string> DocumentFormatPdlList {
            get => this._documentFormatPdlList;
            set => this._documentFormatPdlList = value;
        }

        public List<string> PageOutputColorList {
            get => this._pageOutputColorList;
            set => this._pageOutputColorList = value;
        }
        public List<string> DuplexList {
            get => this._duplexList;
            set => this._duplexList = value;
        }

        public List<int> PrintQualityList {
            get => this._printQualityList;
            set => this._printQualityList = value;
        }

        public int PrintQualityDefault {
            get => this._printQualityDefault;
            set => this._printQualityDefault = value;
        }

        public List<HpPrintQualityTemplate> HpPrintQualityList {
            get => this._hpPrintQualityList;
			set => this._hpPrintQualityList = value;
        }
        
        public HpPrintQualityTemplate HpPrintQualityDefault {
            get => this._hpPrintQualityDefault;
            set => this._hpPrintQualityDefault = value;
        }

        public List<PrintQualityResolutionTemplate> HpPrinterResolutionList {
            get => this._hpPrinterResolutionList;
            set => this._hpPrinterResolutionList = value;
        }

        public PrintQualityResolutionTemplate HpPrinterResolutionDefault {
            get => this._hpPrinterResolutionDefault;
            set => this._hpPrinterResolutionDefault = value;
        }

        public string MediaSizeDefault {
            get => this._mediaSizeDefault;
            set => this._mediaSizeDefault = value;
        }

        public MediaColTemplate MediaColDefault {
            get => this._mediaColDefault;
            set => this._mediaColDefault = value;
        }

        public string MediaTypeDefault {
            get => this._mediaTypeDefault;
            set => this._mediaTypeDefault = value;
        }
        
        public string PclmStripHeightSupported {
            get => this._pclmStripHeightSupported;
            set => this._pclmStripHeightSupported = value;
        }

        public string HpEasyColorDefault {
            get => this._hpEasyColorDefault;
            set => this._hpEasyColorDefault = value;
        }

        public string PrinterModel {
            get => this._printerModel;
            set => this._printerModel = value;
        }

        public string PrinterFirmwareVersion {
            get => _printerFirmwareVersion;
            set => _printerFirmwareVersion = value;
        }

        public List<string> RGBProfiles {
            get => this._rgbProfiles;
            set => this._rgbProfiles = value;
        }

        /// <summary>
        /// Filled by the CMYKProfiles feature through AddRange, so it relies on the list not being
        /// null.
        /// </summary>
        public List<string> CMYKProfiles {
            get => this._cmykProfiles;
            set => this._cmykProfiles = value;
        }

        public List<string> PantoneEmulation {
            get => this._pantoneEmulation;
            set => this._pantoneEmulation = value;
        }
        public IXmlDevicePropertyBagWrapper DPB => this._dpb;

        /// <summary>
        /// Reading returns the bag's current data. Null or empty text is ignored and leaves the bag
        /// as it was.
        /// </summary>
        public string DPBData {
            get => this.DPB.Data;
            set {
                if (!string.IsNullOrEmpty(value)) {
                    Windows.Data.Xml.Dom.XmlDocument xmlDoc = new Windows.Data.Xml.Dom.XmlDocument();
                    // LoadXml throws on malformed XML before Initialize runs, so the bag keeps its
                    // previous state.
                    xmlDoc.LoadXml(value);
                    this.DPB.Initialize(xmlDoc);
                }
            }
        }

        public string DeviceCID {
			get => this._deviceCid;
			set => this._deviceCid = value;
		}

		public bool Margin300Supported {
            get => this._margin300Supported;
            set => this._margin300Supported = value;
        }

        public Dictionary<string, FoldingStylesTemplate> FoldingStylesList {
            get => this._foldingStylesList;
            set => this._foldingStylesList = value;
        }

        public Dictionary<string, System.Uri> PrinterStringsLocalizationsList {
            get => this._printerStringsLocalizationsList;
            set => this._printerStringsLocalizationsList = value;
        }

        public List<JobStorageTemplate> JobStorageList {
            get => this._jobStorageList;
            set => this._jobStorageList = value;
        }

        public string OutputBinDefault {
            get => this._outputBinDefault;
            set => this._outputBinDefault = value;
        }

        /// <summary>
        /// Null until the Alignment feature assigns it, and still null when GetDeviceIPPBidi
        /// returns early after a failed query.
        /// </summary>
        public JobAlignmentTemplate AlignmentData { get; set; }

        /// <summary>
        /// Set to true by the AccountId feature; nothing in that feature resets it.
        /// </summary>
        public bool AccountIdSupported {
            get => this._accountIdSupported;
            set => this._accountIdSupported = value;
        }

        public bool PdfPassthroughSupported {
            get => this._pdfPassthroughSupported;
            set => this._pdfPassthroughSupported = value;
        }

        public bool IsPdfPdlInDPB {
            get => this._isPdfPdlInDPB;
            set => this._isPdfPdlInDPB = value;
        }


		public Dictionary<string, IXmlDevicePropertyBagWrapper> DPBs {
			get => this._dpBs;
			set => this._dpBs = value;
        }

		public bool CanPrinterDoCopies {
			get => this._canPrinterDoCopies;
			set => this._canPrinterDoCopies = value;
        }

        public bool CanPrinterDoCollate {
            get => this._canPrinterDoCollate;
            set => this._canPrinterDoCollate = value;
        }

        public List<string> FinishingTemplates {
            get => this._finishingTemplates;
            set => this._finishingTemplates = value;
        }

        public List<string> PrintRenderingIntent {
            get => this._printRenderingIntent;
            set => this._printRenderingIntent = value;
        }
    }
}
