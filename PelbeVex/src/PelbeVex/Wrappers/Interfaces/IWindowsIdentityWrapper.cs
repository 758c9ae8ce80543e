/*
 * Returns the current user's name and SID as strings.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface IWindowsIdentityWrapper
    {
        string GetCurrentUserName();
        string GetCurrentUserSID();
    }
}
