/*
 * Runs the print-workflow side of a job: a printer-status toast when a job starts, and the
 * conversion of the job's source content into the printer's PDL. XPSToPDLConversion first sorts
 * the add-on workflows into enabled and unavailable lists through the add-on manager and lets the
 * enabled ones run before rendering. It then picks the document format from the printer's PDL type
 * and prepares the device property bag and streams. ProcessXpsData adjusts the print ticket and
 * calls the renderer synchronously, and XPSToPDLConversion reports the outcome on the target
 * stream. Post-render add-on work runs last, unless an early return or an exception ends the
 * method first.
 */
using BIDIManager.Interfaces;
using IXVEVO.PSA.PSALib.Interfaces;
using PelbeVex;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage.Streams;
using RalbeTia;
using WorkflowManager.Interfaces;
using WorkflowManager.Workflows.Interfaces;

namespace WorkflowManager
{
    public class WorkflowHandler : WorkflowManager.Interfaces.IWorkflowHandler
    {
        /// <summary>
        /// Only stores the injected collaborators; no work is done until one of the public methods
        /// is called.
        /// </summary>
        public WorkflowHandler(ICommonUtil commonUtil, IPSALogger log, IPtPersistenceWorkarounds ptPersistenceWorkarounds, IRenderer render, IAddOnManager addOnManager, IPTManipulator pTManipulator, IXmlManager xmlManager, IStringWrapper s)
        {
            _log = log;
            _commonUtil = commonUtil;
            _ptPersistenceWorkarounds = ptPersistenceWorkarounds;
            _render = render;
            _addOnManager = addOnManager;
            _pTManipulator = pTManipulator;
            _xmlManager = xmlManager;
            _string = s;
        }
        /// <summary>
        /// Shows the toast only when the BIDI status check returns false; a true result just logs
        /// entry and exit.
        /// </summary>
        public void OnJobStarting(IBIDIManager bidiManager, ILocalizationService localizationService, IToast toast)
        {
            _log.I(() => { return $"WorkflowHandler OnJobStarting Entered"; });
            if (!bidiManager.CheckPrinterStatus())
            {
                toast.ShowToast(localizationService, _log);
            }
            _log.I(() => { return $"WorkflowHandler OnJobStarting Exit"; });
        }

        /// <summary>
        /// Any exception from the add-on, property-bag, stream or render steps lands in the outer
        /// catch, which aborts the flow as JobFailed and skips DoPostRenderWork. The cancellation
        /// return and the two DoPreRenderWork aborts also skip post-render work.
        /// </summary>
        public void XPSToPDLConversion(IPdlModificationEventArgsWrapper args, bool isPDFPassthrough, CancellationToken cancellationToken, Stopwatch jobTimer = null)
        {
            try
            {
                _log.I(() => { return $"XPSToPDLConversion Entered "; });
                IReadOnlyList<IAddOnWorkflow> safeAddOnWorkflows, pullFromCloudOn;

                // For the virtual-printer wrapper, add-on status is set to true with the
                // virtual-printer flag rather than just queried, and unavailable add-ons are
                // requested as mandatory only when none ended up enabled.
                if (args is VirtualPrinterDataAvailableArgsModificationWrapper)
                {
                    _log.I(() => { return $"ClickWorkflow in Virtual Printers path"; });
                    // Virtual Printer Workflow goes here
                    _addOnManager.SetStatus(out safeAddOnWorkflows, out pullFromCloudOn, true, cancellationToken, true);
                    if (!safeAddOnWorkflows.Any())
                    {
                        _log.I(() => { return $"Contoso Click is needed to work with Virtual Printers"; });

                        _addOnManager.TryMakeAddOnAvailableAsync(pullFromCloudOn, cancellationToken, true);
                    }

                }
                else
                {
                    _log.I(() => { return $"Real printer path"; });
                    _log.I(() => { return $"Obtaining preview Status"; });
                    _addOnManager.GetStatus(out safeAddOnWorkflows, out pullFromCloudOn, cancellationToken);
                    _log.I(() => { return $"Obtained preview Status"; });
                    // On a real printer, any unavailable add-on triggers a non-mandatory request
                    // to make it available, even when others are enabled.
                    if (pullFromCloudOn.Any())
                    {
                        _addOnManager.TryMakeAddOnAvailableAsync(pullFromCloudOn, cancellationToken);
                    }
                }

                // Pre-render work runs only if at least one add-on is enabled; with an empty list
                // the job goes straight to rendering.
                if (safeAddOnWorkflows.Any())
                {
                    // Returning here leaves the print flow unaborted and skips rendering and
                    // post-render work.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _log.I(() => { return $"XPSToPDLConversion Cancellation has been requested, finishing XPSToPDLConversion "; });
                        return;
                    }
                    _commonUtil.SavePrintTicket(args.GetPrintTicketXml());
                    var workflowResult = _addOnManager.DoPreRenderWork(safeAddOnWorkflows, jobTimer: jobTimer, cancellationToken: cancellationToken, isPDFPassthrough: isPDFPassthrough);
                    // ContinueRendering falls through to rendering; Success also ends the flow,
                    // but with the UserCanceled abort reason, so nothing is rendered for that job.
                    switch (workflowResult)
                    {
                        case WorkflowResult.ContinueRendering:
                            break;
                        case WorkflowResult.Failure:
                            args.AbortPrintFlow(PrintWorkflowJobAbortReason.JobFailed);
                            return;
                        case WorkflowResult.Success:
                            args.AbortPrintFlow(PrintWorkflowJobAbortReason.UserCanceled);
                            return;
                    }
                }

                var pdl_type = args.GetPDLType(_log);
                _log.I($"This is a LFP printer with '{pdl_type}' PDL");
                // opRaster is what the job keeps when GetDocumentFormat matches neither the PCL
                // names nor "pdf".
                PdlOperation operationValue = PdlOperation.opRaster;
                String format = GetDocumentFormat(pdl_type, ref operationValue);
                string printerName = args.GetPrinterName();
                var dpbWrapper = _xmlManager.ParseXml<IXmlDevicePropertyBagWrapper>(_commonUtil.LoadDevicePropertyBag(printerName));
                // The device property bag is parsed once and then updated for this printer, PDF
                // passthrough setting and PDL type. The same wrapper goes to both the IPP delegate
                // and the print-ticket update.
                _commonUtil.UpdateDevicePropertyBagFeatures(printerName, dpbWrapper, isPDFPassthrough, pdl_type);
                var inputStream = args.GetSourceContentInputStream();
                var outputContentStream = args.GetOutputContentOutputStream();
                string currentJobName = _ptPersistenceWorkarounds.GetPersistedJobNameOrDefault(printerName);

                // The delegate receives the persisted job name as returned, possibly empty. The
                // ConfigurationJobTitle fallback below applies only to the name passed on to
                // ProcessXpsData.
                var taskPrintWorkflowPdlTargetStreamWrapper = _render.SetIppCreateJobRequestDelegate(args, format, dpbWrapper, currentJobName, outputContentStream);
                if (_string.IsNullOrEmpty(currentJobName))
                {
                    currentJobName = args.ConfigurationJobTitle;
                }
                // A null task skips rendering and stream completion entirely, without an abort,
                // but post-render work still runs.
                if (taskPrintWorkflowPdlTargetStreamWrapper != null)
                {
                    _log.I("Selected Document Format is " + format);
                    bool result = ProcessXpsData(args, operationValue, format, inputStream, dpbWrapper, currentJobName, isPDFPassthrough, cancellationToken);
                    // Only the dumper stream types are disposed here; other stream instances are
                    // left to their owners.
                    if (inputStream is InputDumperStream)
                    {
                        inputStream.Dispose();
                    }
                    if (outputContentStream is OutputDumperStream)
                    {
                        outputContentStream.Dispose();
                    }
                    // This check runs only after ProcessXpsData has finished, because that method
                    // blocks on rendering. If the target-stream task has not completed
                    // successfully by then, the job is aborted instead of submitting a status.
                    if (taskPrintWorkflowPdlTargetStreamWrapper.IsCompletedSuccessfully)
                    {
                        IPrintWorkflowPdlTargetStreamWrapper printWorkflowStreamWrapper = taskPrintWorkflowPdlTargetStreamWrapper.Result;
                        // The render result alone decides whether the submission is reported as
                        // Succeeded or Failed.
                        if (result)
                        {
                            _log.I(() => { return $"Dump to PRN file success "; });
                            printWorkflowStreamWrapper.CompleteStreamSubmission(PrintWorkflowSubmittedStatus.Succeeded);
                        }
                        else
                        {
                            _log.I(() => { return $"Dump to PRN file failed"; });
                            printWorkflowStreamWrapper.CompleteStreamSubmission(PrintWorkflowSubmittedStatus.Failed);
                        }
                    }
                    else
                    {
                        args.AbortPrintFlow(PrintWorkflowJobAbortReason.JobFailed);
                        _log.I(() => { return $"JobFailed, PrintWorkflowPdlTargetStream could not be created on IPPCreateJobRequestDelegate"; });
                    }
                }
                _addOnManager.DoPostRenderWork(safeAddOnWorkflows, jobTimer: jobTimer, cancellationToken: cancellationToken, isPDFPassthrough: isPDFPassthrough);
            }
            catch (Exception ex)
            {
                _log.E("Exception caught:" + ex.Message);
                args.AbortPrintFlow(PrintWorkflowJobAbortReason.JobFailed);
            }
            _log.I(() => { return $"XPSToPDLConversion Exit "; });
        }
        /// <summary>
        /// Returns true only when the renderer reports success. Cancellation before rendering
        /// returns false. Any exception in either try block is logged at info level and leaves the
        /// status false, so callers see failure rather than an exception. funcstp times the whole
        /// method, and cs times only the render call.
        /// </summary>
        private bool ProcessXpsData(IPdlModificationEventArgsWrapper args, PdlOperation operationValue, String documentFormat, IInputStream xpsContent, IXmlDevicePropertyBagWrapper dpbWrapper, String jobName, bool isPDFPassThrough, CancellationToken cancellationToken)
        {
            bool status = false;
            Stopwatch funcstp = new Stopwatch();
            funcstp.Start();
            try
            {
                _log.I(() => { return $"ProcessXpsData Entered"; });
                var ptArg = args;
                string printerName = ptArg.GetPrinterName();
                // Blocks on the ticket update; its boolean result picks the ticket source below.
                Task<bool> UpdateWorkflowPTAsyncResult = _pTManipulator.UpdateWorkflowPTAsync(args, documentFormat, dpbWrapper);
                UpdateWorkflowPTAsyncResult.Wait();
                var isPTModified = UpdateWorkflowPTAsyncResult.Result;
                // A modified ticket is read from the manipulator's stream, otherwise the job's
                // original ticket XML is used. Either way the persistence workarounds produce the
                // ticket that is handed to the renderer.
                _ptPersistenceWorkarounds.ModifyPrintTicketXmlPersistenceIssues((isPTModified ? _pTManipulator.getPtStream() : args.GetPrintTicketXml().GetXml()), args.GetPrinterName(), out var ticket);
                string pdc = _commonUtil.LoadPDCdocument(printerName);
                try
                {
                    // The ticket from the persistence step, the parsed property-bag data and the
                    // printer's PDC document all travel to the renderer through this one object.
                    RendererData rendererData = new RendererData(args.SourceAppDisplayName, jobName, $"Contoso PrintSupportApp", ticket.GetXml(), dpbWrapper.Data, args.JobId, pdc);
                    // Checked after the ticket work and before rendering, so cancellation during
                    // the render call itself is not observed here.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _log.I(() => { return $"Cancellation has been requested, finishing ProcessXpsData "; });
                        return false;
                    }
                    Stopwatch cs = new Stopwatch();
                    cs.Start();
                    _log.I(() => { return $"Time spent in ProcessData before calling Render {funcstp.ElapsedMilliseconds} ms"; });
                    _log.I(() => { return $"Before calling processStreamAsync start time {cs.ElapsedMilliseconds} ms"; });
                    // The renderer's result is converted to a Task and waited on synchronously, so
                    // this thread is held for the whole render.
                    var processStreamAsyncResult = _render.ProcessStreamAsync(operationValue, xpsContent, rendererData, isPDFPassThrough).AsTask();
                    processStreamAsyncResult.Wait();
                    cs.Stop();
                    _log.I(() => { return $"After processStreamAsync wait {cs.ElapsedMilliseconds} ms"; });
                    status = processStreamAsyncResult.Result;
                }
                catch (Exception ex)
                {
                    _log.I(() => { return "exception caught" + ex.Message; });
                }
            }
            catch (Exception ex)
            {
                _log.I(() => { return "exception caught" + ex.Message; });
            }
            funcstp.Stop();
            _log.I(() => { return $"ProcessxpsData Exit func time {funcstp.ElapsedMilliseconds} ms"; });
            return status;
        }
        /// <summary>
        /// Matches case-insensitively through the string wrapper. For example, "PCL3" gives the PCL
        /// format with opLFP, "pdf" gives "application/pdf" with opPDFPackageLFP, and "xps" gives
        /// "application/pdf" while leaving op as the caller passed it (opRaster from
        /// XPSToPDLConversion).
        /// </summary>
        private string GetDocumentFormat(String pdl_type, ref PdlOperation op)
        {
            String format = "application/pdf";
            try
            {
                _log.I(() => { return $"GetDocumentFormat Entered"; });
                if (_string.Equals("pcl", pdl_type, StringComparison.OrdinalIgnoreCase) || _string.Equals("pcl3", pdl_type, StringComparison.OrdinalIgnoreCase) || _string.Equals("pcl3guibert", pdl_type, StringComparison.OrdinalIgnoreCase))
                {
                    format = "application/vnd.hp-PCL";
                    op = PdlOperation.opLFP;
                    _log.I(() => { return $"PDL Type is LFP PCL3GUI"; });
                }
                else if (_string.Equals("pdf", pdl_type, StringComparison.OrdinalIgnoreCase))
                {
                    format = "application/pdf";
                    op = PdlOperation.opPDFPackageLFP;
                    _log.I(() => { return $"PDL Type is PDF"; });
                }
            }
            catch (Exception ex)
            {
                _log.I(() => { return ex.Message; });
            }
            _log.I(() => { return $"GetDocumentFormat Exited"; });
            return format;
        }
        private readonly IPSALogger _log;
        private readonly IRenderer _render;
        private readonly IPtPersistenceWorkarounds _ptPersistenceWorkarounds;
        private readonly ICommonUtil _commonUtil;
        private readonly IAddOnManager _addOnManager;
        private readonly IPTManipulator _pTManipulator;
        private readonly IXmlManager _xmlManager;
        /// <summary>
        /// String checks such as IsNullOrEmpty and Equals go through this wrapper instead of
        /// calling System.String directly.
        /// </summary>
        private readonly IStringWrapper _string;
    }
}
