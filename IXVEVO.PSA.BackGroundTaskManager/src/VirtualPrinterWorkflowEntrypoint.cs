/*
 * Background task entry point whose Run returns at once, taking no deferral and never reading its
 * trigger.
 */
using Windows.ApplicationModel.Background;

namespace IXVEVO.PSA.BackGroundTaskManager
{
#pragma warning disable CA1418
    public sealed class VirtualPrinterWorkflowEntrypoint : IBackgroundTask
    {
        public void Run(IBackgroundTaskInstance taskInstance)
        {
        }
    }
}
