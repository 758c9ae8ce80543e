/*
 * Contract for coordinating a set of add-on workflows. Its methods parallel those of
 * IAddOnWorkflow but take or return lists of add-ons, with GetStatus and SetStatus splitting them
 * into enabled and unavailable lists through out parameters. A caller can pass those lists on to
 * the pre- and post-render steps or to the attempt to make unavailable add-ons available.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace WorkflowManager.Workflows.Interfaces
{
    public interface IAddOnManager
    {
        void Init(IPdlModificationEventArgsWrapper? pdlModificationArgs);
        void PrepareWorkflows(CancellationToken cancellationToken = default);
        void GetStatus(out IReadOnlyList<IAddOnWorkflow> enabled, out IReadOnlyList<IAddOnWorkflow> unavailable, CancellationToken cancellationToken = default);
        WorkflowResult DoPreRenderWork(IReadOnlyList<IAddOnWorkflow> addOns, bool isPDFPassthrough = false, Stopwatch jobTimer = null, CancellationToken cancellationToken = default);
        WorkflowResult DoPostRenderWork(IReadOnlyList<IAddOnWorkflow> addOns, bool isPDFPassthrough = false, Stopwatch jobTimer = null, CancellationToken cancellationToken = default);
        void TryMakeAddOnAvailableAsync(IReadOnlyList<IAddOnWorkflow> unavailable, CancellationToken cancellationToken = default, bool mandatory = false);
        void SetStatus(out IReadOnlyList<IAddOnWorkflow> enabled, out IReadOnlyList<IAddOnWorkflow> unavailable, bool status, CancellationToken cancellationToken = default, bool isVirtualPrinter = false);
    }
}
