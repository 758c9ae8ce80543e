/*
 * Presents the data-available event of a virtual printer session through
 * IPdlModificationEventArgsWrapper, so shared processing code can read job settings and content
 * through one interface. Job settings come from the job print ticket, which the PrintTicket
 * property fetches anew from the event arguments on every access. Printer details come from the
 * session. Optional input and output streams given at construction replace the real source stream
 * once and supply the output stream. Members with no virtual-printer equivalent throw
 * NotImplementedException.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using Windows.Devices.Printers;
using Windows.Foundation;
using Windows.Graphics.Printing.PrintTicket;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Wrappers
{
    // LCOV_EXCL_START
    public class VirtualPrinterDataAvailableArgsModificationWrapper : IPdlModificationEventArgsWrapper
    {
        private readonly IVirtualPrinterDataAvailableArgsWrapper _args;
        private readonly IPrintWorkflowVirtualPrinterSessionWrapper _sender;
        /// <summary>
        /// When set, the first GetSourceContentInputStream call returns this stream in place of the
        /// real source stream.
        /// </summary>
        private readonly IInputStream? _inputStreamOverride;
        /// <summary>
        /// The only output stream this wrapper offers; GetOutputContentOutputStream returns null
        /// when none was given.
        /// </summary>
        private readonly IOutputStream? _outputStreamOverride;
        private readonly IStringWrapper? _string;
        private readonly IIppAttributeValueDumper? _attributeDumper;
        /// <summary>
        /// When null, ticket and capabilities XML are loaded directly into the XmlDocument.
        /// </summary>
        private readonly IXmlManager? _xmlManager;

        /// <summary>
        /// Set once the override stream has been handed out, so it is returned only once.
        /// </summary>
        private bool _inputStreamOverrideReturned = false;

        /// <summary>
        /// Not cached: each access asks the arguments for the job ticket, and the arguments wrapper
        /// builds a new ticket wrapper on each call.
        /// </summary>
        private WorkflowPrintTicket PrintTicket => _args.GetJobPrintTicket().PrintTicket;

        public VirtualPrinterDataAvailableArgsModificationWrapper(IStringWrapper stringw, IVirtualPrinterDataAvailableArgsWrapper args, IPrintWorkflowVirtualPrinterSessionWrapper sender, IIppAttributeValueDumper attributeDumper, IInputStream? inputOverride = null, IOutputStream? outputOverride = null, IXmlManager? xmlManager = null)
        {
            _string = stringw;
            _args = args;
            _sender = sender;
            _attributeDumper = attributeDumper;
            _inputStreamOverride = inputOverride;
            _outputStreamOverride = outputOverride;
            _xmlManager = xmlManager;
        }

        public string ConfigurationJobTitle => _args.Configuration.JobTitle;

        /// <summary>
        /// Reads the JobCopiesAllDocuments parameter from the print-schema keyword namespace as an
        /// integer.
        /// </summary>
        public int Copies => PrintTicket.GetParameterInitializer(PSNS.Psk.JobCopiesAllDocuments.LocalName, PSNS.Psk.Namespace.NamespaceName).Value.GetValueAsInteger();

        /// <summary>
        /// Reads a scored property of the selected media size option, giving 0 when the option has
        /// no such property.
        /// </summary>
        public int MediaSizeWidth => PrintTicket.PageMediaSizeFeature.GetSelectedOption().GetScoredPropertyValue(PSNS.Psk.MediaSizeWidth.LocalName, PSNS.Psk.Namespace.NamespaceName)?.GetValueAsInteger() ?? 0;

        public int MediaSizeHeight => PrintTicket.PageMediaSizeFeature.GetSelectedOption().GetScoredPropertyValue(PSNS.Psk.MediaSizeHeight.LocalName, PSNS.Psk.Namespace.NamespaceName)?.GetValueAsInteger() ?? 0;
        public string DnsSafeHost => _sender.Printer.DnsSafeHost;
        public string SourceAppDisplayName => _args.Configuration.SourceAppDisplayName;
        /// <summary>
        /// Null when the ticket has no collate feature or no selected option.
        /// </summary>
        public string CollateName => PrintTicket.DocumentCollateFeature?.GetSelectedOption()?.Name;
        public int JobId => throw new NotImplementedException("JobId is not implemented in this wrapper.");
        public IPrintWorkflowUILauncherWrapper UILauncher => _args.UILauncher;
        public string SourceContentType
        {
            get
            {
                // Returns an empty string, not null, when the event carries no source content.
                if (_args.SourceContent != null)
                {
                    return _args.SourceContent?.ContentType;
                }
                return string.Empty;
            }
        }
        public IPrintWorkflowPrinterJobWrapper PrinterJob => throw new NotImplementedException();

        public void AbortPrintFlow(PrintWorkflowJobAbortReason reason)
        {
            _args.Configuration.AbortPrintFlow(reason);
        }

        public void ConvertPdl(PrintWorkflowPdlConversionType xpsToPdf, IInputStream xpsContent, IOutputStream outputStream)
        {
            // Requests the XPS-to-PDF converter from the event arguments.
            var converter = _args.GetPdlConverter(PrintWorkflowPdlConversionType.XpsToPdf);
            var ticket = _args.GetJobPrintTicket();
            // Sets copies to 1 on the ticket that is passed to the converter.
            ticket.SetParameterInitializerAsInteger(PSNS.Psk.JobCopiesAllDocuments.LocalName, PSNS.Psk.Namespace.NamespaceName, 1);
            // Blocks the calling thread until the conversion ends; a failure surfaces as an
            // AggregateException from Wait.
            converter.ConvertPdlAsync(ticket, xpsContent, outputStream).AsTask().Wait();
        }
        public string GetPrinterName() => _sender.Printer.PrinterName;
        public IInputStream GetSourceContentInputStream()
        {
            // With an override, the first call returns it and each later call opens the real
            // source content stream; without one, every call opens the real stream.
            if ((_inputStreamOverride != null) && !_inputStreamOverrideReturned)
            {
                _inputStreamOverrideReturned = true;
                return _inputStreamOverride;
            }
            return _args.SourceContent.GetInputStream();
        }
        public IOutputStream? GetOutputContentOutputStream() => _outputStreamOverride;
        public string GetPDLType(RalbeTia.IPSALogger log)
        {
            string? pdlType;
            log.I(() => $"GetPDLType Entered ");
            // Reads the selected JobDeviceLanguage option from the print-schema keywords
            // namespace.
            pdlType = PrintTicket.GetFeature("JobDeviceLanguage", "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords")?.GetSelectedOption()?.Name;
            if (_string.IsNullOrWhiteSpace(pdlType))
            {
                // A missing, empty or blank option name falls back to PCL-XL.
                pdlType = "PCL-XL";
            }
            log.I(() => $"Selected PDL Type in PT {pdlType}");
            return pdlType;
        }

        public IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinter(string documentFormat)
        {
            throw new NotImplementedException("CreateJobOnPrinter is not implemented in this wrapper.");
        }

        public XmlDocument GetPrintTicketXml()
        {
            var doc = new XmlDocument();
            var ticketXml = PrintTicket.XmlNode.GetXml();
            // The XML manager does the loading when one is present; otherwise XmlDocument.LoadXml
            // parses the text and throws on malformed XML.
            if (_xmlManager != null) { _xmlManager.LoadXml(doc, ticketXml); } else { doc.LoadXml(ticketXml); }
            return doc;
        }
        public XmlDocument GetCapabilitiesXml()
        {
            var doc = new XmlDocument();
            // The capabilities come from the job ticket fetched for this call.
            var capabilitiesXml = PrintTicket.GetCapabilities().XmlNode.GetXml();
            if (_xmlManager != null) { _xmlManager.LoadXml(doc, capabilitiesXml); } else { doc.LoadXml(capabilitiesXml); }
            return doc;
        }

        public IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributes(IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes, string targetContentType, IEnumerable<KeyValuePair<string, IppAttributeValue>> operationAttributes, PrintWorkflowAttributesMergePolicy jobAttributesMergePolicy, PrintWorkflowAttributesMergePolicy operationAttributesMergePolicy)
        {
            throw new NotImplementedException("CreateJobOnPrinterWithAttributes is not implemented in this wrapper.");
        }
        public IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributes(IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes, string targetContentType)
        {
            throw new NotImplementedException("CreateJobOnPrinterWithAttributes is not implemented in this wrapper.");
        }

        public string? GetFeatureSelectedOptionName(string localName, string namespaceName)
        {
            // Returns null when the feature is absent or has no selected option, instead of
            // throwing.
            return PrintTicket.GetFeature(localName, namespaceName)?.GetSelectedOption()?.Name;
        }

        public void WriteIppMessage(RalbeTia.IPSALogger log)
        {
            throw new NotImplementedException("WriteIppMessage is not implemented in this wrapper.");
        }

        public IAsyncOperation<IStorageFile> GetContentFileAsync()
        {
            // Wraps the source content's asynchronous file request in a Task and converts it to a
            // Windows Runtime IAsyncOperation.
            Func<Task<IStorageFile>> getContentFile = async () => await _args.SourceContent.GetContentFileAsync();
            return getContentFile().AsAsyncOperation();
        }
    }
    // LCOV_EXCL_STOP
}
