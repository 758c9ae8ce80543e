/*
 * Wraps one print-support settings UI activation and exposes what the settings page needs from it.
 * The constructor keeps the activation args and their session, initializes the injected IPP device
 * wrapper with the session's printer, and wraps the session print ticket. It then finds the source
 * app's name and version from the process that owns the calling window. The name lookup reads only
 * `_printSupportSettings`, so it must run after that field is assigned. `UpdatePrintTicket` hands
 * an edited ticket back to the same session.
 */
using Microsoft.UI.Xaml.Controls;
using RalbeTia;
using PelbeVex.Helpers;
using PelbeVex.Wrappers.Interfaces;
using System;
using Windows.Graphics.Printing.PrintSupport;
using Windows.Storage;

namespace PelbeVex.Wrappers
{
    public class SettingsUISessionWrapper : ISettingsUISessionWrapper
    {
        private readonly PrintSupportSettingsUISession _session;
        private readonly PrintSupportSettingsActivatedEventArgs _printSupportSettings;
        /// <summary>
        /// Display name used when an owner window exists but neither its process nor the
        /// topmost-window fallback yields a non-whitespace name.
        /// </summary>
        const string _defaultAppName = "Control Printers/Other";
        private readonly IPSALogger _log;
        /// <summary>
        /// Stays zero when the activation has no owner window, and then both the display name and
        /// the version stay empty rather than taking the default.
        /// </summary>
        private ulong _hwndValue;
        private string _sourceAppDisplayName = String.Empty;
        private string _sourceAppVersion = string.Empty;

        public SettingsUISessionWrapper(
            PrintSupportSettingsActivatedEventArgs printSupportSettings,
            IIppPrintDeviceWrapper ippPriteDeviceWrapper,
            IPSALogger log)
        {
            _printSupportSettings = printSupportSettings ?? throw new ArgumentNullException(nameof(printSupportSettings));
            _session = printSupportSettings.Session;
            _log = log ?? throw new ArgumentNullException(nameof(log));

            IppPrintDevice = ippPriteDeviceWrapper;
            IppPrintDevice.Initialize(_session.SessionInfo.Printer);

            PrintTicket = new WorkflowPTWrapper(printSupportSettings.Session.SessionPrintTicket);
            GetApplicationNameAndVersion();
        }

        public string SourceAppDisplayName => _sourceAppDisplayName;

        private void GetApplicationNameAndVersion()
        {
            _hwndValue = _printSupportSettings.OwnerWindowId.Value;

            if (_hwndValue != 0)
            {
                // Maps the owner window handle to its process id so the process can be looked up
                // for its name and version.
                NativeWindowHelper.GetWindowThreadProcessId((IntPtr)_hwndValue, out uint processId);
                var (processName, version) = ProcessHelper.GetProcessNameAndVersion(ProcessHelper.GetProcessById((int)processId));

                // When the owner is the print dialog itself, fall back to the topmost open window.
                if (processName == "PrintDialog")
                {
                    // The topmost window's title replaces the process name, and its file version
                    // replaces the version; the class name is not used.
                    var (windowTitle, windowClassName, fileVersion) = NativeWindowHelper.GetOpenWindowsByZOrder();
                    processName = windowTitle;
                    version = fileVersion;
                }

                if (!string.IsNullOrWhiteSpace(processName))
                {
                    _log.I($"Source App: {processName} Version: {(!string.IsNullOrWhiteSpace(version) ? version : "Not found")}");
                    _sourceAppDisplayName = processName;
                }
                else
                {
                    _log.I("Source App name not found, using default.");
                    _sourceAppDisplayName = _defaultAppName;
                }

                // A null version keeps the empty default, but a whitespace-only version is still
                // stored as is.
                if (version != null)
                {
                    _sourceAppVersion = version;
                }
            }
        }

        public string SourceAppVersion => _sourceAppVersion;

        public ulong HwndValue => _hwndValue;

        /// <summary>
        /// Any null link in the chain yields an empty string instead of throwing, and the same
        /// holds for `SourceAppId`.
        /// </summary>
        public string SourceAppPackageFamilyName => _session?.SessionInfo?.SourceAppInfo?.PackageFamilyName ?? string.Empty;

        public string SourceAppId => _session?.SessionInfo?.SourceAppInfo?.Id ?? string.Empty;

        public IIppPrintDeviceWrapper IppPrintDevice { get; }
        /// <summary>
        /// Sends the underlying ticket of the passed wrapper to the session. The `PrintTicket`
        /// property stays the wrapper created in the constructor.
        /// </summary>
        public void UpdatePrintTicket(IWorkflowPTWrapper printTicket)
        {
            _session.UpdatePrintTicket(printTicket.PrintTicket);
        }
        public IWorkflowPTWrapper PrintTicket { get; }
    }
}
