/*
 * Adapts the platform's print-ticket validation event arguments so a handler can read the ticket
 * through IWorkflowPTWrapper, take a deferral and report a validation status.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.Foundation;
using Windows.Graphics.Printing.PrintSupport;

namespace PelbeVex.Wrappers
{
    public class TicketValidationArgsWrapper : ITicketValidationArgsWrapper
    {
        private readonly PrintSupportPrintTicketValidationRequestedEventArgs _args;
        private IWorkflowPTWrapper? _printTicketWrapper;

        public TicketValidationArgsWrapper(PrintSupportPrintTicketValidationRequestedEventArgs args)
        {
            _args = args;
        }

        /// <summary>
        /// The ticket wrapper is created on first access and reused, so every caller gets the same
        /// wrapper object.
        /// </summary>
        public IWorkflowPTWrapper PrintTicket => _printTicketWrapper ?? (_printTicketWrapper = new WorkflowPTWrapper(_args.PrintTicket));

        /// <summary>
        /// The deferral keeps the event open while the handler works asynchronously; the handler
        /// completes it once it has set the status.
        /// </summary>
        public Deferral GetDeferral()
        {
            return _args.GetDeferral();
        }

        public void SetPrintTicketValidationStatus(WorkflowPrintTicketValidationStatus status)
        {
            _args.SetPrintTicketValidationStatus(status);
        }
    }
}
