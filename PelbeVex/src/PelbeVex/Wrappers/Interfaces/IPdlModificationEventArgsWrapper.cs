/*
 * Describes what one PDL-modification event offers the rest of the program. Job facts are
 * read-only properties (title, copies, media width and height, job id, host, source app and
 * content type), and the printer job and UI launcher come back as further wrapper interfaces. The
 * source content is read through GetSourceContentInputStream or GetContentFileAsync. Output goes
 * either to GetOutputContentOutputStream or to a target stream that one of the CreateJobOnPrinter
 * methods returns. The flow can also be aborted with a reason.
 */
using Windows.Devices.Printers;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage.Streams;
using RalbeTia;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPdlModificationEventArgsWrapper
    {
        IPrintWorkflowPrinterJobWrapper PrinterJob { get; }
        string ConfigurationJobTitle { get; }
        int Copies { get; }
        int MediaSizeWidth { get; }
        int MediaSizeHeight { get; }
        string DnsSafeHost { get; }
        string SourceAppDisplayName { get; }
        string CollateName { get; }
        int JobId { get; }
        IPrintWorkflowUILauncherWrapper UILauncher { get; }
        string SourceContentType { get; }

        void AbortPrintFlow(PrintWorkflowJobAbortReason reason);
        void ConvertPdl(PrintWorkflowPdlConversionType xpsToPdf, IInputStream xpsContent, IOutputStream outputStream);
        IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinter(string documentFormat);

        /// <summary>
        /// This overload takes job attributes and operation attributes, each with its own merge
        /// policy; the shorter overload below takes only job attributes and a target content type.
        /// </summary>
        IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributes(
            IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes,
            string targetContentType,
            IEnumerable<KeyValuePair<string, IppAttributeValue>> operationAttributes,
            PrintWorkflowAttributesMergePolicy jobAttributesMergePolicy,
            PrintWorkflowAttributesMergePolicy operationAttributesMergePolicy);

        IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributes(
            IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes,
            string targetContentType);

        Windows.Data.Xml.Dom.XmlDocument GetCapabilitiesXml();
        string GetFeatureSelectedOptionName(string localName, string namespaceName);
        string GetPDLType(IPSALogger log);
        string GetPrinterName();
        Windows.Data.Xml.Dom.XmlDocument GetPrintTicketXml();
        IInputStream GetSourceContentInputStream();
        IOutputStream GetOutputContentOutputStream();
        void WriteIppMessage(IPSALogger _log);
        Windows.Foundation.IAsyncOperation<Windows.Storage.IStorageFile> GetContentFileAsync();
    }
}
