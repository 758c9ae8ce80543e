/*
 * Builds an editable copy of the workflow print ticket and lets a list of workarounds amend it.
 * UpdateWorkflowPTAsync loads the ticket XML from args into one shared XmlDocument, calls each
 * workaround's ApplyFix in list order with the printer name, capabilities and device property bag,
 * optionally saves the result, and returns true; any exception is logged and turns into false.
 * getPtStream then returns that document's current XML, so it is meaningful only after
 * UpdateWorkflowPTAsync has run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

using RalbeTia;

using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.PTManipulatorFeatures.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using IXVEVO.PSA.PrintSchema;

using Windows.Foundation;
using Windows.Storage;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace WorkflowManager
{
    public class PTManipulator : Interfaces.IPTManipulator
    {
        /// <summary>
        /// Reused across calls: each LoadXml replaces the previous ticket, and a workaround that
        /// throws leaves its partial edits in place for getPtStream to return.
        /// </summary>
        private readonly XmlDocument _updatedPtDoc = new XmlDocument();

        private readonly IPSALogger _log;

        private readonly ICommonUtil _commonUtil;

        private readonly bool _isDumpEnable;

        private readonly IConfigManager _configManager;

        private readonly List<ITicketInitializationWorkaround> _ticketInitializationWorkarounds;

        public PTManipulator(IPSALogger logger, ICommonUtil commonUtil, List<ITicketInitializationWorkaround> ticketInitializationWorkarounds, IConfigManager configManager, bool forceDumpEnable = false)
        {
            _log = logger;
            _commonUtil = commonUtil;
            _ticketInitializationWorkarounds = ticketInitializationWorkarounds;
            _configManager = configManager;
            // Forces dumping even when the config flag is off.
            _isDumpEnable = forceDumpEnable;
        }

        public async Task<bool> UpdateWorkflowPTAsync(IPdlModificationEventArgsWrapper args, string documentFormat, IXmlDevicePropertyBagWrapper dpb)
        {
            var s = Stopwatch.StartNew();
            try
            {
                _log.I(() => $"PTManipulator::UpdateWorkflowPTAsync [elapsed tine since start of the function {s.ElapsedMilliseconds} ms]");

                //! Clone printticket off of read only document to a new document.
                _updatedPtDoc.LoadXml(args.GetPrintTicketXml().GetXml());

                var printerName = args.GetPrinterName();

                foreach (var ticketInitializationWorkaround in _ticketInitializationWorkarounds)
                {
                    // Each workaround sees the ticket as changed by the earlier ones, so their
                    // order in the list matters.
                    ticketInitializationWorkaround.ApplyFix(_updatedPtDoc, printerName, args.GetCapabilitiesXml(), dpb);
                }
                _log.I(() => $"Got PTPC [elapsed tine since start of the function {s.ElapsedMilliseconds} ms]");

                if (_configManager.GetConfigValues().IsDumpEnabled || _isDumpEnable)
                {
                    await _commonUtil.SavePrintTicket(_updatedPtDoc);
                }

                _log.I(() => $"Exiting PTManipulator::UpdateWorkflowPTAsync (return = true) [elapsed tine since start of the function {s.ElapsedMilliseconds} ms]");
                return true;
            }
            catch (Exception ex)
            {
                _log.I(() => $"{ex.Message}");
                _log.I(() => $"exception caught" + $"{ex.Message}");
            }

            _log.I(() => $"Exiting PTManipulator::UpdateWorkflowPTAsync (return = false) [elapsed tine since start of the function {s.ElapsedMilliseconds} ms]");
            return false;
        }

        public string getPtStream()
        {
            try
            {
                // On failure, logs the message and returns null instead of throwing.
                return _updatedPtDoc?.GetXml();
            }
            catch (Exception exception)
            {
                _log.I(() => exception.Message);
            }

            return null;
        }
    }
}
