/*
 * Contract for a printer library that reports a process id, initializes configuration files,
 * handles app activation and shows a message window on a dispatcher queue, optionally tied to a
 * correlation id.
 */
using Microsoft.UI.Xaml;
using PelbeVex.Wrappers.Interfaces;
using Windows.ApplicationModel.Activation;

namespace IXVEVO.PSA.PELMELIAPrintLib
{
    public interface IHPPSAPrinterLib
    {
        int ApiProcessID();
        void InitializeConfigFiles();
        int OnActivatedLibCall(IActivatedEventArgs args);

        void ShowWindow(IDispatcherQueueWrapper dispatcherQueue, string message, string? correlationId = null);
    }

}
