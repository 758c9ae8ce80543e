/*
 * Bundles what a virtual-printer data event offers: the configuration, source content and UI
 * launcher, the job ticket, a PDL converter for a chosen conversion type, the target StorageFile,
 * and CompleteJob to report the submitted status.
 */
using Windows.Foundation;
using Windows.Graphics.Printing.PrintTicket;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IVirtualPrinterDataAvailableArgsWrapper
    {
        IPrintWorkflowConfigurationWrapper Configuration { get; }
        IPrintWorkflowPdlSourceContentWrapper SourceContent { get; }
        IPrintWorkflowUILauncherWrapper UILauncher { get; }

        IWorkflowPTWrapper GetJobPrintTicket();
        IPrintWorkflowPdlConverterWrapper GetPdlConverter(PrintWorkflowPdlConversionType conversionType);
        IAsyncOperation<StorageFile> GetTargetFileAsync();
        void CompleteJob(PrintWorkflowSubmittedStatus status);
    }
}
