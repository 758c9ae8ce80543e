/*
 * Contract for a print workflow background task with a run entry point, a cancellation handler,
 * and handlers for job start and PDL modification requests.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.ApplicationModel.Background;

namespace WorkflowManager.Interfaces
{
    public interface IWorkflowBackgroundTask
    {
        void OnRun(IBackgroundTaskInstance taskInstance);
        void OnJobStarting(IPrintJobStartArgsWrapper args);
        void OnTaskWorkflowInstanceCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason);
        void OnPdlModificationRequested(IPdlModificationArgsWrapper args);
    }
}
