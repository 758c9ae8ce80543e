/*
 * Exposes the current view's title bar and queues a callback on the current view at a given
 * dispatcher priority, returning a bool.
 */
using System.ServiceModel;
using Windows.ApplicationModel.Core;
using Windows.Foundation;
using Microsoft.UI.Dispatching;

namespace PelbeVex.Wrappers.Interfaces;

public interface ICoreApplicationWrapper
{
    CoreApplicationViewTitleBar GetCurrentViewTitleBar();

    bool RunAsyncOnCurrentView(DispatcherQueuePriority priority, DispatcherQueueHandler agileCallback);
}
