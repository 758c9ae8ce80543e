using Windows.ApplicationModel.Background;
using Windows.Foundation;
using Windows.Graphics.Printing;
using Windows.Graphics.Printing.Workflow;
using WorkflowManager;
using WorkflowManager.Interfaces;

namespace IXVEVO.PSA.BackGroundTaskManager
{
    /// <summary>
    /// The WorkflowEntrypoint class is the entry point for the workflow background task and exposes the Run() method.
    /// The print subsystem will call this method when the task is triggered.
    /// </summary>
    public sealed class WorkflowEntrypoint : IBackgroundTask
    {
        private IWorkflowBackgroundTask _workflowBackgroundTask;

        /// <summary>
        /// This method is called when the background task is triggered by the print-subsystem.
        /// "The BackgroundTask.Run method must return before the deferral completes. The task is complete when all deferrals are completed."
        /// From: https://learn.microsoft.com/en-us/uwp/api/windows.applicationmodel.background.ibackgroundtask.run#remarks
        /// </summary>
        /// <param name="taskInstance">The background task's instance object.</param>
        public void Run(IBackgroundTaskInstance taskInstance)
        {
            // Created before the Canceled subscription, so the forwarding handler never reads a
            // null field.
            _workflowBackgroundTask = new WorkflowBackgroundTask();

            // Attach a cancellation event handler that forwards to the workflow background task.
            taskInstance.Canceled += new BackgroundTaskCanceledEventHandler(OnTaskWorkflowInstanceCanceled);

            // The as cast yields null for a trigger that is not a print workflow job; Run then
            // returns without starting a session, with only the Canceled handler attached.
            var details = taskInstance.TriggerDetails as PrintWorkflowJobTriggerDetails;
            if (details != null)
            {
                // Get a reference to the job session.
                PrintWorkflowJobBackgroundSession session = details.PrintWorkflowJobSession;
                // Wire job starting and PDL modification callbacks.
                session.JobStarting += new TypedEventHandler<PrintWorkflowJobBackgroundSession, PrintWorkflowJobStartingEventArgs>(OnJobStarting);
                // Both handlers are attached before session.Start below, so that no JobStarting or
                // PdlModificationRequested event is raised before a handler exists.
                session.PdlModificationRequested += new TypedEventHandler<PrintWorkflowJobBackgroundSession, PrintWorkflowPdlModificationRequestedEventArgs>(OnPdlModificationRequested);


                // OnRun gets the task instance before Start, so the workflow component is set up
                // before any job event reaches it.
                _workflowBackgroundTask.OnRun(taskInstance);

                // Start processing the job.
                session.Start();
            }
        }

        #region Events handling
        /// <summary>
        /// Called when the background task is cancelled; forwards the cancellation to the workflow background task.
        /// </summary>
        /// <param name="sender">The background task's sender object.</param>
        /// <param name="reason">Cancellation reason</param>
        private void OnTaskWorkflowInstanceCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            _workflowBackgroundTask.OnTaskWorkflowInstanceCanceled(sender, reason);
        }

        private void OnJobStarting(PrintWorkflowJobBackgroundSession sender, PrintWorkflowJobStartingEventArgs args)
        {
            var wrapper = new PelbeVex.Wrappers.PrintJobStartArgsWrapper(args) { };
            _workflowBackgroundTask.OnJobStarting(wrapper);

        }

        private void OnPdlModificationRequested(PrintWorkflowJobBackgroundSession sender, PrintWorkflowPdlModificationRequestedEventArgs args)
        {
            var wrapper = new PelbeVex.Wrappers.PdlModificationArgsWrapper(args) { };
            _workflowBackgroundTask.OnPdlModificationRequested(wrapper);
        }
        #endregion
    }
}
