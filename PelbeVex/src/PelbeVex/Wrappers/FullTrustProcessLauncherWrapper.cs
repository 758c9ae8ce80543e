/*
 * Starts the app package's full-trust process with a command-line argument string and returns the
 * asynchronous launch result.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.UI.Popups;

namespace PelbeVex.Wrappers
{
    public class FullTrustProcessLauncherWrapper : IFullTrustProcessLauncherWrapper
    {
        public IAsyncOperation<FullTrustProcessLaunchResult> LaunchFullTrustProcessForCurrentAppWithArgumentsAsync(string commandLine)
        {
            return FullTrustProcessLauncher.LaunchFullTrustProcessForCurrentAppWithArgumentsAsync(commandLine);
        }
    }
}
