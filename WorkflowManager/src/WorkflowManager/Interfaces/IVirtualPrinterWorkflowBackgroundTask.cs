/*
 * Contract for a virtual printer workflow background task, with OnRun as the entry point and a
 * handler that receives the session wrapper and its data-available arguments.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.ApplicationModel.Background;

namespace WorkflowManager.Interfaces
{
    public interface IVirtualPrinterWorkflowBackgroundTask
    {
        void OnRun(IBackgroundTaskInstance taskInstance);
        void OnVirtualPrinterDataAvailable(IVirtualPrinterDataAvailableArgsWrapper argsWrapper, IPrintWorkflowVirtualPrinterSessionWrapper senderWrapper);
    }
}
