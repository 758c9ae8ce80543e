/*
 * Defines the outcome of an add-on step and the contract each add-on workflow implements:
 * initialization from PDL modification args, preparation, status query and change, pre- and
 * post-render work, and an attempt to become available.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Diagnostics;
using System.Threading;

namespace WorkflowManager.Workflows.Interfaces
{
    public enum WorkflowResult
    {
        Success,
        Failure,
        /// <summary>
        /// The trailing comments on the work methods list this third outcome for pre-render work
        /// only.
        /// </summary>
        ContinueRendering
    }

    public interface IAddOnWorkflow
    {
        void Init(IPdlModificationEventArgsWrapper? pdlModificationArgs);
        void PrepareAddOn(CancellationToken cancellationToken = default);
        bool GetStatus(CancellationToken cancellationToken = default);
        WorkflowResult DoPreRenderWork(bool isPDFPassthrough = false, Stopwatch jobTimer = null, CancellationToken cancellationToken = default); //return success/fail/continue
        WorkflowResult DoPostRenderWork(bool isPDFPassthrough = false, Stopwatch jobTimer = null, CancellationToken cancellationToken = default); //return success/fail
        void TryMakeAddOnAvailableAsync(CancellationToken cancellationToken = default, bool mandatory = false);
        bool SetStatus(bool status, CancellationToken cancellationToken = default, bool isVirtualPrinter = false);
    }
    }
