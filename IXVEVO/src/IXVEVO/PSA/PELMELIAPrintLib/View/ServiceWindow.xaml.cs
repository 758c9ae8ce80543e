/*
 * Hidden service window that starts the print workflow job UI session the first time it is
 * activated. On the first virtual-printer or PDL data event, it joins a foreground message bus
 * keyed by printer name and session. Messages from the background are filtered by payload and
 * type. Window messages are then routed to the printer library to be shown, and requests go to
 * handlers that call the click service and reply under the same correlation id. A
 * StopFgProcessMessageBus request detaches the handler, replies, cleans up the bus and closes the
 * wrapped window.
 */
using System;
using System.Linq;
using Microsoft.UI.Xaml;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Graphics.Printing.Workflow;

namespace IXVEVO.PSA.PELMELIAPrintLib.View
{
    public sealed partial class ServiceWindow : Window
    {
        private readonly IFgProcessMessageBus _fgProcessMessageBus;
        private readonly IStringWrapper _string;
        private readonly IClickNetComService _clickNetComService;
        private readonly IPSALogger _log;
        private readonly IServiceWindowPrinterLib _serviceWindowPrinterLib;
        private readonly IDispatcherQueueWrapper _dispatcherQueue;
        private readonly ICurrentWindowWrapper _window;
        private readonly IJobActivatedArgsWrapper _jobArgs;
        /// <summary>
        /// Set by whichever data-available event fires first. Later events of either kind return
        /// early, so the bus handler is attached and Init is called only once per window.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Guards OnActivated so the session events are subscribed and Start is called once, even
        /// though the window can be activated many times.
        /// </summary>
        private bool _sessionStarted;

        public ServiceWindow(IFgProcessMessageBus fgProcessMessageBus, IClickNetComService clickNetComService, IStringWrapper s, IPSALogger log, IServiceWindowPrinterLib serviceWindowPrinterLib, IDispatcherQueueWrapper dispatcherQueue, ICurrentWindowWrapper window, IJobActivatedArgsWrapper jobArgs)
        {
            _fgProcessMessageBus = fgProcessMessageBus;
            _clickNetComService = clickNetComService;
            _string = s;
            _log = log;
            _window = window;
            _serviceWindowPrinterLib = serviceWindowPrinterLib;
            _dispatcherQueue = dispatcherQueue;
            _jobArgs = jobArgs;
            InitializeComponent();
            Activated += OnActivated;
            ExtendsContentIntoTitleBar = true; // enable custom title bar
        }
        private void OnVirtualPrinterUIDataAvailable(PrintWorkflowJobUISession sender, PrintWorkflowVirtualPrinterUIEventArgs args)
        {
            if (_isInitialized)
                return;
            _isInitialized = true;
            _fgProcessMessageBus.MessageReceived += HandleMessageFromBg;
            // On this path the bus is keyed by the printer name and the plain session id.
            _fgProcessMessageBus.Init(args.Printer.PrinterName, args.Configuration.SessionId);
            _log.I("ServiceWindow initialized and message bus handler registered from VirtualPrinterUIDataAvailable");
        }

        private void OnPdlDataAvailable(PrintWorkflowJobUISession sender, PrintWorkflowPdlDataAvailableEventArgs args)
        {
            if (_isInitialized)
                return;
            _isInitialized = true;
            _fgProcessMessageBus.MessageReceived += HandleMessageFromBg;
            // Here the key appends the job id after an underscore, e.g. session id "abc" and job
            // id 7 give "abc_7", so each PDL job gets a distinct key, unlike the virtual printer
            // path.
            _fgProcessMessageBus.Init(args.PrinterJob.Printer.PrinterName, $"{args.Configuration.SessionId}_{args.PrinterJob.JobId}");
            _log.I("ServiceWindow initialized and message bus handler registered from PdlDataAvailable");
        }
        //sets the window always hidden
        private void OnActivated(object sender, WindowActivatedEventArgs args)
        {
            _log.I("ServiceWindow activated");
            // Hide runs on every activation, before the guard, so the window is hidden again
            // whenever it is reactivated.
            this.AppWindow.Hide();
            if (_sessionStarted)
                return;
            _sessionStarted = true;
            var session = _jobArgs.Session;
            // Both handlers are attached before Start, so events raised once the session starts
            // have a subscriber.
            session.VirtualPrinterUIDataAvailable += OnVirtualPrinterUIDataAvailable;
            session.PdlDataAvailable += OnPdlDataAvailable;
            session.Start();
        }

        private void HandleMessageFromBg(object sender, MessageReceivedEventArgs e)
        {
            _log.I("ServiceWindow received message from background");
            // Empty or whitespace payloads are dropped before type dispatch, so no handler and no
            // reply runs for them.
            if (_string.IsNullOrWhiteSpace(e.Message.Payload))
            {
                _log.I("Received message with empty payload, ignoring.");
                return;
            }

            if (e.Message.Type == MessageType.Response)
            {
                _log.I("Received response message, ignoring as ServiceWindow only handles requests and notifications.");
                return; // Ignore response messages as they are not meant to be handled here
            }

            // Message types not listed here fall through without action, and only the final log
            // line runs.
            switch (e.Message.Type)
            {
                case MessageType.WindowRequest:
                    HandleWindowRequest(e.Message.Payload, e.Message.Id);
                    break;
                case MessageType.WindowNotification:
                    HandleWindowNotification(e.Message.Payload);
                    break;
                case MessageType.Request:
                    HandleRequest(e.Message.Payload, e.Message.Id);
                    break;
                case MessageType.Notification:
                    HandleNotification(e.Message.Payload);
                    break;
            }
            _log.I("ServiceWindow finished handling message from background");
        }

        private void HandleRequest(string payload, string correlationId)
        {

            _log.I("HandleRequest received with payload: " + payload + " and correlationId: " + correlationId);
            // Every reply below is sent under the correlation id, so without one the request is
            // dropped and nothing is sent back.
            if (_string.IsNullOrWhiteSpace(correlationId))
            {

                _log.I("HandleRequest received with empty correlationId, ignoring.");
                return; // Ignore if correlationId is missing
            }

            int protocolIndex = _string.IndexOf(payload, "hppreview://", StringComparison.OrdinalIgnoreCase);
            string response = string.Empty;
            if (protocolIndex != -1)
            {
                string protocolParam = _string.Substring(payload, protocolIndex + "hppreview://".Length);
                _log.I("Calling HooksCustomProtocol with param : " + protocolParam);
                response = _clickNetComService.LaunchClickWithParam(protocolParam) ? "true" : "false";
            }
            else if (_string.Contains(payload, "GetPreviewStatus", StringComparison.OrdinalIgnoreCase))
            {
                _log.I("Calling HooksGetPreviewStatus");
                response = _clickNetComService.GetPreviewStatus() ? "true" : "false";
            }
            else if (_string.Contains(payload, "SetPreviewStatusVirtualPrinter", StringComparison.OrdinalIgnoreCase))
            {
                // This branch must stay ahead of the plain SetPreviewStatus check, because that
                // keyword is contained in this one and would otherwise catch these payloads.
                _log.I("Calling HooksSetPreviewStatus for virtual printer");
                // The parameter is whatever follows the keyword's length counted from the start of
                // the payload. The flag is true only for an exact, case-sensitive "true", as in
                // "SetPreviewStatusVirtualPrintertrue".
                var param = _string.Substring(payload, "SetPreviewStatusVirtualPrinter".Length);
                // The second argument is true for the virtual printer variant and false in the
                // plain branch below.
                response = _clickNetComService.SetPreviewStatus(param == "true", true) ? "true" : "false";
            }
            else if (_string.Contains(payload, "SetPreviewStatus", StringComparison.OrdinalIgnoreCase))
            {
                _log.I("Calling HooksSetPreviewStatus");
                var param = _string.Substring(payload, "SetPreviewStatus".Length);
                response = _clickNetComService.SetPreviewStatus(param == "true", false) ? "true" : "false";
            }
            else if (_string.Contains(payload, "CheckClickVersion", StringComparison.OrdinalIgnoreCase))
            {
                _log.I("Calling HooksCheckClickVersion");
                // The version string becomes the reply as is. If it is empty or whitespace, the
                // check below sends no reply.
                response = _clickNetComService.CheckClickVersion().Version;
            }
            else if (_string.Contains(payload, "StopFgProcessMessageBus", StringComparison.OrdinalIgnoreCase))
            {
                _log.I("Received request to stop foreground process message bus, cleaning up and closing ServiceWindow.");
                // The handler is detached first so no further messages reach this window while it
                // shuts down. The reply goes out before Cleanup, since it is sent through the bus.
                _fgProcessMessageBus.MessageReceived -= HandleMessageFromBg;
                _fgProcessMessageBus.SendResponse(correlationId, "true");
                // Cleanup resources and close the window
                _fgProcessMessageBus.Cleanup();
                _window.Close();
                // Returns early so the shared reply step below does not send a second response.
                return;
            }
            else
            {
                _log.I("HandleMessageFromBg: Unknown message " + payload);
                // Unrecognised requests get no reply at all.
                return;
            }

            // The boolean branches always yield "true" or "false", so only an empty version string
            // skips the reply here.
            if (!_string.IsNullOrWhiteSpace(response))
            {
                _log.I("Sending response: " + response);
                _fgProcessMessageBus.SendResponse(correlationId, response);
            }
        }

        private void HandleWindowNotification(string payload)
        {
            _log.I("Handling window notification with payload: " + payload);
            
            // No correlation id is passed, so ShowWindow receives its null default for
            // notifications.
            _serviceWindowPrinterLib.ShowWindow(_dispatcherQueue, payload);
        }

        private void HandleWindowRequest(string payload, string correlationId)
        {

            _log.I("Handling window request with payload: " + payload + " and correlationId: " + correlationId);
            if (_string.IsNullOrWhiteSpace(correlationId))
            {

                _log.I("HandleWindowRequest received with empty correlationId, ignoring.");
                return; // Ignore if correlationId is missing
            }
            // Unlike the notification path, the correlation id is forwarded to ShowWindow along
            // with the payload.
            _serviceWindowPrinterLib.ShowWindow(_dispatcherQueue, payload, correlationId);
        }

        private void HandleNotification(string payload)
        {
            // Plain notifications are only logged; no action or reply follows.
            _log.I("Handling notification with payload: " + payload);
        }

    }
}
