/*
 * Checks whether UI launch is enabled and launches UI to completion, returning the status as a
 * WinRT IAsyncOperation or as an ITaskObjectWrapper.
 */
using Windows.Foundation;
using Windows.Graphics.Printing.Workflow;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintWorkflowUILauncherWrapper
    {
        bool IsUILaunchEnabled();
        IAsyncOperation<PrintWorkflowUICompletionStatus> LaunchAndCompleteUIAsync();
        ITaskObjectWrapper<PrintWorkflowUICompletionStatus> LaunchAndCompleteUIAsyncTask();
    }
}
