/*
 * Creates hidden service windows and routes text messages to the matching action.
 * CreateAndShowServiceWindow builds a ServiceWindow that receives the foreground bus, the Click
 * service and this object, registers it with the shared window manager, and shows it at 1 by 1
 * pixels. ShowWindow splits a message into a command and an optional payload at "||||". Without a
 * correlation id it calls PSAInterface or starts a Click install and returns. With one, it runs
 * the window request asynchronously and then replies on the foreground bus.
 */
using IXVEVO.PSA.PELMELIAPrintLib.View;
using IXVEVO.PSA.PSALib.Models;
using IXVEVO.PSA.PSALib.Utilities;
using RalbeTia;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;

namespace IXVEVO.PSA.PELMELIAPrintLib
{
    public sealed class ServiceWindowPrinterLib : IServiceWindowPrinterLib
    {
        private readonly IPSALogger _log;
        private readonly IStringWrapper _string;
        private readonly IFgProcessMessageBus _fgProcessMessageBus;
        private readonly IClickNetComService _clickNetComService;
        private readonly IWrapperFactory _wrapperFactory;
        private readonly IPrintJobWindowManager _printJobWindowManager;
        private readonly IPSAInterface _psaIntf;

        public ServiceWindowPrinterLib(IPSALogger logger, IStringWrapper s, IFgProcessMessageBus fgProcessMessageBus, IClickNetComService clickNetComService, IWrapperFactory wrapperFactory, IPrintJobWindowManager printJobWindowManager, IPSAInterface psaInterface)
        {
            _log = logger;
            _string = s;
            _fgProcessMessageBus = fgProcessMessageBus;
            _clickNetComService = clickNetComService;
            _wrapperFactory = wrapperFactory;
            _printJobWindowManager = printJobWindowManager;
            _psaIntf = psaInterface;
        }

        public void CreateAndShowServiceWindow(IDispatcherQueueWrapper dispatcherQueue, IJobActivatedArgsWrapper jobArgs)
        {
            // The wrapper is created with no window and then given the ServiceWindow. The
            // ServiceWindow also receives this wrapper and this library instance.
            var currentWindow = _wrapperFactory.CreateCurrentWindow(null);
            currentWindow.CurrentWindow = new ServiceWindow(_fgProcessMessageBus, _clickNetComService, _string, _log, this, dispatcherQueue, currentWindow, jobArgs);

            // Registered before activation, so the manager already tracks the window when it first
            // appears.
            _printJobWindowManager.AddWindow(currentWindow);

            // Resize window to a minimal size
            currentWindow.Resize(new Windows.Graphics.SizeInt32(1, 1));

            // Show the window
            currentWindow.Activate();
        }

        /// <summary>
        /// Shows window based on the provided message and dispatcher queue.
        /// 
        /// This method handles two different message types:
        /// 1. ShowPSAInterfaceUI: Delegates to PSAInterface.OnActivated.
        /// 2. Default messages: Processes install commands based on message content.
        ///
        /// Error handling: Returns early for null/empty messages or dispatcher.
        /// </summary>
        public void ShowWindow(IDispatcherQueueWrapper? dispatcherQueue, string message, string? correlationId = null)
        {
            // Without a dispatcher or a non-blank message nothing happens, and on the blocking
            // path no response is sent either.
            if (dispatcherQueue is null || _string.IsNullOrWhiteSpace(message))
            {
                return;
            }

            // Example: "ShowPSAInterfaceUI||||abc" gives index 18, and the substring from 22 is
            // "abc". A message with no delimiter yields an empty payload, which skips both
            // interface calls below.
            var delimiterIndex = _string.IndexOf(message, "||||", StringComparison.OrdinalIgnoreCase);
            var extractedText = delimiterIndex >= 0 ? _string.Substring(message, delimiterIndex + "||||".Length) : string.Empty;

            // Fire-and-forget path: no correlationId means PSAInterface drives its own lifecycle.
            if (_string.IsNullOrWhiteSpace(correlationId))
            {
                // There is no return after this call, so a matching message is still tested
                // against the install commands below.
                if (_string.Contains(message, "ShowPSAInterfaceUI||||", StringComparison.OrdinalIgnoreCase) && !_string.IsNullOrWhiteSpace(extractedText))
                {
                    _psaIntf.OnActivated(extractedText, dispatcherQueue);
                }

                // InstallClickMandatory is tested first because any message containing it also
                // contains InstallClick; the return keeps the second install from running too.
                // These checks compare by current culture, unlike the ordinal case-insensitive
                // checks for the interface commands.
                if (_string.Contains(message, "InstallClickMandatory", StringComparison.CurrentCulture))
                {
                    _clickNetComService.InstallLatestClick(false, true, _printJobWindowManager, dispatcherQueue);
                    return;
                }

                if (_string.Contains(message, "InstallClick", StringComparison.CurrentCulture))
                {
                    _clickNetComService.InstallLatestClick(true, false, _printJobWindowManager, dispatcherQueue);
                }
                return;
            }

            // Blocking path: correlationId present — main process is awaiting a response.
            if (_string.Contains(message, "ShowPSAInterfaceUIAndWait||||", StringComparison.OrdinalIgnoreCase) && !_string.IsNullOrWhiteSpace(extractedText))
            {
                _log.I($"ShowWindow: handling blocking window request, correlationId={correlationId}");
                // The task is discarded, so ShowWindow returns at once. The continuation runs on
                // the default scheduler, not on the dispatcher, once the request completes, faults
                // or is cancelled.
                _ = _psaIntf.HandleWindowRequest(extractedText, dispatcherQueue).ContinueWith(t =>
                {
                    if (t.IsFaulted)
                    {
                        _log.E($"ShowWindow: HandleWindowRequest faulted: {t.Exception?.GetBaseException().Message}");
                    }
                    // Always send response so the waiting thread is unblocked even on error.
                    _fgProcessMessageBus.SendResponse(correlationId, "true");
                }, System.Threading.Tasks.TaskScheduler.Default);
            }
        }
    }
}
