/*
 * Wraps a print workflow job UI session; handlers for job notifications, PDL data availability and
 * virtual printer UI data attach to its three events, and Start begins the session.
 */
using Windows.Foundation;
using Windows.Graphics.Printing.Workflow;

namespace PelbeVex.Wrappers.Interfaces;

public interface IJobUISessionWrapper
{
    event TypedEventHandler<PrintWorkflowJobUISession, PrintWorkflowJobNotificationEventArgs> JobNotification;
    event TypedEventHandler<PrintWorkflowJobUISession, PrintWorkflowPdlDataAvailableEventArgs> PdlDataAvailable;
    event TypedEventHandler<PrintWorkflowJobUISession, PrintWorkflowVirtualPrinterUIEventArgs> VirtualPrinterUIDataAvailable;

    void Start();
}
