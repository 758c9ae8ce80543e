/*
 * Forwards job notification, PDL data and virtual printer UI events, and the Start call, to one
 * print workflow job UI session.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.Foundation;
using Windows.Graphics.Printing.Workflow;

namespace PelbeVex.Wrappers
{
    public class JobUISessionWrapper : IJobUISessionWrapper
    {
        private readonly PrintWorkflowJobUISession _session;

        /// <summary>
        /// Handlers are attached directly to the session, so removing one needs the same delegate
        /// instance that was added.
        /// </summary>
        public event TypedEventHandler<PrintWorkflowJobUISession, PrintWorkflowJobNotificationEventArgs> JobNotification
        {
            add { _session.JobNotification += value; }
            remove { _session.JobNotification -= value; }
        }

        public event TypedEventHandler<PrintWorkflowJobUISession, PrintWorkflowPdlDataAvailableEventArgs> PdlDataAvailable
        {
            add { _session.PdlDataAvailable += value; }
            remove { _session.PdlDataAvailable -= value; }
        }

        public event TypedEventHandler<PrintWorkflowJobUISession, PrintWorkflowVirtualPrinterUIEventArgs> VirtualPrinterUIDataAvailable
        {
            add { _session.VirtualPrinterUIDataAvailable += value; }
            remove { _session.VirtualPrinterUIDataAvailable -= value; }
        }

        public JobUISessionWrapper(PrintWorkflowJobUISession session)
        {
            _session = session;
        }

        public void Start()
        {
            // Attach event handlers before this call so that no event raised after the session
            // starts is missed.
            _session.Start();
        }
    }
}
