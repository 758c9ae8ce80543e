/*
 * Describes how a managed ReleaseInputStreamDelegate is exposed to native code:
 * GetDelegateInterface pairs the delegate's IID with the vtable that native callers use to invoke
 * it.
 */
using ABI.LFPRenderingComponent;

namespace ABI.LFPRenderingComponent
{
#nullable enable
    internal sealed class ReleaseInputStreamDelegateWinRTTypeDetails : global::WinRT.DelegateTypeDetails<global::LFPRenderingComponent.ReleaseInputStreamDelegate>
    {
        public override global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry GetDelegateInterface()
        {
            return new()
            {
                IID = ReleaseInputStreamDelegate.IID,
                Vtable = ReleaseInputStreamDelegate.AbiToProjectionVftablePtr
            };
        }
    }
#nullable restore
}
