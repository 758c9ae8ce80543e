/*
 * Adapts the print workflow's PDL-modification event data into one object that reads job settings,
 * the print ticket, source content and printer details, and that starts the outgoing printer job.
 * The ticket-based members fetch the job ticket from the printer job again on each read instead of
 * caching it, so each read sees the ticket as it is at that moment. Optional constructor arguments
 * let an input stream, an output stream and an XML loader take the place of what the event
 * supplies. The input override is handed out once, and after that the real source stream is used.
 * WriteIppMessage records selected IPP job attributes to a text file under the app's local Jobs
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using Windows.Data.Xml.Dom;
using Windows.Devices.Printers;
using Windows.Foundation;
using Windows.Graphics.Printing;
using Windows.Graphics.Printing.PrintTicket;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage;
using Windows.Storage.Streams;

using PelbeVex.Wrappers.Interfaces;

using RalbeTia;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Only the string helper, the event args and the attribute dumper are required. The two stream
    /// overrides and the XML manager default to null. A null XML manager makes the XML members fall
    /// back to XmlDocument.LoadXml, and a null input override makes GetSourceContentInputStream use
    /// the event's source content.
    /// </summary>
    public class PdlModificationEventArgsWrapper(   IStringWrapper stringw,
                                                    IPdlModificationArgsWrapper args,
                                                    PelbeVex.Interfaces.IIppAttributeValueDumper attributeDumper,
                                                    IInputStream inputOverride = null,
                                                    IOutputStream outputOverride = null,
                                                    PelbeVex.Interfaces.IXmlManager xmlManager = null) : IPdlModificationEventArgsWrapper
    {
        private readonly Interfaces.IPdlModificationArgsWrapper _args = args;
        private readonly IInputStream _inputStreamOverride = inputOverride;
        private readonly IOutputStream _outputStreamOverride = outputOverride;
        private readonly IStringWrapper _string = stringw;
        private readonly PelbeVex.Interfaces.IIppAttributeValueDumper _attributeDumper = attributeDumper;
        private readonly PelbeVex.Interfaces.IXmlManager _xmlManager = xmlManager;

        /// <summary>
        /// Set on the first GetSourceContentInputStream call that returns the override, so the
        /// override stream is given out at most once per wrapper.
        /// </summary>
        private bool _inputStreamOverrideReturned = false;

        /// <summary>
        /// Each access calls GetJobPrintTicket, so two properties read in a row each trigger their
        /// own ticket fetch.
        /// </summary>
        private WorkflowPrintTicket PrintTicket
        {
            get
            {
                return _args.PrinterJob.GetJobPrintTicket();
            }
        }

        public string ConfigurationJobTitle => _args.Configuration.JobTitle;
        /// <summary>
        /// Reads the job-wide copy count from the JobCopiesAllDocuments parameter initializer in
        /// the Print Schema keywords namespace.
        /// </summary>
        public int Copies => PrintTicket.GetParameterInitializer(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Psk.JobCopiesAllDocuments.LocalName, IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Psk.Namespace.NamespaceName).Value.GetValueAsInteger();
        /// <summary>
        /// Reads the MediaSizeWidth scored property of the selected page media size. Print Schema
        /// sizes are in microns, so A4 gives 210000, and a missing property gives 0 instead of
        /// throwing.
        /// </summary>
        public int MediaSizeWidth => PrintTicket.PageMediaSizeFeature.GetSelectedOption().GetScoredPropertyValue(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Psk.MediaSizeWidth.LocalName, IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Psk.Namespace.NamespaceName)?.GetValueAsInteger()??0;
        /// <summary>
        /// Same lookup for MediaSizeHeight: A4 gives 297000, and a missing property gives 0.
        /// </summary>
        public int MediaSizeHeight => PrintTicket.PageMediaSizeFeature.GetSelectedOption().GetScoredPropertyValue(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Psk.MediaSizeHeight.LocalName, IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Psk.Namespace.NamespaceName)?.GetValueAsInteger()??0;
        public string DnsSafeHost => _args.PrinterJob.Printer.PrinterUri.DnsSafeHost;
        public string SourceAppDisplayName => _args.Configuration.SourceAppDisplayName;
        public string CollateName => PrintTicket.DocumentCollateFeature.GetSelectedOption().Name;
        public int JobId => _args.PrinterJob.JobId;
        public IPrintWorkflowUILauncherWrapper UILauncher => _args.UILauncher;
        /// <summary>
        /// Empty string when the event carries no source content; otherwise the content type as the
        /// source reports it.
        /// </summary>
        public string SourceContentType => (_args.SourceContent!=null)? _args.SourceContent?.ContentType : string.Empty;
        public IPrintWorkflowPrinterJobWrapper PrinterJob => _args.PrinterJob;

        public void AbortPrintFlow(PrintWorkflowJobAbortReason reason)
        {
            _args.Configuration.AbortPrintFlow(reason);
        }

        /// <summary>
        /// Fetches an XPS-to-PDF converter and builds a ticket wrapper from the current job ticket
        /// with JobCopiesAllDocuments set to 1. It then converts the given content into the output
        /// stream. Wait blocks the calling thread until the conversion ends, and a failure surfaces
        /// as an AggregateException.
        /// </summary>
        public void ConvertPdl(PrintWorkflowPdlConversionType xpsToPdf, IInputStream xpsContent, IOutputStream outputStream)
        {
            IPrintWorkflowPdlConverterWrapper pdlconverter = _args.GetPdlConverter(PrintWorkflowPdlConversionType.XpsToPdf);
            WorkflowPTWrapper pttemp = new WorkflowPTWrapper(_args.PrinterJob.GetJobPrintTicket());
            pttemp.SetParameterInitializerAsInteger(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Psk.JobCopiesAllDocuments.LocalName, IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Psk.Namespace.NamespaceName, 1);
            pdlconverter.ConvertPdlAsync(pttemp,xpsContent, outputStream).AsTask().Wait();
        }

        public string GetPrinterName()
        {
            return _args.PrinterJob.Printer.PrinterName;
        }
        /// <summary>
        /// With an override, the first call returns it and every later call returns a fresh stream
        /// from the event's source content. Without one, every call goes to the source content.
        /// </summary>
        public IInputStream GetSourceContentInputStream()
        {
            if(_inputStreamOverride!=null && !_inputStreamOverrideReturned)
            {
                _inputStreamOverrideReturned=true;
                return _inputStreamOverride;
            }

            return _args.SourceContent.GetInputStream();
        }

        /// <summary>
        /// Returns only the injected output stream, so with none given at construction this is
        /// null.
        /// </summary>
        public IOutputStream GetOutputContentOutputStream()
        {
            return _outputStreamOverride;
        }

        /// <summary>
        /// Returns the selected option name of the JobDeviceLanguage feature. It falls back to
        /// "PCL-XL" when the ticket has no such feature, no selected option, or a blank name.
        /// </summary>
        public string GetPDLType(RalbeTia.IPSALogger log)
        {
            log.I(() => $"GetPDLType Entered ");

            string pdlType = PrintTicket.GetFeature("JobDeviceLanguage", "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords")?.GetSelectedOption()?.Name;

            // The blank test goes through the injected string helper, so a null, empty or
            // whitespace-only name all take the "PCL-XL" fallback.
            if (_string.IsNullOrWhiteSpace(pdlType))
                pdlType = "PCL-XL";

            log.I(()=>$"Selected PDL Type in PT {pdlType}");

            return pdlType;

        }

        public IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinter(string documentFormat) 
        => _args.CreateJobOnPrinter(documentFormat);

        public XmlDocument GetPrintTicketXml()
        {
            // A new document is parsed from the ticket's XML text on every call, so edits to the
            // returned document do not alter the job ticket.
            XmlDocument doc = new ();
            // Loading goes through the XML manager when the constructor was given one.
            var ticketXml = PrintTicket.XmlNode.GetXml();
            if (_xmlManager != null) { _xmlManager.LoadXml(doc, ticketXml); } else { doc.LoadXml(ticketXml); }
            return doc;
        }

        /// <summary>
        /// Capabilities are requested from the current job ticket and loaded the same way as the
        /// ticket XML, going through the XML manager when one was given.
        /// </summary>
        public XmlDocument GetCapabilitiesXml()
        {

             XmlDocument doc = new ();
            var capabilitiesXml = PrintTicket.GetCapabilities().XmlNode.GetXml();
            if (_xmlManager != null) { _xmlManager.LoadXml(doc, capabilitiesXml); } else { doc.LoadXml(capabilitiesXml); }
           return doc;
        }

        /// <summary>
        /// Forwards with explicit merge policies, which decide how the given job and operation
        /// attributes combine with the attributes already on the job.
        /// </summary>
        public IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributes( IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes, 
                                                                                        string targetContentType, 
                                                                                        IEnumerable<KeyValuePair<string, IppAttributeValue>> operationAttributes, 
                                                                                        PrintWorkflowAttributesMergePolicy jobAttributesMergePolicy, 
                                                                                        PrintWorkflowAttributesMergePolicy operationAttributesMergePolicy) 
            => _args.CreateJobOnPrinterWithAttributes(      jobAttributes, 
                                                            targetContentType,
                                                            operationAttributes, 
                                                            jobAttributesMergePolicy, 
                                                            operationAttributesMergePolicy);

        /// <summary>
        /// Shorter overload with no operation attributes or merge policies; whatever defaults apply
        /// are left to the wrapped args.
        /// </summary>
        public IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributes(   IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes,
                                                                                       string targetContentType)
            => _args.CreateJobOnPrinterWithAttributes(jobAttributes, targetContentType);

        /// <summary>
        /// Yields null when the feature or its selected option is absent, so callers must handle a
        /// null name.
        /// </summary>
        public string GetFeatureSelectedOptionName(string localName, string namespaceName)
            => PrintTicket.GetFeature(localName, namespaceName)?.GetSelectedOption()?.Name;

        /// <summary>
        /// Asks the printer job for fourteen named IPP attributes and writes them through the
        /// attribute dumper to a per-job text file. It then logs that file's path.
        /// </summary>
        public void WriteIppMessage(RalbeTia.IPSALogger log)
        {
            IDictionary<string,IppAttributeValue> jobAttributes = _args.PrinterJob.GetJobAttributes(["copies",
                                                                                                                "output-bin",
                                                                                                                "print-color-mode",
                                                                                                                "print-quality",
                                                                                                                "multiple-document-handling",
                                                                                                                "sides",
                                                                                                                "printer-resolution",
                                                                                                                "media-col",
                                                                                                                "job-user-resolution",
                                                                                                                "job-name",
                                                                                                                "requesting-user-name",
                                                                                                                "finishings",
                                                                                                                "print-scaling",
                                                                                                                "orientation-requested"
                                                                                                            ]);

            string localPath = Path.Combine(ApplicationData.Current.LocalFolder.Path,"Jobs");
            // Creates the Jobs folder on first use so the dump has somewhere to go.
            if(!Directory.Exists(localPath))
            {
                Directory.CreateDirectory(localPath);
            }

            // GetFileName keeps only the text after the last path separator, and spaces become
            // underscores. For title "C:\Docs\Q1 Report.pdf" and job 42, the name becomes
            // "IPPAttributes.Q1_Report.pdf.42.txt".
            string filename = Path.GetFileName(_args.Configuration.JobTitle).Replace(' ','_');
            string logName = "IPPAttributes." + filename + '.' + _args.PrinterJob.JobId.ToString() + ".txt";
            // Colons are removed because they are not valid in a file name; other invalid
            // characters are replaced with underscores.
            logName = logName.Replace(":", "");
            foreach (char invalidChar in Path.GetInvalidFileNameChars())
            {
                logName = logName.Replace(invalidChar, '_');
            }
            
            string localpath = Path.Combine(localPath,logName);

            _attributeDumper.Dump(jobAttributes, localpath);
            log.I("Ipp Message : " + localpath);
        }

        /// <summary>
        /// The lambda runs at once, so the content-file request starts at this call.
        /// AsAsyncOperation turns the resulting Task back into a WinRT async operation for the
        /// caller.
        /// </summary>
        public IAsyncOperation<IStorageFile> GetContentFileAsync()
        {
            Func<Task<IStorageFile>> getContentFile = async () => await _args.SourceContent.GetContentFileAsync();
            return getContentFile().AsAsyncOperation();
        }
    }
}
