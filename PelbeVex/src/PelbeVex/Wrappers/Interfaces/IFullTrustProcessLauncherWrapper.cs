/*
 * Starts the app's full-trust process with a command line and returns the launch result
 * asynchronously.
 */
using Windows.ApplicationModel;

namespace PelbeVex.Wrappers.Interfaces;

public interface IFullTrustProcessLauncherWrapper
{
    Windows.Foundation.IAsyncOperation<FullTrustProcessLaunchResult> LaunchFullTrustProcessForCurrentAppWithArgumentsAsync(string commandLine);
}
