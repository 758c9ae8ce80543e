/*
 * Reads the current Windows identity of the process, or of the thread when it is impersonating,
 * and returns its account name or the string form of its security identifier.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Security.Principal;

namespace PelbeVex.Wrappers
{
    public class WindowsIdentityWrapper : IWindowsIdentityWrapper
    {
        public string GetCurrentUserName()
        {
            return WindowsIdentity.GetCurrent().Name;
        }
        public string GetCurrentUserSID()
        {
            return WindowsIdentity.GetCurrent().User.Value;
        }
    }
}
