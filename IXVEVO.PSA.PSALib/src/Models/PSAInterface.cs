/*
 * Decides on and shows the prompts around a print job: a firmware update warning, an NPS survey,
 * and an elevation advertising window that switches rendering to the CPU engine. On the PDL
 * modification path, InitForPdlModification stores the queue name and ShowUIBeforeRendering then
 * uses it to ask a background message bus for UI. That call sends a request when elevation is
 * needed and a notification when a survey or firmware warning is due. OnActivated(string, …) and
 * HandleWindowRequest run the prompts on a dispatcher queue, while job UI session activations
 * subscribe to session events instead. Most methods log exceptions rather than throwing them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Windows.Storage;
using Windows.System.UserProfile;
using Windows.Foundation;
using Microsoft.UI.Xaml;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage.Streams;
using IXVEVO.PSA.PSALib.Interfaces;
using RalbeTia;
using System.Threading.Tasks;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Devices.Input;
using System.Threading;
using Microsoft.UI.Dispatching;

#pragma warning disable IDE0044, IDE1006, CA1822, IDE0048

namespace IXVEVO.PSA.PSALib.Models
{
    public sealed class PSAInterface : IPSAInterface
    {
        /// <summary>
        /// Only InitForPdlModification sets this field, and only ShowUIBeforeRendering reads it. It
        /// stays empty if the first call never happens or if GetPrinterName throws.
        /// </summary>
        private string _queueName = string.Empty;
        private readonly IPSALogger _log;
#pragma warning restore IDE0044, IDE1006, CA1822, IDE0048
        /// <summary>
        /// This field and both launchers stay null when the six-argument constructor is used; only
        /// the nine-argument constructor sets them.
        /// </summary>
        private readonly IPSAHostAppConnector? _psaHostAppConnector = null!;
        private readonly ISurveyUtilities _surveyUtilities;
        private readonly PelbeVex.Interfaces.IFWUpdateWarningLauncher? _fwUpdateWarningLauncher = null!;
        private readonly PelbeVex.Interfaces.IElevationAdvertisingLauncher? _elevationAdvertisingLauncher = null!;
        private readonly IFWVersionChecker _fwVersionChecker;
        private readonly IDontShowAgain _dontShowAgain;
        private readonly IBgProcessMessageBus _bgProcessMessageBus;
        private readonly PelbeVex.Interfaces.IRenderingEngineHelper _renderingEngineHelper;

        /// <summary>
        /// Sets the dependencies that ShowUIBeforeRendering needs.
        /// </summary>
        public PSAInterface(IPSALogger log, ISurveyUtilities surveyUtilities, IFWVersionChecker fwVersionChecker, IDontShowAgain dontShowAgain, IBgProcessMessageBus processMessageBus, IRenderingEngineHelper renderingEngineHelper)
        {
            _log = log;
            _surveyUtilities = surveyUtilities;
            _fwVersionChecker = fwVersionChecker;
            _dontShowAgain = dontShowAgain;
            _bgProcessMessageBus = processMessageBus;
            _renderingEngineHelper = renderingEngineHelper;
        }

#pragma warning disable IDE0060, RCS1163
        /// <summary>
        /// This function is used to launch the NPS Survey and FW update warning
        /// </summary>
        /// <param name="psaHostAppConnector"></param>
        /// <param name="log"></param>
        /// <param name="surveyUtilities"></param>
        /// <param name="fwUpdateWarningLauncher"></param>
        public PSAInterface(IPSAHostAppConnector psaHostAppConnector, IPSALogger log, ISurveyUtilities surveyUtilities, PelbeVex.Interfaces.IFWUpdateWarningLauncher fwUpdateWarningLauncher, PelbeVex.Interfaces.IElevationAdvertisingLauncher elevationAdvertisingLauncher, IFWVersionChecker fwVersionChecker, IDontShowAgain dontShowAgain, IBgProcessMessageBus processMessageBus, IRenderingEngineHelper renderingEngineHelper) : this(log, surveyUtilities, fwVersionChecker, dontShowAgain, processMessageBus, renderingEngineHelper)
#pragma warning restore IDE0060, RCS1163
        {
            // The chained constructor runs first. The three UI dependencies used by the survey,
            // firmware and elevation paths are added afterwards.
            _psaHostAppConnector = psaHostAppConnector;
            _fwUpdateWarningLauncher = fwUpdateWarningLauncher;
            _elevationAdvertisingLauncher = elevationAdvertisingLauncher;
        }

        /// <summary>
        /// This function is called from the handler of pdl modification
        /// </summary>
        /// <param name="args"></param>
        public void InitForPdlModification(IPdlModificationEventArgsWrapper args)
        {
            _log.I(() => "Enter PSAInterface::InitForPdlModification");

            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            try
            {
                // If this throws, _queueName keeps its previous value and the failure is only
                // logged.
                _queueName = args.GetPrinterName();
            }
            catch (Exception ex)
            {
                _log.E(() => "Exception in PSAInterface::InitForPdlModification: " + ex.Message, () => ex);
            }

            stopwatch.Stop();
            _log.I(() => $"Exit PSAInterface::InitForPdlModification time taken = {stopwatch.ElapsedMilliseconds} ms");
        }

        /// <summary>
        /// This function is called from the handler of pdl modification
        /// </summary>
        /// <param name="cancellationToken"></param>
        public void ShowUIBeforeRendering(CancellationToken cancellationToken)
        {
            _log.I(() => "Enter PSAInterface::ShowUIBeforeRendering");

            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            try
            {
                // Init scopes the don't-show-again flag that is read below to this queue.
                _dontShowAgain.Init(_queueName);

                if (_renderingEngineHelper.IsNeededToCallElevation())
                {
                    _log.I(() => "ShowUIBeforeRendering: blocking render thread for elevation advertising.");
                    // The message joins a command name and the queue name with "||||". It is sent
                    // before the survey check, so when elevation is needed this request goes out
                    // first.
                    _bgProcessMessageBus.SendWindowRequest("ShowPSAInterfaceUIAndWait||||" + _queueName, cancellationToken);
                }

                // .Result blocks this thread on the async check. Passing false stops that check
                // from rewriting the survey date. Example: with no survey due, the firmware out of
                // date and don't-show-again false, the notification is still sent.
                if (_surveyUtilities.checkNPSSurveyAsync(false).Result
                    || (_fwVersionChecker.NeedsFWUpdate(_queueName) && !_dontShowAgain.GetDontShowAgain()))
                {
                    _bgProcessMessageBus.SendWindowNotification("ShowPSAInterfaceUI||||" + _queueName, cancellationToken);
                }
            }
            catch (Exception ex)
            {
                _log.E(() => "Exception in PSAInterface::ShowUIBeforeRendering: " + ex.Message, () => ex);
            }

            stopwatch.Stop();
            _log.I(() => $"Exit PSAInterface::ShowUIBeforeRendering time taken = {stopwatch.ElapsedMilliseconds} ms");
        }

        /// <summary>
        /// OnActivated event
        /// </summary>
        /// <param name="args"></param>
        public void OnActivated(IJobActivatedArgsWrapper args, IDispatcherQueueWrapper dispatcherQueue)
        {
            // Only print support job UI activations are handled. Any other kind returns without
            // touching the session.
            if (args.Kind != Windows.ApplicationModel.Activation.ActivationKind.PrintSupportJobUI)
            {
                return;
            }

            try
            {
                var session = args.Session;
                if (session == null)
                {
                    return;
                }

                // Both handlers are attached before Start, so events raised once the session
                // starts reach them.
                session.PdlDataAvailable += new TypedEventHandler<PrintWorkflowJobUISession, PrintWorkflowPdlDataAvailableEventArgs>(this.OnSessionPdlDataAvailable);
                session.JobNotification += new TypedEventHandler<PrintWorkflowJobUISession, PrintWorkflowJobNotificationEventArgs>(this.OnSessionJobNotification);
                session.Start();
            }
            catch (Exception ex)
            {
                _log.E(() => "Exception in PSAInterface::OnActivated: " + ex.Message, () => ex);
            }
        }

        public Task HandleWindowRequest(string queueName, IDispatcherQueueWrapper dispatcherQueue)
        {
            // The returned task completes once the elevation flow ends, whether it succeeded or
            // logged an error, because the continuation runs on any outcome.
            var tcs = new TaskCompletionSource();

            dispatcherQueue.TryEnqueue(Microsoft.UI.Dispatching.DispatcherQueuePriority.Normal, () =>
            {
                // ExecuteSynchronously completes tcs on the thread that finished the flow. The
                // continuation task itself is discarded because tcs carries the completion.
                _ = ShowElevationAdvertisingAndSetCpuEngine(queueName)
                   .ContinueWith(_ => tcs.TrySetResult(), TaskContinuationOptions.ExecuteSynchronously);
            });

            return tcs.Task;
        }

        /// <summary>
        /// OnActivated event
        /// </summary>
        /// <param name="queueName"></param>
        /// <param name="dispatcherQueue"></param>
        public void OnActivated(string queueName, IDispatcherQueueWrapper dispatcherQueue)
        {
            try
            {
                dispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () =>
                {
                    // The firmware warning runs first, and its result sets the survey's priority.
                    // After a shown warning the survey is queued at Low, so pending Normal work
                    // runs before it.
                    bool shouldDelayNpsSurvey = ShowFWUpdateWarning(queueName);

                    dispatcherQueue.TryEnqueue(shouldDelayNpsSurvey ? DispatcherQueuePriority.Low : DispatcherQueuePriority.Normal, () =>
                    {
                        //if fw update was shown then survey is delayed, otherwise immediate
                        ShowNPSSurvey(null, queueName);
                    });
                });

            }
            catch (Exception ex)
            {
                _log.E(() => "Exception in PSAInterface::OnActivated: " + ex.Message, () => ex);
            }
        }

        private void OnSessionJobNotification(PrintWorkflowJobUISession sender, PrintWorkflowJobNotificationEventArgs args)
        {
            PrintWorkflowJobNotificationEventArgs jobNotification = args;
            // The deferral is taken and completed at once, so job notifications are acknowledged
            // without any other handling.
            Deferral deferral = jobNotification.GetDeferral();
            deferral.Complete();
        }

        private void OnSessionPdlDataAvailable(PrintWorkflowJobUISession sender, PrintWorkflowPdlDataAvailableEventArgs args)
        {
            // The deferral is declared outside the try so the catch can still complete one
            // obtained before a failure. If GetDeferral itself throws, it stays null.
            Deferral? deferral = null;
            try
            {
                // The deferral is handed to the survey flow to complete; if no survey opens it is
                // completed here.
                deferral = args.GetDeferral();
                // The warning's result is ignored here, and the survey is attempted either way.
                ShowFWUpdateWarning(args.PrinterJob.Printer.PrinterName);
                if (!ShowNPSSurvey(deferral, args.PrinterJob.Printer.PrinterName))
                {
                    deferral.Complete();
                }
            }
            catch (Exception ex)
            {
                _log.E(() => "Exception in PSAInterface::OnSessionPdlDataAvailable: " + ex.Message, () => ex);
                deferral?.Complete();
            }
        }

        /// <summary>
        /// Returns true only when a survey was due and OpenSurveyFlow returned without throwing;
        /// the caller then leaves the deferral to the survey flow. On the dispatcher path the
        /// deferral is null.
        /// </summary>
        private bool ShowNPSSurvey(Deferral? deferral, string queueName)
        {
            try
            {
                if (_surveyUtilities.checkNPSSurvey(false))
                {
                    // Through the interface, WriteDate uses its default of true. The date is
                    // therefore recorded before the survey opens, which restarts the waiting
                    // period.
                    _surveyUtilities.WriteDate();
                    // GetURI appends the printer name to the address as it is, so spaces are
                    // encoded here. Example: "Office Printer 1" becomes "Office%20Printer%201".
                    _surveyUtilities.PrinterName = queueName.Replace(" ", "%20");
                    _psaHostAppConnector.OpenSurveyFlow(deferral, _surveyUtilities);
                    return true;
                }
            }
            catch (Exception ex)
            {
                _log.E(() => "Exception in PSAInterface::ShowNPSSurvey: " + ex.Message, () => ex);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when an update is needed, the user has not suppressed the warning and
        /// the launcher reports that it showed one. A null launcher gives false.
        /// </summary>
        private bool ShowFWUpdateWarning(string queueName)
        {
            try
            {
                // Init must come before GetDontShowAgain so that the flag is read for this queue.
                _dontShowAgain.Init(queueName);

                if (!_fwVersionChecker.NeedsFWUpdate(queueName) || _dontShowAgain.GetDontShowAgain())
                {
                    return false; // No FW warning
                }

                return _fwUpdateWarningLauncher?.LaunchFWUpdateWarningLauncher(queueName) ?? false;
            }
            catch (Exception ex)
            {
                _log.E(() => "Exception in PSAInterface::ShowFWUpdateWarning: " + ex.Message, () => ex);
            }
            return false;
        }

        /// <summary>
        /// The CPU engine is set only after the advertising window's task completes. Nothing
        /// changes when no elevation is needed or the launcher is null. An exception from the
        /// launcher skips SetCpuRenderingEngine.
        /// </summary>
        private async Task ShowElevationAdvertisingAndSetCpuEngine(string queueName)
        {
            try
            {
                if (!_renderingEngineHelper.IsNeededToCallElevation())
                {
                    _log.I(() => "RenderingEngine already configured, skipping elevation advertising.");
                    return;
                }

                if (_elevationAdvertisingLauncher != null)
                {
                    await _elevationAdvertisingLauncher.LaunchElevationAdvertisingLauncher(queueName);
                    _log.I(() => "Elevation advertising window closed, setting CPU rendering engine.");
                    _renderingEngineHelper.SetCpuRenderingEngine();
                }
            }
            catch (Exception ex)
            {
                _log.E(() => "Exception in PSAInterface::ShowElevationAdvertisingAndSetCpuEngine: " + ex.Message, () => ex);
            }
        }
    }
}
