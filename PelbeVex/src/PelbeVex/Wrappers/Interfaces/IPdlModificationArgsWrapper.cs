/*
 * Wraps the arguments of a PDL modification request. It exposes the configuration, printer job,
 * source content and UI launcher, and takes a deferral. It can create the job on the printer,
 * which yields a target stream for the given content type, and it returns a PDL converter for a
 * conversion type.
 */
using System.Collections.Generic;
using Windows.Devices.Printers;
using Windows.Foundation;
using Windows.Graphics.Printing.Workflow;

namespace PelbeVex.Wrappers.Interfaces;

public interface IPdlModificationArgsWrapper
{
    Deferral GetDeferral();

    IPrintWorkflowConfigurationWrapper Configuration { get; }
    IPrintWorkflowPrinterJobWrapper PrinterJob { get; }
    IPrintWorkflowPdlSourceContentWrapper SourceContent { get; }
    IPrintWorkflowUILauncherWrapper UILauncher { get; }

    /// <summary>
    /// Creates the printer job with no added IPP attributes.
    /// </summary>
    IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinter(string targetContentType);
    /// <summary>
    /// Adds IPP job and operation attributes, each merged under its own merge policy; the next
    /// overload takes only job attributes.
    /// </summary>
    IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributes(IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes, string targetContentType, IEnumerable<KeyValuePair<string, IppAttributeValue>> operationAttributes, PrintWorkflowAttributesMergePolicy jobAttributesMergePolicy, PrintWorkflowAttributesMergePolicy operationAttributesMergePolicy);
    IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributes(IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes, string targetContentType);
    IPrintWorkflowPdlConverterWrapper GetPdlConverter(PrintWorkflowPdlConversionType conversionType);
}
