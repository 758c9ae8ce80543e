/*
 * Runs a print support extension as a background task. Run creates the workflow handler, hooks
 * cancellation, and, only for a print support extension trigger, subscribes to ticket validation
 * and device capability events before starting the session. Each event handler wraps the WinRT
 * sender and arguments in wrapper types and passes them to the workflow handler. On a capability
 * change, every MXDC image quality level is first set to PNG when the running OS exposes that
 * property. No deferral is taken here.
 */
using Windows.ApplicationModel.Background;
using Windows.Foundation;
using Windows.Foundation.Metadata;
using Windows.Graphics.Printing.PrintSupport;
using PelbeVex.Wrappers;
using WorkflowManager.Interfaces;

namespace IXVEVO.PSA.BackGroundTaskManager
{
#pragma warning disable CA1418
    public sealed class ExtensionEntrypoint : IBackgroundTask
    {
        private IExtensionBackgroundTask _extensionBackgroundTask;

        public void Run(IBackgroundTaskInstance taskInstance)
        {
            // The handler is created before Canceled is subscribed, so a cancellation always has a
            // handler to forward to, even when the trigger is of another kind.
            _extensionBackgroundTask = new WorkflowManager.ExtensionBackgroundTask();
            taskInstance.Canceled += OnTaskInstanceCanceled;
            if (taskInstance.TriggerDetails is PrintSupportExtensionTriggerDetails printSupportExtensionTriggerDetails)
            {
                var extensionSession = printSupportExtensionTriggerDetails.Session;
                extensionSession.PrintTicketValidationRequested += OnSessionPrintTicketValidationRequested;
                extensionSession.PrintDeviceCapabilitiesChanged += OnSessionPrintDeviceCapabilitiesChanged;
                // The events are attached and OnRun is called before Start, so events the session
                // raises find the workflow handler already initialised.
                _extensionBackgroundTask.OnRun(taskInstance);
                extensionSession.Start();
            }
        }


        private void OnTaskInstanceCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            _extensionBackgroundTask.OnTaskInstanceCanceled(sender, reason);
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
            // The property is looked up at run time because older Windows builds lack it. On those
            // builds the quality step is skipped and the event is still forwarded below.
            if (ApiInformation.IsPropertyPresent("Windows.Graphics.Printing.PrintSupport.PrintSupportPrintDeviceCapabilitiesChangedEventArgs", nameof(PrintSupportPrintDeviceCapabilitiesChangedEventArgs.MxdcImageQualityConfiguration)))
            {
                SetImageQualityForPrinter(args.MxdcImageQualityConfiguration);
            }
#pragma warning restore CA1416
            var session = new PrintSupportExtensionSessionWrapper(sender);
            var arguments = new CapabilitiesChangedArgsWrapper(args);
            _extensionBackgroundTask.OnSessionPrintDeviceCapabilitiesChanged(session, arguments);
        }

#pragma warning disable CA1416
        /// <summary>
        /// Every quality level gets the same value, so MXDC image output is PNG whichever level a
        /// job asks for.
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
