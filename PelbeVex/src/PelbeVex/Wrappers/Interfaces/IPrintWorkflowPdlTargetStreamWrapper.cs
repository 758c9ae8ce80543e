/*
 * Provides the output stream for printer-bound content, a way to set an override stream, and
 * CompleteStreamSubmission to report a submitted status.
 */
using Windows.Graphics.Printing.Workflow;
using Windows.Storage.Streams;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintWorkflowPdlTargetStreamWrapper
    {
        void CompleteStreamSubmission(PrintWorkflowSubmittedStatus status);
        IOutputStream GetOutputStream();
        void SetOutputStreamOverride(IOutputStream outputStreamOverride);
    }
}
