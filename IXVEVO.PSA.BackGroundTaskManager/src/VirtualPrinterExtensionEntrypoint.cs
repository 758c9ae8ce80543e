/*
 * Runs the print support extension flow for a virtual printer, holding the task open with a
 * deferral. Run creates the workflow handler, takes the deferral, hooks cancellation, and, for an
 * extension trigger, subscribes to the session events before starting it. Capability changes set
 * every MXDC image quality level to PNG where supported, then go to the handler's virtual-printer
 * capability method. On cancellation, a flag is set and the cancel is forwarded. The deferral is
 * completed only if the active handler count reads zero.
 */
using System.Threading;
using Windows.ApplicationModel.Background;
using Windows.Foundation;
using Windows.Foundation.Metadata;
using Windows.Graphics.Printing.PrintSupport;
using PelbeVex.Wrappers;
using WorkflowManager.Interfaces;

namespace IXVEVO.PSA.BackGroundTaskManager
{
#pragma warning disable CA1418
    public sealed class VirtualPrinterExtensionEntrypoint : IBackgroundTask
    {
        private IExtensionBackgroundTask _extensionBackgroundTask;
        private BackgroundTaskDeferral _taskInstanceDeferral;
        /// <summary>
        /// Read atomically when the task is cancelled, and the deferral is completed only while
        /// this is zero.
        /// </summary>
        private int _activeHandlerCount;
        /// <summary>
        /// Volatile, so a write from the cancellation callback is visible to other threads without
        /// locking.
        /// </summary>
        private volatile bool _isCancelled;
        public void Run(IBackgroundTaskInstance taskInstance)
        {
            _extensionBackgroundTask = new WorkflowManager.ExtensionBackgroundTask();
            // Without the deferral the task could end when Run returns. It is held until the
            // cancellation handler completes it.
            _taskInstanceDeferral = taskInstance.GetDeferral();
            taskInstance.Canceled += OnTaskInstanceCanceled;
            if (taskInstance.TriggerDetails is PrintSupportExtensionTriggerDetails printSupportExtensionTriggerDetails)
            {
                var extensionSession = printSupportExtensionTriggerDetails.Session;
                extensionSession.PrintTicketValidationRequested += OnSessionPrintTicketValidationRequested;
                extensionSession.PrintDeviceCapabilitiesChanged += OnSessionPrintDeviceCapabilitiesChanged;
                _extensionBackgroundTask.OnRun(taskInstance);
                extensionSession.Start();
            }
        }


        private void OnTaskInstanceCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            _isCancelled = true;
            _extensionBackgroundTask.OnTaskInstanceCanceled(sender, reason);

            // CompareExchange with 0 and 0 swaps 0 for 0, so the field never changes, and it
            // returns the current value as an atomic read. For example, with a count of 2 it
            // returns 2 and the deferral stays open; with 0 it completes.
            if (Interlocked.CompareExchange(ref _activeHandlerCount, 0, 0) == 0)
            {
                _taskInstanceDeferral?.Complete();
            }
        }

        private void OnSessionPrintTicketValidationRequested(
                    PrintSupportExtensionSession sender,
                    PrintSupportPrintTicketValidationRequestedEventArgs args)
        {
            var session = new PrintSupportExtensionSessionWrapper(sender);
            var arguments = new TicketValidationArgsWrapper(args);
            _extensionBackgroundTask.OnSessionPrintTicketValidationRequested(session, arguments);
        }

        private void OnSessionPrintDeviceCapabilitiesChanged(
                    PrintSupportExtensionSession sender,
                    PrintSupportPrintDeviceCapabilitiesChangedEventArgs args)
        {
#pragma warning disable CA1416
            // The property is checked at run time because older Windows builds lack it, and the
            // forwarding below runs either way.
            if (ApiInformation.IsPropertyPresent("Windows.Graphics.Printing.PrintSupport.PrintSupportPrintDeviceCapabilitiesChangedEventArgs", nameof(PrintSupportPrintDeviceCapabilitiesChangedEventArgs.MxdcImageQualityConfiguration)))
            {
                SetImageQualityForPrinter(args.MxdcImageQualityConfiguration);
            }
#pragma warning restore CA1416
            var session = new PrintSupportExtensionSessionWrapper(sender);
            var arguments = new CapabilitiesChangedArgsWrapper(args);
            // The virtual-printer variant of the capability callback is used here rather than the
            // general one.
            _extensionBackgroundTask.OnSessionVirtualPrinterPrintDeviceCapabilitiesChanged(session, arguments);
        }

#pragma warning disable CA1416
        /// <summary>
        /// All six levels are set alike, so image output is PNG whatever quality a job selects.
        /// </summary>
        private void SetImageQualityForPrinter(PrintSupportMxdcImageQualityConfiguration mxdcImageQualityConfiguration)
        {
            mxdcImageQualityConfiguration.DraftOutputQuality = XpsImageQuality.Png;
            mxdcImageQualityConfiguration.NormalOutputQuality = XpsImageQuality.Png;
            mxdcImageQualityConfiguration.HighOutputQuality = XpsImageQuality.Png;
            mxdcImageQualityConfiguration.PhotographicOutputQuality = XpsImageQuality.Png;
            mxdcImageQualityConfiguration.AutomaticOutputQuality = XpsImageQuality.Png;
            mxdcImageQualityConfiguration.FaxOutputQuality = XpsImageQuality.Png;
        }
#pragma warning restore CA1416
    }
}
