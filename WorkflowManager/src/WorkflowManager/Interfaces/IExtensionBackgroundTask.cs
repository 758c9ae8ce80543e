/*
 * Declares the contract for a background task that serves a print support extension: a run entry
 * point, a cancellation handler, and three handlers for events raised through the extension
 * session wrapper.
 */
using Windows.ApplicationModel.Background;
using PelbeVex.Wrappers.Interfaces;

namespace WorkflowManager.Interfaces
{
    public interface IExtensionBackgroundTask
    {
        void OnRun(IBackgroundTaskInstance taskInstance);
        void OnTaskInstanceCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason);
        void OnSessionPrintTicketValidationRequested(IPrintSupportExtensionSessionWrapper sender, ITicketValidationArgsWrapper args);
        void OnSessionPrintDeviceCapabilitiesChanged(IPrintSupportExtensionSessionWrapper sender, ICapabilitiesChangedArgsWrapper args);
        /// <summary>
        /// Takes the same argument types as the capabilities-changed handler above, and only the
        /// name marks the virtual printer case.
        /// </summary>
        void OnSessionVirtualPrinterPrintDeviceCapabilitiesChanged(IPrintSupportExtensionSessionWrapper sender, ICapabilitiesChangedArgsWrapper args);
    }
}
