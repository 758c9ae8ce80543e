/*
 * Wraps the platform event raised when data arrives for a virtual printer, exposing its
 * configuration, source content, UI launcher, job ticket, PDL converter, target file and job
 * completion through interfaces. Configuration, source content and UI launcher are each wrapped
 * once on first access and cached. The job ticket and converter are wrapped afresh on each call.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.Foundation;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage;

namespace PelbeVex.Wrappers
{
    public class VirtualPrinterDataAvailableArgsWrapper : IVirtualPrinterDataAvailableArgsWrapper
    {
        private readonly PrintWorkflowVirtualPrinterDataAvailableEventArgs _args;
        private IPrintWorkflowUILauncherWrapper? _uiLauncher;
        private IPrintWorkflowConfigurationWrapper? _configuration;
        private IPrintWorkflowPdlSourceContentWrapper? _sourceContent;

        public VirtualPrinterDataAvailableArgsWrapper(PrintWorkflowVirtualPrinterDataAvailableEventArgs args) 
        {
            _args = args;
        }

        public IPrintWorkflowConfigurationWrapper Configuration => _configuration ?? (_configuration = new PrintWorkflowConfigurationWrapper(_args.Configuration));

        public IPrintWorkflowPdlSourceContentWrapper SourceContent => _sourceContent ?? (_sourceContent = new PrintWorkflowPdlSourceContentWrapper(_args.SourceContent));

        public IPrintWorkflowUILauncherWrapper UILauncher => _uiLauncher ?? (_uiLauncher = new PrintWorkflowUILauncherWrapper(_args.UILauncher));

        public IWorkflowPTWrapper GetJobPrintTicket() 
        {
            // Not cached: each call returns a separate wrapper object around the ticket the event
            // arguments return.
            return new WorkflowPTWrapper(_args.GetJobPrintTicket());
        }

        public IPrintWorkflowPdlConverterWrapper GetPdlConverter(PrintWorkflowPdlConversionType conversionType)
        {
            var converter = _args.GetPdlConverter(conversionType);
            // Returns null instead of a wrapper when the platform supplies no converter for the
            // requested conversion type.
            if (converter != null)
            {
                return new PrintWorkflowPdlConverterWrapper(converter);
            }
            return null;
        }

        public IAsyncOperation<StorageFile> GetTargetFileAsync()
        {
            return _args.GetTargetFileAsync();
        }

        public void CompleteJob(PrintWorkflowSubmittedStatus status)
        {
            // Reports the job's final status to the print workflow.
            _args.CompleteJob(status);
        }
    }
}
