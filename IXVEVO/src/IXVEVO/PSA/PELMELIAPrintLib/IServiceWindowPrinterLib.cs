using Microsoft.UI.Xaml;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.PELMELIAPrintLib
{
    /// <summary>
    /// Defines the contract for printer libraries used in print support applications.
    /// </summary>
    public interface IServiceWindowPrinterLib
    {
        /// <summary>
        /// Builds the hidden service window for one print job on the given dispatcher queue.
        /// </summary>
        void CreateAndShowServiceWindow(IDispatcherQueueWrapper dispatcherQueue, IJobActivatedArgsWrapper jobArgs);
        /// <summary>
        /// Pass a correlation id when a reply is expected; leave it null for a notification.
        /// </summary>
        void ShowWindow(IDispatcherQueueWrapper dispatcherQueue, string message, string? correlationId = null);
    }
}
