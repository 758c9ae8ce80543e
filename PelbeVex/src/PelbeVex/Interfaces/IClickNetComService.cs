/*
 * Groups Click version checking, launching, preview status, install and sync calls, plus an async
 * status query keyed by ClickNetStatusType.
 */
using PelbeVex.HooksService;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Interfaces
{
    public interface IClickNetComService
    {
        ClickVersionResult CheckClickVersion();

        bool LaunchClickWithParam(string param);

        bool GetPreviewStatus();

        bool SetPreviewStatus(bool status, bool isVirtualPrinter = false);

        /// <summary>
        /// The window manager and dispatcher queue both default to null, so callers can omit either
        /// one.
        /// </summary>
        bool InstallLatestClick(bool isDontShowAgain, bool isVirtualPrinter, IPrintJobWindowManager printJobWindowManager = null, IDispatcherQueueWrapper dispatcherQueue = null);

        bool IccSyncService(string param);

        Task<ClickNetStatusValue> GetClickNetStatusValueAsync(Constants.ClickNetStatusType statusType);
    }
}
