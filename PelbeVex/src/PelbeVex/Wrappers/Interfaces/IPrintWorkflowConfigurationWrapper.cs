/*
 * Carries a workflow job's title, session id and source app name, and aborts the flow with a given
 * reason.
 */
using Windows.Graphics.Printing.Workflow;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintWorkflowConfigurationWrapper
    {
        string JobTitle { get; }
        string SessionId { get; }
        string SourceAppDisplayName { get; }

        void AbortPrintFlow(PrintWorkflowJobAbortReason reason);
    }
}
