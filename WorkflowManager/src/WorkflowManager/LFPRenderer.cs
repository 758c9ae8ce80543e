/*
 * Renders a large-format print job. ProcessStreamAsync copies the job's ticket, device property
 * bag, memory and thread limits, media size and bounding box into the wrapped render component,
 * picks a rendering action from the operation, platform and model, and starts RenderXPS.
 * SetIppCreateJobRequestDelegate gives the component a callback that receives media width, height,
 * copies and input bin, builds IPP job and operation attributes, and creates the printer job with
 * retries, completing the returned task with the target stream. The chosen action is kept in
 * _pdlActions and later decides orientation and margin attributes, so ProcessStreamAsync has to
 * set it before the callback runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.Devices.Printers;

using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Namespaces;
using LFPRenderingComponent;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using WorkflowManager.Renders.Wrappers.Interfaces;
using System.Threading.Tasks;
using static DGTExternal.DGTTuringMedias.DGTTuringEnums;

namespace WorkflowManager
{
    /// <summary>
    /// Four edge values that ProcessStreamAsync hands unchanged to the render component; the
    /// renderer starts with -1 on every side until a caller sets BoundingBox.
    /// </summary>
    public struct BoundingBox
    {
        public BoundingBox(int top, int left, int bottom, int right)
        {
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Bottom { get; set; }
        public int Right { get; set; }
    }
    /// <summary>
    /// Per-job strings and id passed into ProcessStreamAsync, which reads the ticket, property bag,
    /// job name, application name and capabilities but not PrinterDriverName or JobId.
    /// </summary>
    public struct RendererData
    {
        public RendererData(string appName, string jobName, string printerDriverName, string PT, string propertyBag, int jobId, string PDC)
        {
            ApplicationName = appName;
            JobName = jobName;
            PrintTicket = PT;
            PrinterDriverName = printerDriverName;
            PropertyBag = propertyBag;
            JobId = jobId;
            PrintDeviceCapabilities = PDC;
        }

        public string ApplicationName { get; set; }
        public string JobName { get; set; }
        public string PrinterDriverName { get; set; }
        public string PrintTicket { get; set; }
        public string PropertyBag { get; set; }
        public int JobId { get; set; }
        public string PrintDeviceCapabilities { get; set; }
    }

    public class LFPRenderer : Interfaces.IRenderer
    {
        private readonly ILfpRenderComponentWrapper _component;

        private readonly IPSALogger _log;

        private readonly IStringWrapper _string;

        private readonly IDriverConfig _driverConfig;

        private readonly IIppAttributesPersistance _ippAttributesPersistance;

        private int _mediaSizeX;
        private int _mediaSizeY;
        private readonly IPersistenceManager _persistenceManager;

        /// <summary>
        /// Maps the DDI input-bin enum reported by the component to IPP media-source keywords;
        /// GetMediaCol falls back to auto for any enum value missing here.
        /// </summary>
        private readonly Dictionary<EInputBin, string> _inputBinDictionary = new Dictionary<EInputBin, string>
        {
            { EInputBin.eInputBinAuto,   "auto"}, // Printer chooses the input bin based on stuff
            { EInputBin.eInputBinTray,   "main"}, // A4/Letter/Legal
            { EInputBin.eInputBinRoll,   "main-roll"}, // An A like 594mm/A0-Width
            { EInputBin.eInputBinRoll1,  "roll-1"},
            { EInputBin.eInputBinRoll2,  "roll-2"},
            { EInputBin.eInputBinRoll3,  "roll-3"},
            { EInputBin.eInputBinRoll4,  "roll-4"},
            { EInputBin.eInputBinRoll5,  "roll-5"},
            { EInputBin.eInputBinRoll6,  "roll-6"},
            { EInputBin.eInputBinManual, "top"}  // Manual feed / front tray
        };

        /// <summary>
        /// IPP orientation-requested enum values: GetJobAttributes sends none (7) for the PJLPDF
        /// action and portrait (3) for every other action.
        /// </summary>
        private const int PortraitOrientationRequested = 3;
        private const int NoneOrientationRequested = 7;
        /// <summary>
        /// Platform names compared against the property bag's Platform feature; GetAction compares
        /// them ignoring case, while AdjustInputBin and GetMediaCol compare them exactly.
        /// </summary>
        private const string DunePlatform = "Dune";
        private const string SiriusPlatform = "Sirius";
        private const string AtlasPlatform = "Atlas";
        /// <summary>
        /// Substring looked for in the ModelInfo/MDL text to choose PDFPackage over PJLPDF for
        /// pass-through jobs.
        /// </summary>
        private const string JupiterModel = "3800";

        /// <summary>
        /// The delay is RetryInterval times the attempt count, so 20 failed attempts sleep 1+2+…+20
        /// seconds, 210 seconds in total, before giving up.
        /// </summary>
        private const int MaxRetryCount = 20;
        private const int RetryInterval = 1000;

        /// <summary>
        /// Always empty; this renderer reports no telemetry.
        /// </summary>
        public string GetTelemetryData => string.Empty;

        /// <summary>
        /// Reads back the component's JobTicket, which ProcessStreamAsync sets from
        /// data.PrintTicket.
        /// </summary>
        public string PtData => _component.JobTicket;

        public int MediaSizeX
        {
            get => _mediaSizeX;
            set => _mediaSizeX = value;
        }

        public int MediaSizeY
        {
            get => _mediaSizeY;
            set => _mediaSizeY = value;
        }

        /// <summary>
        /// -1 on each side until a caller replaces it; ProcessStreamAsync forwards whatever value
        /// is present at call time.
        /// </summary>
        private BoundingBox _boundingBox = new BoundingBox(-1, -1, -1, -1);

        public BoundingBox BoundingBox
        {
            get => _boundingBox;
            set => _boundingBox = value;
        }

        public LFPRenderer(ILfpRenderComponentWrapper component, IPSALogger log, IPersistenceManager persistenceManager, IStringWrapper s, IDriverConfig driverConfig, IIppAttributesPersistance ippAttributesPersistance)
        {
            _component = component;
            _persistenceManager = persistenceManager;
            _string = s;
            _ippAttributesPersistance = ippAttributesPersistance;
            _log = log;
            _log.I("LFP Render will be called");
            _driverConfig = driverConfig;
        }

        public IAsyncOperation<bool> ProcessStreamAsync(PdlOperation op, IInputStream istm, RendererData data, bool isPDFPassThrough)
        {
            // RenderXPS receives only the stream, a null, the action and the pass-through flag, so
            // every other setting has to reach the component through these properties before that
            // call.
            _component.JobTicket = data.PrintTicket;
            _component.ConfigFile = data.PropertyBag;

            _component.JobName = data.JobName;
            _component.LogToFile = _driverConfig.IsLogEnabled;
            _component.BandMaxMemUsage   = _driverConfig.BandMaxMemUsage;
            _component.RasterizationMaxMemUsage  = _driverConfig.RasterizationMaxMemUsage;
            _component.RasterizationMaxThreads   = _driverConfig.RasterizationMaxThreads;
            // MediaSizeX/Y and BoundingBox are read from this instance, so callers set them before
            // calling ProcessStreamAsync.
            _component.MediaSizeX = MediaSizeX;
            _component.MediaSizeY = MediaSizeY;
            _component.ApplicationName = data.ApplicationName;
            _component.PrintCapabilities = data.PrintDeviceCapabilities;
            _component.BoundingBoxTop = BoundingBox.Top;
            _component.BoundingBoxBottom = BoundingBox.Bottom;
            _component.BoundingBoxLeft = BoundingBox.Left;
            _component.BoundingBoxRight = BoundingBox.Right;

            try
            {
                // Try to get the current package's version
                PackageVersion version = Package.Current.Id.Version;
                _component.PSAVersion = _string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            }
            catch (InvalidOperationException e)
            {
                _log.I(() => "DLL is executed out of package scope or in Unit test" + e.Message);
                _component.PSAVersion = "0.0.0.0";
            }
            // Stored in a field rather than a local because GetJobAttributes and GetMediaCol, run
            // later from the create-job callback, read it to choose orientation and margins. A
            // malformed property bag makes LoadXml throw inside GetAction, so that exception
            // leaves this method before RenderXPS starts.
            _pdlActions = GetAction(op, data.PropertyBag, isPDFPassThrough);
            return _component.RenderXPS(istm, null, _pdlActions, isPDFPassThrough);
        }

        /// <summary>
        /// Only AccessViolationException triggers a retry and counts toward the limit. Any other
        /// exception goes straight to the caller. A null result without an exception also pauses
        /// and raises retryCount, so it brings the loop nearer to its end as well.
        /// </summary>
        private IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributesWithRetry(IPdlModificationEventArgsWrapper args, IEnumerable<KeyValuePair<string, IppAttributeValue>> att, string documentFormat, IEnumerable<KeyValuePair<string, IppAttributeValue>> operationAttributes, PrintWorkflowAttributesMergePolicy jobAttributesMergePolicy, PrintWorkflowAttributesMergePolicy operationAttributesMergePolicy)
        {
            IPrintWorkflowPdlTargetStreamWrapper printWorkflowPdlTargetStreamWrapper = null;
            bool doRetry = true;
            int retryCount = 0;
            while (doRetry && retryCount < MaxRetryCount)
            {
                try
                {
                    // The overload with merge policies is used only when operation attributes
                    // exist; GetOperationAttributes returns null when there is no job name, and
                    // then the two-argument overload is called.
                    printWorkflowPdlTargetStreamWrapper = operationAttributes != null ? args.CreateJobOnPrinterWithAttributes(att, documentFormat, operationAttributes, jobAttributesMergePolicy, operationAttributesMergePolicy) : args.CreateJobOnPrinterWithAttributes(att, documentFormat);
                    if (printWorkflowPdlTargetStreamWrapper != null)
                    {
                        doRetry = false;
                    }
                    else
                    {
                        retryCount++;
                        // Linear back-off: the nth failed attempt sleeps n seconds.
                        Thread.Sleep(RetryInterval * retryCount);
                    }
                }
                catch (AccessViolationException e)
                {
                    retryCount++;
                    _log.I(() => "Failed to create Job in CreateJobOnPrinterWithAttributesWithRetry" + e.Message);
                    _log.I(() => "Retry create TargetStream retry num: " + retryCount);
                    Thread.Sleep(RetryInterval * retryCount);
                }
            }

            // Null when every attempt failed; the caller passes that null on as the task result.
            return printWorkflowPdlTargetStreamWrapper;
        }

        public Task<IPrintWorkflowPdlTargetStreamWrapper> SetIppCreateJobRequestDelegate(IPdlModificationEventArgsWrapper args, string documentFormat, IXmlDevicePropertyBagWrapper propertyBag, string jobName, IOutputStream outputOverride = null)
        {
            // The task completes only when the component invokes the callback, not when this
            // method returns. A TaskCompletionSource can be completed once, so a second invocation
            // of the callback would make SetResult throw.
            var completionSource = new TaskCompletionSource<IPrintWorkflowPdlTargetStreamWrapper>();
            _component.SetIPPCreateJobRequestDelegate((x, y, copies, inputBin) =>
            {
                IPrintWorkflowPdlTargetStreamWrapper pdlTargetStream = null;
                try
                {
                    // Runs before attribute building so that an Atlas manual-feed request reaches
                    // GetMediaCol as the rewritten bin value.
                    int inputBinFixed = AdjustInputBin(propertyBag, inputBin);

                    var att = GetJobAttributes(args, propertyBag, x, y, copies, inputBinFixed);
                    var operationAttributes = GetOperationAttributes(jobName);
                    pdlTargetStream = CreateJobOnPrinterWithAttributesWithRetry(args, att, documentFormat, operationAttributes, PrintWorkflowAttributesMergePolicy.MergePreferPsaOnConflict, PrintWorkflowAttributesMergePolicy.MergePreferPsaOnConflict);

                    if (_driverConfig.IsDumpEnabled)
                    {
                        args.WriteIppMessage(_log);
                    }                
                }
                catch (Exception e)
                {
                    // Any failure in attribute building or job creation aborts the workflow job as
                    // failed. pdlTargetStream then keeps whatever it held, which is null when the
                    // throw came before CreateJobOnPrinterWithAttributesWithRetry returned.
                    _log.I(() => "Create JOB exception caught" + e.Message);
                    args.AbortPrintFlow(PrintWorkflowJobAbortReason.JobFailed);
                }

                // With a null target stream, the override and GetOutputStream are skipped and the
                // component receives null as its output stream.
                pdlTargetStream?.SetOutputStreamOverride(outputOverride);

                // The task result is set before the output stream goes back to the component, so
                // awaiting callers see the same target stream, or null.
                completionSource.SetResult(pdlTargetStream);

                return pdlTargetStream?.GetOutputStream();
            });

            return completionSource.Task;
        }

        public IAsyncOperation<uint> GetXPSNumberPages(IInputStream istm)
        {
            // Forwards the stream straight to the component without applying any job settings
            // first.
            return _component.GetXPSNumberPages(istm);
        }

        private static int AdjustInputBin(IXmlDevicePropertyBagWrapper propertyBag, int inputBin)
        {
            // True only when Platform equals Atlas exactly; Sirius and case variants such as atlas
            // do not match here, unlike in GetAction.
            var isAtlasOrSirius = AtlasPlatform.Equals(propertyBag.GetFeatureValue("Platform"));
            var inputBinEnum = (EInputBin)inputBin;

            // Atlas supports manual feed, but sends it as a roll. We need to fake out spooler, so it sends it as eInputBinManual instead
            if (isAtlasOrSirius && inputBinEnum == EInputBin.eInputBinManual)
            {                      
                // Media source from IPP printer snmp (hardware)
                // 1 = Main, 2 = Top, 3 = Roll-1 Main Roll, 4 = Roll-2, 5 = Roll-3, 6 = Roll-4
                return 2;
            }
            // Every other bin, and manual feed on any platform other than Atlas, passes through
            // unchanged.
            return inputBin;
        }

        private Actions _pdlActions;

        /// <summary>
        /// Resolution order: opLFP picks by platform. Dune gives PDFPackage for pass-through on
        /// model 3800, PJLPDF for other pass-through and PCL3GuiBertDune otherwise; Sirius gives
        /// PCL3GuiBertSirius; Atlas gives PCL3GuiAtlas, or PDFPackage for pass-through.
        /// opPDFPackageLFP with pass-through gives PDFPackage for model 3800 or Atlas and PJLPDF
        /// otherwise. opOnlySaveAsImageLFP gives OnlySaveAsImage. Anything unmatched logs an error
        /// and falls through to the platform default below.
        /// </summary>
        private Actions GetAction(PdlOperation op, string devicePropertyBag, bool isPDFPassThrough)
        {
            var platform = string.Empty;
            var modelInfoModel = string.Empty;
            // A null or blank property bag leaves platform and model empty; opLFP then falls to
            // the default action, and pass-through opPDFPackageLFP yields PJLPDF.
            if (!_string.IsNullOrWhiteSpace(devicePropertyBag))
            {
                var xmldevicePropertyBag = new Windows.Data.Xml.Dom.XmlDocument();
                xmldevicePropertyBag.LoadXml(devicePropertyBag);
                var platformnode = xmldevicePropertyBag.SelectSingleNode("//Feature[@name='Platform']/@value");
                // A missing Platform node leaves the platform empty, so the Equals calls further
                // down fall through to the default action.
                platform = platformnode?.InnerText ?? string.Empty;
                var modelInfoNode = xmldevicePropertyBag.SelectSingleNode("//ModelInfo/MDL");
                // Null when the node is missing; each use below checks it with IsNullOrWhiteSpace
                // first.
                modelInfoModel = modelInfoNode?.InnerText;
                _log.I($"PdlOperation {op} to be done");
            }

            switch (op)
            {
                case PdlOperation.opLFP:
                    {
                        if (!_string.IsNullOrWhiteSpace(platform))
                        {
                            _log.I("Platform " + platform + " in DPB");
                            if (platform.Equals(DunePlatform, StringComparison.OrdinalIgnoreCase))
                            {
                                if (isPDFPassThrough)
                                {
                                    if (!_string.IsNullOrWhiteSpace(modelInfoModel) && modelInfoModel.Contains(JupiterModel, StringComparison.OrdinalIgnoreCase))
                                    {
                                        return Actions.PDFPackage;
                                    }
                                    return Actions.PJLPDF;
                                }
                                return Actions.PCL3GuiBertDune;
                            }
                            else if (platform.Equals(SiriusPlatform, StringComparison.OrdinalIgnoreCase))
                            {
                                return Actions.PCL3GuiBertSirius;
                            }
                            else if (platform.Equals(AtlasPlatform, StringComparison.OrdinalIgnoreCase))
                            {
                                                                    if (!isPDFPassThrough) return Actions.PCL3GuiAtlas;

                                return Actions.PDFPackage;
                            }
                        }
                        // Reached when the platform is blank or is none of Dune, Sirius and Atlas.
                        break;
                    }

                case PdlOperation.opPDFPackageLFP:
                    if (isPDFPassThrough)
                        if ((!_string.IsNullOrWhiteSpace(modelInfoModel) && modelInfoModel.Contains(JupiterModel, StringComparison.OrdinalIgnoreCase))
                            || platform.Equals(AtlasPlatform, StringComparison.OrdinalIgnoreCase)) { return Actions.PDFPackage; }
                        else
                            return Actions.PJLPDF;

                    // Reached only without pass-through; the fallback below then picks by
                    // platform, so Sirius, for example, gets PCL3GuiBertSirius.
                    break;

                case PdlOperation.opOnlySaveAsImageLFP:
                    return Actions.OnlySaveAsImage;
            }
            _log.E($"PdlOperation {op} not supported in LFP. Calling default PCL3GuiBertDune");
            // The fallback repeats the platform choice without any pass-through handling; a blank
            // or unknown platform gets PCL3GuiBertDune.
            if (platform.Equals(SiriusPlatform, StringComparison.OrdinalIgnoreCase))
            {
                return Actions.PCL3GuiBertSirius;
            }
            else if (platform.Equals(AtlasPlatform, StringComparison.OrdinalIgnoreCase))
            {
                return Actions.PCL3GuiAtlas;
            }
            return Actions.PCL3GuiBertDune;
        }

        private Dictionary<string, IppAttributeValue> GetJobAttributes(IPdlModificationEventArgsWrapper args, IXmlDevicePropertyBagWrapper propertyBag, int x, int y, int copies, int inputBin)
        {
            // Selected options are read from the job's print ticket through args, and each may
            // come back empty. outputBin must not be null because it is lowercased below and in
            // getOutputBinIppName; a throw there ends in the callback's abort path.
            var mediaType = args.GetFeatureSelectedOptionName(PSNS.Psk.PageMediaType.LocalName, PSNS.Psk.GetXName().Namespace.NamespaceName);
            var printQuality = args.GetFeatureSelectedOptionName(PSNS.Ns0000.JobUserResolution.LocalName, PSNS.Ns0000.GetXName().Namespace.NamespaceName);
            var margin = args.GetFeatureSelectedOptionName(PSNS.Ns0000.JobUserMargin.LocalName, PSNS.Ns0000.GetXName().Namespace.NamespaceName);
            // Substring test against hp:_5mm: that option, or any fragment of it, gives 500, and
            // anything else or blank gives 300. IPP margins are in hundredths of a millimetre, so
            // these mean 5 mm or 3 mm.
            var marginInt = !_string.IsNullOrWhiteSpace(margin) && "hp:_5mm".Contains(margin) ? 500 : 300;
            var outputBin = args.GetFeatureSelectedOptionName(PSNS.Psk.JobOutputBin.LocalName, PSNS.Psk.GetXName().Namespace.NamespaceName);
            var cutter = args.GetFeatureSelectedOptionName(PSNS.Ns0000.JobEnableAutoCutter.LocalName, PSNS.Ns0000.GetXName().Namespace.NamespaceName);
            var jobMarginsLayout = args.GetFeatureSelectedOptionName(PSNS.Ns0000.JobMarginsLayout.LocalName, PSNS.Ns0000.GetXName().Namespace.NamespaceName);

            // orientation-requested and the margins inside media-col both depend on _pdlActions,
            // so ProcessStreamAsync must have set it for this job.
            Dictionary<string, IppAttributeValue> jobAttributes = new Dictionary<string, IppAttributeValue>
            {
                { "media-col", IppAttributeValue.CreateCollection(GetMediaCol(mediaType, x, y, propertyBag, inputBin, marginInt, jobMarginsLayout))},
                { "copies", IppAttributeValue.CreateInteger(copies) },
                { "print-quality", IppAttributeValue.CreateEnum(NameToEnum(printQuality)) },
                { "orientation-requested", IppAttributeValue.CreateEnum(_pdlActions == Actions.PJLPDF ? NoneOrientationRequested : PortraitOrientationRequested) },
                { "print-scaling",  IppAttributeValue.CreateKeyword("auto") }
            };

            // print-color-mode is added only for Monochrome, compared ignoring case; any other or
            // blank choice leaves it out and leaves colour mode to the printer.
            var printColor = args.GetFeatureSelectedOptionName(PSNS.Psk.PageOutputColor.LocalName, PSNS.Psk.GetXName().Namespace.NamespaceName);
            if (!_string.IsNullOrWhiteSpace(printColor))
            if (_string.Compare(printColor, PSNS.Psk.Monochrome.LocalName, StringComparison.OrdinalIgnoreCase) == 0)
            {
                jobAttributes.Add("print-color-mode", IppAttributeValue.CreateKeyword(("bi-level")));
            }

            string printerName = args.GetPrinterName();
            // Supported values come from IPP attributes persisted for this printer name; an output
            // bin or finishing that is not listed there is replaced or dropped rather than sent.
            var readOnlyDictionary = _ippAttributesPersistance.ReadIPPAttributes(printerName);
            var outputBinIppName = getOutputBinIppName(outputBin, printerName, out var defaultOutputBin);
            if (_ippAttributesPersistance.IppAttributeValueExist(readOnlyDictionary, "output-bin-supported", IppAttributeValueKind.Keyword, outputBinIppName))
            {
                jobAttributes.Add("output-bin", IppAttributeValue.CreateKeyword(outputBinIppName));
            }
            else
            {
                _log.I(() => $"Output bin {outputBinIppName} is not supported by the printer, sending default output bin {defaultOutputBin} to avoid job failure");
                jobAttributes.Add("output-bin", IppAttributeValue.CreateKeyword(defaultOutputBin));
            }

            // Folder output requests finishing 10 and an Off auto-cutter requests finishing 3,
            // each only when the printer lists it; folder takes precedence when both apply.
            if (outputBin.ToLowerInvariant() == "folder")
            {
                if (_ippAttributesPersistance.IppAttributeValueExist(readOnlyDictionary, "finishings-supported", IppAttributeValueKind.Enum, 10))
                {
                    jobAttributes.Add("finishings", IppAttributeValue.CreateEnum(10));
                }
                else
                {
                    _log.I(() => $"Finishing 10 (fold) is not supported by the printer, skipping finishings attribute");
                }
            }
            else if (cutter == PSNS.Ns0000.Off.LocalName)
            {
                if (_ippAttributesPersistance.IppAttributeValueExist(readOnlyDictionary, "finishings-supported", IppAttributeValueKind.Enum, 3))
                {
                    jobAttributes.Add("finishings", IppAttributeValue.CreateEnum(3));
                }
                else
                {
                    _log.I(() => $"Finishing 3 (no-cut) is not supported by the printer, skipping finishings attribute");
                }
            }

            return jobAttributes;
        }

        /// <summary>
        /// Operation attributes are attributes that deals with the full workflow (including all jobs sent by intercept in the same workflow).
        /// This workflow can contain more than one job.
        /// </summary>
        /// <param name="jobName">Job name sent be workflow</param>
        /// <returns>dictionary with operation attributes (could be null if there is no Operation Attributes to configure)</returns>
        private Dictionary<string, IppAttributeValue> GetOperationAttributes(string jobName)
        {
            Dictionary<string, IppAttributeValue> operationAttributes = new Dictionary<string, IppAttributeValue>();

            if (!_string.IsNullOrWhiteSpace(jobName))
            {
                operationAttributes.Add("job-name", IppAttributeValue.CreateNameWithoutLanguage(jobName));
            }

            return operationAttributes.Count > 0 ? operationAttributes : null;
        }

        private string getOutputBinIppName(string outputBinSelectedOption, string printerName, out string defaultVal)
        {
            var outputBinIppName = string.Empty;
            // Case-insensitive mapping; any other option, including an empty one, leaves the name
            // empty so that the persisted default is used.
            switch (outputBinSelectedOption.ToLowerInvariant())
            {
                case "stacker":
                    outputBinIppName = "stacker-1";
                    break;
                case "basket":
                    outputBinIppName = "bottom";
                    break;
                case "folder":
                    outputBinIppName = "auto";
                    break;
                default:
                    break;
            }

            // The default is read on every call, even when a mapping was found, because
            // GetJobAttributes needs it as the fallback when the mapped bin is unsupported.
            var node = _persistenceManager.GetFeaturePersistenceNode(printerName, "DefaultOptputBinNode");
            defaultVal = node.InnerText;
            if (_string.IsNullOrWhiteSpace(outputBinIppName))
            {
                outputBinIppName = defaultVal;
            }
            return outputBinIppName;
        }

        private Dictionary<string, IppAttributeValue> GetMediaCol(string mediaTypeSelected, int x, int y, IXmlDevicePropertyBagWrapper propertyBag, int inputBin, int margin, string jobMarginsLayout)
        {
            var mediaCol = new Dictionary<string, IppAttributeValue>();
            string mediatype = string.Empty;
            // Compared exactly here, so a Platform value that differs only in case leaves
            // mediatype unset and sends auto.
            var platform = propertyBag.GetFeatureValue("Platform") ?? string.Empty;
            if (platform.Equals(DunePlatform))
            {
                PelbeVex.FeatureMapper.LFPMediaTypeOptionsDune.TryGetValue(mediaTypeSelected, out mediatype);
            }
            else if (platform.Equals(SiriusPlatform))
            {
                PelbeVex.FeatureMapper.LFPMediaTypeOptionsSirius.TryGetValue(mediaTypeSelected, out mediatype);
            }
            else if (platform.Equals(AtlasPlatform))
            {
                PelbeVex.FeatureMapper.LFPMediaTypeOptionsAtlas.TryGetValue(mediaTypeSelected, out mediatype);
            }
            // A failed TryGetValue leaves null, so unmapped media types, unknown platforms and
            // empty selections all become auto.
            mediatype = _string.IsNullOrEmpty(mediatype) ? "auto" : mediatype;

            // This code is used to find the IPP string associated with the DDI input-bin enum. Capabilities when default(auto)
            EInputBin inputBinAsEnum = (EInputBin)inputBin;
            // Example: eInputBinRoll2 becomes roll-2, and an enum value that is not in the
            // dictionary becomes auto.
            var ippInputBin = _inputBinDictionary.GetValueOrDefault(inputBinAsEnum, "auto");

            mediaCol.Add("media-source", IppAttributeValue.CreateKeyword(ippInputBin));
            mediaCol.Add("media-type", IppAttributeValue.CreateKeyword(mediatype));
            // x and y come straight from the component's callback and are sent without conversion.
            mediaCol.Add("media-size", IppAttributeValue.CreateCollection(new Dictionary<string, IppAttributeValue> { { "x-dimension", IppAttributeValue.CreateInteger(x) }, { "y-dimension", IppAttributeValue.CreateInteger(y) } }));

            //According to CR 010884137 no margins are sent when Oversize is selected in Atlas MFP
            if (!(platform.Equals(AtlasPlatform) && jobMarginsLayout.Equals(PSNS.Ns0000.Oversize.LocalName)))
            {
                //For LFP with PDF job passthrough, no margins are sent when Oversize or ClipContentsByMargins is selected
                if (!(_pdlActions == Actions.PJLPDF
                      && (jobMarginsLayout.Equals(PSNS.Ns0000.Oversize.LocalName) || jobMarginsLayout.Equals(PSNS.Ns0000.ClipContentsByMargins.LocalName))))
                {
                    // Reached unless Atlas is used with Oversize, or PJLPDF with Oversize or
                    // ClipContentsByMargins, both of which send no margin members at all. Example:
                    // margin 500 with a layout that is not borderless gives all four margins 500;
                    // a borderless layout gives 0.
                    int marginSize = GetMargin(margin, jobMarginsLayout);
                    mediaCol.Add("media-left-margin", IppAttributeValue.CreateInteger(marginSize));
                    mediaCol.Add("media-right-margin", IppAttributeValue.CreateInteger(marginSize));
                    mediaCol.Add("media-top-margin", IppAttributeValue.CreateInteger(marginSize));
                    mediaCol.Add("media-bottom-margin", IppAttributeValue.CreateInteger(marginSize));
                }
            }
                     

            return mediaCol;
        }

        private int NameToEnum(string name)
        {
            // Lower-cases the option name, so matching ignores case; null or unknown names give 4.
            // The values follow the IPP print-quality enum: 3 draft, 4 normal, 5 high.
            switch (name?.ToLower())
            {
                case "economode": return 3;
                case "linesfast": return 3;
                case "draft": return 3;
                case "normal": return 4;
                case "uniformareas": return 4;
                case "max": return 5;
                case "high": return 5;
                case "highdetail": return 5;
                default:
                    return 4;
            }
        }

        private int GetMargin(int margin, string jobMarginsLayout)
        {
            // Borderless layouts force 0 whatever the margin option; jobMarginsLayout must not be
            // null here or in GetMediaCol's Equals calls.
            if (jobMarginsLayout.Equals(PSNS.Ns0000.BorderlessAutomatic.LocalName) ||
                jobMarginsLayout.Equals(PSNS.Ns0000.BorderlessManual.LocalName))
            {
                return 0;
            }

            return margin;
        }
    }
}
