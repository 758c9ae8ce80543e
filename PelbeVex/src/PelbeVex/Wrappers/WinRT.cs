/*
 * Wraps the WinRT print workflow types: printer capabilities, the workflow configuration, PDL
 * conversion, source content and target stream, the printer job, the UI launcher and the virtual
 * printer session. Most members forward directly to the wrapped object, and print ticket objects
 * are returned wrapped in the print ticket wrapper classes. The printer job and virtual printer
 * session wrappers each build an IppPrintDeviceWrapper in their constructors. The target stream
 * wrapper can hand out an OutputDumperStream in place of the real output stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Windows.ApplicationModel.Core;
using Windows.ApplicationModel.Resources.Core;
using Windows.Data.Xml.Dom;
using Windows.Devices.Printers;
using Windows.Foundation;
using Windows.Globalization;
using Windows.Graphics.Printing;
using Windows.Graphics.Printing.PrintTicket;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.System;
using PelbeVex.Wrappers.Interfaces;
using static System.Net.Mime.MediaTypeNames;

namespace PelbeVex.Wrappers
{
    public class PrintTicketCapabilitiesWrapper : IPrintTicketCapabilitiesWrapper
    {
        /// <summary>
        /// Each feature property builds a new PTFeatureWrapper on every read, so nothing is cached
        /// and two reads return different wrapper objects over the same feature.
        /// </summary>
        private readonly PrintTicketCapabilities _capabilities;

        public PrintTicketCapabilitiesWrapper(PrintTicketCapabilities capabilities)
        {
            _capabilities = capabilities;
        }

        public IPTFeatureWrapper DocumentBindingFeature => new PTFeatureWrapper(_capabilities.DocumentBindingFeature);

        public IPTFeatureWrapper DocumentCollateFeature => new PTFeatureWrapper(_capabilities.DocumentCollateFeature);

        public IPTFeatureWrapper DocumentDuplexFeature => new PTFeatureWrapper(_capabilities.DocumentDuplexFeature);

        public IPTFeatureWrapper DocumentHolePunchFeature => new PTFeatureWrapper(_capabilities.DocumentHolePunchFeature);

        public IPTFeatureWrapper DocumentInputBinFeature => new PTFeatureWrapper(_capabilities.DocumentInputBinFeature);

        public IPTFeatureWrapper DocumentNUpFeature => new PTFeatureWrapper(_capabilities.DocumentNUpFeature);

        public IPTFeatureWrapper DocumentStapleFeature => new PTFeatureWrapper(_capabilities.DocumentStapleFeature);

        public IPTFeatureWrapper JobPasscodeFeature => new PTFeatureWrapper(_capabilities.JobPasscodeFeature);

        public string Name => _capabilities.Name;

        public IPTFeatureWrapper PageBorderlessFeature => new PTFeatureWrapper(_capabilities.PageBorderlessFeature);

        public IPTFeatureWrapper PageMediaSizeFeature => new PTFeatureWrapper(_capabilities.PageMediaSizeFeature);

        public IPTFeatureWrapper PageMediaTypeFeature => new PTFeatureWrapper(_capabilities.PageMediaTypeFeature);

        public IPTFeatureWrapper PageOrientationFeature => new PTFeatureWrapper(_capabilities.PageOrientationFeature);

        public IPTFeatureWrapper PageOutputColorFeature => new PTFeatureWrapper(_capabilities.PageOutputColorFeature);

        public IPTFeatureWrapper PageOutputQualityFeature => new PTFeatureWrapper(_capabilities.PageOutputQualityFeature);

        public IPTFeatureWrapper PageResolutionFeature => new PTFeatureWrapper(_capabilities.PageResolutionFeature);

        public string XmlNamespace => _capabilities.XmlNamespace;

        public IXmlNode XmlNode => _capabilities.XmlNode;

        /// <summary>
        /// Looks up any feature by name and XML namespace and wraps it the same way as the named
        /// properties.
        /// </summary>
        public IPTFeatureWrapper GetFeature(string name, string xmlNamespace)
        {
            return new PTFeatureWrapper(_capabilities.GetFeature(name, xmlNamespace));
        }

        /// <summary>
        /// A parameter definition carries the data type, range bounds and unit of one ticket
        /// parameter, wrapped here in PTParameterDefinitionWrapper.
        /// </summary>
        public IPTParameterDefinitionWrapper GetParameterDefinition(string name, string xmlNamespace)
        {
            return new PTParameterDefinitionWrapper(_capabilities.GetParameterDefinition(name, xmlNamespace));
        }
    }

    public class PrintWorkflowConfigurationWrapper : IPrintWorkflowConfigurationWrapper
    {
        private readonly PrintWorkflowConfiguration _configuration;

        public PrintWorkflowConfigurationWrapper(PrintWorkflowConfiguration configuration)
        {
            _configuration = configuration;
        }

        public string JobTitle => _configuration.JobTitle;

        public string SessionId => _configuration.SessionId;

        public string SourceAppDisplayName => _configuration.SourceAppDisplayName;

        /// <summary>
        /// Passes the reason straight to the workflow configuration, which stops the print flow.
        /// </summary>
        public void AbortPrintFlow(PrintWorkflowJobAbortReason reason)
        {
            _configuration.AbortPrintFlow(reason);
        }
    }

    public class PrintWorkflowPdlConverterWrapper : IPrintWorkflowPdlConverterWrapper
    {
        private readonly PrintWorkflowPdlConverter _converter;

        public PrintWorkflowPdlConverterWrapper(PrintWorkflowPdlConverter converter)
        {
            _converter = converter;
        }

        public IAsyncAction ConvertPdlAsync(IWorkflowPTWrapper printTicket, IInputStream inputStream, IOutputStream outputStream)
        {
            // Both overloads unwrap the ticket through IWorkflowPTWrapper.PrintTicket and return
            // the WinRT action without awaiting it, so the conversion is finished only once the
            // caller's await of that action completes.
            return _converter.ConvertPdlAsync(printTicket.PrintTicket, inputStream, outputStream);
        }

        public IAsyncAction ConvertPdlAsync(IWorkflowPTWrapper printTicket, IInputStream inputStream, IOutputStream outputStream, PdlConversionHostBasedProcessingOperations hostBasedProcessingOperations)
        {
            // The extra argument chooses which host-based processing steps the conversion applies.
            return _converter.ConvertPdlAsync(printTicket.PrintTicket, inputStream, outputStream, hostBasedProcessingOperations);
        }
    }

    public class PrintWorkflowPdlSourceContentWrapper : IPrintWorkflowPdlSourceContentWrapper
    {
        private readonly PrintWorkflowPdlSourceContent _sourceContent;

        public PrintWorkflowPdlSourceContentWrapper(PrintWorkflowPdlSourceContent sourceContent)
        {
            _sourceContent = sourceContent;
        }

        public string ContentType => _sourceContent.ContentType;

        public IInputStream GetInputStream()
        {
            return _sourceContent.GetInputStream();
        }

        public IAsyncOperation<StorageFile> GetContentFileAsync()
        {
            return _sourceContent.GetContentFileAsync();
        }
    }

    public class PrintWorkflowPdlTargetStreamWrapper : IPrintWorkflowPdlTargetStreamWrapper
    {
        private PrintWorkflowPdlTargetStream _printWorkflowPdlTargetStream;
        /// <summary>
        /// An optional stream, set at construction or later, that GetOutputStream uses only when it
        /// is an OutputDumperStream.
        /// </summary>
        private IOutputStream? _outputStreamOverride;

        public PrintWorkflowPdlTargetStreamWrapper(PrintWorkflowPdlTargetStream printWorkflowPdlTargetStream, IOutputStream? outputOverride = null)
        {
            _printWorkflowPdlTargetStream = printWorkflowPdlTargetStream;
            _outputStreamOverride = outputOverride;
        }

        public void CompleteStreamSubmission(PrintWorkflowSubmittedStatus status)
        {
            _printWorkflowPdlTargetStream.CompleteStreamSubmission(status);
        }

        public IOutputStream GetOutputStream()
        {
            // The real target stream is fetched on every call, even when the override is returned,
            // because the dumper has to be given it before anything is written. For an
            // OutputDumperStream override, the real stream goes in through SetTargetStream and the
            // dumper is returned in its place. Any other override type is ignored and the real
            // stream comes back.
            var originalStream = _printWorkflowPdlTargetStream.GetOutputStream();
            if (_outputStreamOverride is OutputDumperStream dumperStream)
            {
                dumperStream.SetTargetStream(originalStream);
                return _outputStreamOverride;
            }
            return originalStream;
        }

        public void SetOutputStreamOverride(IOutputStream? outputStreamOverride)
        {
            // Takes effect on the next GetOutputStream call, and passing null goes back to
            // returning the real stream.
            _outputStreamOverride = outputStreamOverride;
        }
    }

    public class PrintWorkflowPrinterJobWrapper : IPrintWorkflowPrinterJobWrapper
    {
        private readonly PrintWorkflowPrinterJob _printerJob;
        /// <summary>
        /// Built and initialized from the job's printer in the constructor, so Printer is ready as
        /// soon as the wrapper exists and stays the same object for the wrapper's lifetime.
        /// </summary>
        private readonly IIppPrintDeviceWrapper _printer;

        public PrintWorkflowPrinterJobWrapper(PrintWorkflowPrinterJob printerJob)
        {
            _printerJob = printerJob;
            _printer = new IppPrintDeviceWrapper();
            _printer.Initialize(printerJob.Printer);
        }

        public int JobId => _printerJob.JobId;

        public IIppPrintDeviceWrapper Printer => _printer;

        public PrintWorkflowPrinterJobStatus GetJobStatus()
        {
            return _printerJob.GetJobStatus();
        }

        public WorkflowPrintTicket GetJobPrintTicket()
        {
            return _printerJob.GetJobPrintTicket();
        }

        public IBuffer GetJobAttributesAsBuffer(IEnumerable<string> attributeNames)
        {
            return _printerJob.GetJobAttributesAsBuffer(attributeNames);
        }

        public IDictionary<string, IppAttributeValue> GetJobAttributes(IEnumerable<string> attributeNames)
        {
            return _printerJob.GetJobAttributes(attributeNames);
        }

        public IppSetAttributesResult SetJobAttributesFromBuffer(IBuffer jobAttributesBuffer)
        {
            return _printerJob.SetJobAttributesFromBuffer(jobAttributesBuffer);
        }

        public IppSetAttributesResult SetJobAttributes(IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes)
        {
            return _printerJob.SetJobAttributes(jobAttributes);
        }

        public IDictionary<string, IppAttributeValue> ConvertPrintTicketToJobAttributes(WorkflowPrintTicket printTicket, string targetPdlFormat)
        {
            // Converts a workflow print ticket into IPP job attributes for the given target PDL
            // format, in the same shape that SetJobAttributes accepts.
            return _printerJob.ConvertPrintTicketToJobAttributes(printTicket, targetPdlFormat);
        }
    }

    public class PrintWorkflowUILauncherWrapper : IPrintWorkflowUILauncherWrapper
    {
        private readonly PrintWorkflowUILauncher _printWorkflowUILauncher;

        public PrintWorkflowUILauncherWrapper(PrintWorkflowUILauncher printWorkflowUILauncher)
        {
            _printWorkflowUILauncher = printWorkflowUILauncher;
        }

        public bool IsUILaunchEnabled()
        {
            return _printWorkflowUILauncher.IsUILaunchEnabled();
        }

        public IAsyncOperation<PrintWorkflowUICompletionStatus> LaunchAndCompleteUIAsync()
        {
            return _printWorkflowUILauncher.LaunchAndCompleteUIAsync();
        }

        public ITaskObjectWrapper<PrintWorkflowUICompletionStatus> LaunchAndCompleteUIAsyncTask()
        {
            // Starts the same UI launch as LaunchAndCompleteUIAsync, turns the WinRT operation
            // into a Task through AsTask, and wraps that Task. Each call starts a new launch
            // rather than reusing an earlier one.
            return new TaskObjectWrapper<PrintWorkflowUICompletionStatus>(_printWorkflowUILauncher.LaunchAndCompleteUIAsync().AsTask());
        }
    }

    public class PrintWorkflowVirtualPrinterSessionWrapper : IPrintWorkflowVirtualPrinterSessionWrapper
    {
        /// <summary>
        /// Only the printer is kept. The session object itself is not stored, so nothing else from
        /// it can be reached through this wrapper.
        /// </summary>
        private readonly IIppPrintDeviceWrapper _printer;

        public PrintWorkflowVirtualPrinterSessionWrapper(PrintWorkflowVirtualPrinterSession session)
        {
            _printer = new IppPrintDeviceWrapper();
            // Initialize runs here, before Printer can be read, so callers always receive a device
            // wrapper that is already initialized.
            _printer.Initialize(session.Printer);
        }

        public IIppPrintDeviceWrapper Printer => _printer;
    }
}
