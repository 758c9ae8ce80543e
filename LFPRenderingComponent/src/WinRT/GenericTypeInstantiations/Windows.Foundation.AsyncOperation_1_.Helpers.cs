/*
 * Calls the three IAsyncOperation methods of a native WinRT object directly through vtable
 * function pointers, in one version for bool results and one for uint results, and registers the
 * managed Invoke entry of the matching completion-handler delegates. Every call reads the raw
 * pointer from the IObjectReference and calls the slot with Stdcall. It turns a failing HRESULT
 * into an exception and keeps the reference alive until the call returns. The two Completed
 * accessors marshal a delegate to or from a native pointer and release that pointer in a finally
 * block, while GetResults moves only a value type and needs no cleanup.
 */
using System;
using WinRT;

namespace WinRT.GenericTypeInstantiations
{
#nullable enable
    /// <summary>
    /// IAsyncOperation slots after IInspectable: put_Completed (6), get_Completed (7), GetResults (8). The
    /// completion handler's vtable is registered before a handler is marshaled.
    /// </summary>
    internal static partial class Windows_Foundation_IAsyncOperation_1_Boolean
    {
        private static unsafe void put_Completed(IObjectReference _obj, global::Windows.Foundation.AsyncOperationCompletedHandler<bool> handler)
        {
            Windows_Foundation_AsyncOperationCompletedHandler_1_Boolean.EnsureInitialized();
            var ThisPtr = _obj.ThisPtr;
            // Declared outside the try so the finally block can reach it; it is still default if
            // CreateMarshaler2 throws.
            ObjectReferenceValue __handler = default;
            try
            {
                __handler = global::ABI.Windows.Foundation.AsyncOperationCompletedHandler<bool>.CreateMarshaler2(handler);
                // The first dereference reads the vtable pointer from the object's first word,
                // indexing picks the function, and ThisPtr is passed back as the first argument;
                // on a failing HRESULT the throw skips KeepAlive but not the finally.
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)ThisPtr)[6](ThisPtr, MarshalInspectable<object>.GetAbi(__handler)));
                // Keeps _obj reachable until the native call has returned, so the collector cannot
                // finalize it and release the native object after ThisPtr was read.
                global::System.GC.KeepAlive(_obj);
            }
            finally
            {
                // Drops the reference created for the call on both the success path and the
                // throwing path.
                MarshalInspectable<object>.DisposeMarshaler(__handler);
            }
        }

        private static unsafe global::Windows.Foundation.AsyncOperationCompletedHandler<bool> get_Completed(IObjectReference _obj)
        {
            var ThisPtr = _obj.ThisPtr;
            IntPtr __retval = default;
            try
            {
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr*, int>**)ThisPtr)[7](ThisPtr, &__retval));
                global::System.GC.KeepAlive(_obj);
                // The delegate is built from __retval before the finally block releases the
                // caller-owned reference that the getter returned.
                return global::ABI.Windows.Foundation.AsyncOperationCompletedHandler<bool>.FromAbi(__retval);
            }
            finally
            {
                global::ABI.Windows.Foundation.AsyncOperationCompletedHandler<bool>.DisposeAbi(__retval);
            }
        }

        private static unsafe bool GetResults(IObjectReference _obj)
        {
            var ThisPtr = _obj.ThisPtr;
            byte __retval = default;
            // Only a byte comes back, so there is nothing to release and no try/finally.
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, byte*, int>**)ThisPtr)[8](ThisPtr, &__retval));
            global::System.GC.KeepAlive(_obj);
            // Any nonzero byte counts as true: 1 or 2 give true, and 0 gives false.
            return __retval != 0;
        }
    }

    internal static partial class Windows_Foundation_IAsyncOperation_1_UInt32
    {
        private static unsafe void put_Completed(IObjectReference _obj, global::Windows.Foundation.AsyncOperationCompletedHandler<uint> handler)
        {
            Windows_Foundation_AsyncOperationCompletedHandler_1_UInt32.EnsureInitialized();
            var ThisPtr = _obj.ThisPtr;
            ObjectReferenceValue __handler = default;
            try
            {
                __handler = global::ABI.Windows.Foundation.AsyncOperationCompletedHandler<uint>.CreateMarshaler2(handler);
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)ThisPtr)[6](ThisPtr, MarshalInspectable<object>.GetAbi(__handler)));
                global::System.GC.KeepAlive(_obj);
            }
            finally
            {
                MarshalInspectable<object>.DisposeMarshaler(__handler);
            }
        }

        private static unsafe global::Windows.Foundation.AsyncOperationCompletedHandler<uint> get_Completed(IObjectReference _obj)
        {
            var ThisPtr = _obj.ThisPtr;
            IntPtr __retval = default;
            try
            {
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr*, int>**)ThisPtr)[7](ThisPtr, &__retval));
                global::System.GC.KeepAlive(_obj);
                return global::ABI.Windows.Foundation.AsyncOperationCompletedHandler<uint>.FromAbi(__retval);
            }
            finally
            {
                global::ABI.Windows.Foundation.AsyncOperationCompletedHandler<uint>.DisposeAbi(__retval);
            }
        }

        private static unsafe uint GetResults(IObjectReference _obj)
        {
            var ThisPtr = _obj.ThisPtr;
            uint __retval = default;
            // A uint needs no conversion, unlike the byte read in the bool version.
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, uint*, int>**)ThisPtr)[8](ThisPtr, &__retval));
            global::System.GC.KeepAlive(_obj);
            return __retval;
        }
    }

    /// <summary>
    /// Registers Do_Abi_Invoke as the Invoke slot native code calls on a managed completion handler.
    /// </summary>
    internal static partial class Windows_Foundation_AsyncOperationCompletedHandler_1_Boolean
    {
        static bool Init()
        {
            unsafe
            {
                // The type arguments pair the managed result type with the form it takes natively,
                // bool as byte, which matches how GetResults reads it.
                ABI.Windows.Foundation.AsyncOperationCompletedHandlerMethods<bool, byte>.InitCcw(&Do_Abi_Invoke);
            }
            return true;
        }
    }

    internal static partial class Windows_Foundation_AsyncOperationCompletedHandler_1_UInt32
    {
        static bool Init()
        {
            unsafe
            {
                // Both arguments are uint because the value has the same form on each side.
                ABI.Windows.Foundation.AsyncOperationCompletedHandlerMethods<uint, uint>.InitCcw(&Do_Abi_Invoke);
            }
            return true;
        }
    }
#nullable restore
}
