/*
 * Keeps one injected list of add-on workflows and applies each call to them in list order. The two
 * status methods split that list into enabled and unavailable read-only lists, using each add-on's
 * own boolean answer. The pre-render, post-render and availability calls take such a list back and
 * act only on entries that also appear in the registered list. The two render methods return the
 * result of the last add-on they call.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using WorkflowManager.Workflows.Interfaces;

namespace WorkflowManager.Workflows
{
    public class AddOnManager : IAddOnManager
    {
        /// <summary>
        /// Acts as the membership filter for every method that receives a list of add-ons from a
        /// caller.
        /// </summary>
        private readonly IList<IAddOnWorkflow> _addOnWorkflows;

        public AddOnManager(IList<IAddOnWorkflow> addOnWorkflows)
        {
            _addOnWorkflows = addOnWorkflows;
        }

        public void Init(IPdlModificationEventArgsWrapper pdlModificationArgs)
        {
            foreach (var addOn in _addOnWorkflows)
            {
                addOn.Init(pdlModificationArgs);
            }
        }

        public void PrepareWorkflows(CancellationToken cancellationToken = default)
        {
            foreach (var addOn in _addOnWorkflows)
            {
                addOn.PrepareAddOn(cancellationToken);
            }
        }

        /// <summary>
        /// Calls each add-on's GetStatus once: true goes to enabled, false goes to unavailable, and
        /// the list order is kept. An empty registration gives two empty lists.
        /// </summary>
        public void GetStatus(
            out IReadOnlyList<IAddOnWorkflow> enabled,
            out IReadOnlyList<IAddOnWorkflow> unavailable,
            CancellationToken cancellationToken = default)
        {
            var safeAddOnWorkflows = new List<IAddOnWorkflow>();
            var pullFromCloudOn = new List<IAddOnWorkflow>();
            foreach (var service in _addOnWorkflows)
            {
                if (service.GetStatus(cancellationToken))
                {
                    safeAddOnWorkflows.Add(service);
                }
                else
                {
                    pullFromCloudOn.Add(service);
                }
            }
            enabled = safeAddOnWorkflows.AsReadOnly();
            unavailable = pullFromCloudOn.AsReadOnly();
        }

        /// <summary>
        /// Same split as GetStatus, but each add-on is told to set the given status (and the
        /// virtual-printer flag), and its return value decides the list.
        /// </summary>
        public void SetStatus(out IReadOnlyList<IAddOnWorkflow> enabled,
            out IReadOnlyList<IAddOnWorkflow> unavailable, bool status,
            CancellationToken cancellationToken = default, bool isVirtualPrinter = false)
        {
            var safeAddOnWorkflows = new List<IAddOnWorkflow>();
            var pullFromCloudOn = new List<IAddOnWorkflow>();
            foreach (var service in _addOnWorkflows)
            {
                if (service.SetStatus(status, cancellationToken, isVirtualPrinter))
                {
                    safeAddOnWorkflows.Add(service);
                }
                else
                {
                    pullFromCloudOn.Add(service);
                }
            }
            enabled = safeAddOnWorkflows.AsReadOnly();
            unavailable = pullFromCloudOn.AsReadOnly();
        }

        /// <summary>
        /// Each matching add-on overwrites result, so only the last one counts. For example,
        /// Failure followed by ContinueRendering yields ContinueRendering. An empty or fully
        /// unregistered list returns ContinueRendering.
        /// </summary>
        public WorkflowResult DoPreRenderWork(IReadOnlyList<IAddOnWorkflow> addOns, bool isPDFPassthrough = false,
            Stopwatch jobTimer = null, CancellationToken cancellationToken = default)
        {
            var result = WorkflowResult.ContinueRendering;
            foreach (var work in addOns)
            {
                if (_addOnWorkflows.Contains(work))
                {
                    result = work.DoPreRenderWork(isPDFPassthrough, jobTimer, cancellationToken);
                }
            }
            return result;
        }

        /// <summary>
        /// Same last-result-wins rule as pre-render work, except that an empty or unregistered list
        /// returns Success.
        /// </summary>
        public WorkflowResult DoPostRenderWork(IReadOnlyList<IAddOnWorkflow> addOns, bool isPDFPassthrough = false,
            Stopwatch jobTimer = null, CancellationToken cancellationToken = default)
        {
            var result = WorkflowResult.Success;
            foreach (var work in addOns)
            {
                if (_addOnWorkflows.Contains(work))
                {
                    result = work.DoPostRenderWork(isPDFPassthrough, jobTimer, cancellationToken);
                }
            }
            return result;
        }

        /// <summary>
        /// Calls each registered add-on in turn with the mandatory flag and returns nothing; any
        /// result from the add-on call is discarded.
        /// </summary>
        public void TryMakeAddOnAvailableAsync(IReadOnlyList<IAddOnWorkflow> unavailable,
            CancellationToken cancellationToken = default, bool mandatory = false)
        {
            foreach (var work in unavailable)
            {
                if (_addOnWorkflows.Contains(work))
                {
                    work.TryMakeAddOnAvailableAsync(cancellationToken, mandatory);
                }
            }
        }
    }
}
