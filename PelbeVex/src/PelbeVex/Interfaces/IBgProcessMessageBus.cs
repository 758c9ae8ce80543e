/*
 * Sends notifications and requests, plain or window-bound, after Init binds the bus to a UI
 * launcher, a queue and a job; Cleanup ends that binding.
 */
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Interfaces
{
    public interface IBgProcessMessageBus
    {
        void Init(IPrintWorkflowUILauncherWrapper uiLauncher, string queue, string jobId);
        void SendNotification(string payload, CancellationToken cancellationToken = default);
        void SendWindowNotification(string payload, CancellationToken cancellationToken = default);
        /// <summary>
        /// Both request variants return a string reply, and timeoutMs defaults to 0.
        /// </summary>
        string SendWindowRequest(string payload, CancellationToken cancellationToken = default, int timeoutMs = 0);
        string SendRequest(string payload, CancellationToken cancellationToken = default, int timeoutMs = 0);
        void Cleanup();
    }
}
