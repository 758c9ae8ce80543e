/*
 * Handles virtual printer workflow triggers. Run takes a deferral to keep the task alive. It
 * completes the deferral at once if the trigger is not a virtual printer trigger; otherwise it
 * subscribes to data-available and starts the session. Each data-available event is forwarded
 * through wrappers, the job is marked succeeded, and the deferral is completed. The deferral is
 * also completed on cancellation.
 */
using IXVEVO.PSA.BackGroundTaskManager;
using PelbeVex.Wrappers;
using Windows.ApplicationModel.Background;
using Windows.Graphics.Printing.PrintSupport;
using Windows.Graphics.Printing.Workflow;
using WorkflowManager.Interfaces;

namespace IXVEVO.PSA.BackGroundTaskManager
{
#pragma warning disable CA1418
    public sealed class VirtualPrinterEntrypoint : IBackgroundTask
    {
        private BackgroundTaskDeferral _taskDeferral;
        private IVirtualPrinterWorkflowBackgroundTask _workflowBackgroundTask;
        public void Run(IBackgroundTaskInstance taskInstance)
        {
            // The deferral is taken first, so each path below, including the early return, has one
            // to complete.
            _taskDeferral = taskInstance.GetDeferral();
            taskInstance.Canceled += OnTaskInstanceCanceled;
            if (!(taskInstance.TriggerDetails is PrintWorkflowVirtualPrinterTriggerDetails printWorkflowVirtualPrinterTriggerDetails))
            {
                _taskDeferral.Complete();
                return;
            }

            _workflowBackgroundTask = new WorkflowManager.VirtualPrinterWorkflowBackgroundTask();
            var virtualPrinterSession = printWorkflowVirtualPrinterTriggerDetails.VirtualPrinterSession;
            virtualPrinterSession.VirtualPrinterDataAvailable += OnVirtualPrinterDataAvailable;
            _workflowBackgroundTask.OnRun(taskInstance);
            virtualPrinterSession.Start();
        }



        private void OnVirtualPrinterDataAvailable(
                PrintWorkflowVirtualPrinterSession sender,
                PrintWorkflowVirtualPrinterDataAvailableEventArgs args)
        {
            try
            {
                var dataAvailableArgs = new VirtualPrinterDataAvailableArgsWrapper(args);
                var workflowSession = new PrintWorkflowVirtualPrinterSessionWrapper(sender);
                _workflowBackgroundTask.OnVirtualPrinterDataAvailable(dataAvailableArgs, workflowSession);
                // The job is marked succeeded only if the handler returns without throwing. If it
                // throws, the finally block still completes the deferral and the exception
                // propagates.
                dataAvailableArgs.CompleteJob(PrintWorkflowSubmittedStatus.Succeeded);
            }
            finally
            {
                // Completing the deferral here ends the task after the first data-available event
                // has been handled.
                _taskDeferral?.Complete();
            }
        }

        private void OnTaskInstanceCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            _taskDeferral?.Complete();
        }
    }
}
