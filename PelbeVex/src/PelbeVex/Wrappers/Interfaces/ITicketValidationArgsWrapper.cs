/*
 * Lets a ticket-validation handler take a Deferral, read the print ticket, and set a validation
 * status.
 */
using Windows.Foundation;
using Windows.Graphics.Printing.PrintSupport;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface ITicketValidationArgsWrapper
    {
        Deferral GetDeferral();
        IWorkflowPTWrapper PrintTicket { get; }

        void SetPrintTicketValidationStatus(WorkflowPrintTicketValidationStatus status);
    }
}
