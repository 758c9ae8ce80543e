/*
 * Describes the job UI entry points: setting up from a PDL modification, deciding before rendering
 * whether UI is needed, reacting to activation by job arguments or by queue name, and serving a
 * queued window request.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.UI.Dispatching;

namespace IXVEVO.PSA.PSALib.Models
{
    public interface IPSAInterface
    {
        void ShowUIBeforeRendering(CancellationToken cancellationToken);
        void OnActivated(IJobActivatedArgsWrapper args, IDispatcherQueueWrapper dispatcherQueue);

        void InitForPdlModification(IPdlModificationEventArgsWrapper args);
        void OnActivated(string queueName, IDispatcherQueueWrapper dispatcherQueue);
        Task HandleWindowRequest(string queueName, IDispatcherQueueWrapper dispatcherQueue);
    }
}
