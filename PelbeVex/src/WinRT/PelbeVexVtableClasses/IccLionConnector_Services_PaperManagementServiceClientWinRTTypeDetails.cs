/*
 * Declares what WinRT sees of the paper management service client: one interface entry,
 * IDisposable, mapped to its ABI vtable, so WinRT treats the object only as closable.
 */
using System.Runtime.InteropServices;
using IccLionConnector.Services;

namespace WinRT.PelbeVexVtableClasses
{
    sealed class IccLionConnector_Services_PaperManagementServiceClientWinRTTypeDetails : IWinRTExposedTypeDetails
    {
        public ComWrappers.ComInterfaceEntry[] GetExposedInterfaces()
        {
            return
            [
                new ComWrappers.ComInterfaceEntry
                {
                    IID = ABI.System.IDisposableMethods.IID,
                    Vtable = ABI.System.IDisposableMethods.AbiToProjectionVftablePtr
                }
            ];
        }
    }
}
