/*
 * Gives three runtime delegate types their native calling surface in both directions. Each class's
 * static constructor builds one vtable through which native code calls a managed delegate. Each
 * NativeDelegateWrapper calls a native delegate's Invoke the other way. Both use slot 3, right
 * after the three IUnknown entries, and turn a failing HRESULT into an exception. The wrappers
 * differ only in marshaling: a pinned string and a byte result for completed pages, an owned
 * stream pointer for job requests, and nothing for stream release.
 */
using System;
using System.Runtime.InteropServices;
using WinRT;

namespace ABI.LFPRenderingComponent
{
#nullable enable
    /// <summary>
    /// The delegates' IIDs, the vtables native code calls a managed delegate through (IUnknown, then Invoke at slot
    /// 3), and the calls from managed code into a native delegate.
    /// </summary>
    unsafe public static partial class CompletedPageDelegate
    {
        public static global::System.Guid IID { get; } = new global::System.Guid("00129D2E-84E4-5425-96FA-BFD907E20F77");

        static CompletedPageDelegate()
        {
            // The block is the IUnknown table plus one pointer, just enough for Invoke at index 3;
            // the static constructor runs once, before the class is first used, so the table is
            // ready before any delegate is marshaled.
            AbiToProjectionVftablePtr = global::WinRT.ComWrappersSupport.AllocateVtableMemory(typeof(CompletedPageDelegate), sizeof(global::WinRT.Interop.IUnknownVftbl) + sizeof(IntPtr));
            *(global::WinRT.Interop.IUnknownVftbl*)AbiToProjectionVftablePtr = global::WinRT.Interop.IUnknownVftbl.AbiToProjectionVftbl;
            ((delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int, int, byte*, int>*)AbiToProjectionVftablePtr)[3] = &Do_Abi_Invoke;
        }

        private sealed partial class NativeDelegateWrapper
        {
            public bool Invoke(string filePath, int pageNumber, int totalPages)
            {
                // ThisPtr is a raw pointer the GC does not track; the KeepAlive after the call
                // keeps the wrapper's reference from being released while native code is still
                // running.
                IntPtr ThisPtr = _nativeDelegate.ThisPtr;
                var abiInvoke = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int, int, byte*, int>**)ThisPtr)[3];
                // The path goes as a pinned string reference that is valid only inside the fixed
                // block, so nothing has to be freed afterwards.
                MarshalString.Pinnable __filePath = new(filePath);
                byte __retval = default;
                fixed (void* ___filePath = __filePath)
                {
                    global::WinRT.ExceptionHelpers.ThrowExceptionForHR(abiInvoke(ThisPtr, MarshalString.GetAbi(ref __filePath), pageNumber, totalPages, &__retval));
                }
                global::System.GC.KeepAlive(_nativeDelegate);
                // The native side reports the bool as a byte; any nonzero value counts as true.
                return __retval != 0;
            }
        }
    }

    unsafe public static partial class IPPCreateJobRequestDelegate
    {
        public static global::System.Guid IID { get; } = new global::System.Guid("A42E92EF-0CA6-5A4C-8915-7F4CA6B50B93");

        static IPPCreateJobRequestDelegate()
        {
            AbiToProjectionVftablePtr = global::WinRT.ComWrappersSupport.AllocateVtableMemory(typeof(IPPCreateJobRequestDelegate), sizeof(global::WinRT.Interop.IUnknownVftbl) + sizeof(IntPtr));
            *(global::WinRT.Interop.IUnknownVftbl*)AbiToProjectionVftablePtr = global::WinRT.Interop.IUnknownVftbl.AbiToProjectionVftbl;
            ((delegate* unmanaged[Stdcall]<IntPtr, int, int, int, int, IntPtr*, int>*)AbiToProjectionVftablePtr)[3] = &Do_Abi_Invoke;
        }

        private sealed partial class NativeDelegateWrapper
        {
            public global::Windows.Storage.Streams.IOutputStream Invoke(int xDim, int yDim, int copies, int inputBin)
            {
                IntPtr ThisPtr = _nativeDelegate.ThisPtr;
                var abiInvoke = (*(delegate* unmanaged[Stdcall]<IntPtr, int, int, int, int, IntPtr*, int>**)ThisPtr)[3];
                // The returned stream pointer carries a reference that FromAbi wraps; the finally
                // releases the raw pointer both on success and when the HRESULT throws.
                IntPtr __retval = default;
                try
                {
                    global::WinRT.ExceptionHelpers.ThrowExceptionForHR(abiInvoke(ThisPtr, xDim, yDim, copies, inputBin, &__retval));
                    global::System.GC.KeepAlive(_nativeDelegate);
                    return MarshalInterface<global::Windows.Storage.Streams.IOutputStream>.FromAbi(__retval);
                }
                finally
                {
                    MarshalInterface<global::Windows.Storage.Streams.IOutputStream>.DisposeAbi(__retval);
                }
            }
        }
    }

    unsafe public static partial class ReleaseInputStreamDelegate
    {
        public static global::System.Guid IID { get; } = new global::System.Guid("DE3AB304-2D3D-5557-98C6-1FBDD0507DF7");

        static ReleaseInputStreamDelegate()
        {
            AbiToProjectionVftablePtr = global::WinRT.ComWrappersSupport.AllocateVtableMemory(typeof(ReleaseInputStreamDelegate), sizeof(global::WinRT.Interop.IUnknownVftbl) + sizeof(IntPtr));
            *(global::WinRT.Interop.IUnknownVftbl*)AbiToProjectionVftablePtr = global::WinRT.Interop.IUnknownVftbl.AbiToProjectionVftbl;
            ((delegate* unmanaged[Stdcall]<IntPtr, int>*)AbiToProjectionVftablePtr)[3] = &Do_Abi_Invoke;
        }

        private sealed partial class NativeDelegateWrapper
        {
            public void Invoke()
            {
                IntPtr ThisPtr = _nativeDelegate.ThisPtr;
                var abiInvoke = (*(delegate* unmanaged[Stdcall]<IntPtr, int>**)ThisPtr)[3];
                // Only the HRESULT comes back; a failure surfaces as an exception.
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR(abiInvoke(ThisPtr));
                global::System.GC.KeepAlive(_nativeDelegate);
            }
        }
    }
#nullable restore
}
