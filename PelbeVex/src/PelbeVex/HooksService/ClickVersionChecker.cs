/*
 * Reports the installed version of a companion application from registry uninstall entries and
 * says whether the version came from a silent install. It checks the current user's hive first,
 * then the machine-wide key, then a separate machine-wide key that marks a silent install.
 */
using Microsoft.Win32;
using System;
using PelbeVex.HooksService.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace PelbeVex.HooksService
{
    public class ClickVersionChecker : IVersionChecker
    {
        private readonly PelbeVex.Wrappers.Interfaces.IRegistry _registry;
        private readonly IWindowsIdentityWrapper _identity;
        private readonly IPSALogger _log;
        /// <summary>
        /// Sentinel version returned when no key is found or the lookup throws.
        /// </summary>
        public static readonly string NotInstalled = "0.0.0.0";
        public static readonly string SilentClickInstalled = "SilentClickInstalled";

        public ClickVersionChecker(PelbeVex.Wrappers.Interfaces.IRegistry reg, IWindowsIdentityWrapper ident, IPSALogger log)
        {
            _registry = reg;
            _identity = ident;
            _log = log;
        }

        // Returns the installed version of the click application
        public ClickVersionResult CheckVersion()
        {
            try
            {
                string userSid = _identity.GetCurrentUserSID();
                // Reaches the current user's settings through HKEY_USERS and the user's SID,
                // rather than through HKEY_CURRENT_USER.
                string hkcuPath = $"HKEY_USERS\\{userSid}\\Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\hpclick";

                // The per-user value wins. The machine-wide value is read only when the per-user
                // value is null.
                var hkcuVersion = (string)_registry.GetValue(hkcuPath, "DisplayVersion", null)
                                  ?? (string)_registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Uninstall\hpclick", "DisplayVersion", null);

                if (hkcuVersion is not null)
                    return new ClickVersionResult(hkcuVersion, false);

                // Read only when both regular entries are missing. A hit here is reported with
                // IsSilentInstall set to true.
                var silentClickVersion =
                    (string)_registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{88FA0414-77AA-4131-9767-9D11954750C4}", "DisplayVersion", null);

                return silentClickVersion is not null
                    ? new ClickVersionResult(silentClickVersion, true)
                    : new ClickVersionResult(NotInstalled, false);
            }
            catch (Exception ex)
            {
                _log.E(ex);
                // Any failure, such as a missing SID or a registry error, is reported as not
                // installed rather than thrown.
                return new ClickVersionResult(NotInstalled, false);
            }
        }
    }
}
