/*
 * Contract for handling a print job: job start receives the BIDI manager, localization service and
 * toast, and conversion takes modification args, a PDF pass-through flag and a cancellation token.
 */
using System.Diagnostics;
using BIDIManager.Interfaces;
using IXVEVO.PSA.PSALib.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Interfaces;
using System.Threading;

namespace WorkflowManager.Interfaces
{
    public interface IWorkflowHandler
    {
        void OnJobStarting(IBIDIManager bidiManager, ILocalizationService localizationService, IToast toast);
        /// <summary>
        /// jobTimer defaults to null, so callers that do not time the job can omit it.
        /// </summary>
        void XPSToPDLConversion(IPdlModificationEventArgsWrapper args, bool isPDFPassThrough,
            CancellationToken cancellationToken,
            Stopwatch? jobTimer = null
            );
    }
}
