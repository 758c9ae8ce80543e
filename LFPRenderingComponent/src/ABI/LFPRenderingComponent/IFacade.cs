/*
 * Lets managed code call a native rendering facade through raw vtable slots. Each IFacadeMethods
 * member takes the object reference and reads the function pointer at a fixed slot. It marshals
 * the arguments (streams and delegates as interface pointers, strings pinned, enums as int, bools
 * as byte 1 or 0), turns a failing HRESULT into an exception, and releases its marshalers and
 * returned raw pointers in finally. The rendering and page-count calls hand back asynchronous
 * operations, and the properties go through six small typed helpers that take the slot number as
 * an argument. Slot numbers must match the native declaration order, or the call lands on a method
 * with another signature.
 */
using System;
using System.Runtime.InteropServices;
using WinRT;
using WinRT.GenericTypeInstantiations;

namespace ABI.LFPRenderingComponent
{
#nullable enable
    /// <summary>
    /// ABI side of the native IFacade interface (the runtime finds it through the projected interface).
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [Guid("F9D82F14-383C-5D8B-B488-CB5A9402B07C")]
    internal interface IFacade
    {
    }

    /// <summary>
    /// Calls into the native IFacade vtable. Slots 0-5 are IInspectable; the interface's members follow in the
    /// order IFacade declares them (the methods, then get/put of each property).
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public static class IFacadeMethods
    {
        public static global::System.Guid IID { get; } = new global::System.Guid("F9D82F14-383C-5D8B-B488-CB5A9402B07C");

        /// <summary>
        /// Slot 6 is the first after IInspectable. Both streams are wrapped with their interface
        /// IIDs so native code receives those interface pointers, and the action enum goes as its
        /// int value.
        /// </summary>
        public static unsafe global::Windows.Foundation.IAsyncOperation<bool> RenderXPS(IObjectReference _obj, global::Windows.Storage.Streams.IInputStream input, global::Windows.Storage.Streams.IOutputStream output, global::LFPRenderingComponent.Actions action, bool isPDFPassthrough)
        {
            var ThisPtr = _obj.ThisPtr;
            ObjectReferenceValue __input = default;
            ObjectReferenceValue __output = default;
            IntPtr __retval = default;
            try
            {
                __input = MarshalInterface<global::Windows.Storage.Streams.IInputStream>.CreateMarshaler2(input, global::ABI.Windows.Storage.Streams.IInputStreamMethods.IID);
                __output = MarshalInterface<global::Windows.Storage.Streams.IOutputStream>.CreateMarshaler2(output, global::ABI.Windows.Storage.Streams.IOutputStreamMethods.IID);
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr, int, byte, IntPtr*, int>**)ThisPtr)[6](ThisPtr, MarshalInterface<global::Windows.Storage.Streams.IInputStream>.GetAbi(__input), MarshalInterface<global::Windows.Storage.Streams.IOutputStream>.GetAbi(__output), (int)action, (byte)(isPDFPassthrough ? 1 : 0), &__retval));
                // ThisPtr is not tracked by the GC; KeepAlive holds _obj until the native call has
                // returned so the object it refers to is not released mid-call.
                global::System.GC.KeepAlive(_obj);
                // Sets up the marshaling support for IAsyncOperation<bool> before FromAbi builds
                // the managed operation from the returned pointer.
                Windows_Foundation_IAsyncOperation_1_Boolean.EnsureInitialized();
                return MarshalInterface<global::Windows.Foundation.IAsyncOperation<bool>>.FromAbi(__retval);
            }
            finally
            {
                MarshalInterface<global::Windows.Storage.Streams.IInputStream>.DisposeMarshaler(__input);
                MarshalInterface<global::Windows.Storage.Streams.IOutputStream>.DisposeMarshaler(__output);
                // Marshalers are released whether the call succeeds or throws, and the raw
                // operation pointer is released here once FromAbi has wrapped it.
                MarshalInterface<global::Windows.Foundation.IAsyncOperation<bool>>.DisposeAbi(__retval);
            }
        }

        /// <summary>
        /// Slot 7. The two callbacks are marshaled through the delegate classes' CreateMarshaler2,
        /// so native code reaches them through their slot-3 Invoke vtables, and they are passed as
        /// inspectable pointers.
        /// </summary>
        public static unsafe global::Windows.Foundation.IAsyncOperation<bool> RenderThumbnails(IObjectReference _obj, global::Windows.Storage.Streams.IInputStream input, string folderPath, string jobName, global::LFPRenderingComponent.CompletedPageDelegate completedPageDelegate, global::LFPRenderingComponent.ReleaseInputStreamDelegate releaseInputStreamDelegate, bool logToFile)
        {
            var ThisPtr = _obj.ThisPtr;
            ObjectReferenceValue __input = default;
            ObjectReferenceValue __completedPageDelegate = default;
            ObjectReferenceValue __releaseInputStreamDelegate = default;
            IntPtr __retval = default;
            try
            {
                __input = MarshalInterface<global::Windows.Storage.Streams.IInputStream>.CreateMarshaler2(input, global::ABI.Windows.Storage.Streams.IInputStreamMethods.IID);
                // The strings are pinned rather than allocated, so they need no cleanup in
                // finally, but their pointers are valid only inside the fixed block where the call
                // is made.
                MarshalString.Pinnable __folderPath = new(folderPath);
                MarshalString.Pinnable __jobName = new(jobName);
                __completedPageDelegate = global::ABI.LFPRenderingComponent.CompletedPageDelegate.CreateMarshaler2(completedPageDelegate);
                __releaseInputStreamDelegate = global::ABI.LFPRenderingComponent.ReleaseInputStreamDelegate.CreateMarshaler2(releaseInputStreamDelegate);
                // Both pinned strings share one fixed statement, so both addresses stay valid for
                // the whole native call.
                fixed (void* ___folderPath = __folderPath, ___jobName = __jobName)
                {
                    global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, byte, IntPtr*, int>**)ThisPtr)[7](ThisPtr, MarshalInterface<global::Windows.Storage.Streams.IInputStream>.GetAbi(__input), MarshalString.GetAbi(ref __folderPath), MarshalString.GetAbi(ref __jobName), MarshalInspectable<object>.GetAbi(__completedPageDelegate), MarshalInspectable<object>.GetAbi(__releaseInputStreamDelegate), (byte)(logToFile ? 1 : 0), &__retval));
                }
                global::System.GC.KeepAlive(_obj);
                Windows_Foundation_IAsyncOperation_1_Boolean.EnsureInitialized();
                return MarshalInterface<global::Windows.Foundation.IAsyncOperation<bool>>.FromAbi(__retval);
            }
            finally
            {
                MarshalInterface<global::Windows.Storage.Streams.IInputStream>.DisposeMarshaler(__input);
                MarshalInspectable<object>.DisposeMarshaler(__completedPageDelegate);
                // Disposing the delegate marshalers drops only this call's references; under COM
                // reference rules, native code that keeps a callback for later must have added its
                // own.
                MarshalInspectable<object>.DisposeMarshaler(__releaseInputStreamDelegate);
                MarshalInterface<global::Windows.Foundation.IAsyncOperation<bool>>.DisposeAbi(__retval);
            }
        }

        /// <summary>
        /// Slot 8. The seven out values come back through the addresses of locals and are copied to
        /// the out parameters only after the HRESULT check, so a failure throws with the caller's
        /// variables never assigned. The native argument order is input, xDim, yDim, copies, top,
        /// bottom, left, right, action, passthrough flag, result, and any change must keep that
        /// order.
        /// </summary>
        public static unsafe global::Windows.Foundation.IAsyncOperation<bool> GetTransformations(IObjectReference _obj, global::Windows.Storage.Streams.IInputStream input, out int xDim, out int yDim, out int copies, out int top, out int bottom, out int left, out int right, global::LFPRenderingComponent.Actions action, bool isPDFPassthrough)
        {
            var ThisPtr = _obj.ThisPtr;
            ObjectReferenceValue __input = default;
            int __xDim = default, __yDim = default, __copies = default, __top = default, __bottom = default, __left = default, __right = default;
            IntPtr __retval = default;
            try
            {
                __input = MarshalInterface<global::Windows.Storage.Streams.IInputStream>.CreateMarshaler2(input, global::ABI.Windows.Storage.Streams.IInputStreamMethods.IID);
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int*, int*, int*, int*, int*, int*, int*, int, byte, IntPtr*, int>**)ThisPtr)[8](ThisPtr, MarshalInterface<global::Windows.Storage.Streams.IInputStream>.GetAbi(__input), &__xDim, &__yDim, &__copies, &__top, &__bottom, &__left, &__right, (int)action, (byte)(isPDFPassthrough ? 1 : 0), &__retval));
                global::System.GC.KeepAlive(_obj);
                xDim = __xDim;
                yDim = __yDim;
                copies = __copies;
                top = __top;
                bottom = __bottom;
                left = __left;
                right = __right;
                Windows_Foundation_IAsyncOperation_1_Boolean.EnsureInitialized();
                return MarshalInterface<global::Windows.Foundation.IAsyncOperation<bool>>.FromAbi(__retval);
            }
            finally
            {
                MarshalInterface<global::Windows.Storage.Streams.IInputStream>.DisposeMarshaler(__input);
                MarshalInterface<global::Windows.Foundation.IAsyncOperation<bool>>.DisposeAbi(__retval);
            }
        }

        /// <summary>
        /// Slot 9. The call returns only an HRESULT, and the callback's marshaler is released in
        /// finally whether or not the native side accepted it.
        /// </summary>
        public static unsafe void SetIPPCreateJobRequestDelegate(IObjectReference _obj, global::LFPRenderingComponent.IPPCreateJobRequestDelegate ippCreateJobRequestDelegate)
        {
            var ThisPtr = _obj.ThisPtr;
            ObjectReferenceValue __ippCreateJobRequestDelegate = default;
            try
            {
                __ippCreateJobRequestDelegate = global::ABI.LFPRenderingComponent.IPPCreateJobRequestDelegate.CreateMarshaler2(ippCreateJobRequestDelegate);
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)ThisPtr)[9](ThisPtr, MarshalInspectable<object>.GetAbi(__ippCreateJobRequestDelegate)));
                global::System.GC.KeepAlive(_obj);
            }
            finally
            {
                MarshalInspectable<object>.DisposeMarshaler(__ippCreateJobRequestDelegate);
            }
        }

        /// <summary>
        /// Slot 10. Follows the same pattern as the render calls, but sets up the marshaling
        /// support for the uint operation instead of the bool one.
        /// </summary>
        public static unsafe global::Windows.Foundation.IAsyncOperation<uint> GetXPSNumberPages(IObjectReference _obj, global::Windows.Storage.Streams.IInputStream input)
        {
            var ThisPtr = _obj.ThisPtr;
            ObjectReferenceValue __input = default;
            IntPtr __retval = default;
            try
            {
                __input = MarshalInterface<global::Windows.Storage.Streams.IInputStream>.CreateMarshaler2(input, global::ABI.Windows.Storage.Streams.IInputStreamMethods.IID);
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr*, int>**)ThisPtr)[10](ThisPtr, MarshalInterface<global::Windows.Storage.Streams.IInputStream>.GetAbi(__input), &__retval));
                global::System.GC.KeepAlive(_obj);
                Windows_Foundation_IAsyncOperation_1_UInt32.EnsureInitialized();
                return MarshalInterface<global::Windows.Foundation.IAsyncOperation<uint>>.FromAbi(__retval);
            }
            finally
            {
                MarshalInterface<global::Windows.Storage.Streams.IInputStream>.DisposeMarshaler(__input);
                MarshalInterface<global::Windows.Foundation.IAsyncOperation<uint>>.DisposeAbi(__retval);
            }
        }

        // Properties: get at slot n, put at slot n + 1, in the order IFacade declares them.
        public static string get_ApplicationName(IObjectReference _obj) => GetString(_obj, 11);
        /// <summary>
        /// Seventeen properties fill slots 11 to 44 in get/put pairs, so a property inserted into
        /// the native interface shifts every later slot here.
        /// </summary>
        public static void set_ApplicationName(IObjectReference _obj, string value) => SetString(_obj, 12, value);
        public static double get_BandMaxMemUsage(IObjectReference _obj) => GetDouble(_obj, 13);
        public static void set_BandMaxMemUsage(IObjectReference _obj, double value) => SetDouble(_obj, 14, value);
        /// <summary>
        /// Bounding box edges and media sizes travel as plain 32-bit ints, by value on put and
        /// through a pointer on get.
        /// </summary>
        public static int get_BoundingBoxBottom(IObjectReference _obj) => GetInt32(_obj, 15);
        public static void set_BoundingBoxBottom(IObjectReference _obj, int value) => SetInt32(_obj, 16, value);
        public static int get_BoundingBoxLeft(IObjectReference _obj) => GetInt32(_obj, 17);
        public static void set_BoundingBoxLeft(IObjectReference _obj, int value) => SetInt32(_obj, 18, value);
        public static int get_BoundingBoxRight(IObjectReference _obj) => GetInt32(_obj, 19);
        public static void set_BoundingBoxRight(IObjectReference _obj, int value) => SetInt32(_obj, 20, value);
        public static int get_BoundingBoxTop(IObjectReference _obj) => GetInt32(_obj, 21);
        public static void set_BoundingBoxTop(IObjectReference _obj, int value) => SetInt32(_obj, 22, value);
        public static string get_ConfigFile(IObjectReference _obj) => GetString(_obj, 23);
        public static void set_ConfigFile(IObjectReference _obj, string value) => SetString(_obj, 24, value);
        /// <summary>
        /// Boolean properties go through GetBoolean and SetBoolean, which carry the value as a
        /// byte.
        /// </summary>
        public static bool get_DumpBands(IObjectReference _obj) => GetBoolean(_obj, 25);
        public static void set_DumpBands(IObjectReference _obj, bool value) => SetBoolean(_obj, 26, value);
        public static string get_JobName(IObjectReference _obj) => GetString(_obj, 27);
        public static void set_JobName(IObjectReference _obj, string value) => SetString(_obj, 28, value);
        public static string get_JobTicket(IObjectReference _obj) => GetString(_obj, 29);
        public static void set_JobTicket(IObjectReference _obj, string value) => SetString(_obj, 30, value);
        public static bool get_LogToFile(IObjectReference _obj) => GetBoolean(_obj, 31);
        public static void set_LogToFile(IObjectReference _obj, bool value) => SetBoolean(_obj, 32, value);
        public static int get_MediaSizeX(IObjectReference _obj) => GetInt32(_obj, 33);
        public static void set_MediaSizeX(IObjectReference _obj, int value) => SetInt32(_obj, 34, value);
        public static int get_MediaSizeY(IObjectReference _obj) => GetInt32(_obj, 35);
        public static void set_MediaSizeY(IObjectReference _obj, int value) => SetInt32(_obj, 36, value);
        public static string get_PSAVersion(IObjectReference _obj) => GetString(_obj, 37);
        public static void set_PSAVersion(IObjectReference _obj, string value) => SetString(_obj, 38, value);
        public static string get_PrintCabalities(IObjectReference _obj) => GetString(_obj, 39);
        public static void set_PrintCabalities(IObjectReference _obj, string value) => SetString(_obj, 40, value);
        /// <summary>
        /// The two memory-usage limits are doubles and the thread limit is an int; the helper's
        /// type must match the native property type at each slot.
        /// </summary>
        public static double get_RasterizationMaxMemUsage(IObjectReference _obj) => GetDouble(_obj, 41);
        public static void set_RasterizationMaxMemUsage(IObjectReference _obj, double value) => SetDouble(_obj, 42, value);
        public static int get_RasterizationMaxThreads(IObjectReference _obj) => GetInt32(_obj, 43);
        public static void set_RasterizationMaxThreads(IObjectReference _obj, int value) => SetInt32(_obj, 44, value);

        /// <summary>
        /// The native getter hands back a string handle the caller owns; FromAbi copies it into a
        /// managed string, and the finally releases the handle even when the HRESULT throws.
        /// </summary>
        private static unsafe string GetString(IObjectReference _obj, int slot)
        {
            var ThisPtr = _obj.ThisPtr;
            IntPtr __retval = default;
            try
            {
                // The slot picks the property's get entry, so every slot passed in must have this
                // signature.
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr*, int>**)ThisPtr)[slot](ThisPtr, &__retval));
                global::System.GC.KeepAlive(_obj);
                return MarshalString.FromAbi(__retval);
            }
            finally
            {
                MarshalString.DisposeAbi(__retval);
            }
        }

        private static unsafe void SetString(IObjectReference _obj, int slot, string value)
        {
            var ThisPtr = _obj.ThisPtr;
            // The value is pinned as a string reference with no allocation and is valid only
            // inside the fixed block; native code that keeps it must copy it.
            MarshalString.Pinnable __value = new(value);
            fixed (void* ___value = __value)
            {
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)ThisPtr)[slot](ThisPtr, MarshalString.GetAbi(ref __value)));
                global::System.GC.KeepAlive(_obj);
            }
        }

        /// <summary>
        /// Value types need no marshaler, so these helpers have no try/finally: the value goes by
        /// value on put and is written through a pointer to a local on get.
        /// </summary>
        private static unsafe double GetDouble(IObjectReference _obj, int slot)
        {
            var ThisPtr = _obj.ThisPtr;
            double __retval = default;
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, double*, int>**)ThisPtr)[slot](ThisPtr, &__retval));
            global::System.GC.KeepAlive(_obj);
            return __retval;
        }

        private static unsafe void SetDouble(IObjectReference _obj, int slot, double value)
        {
            var ThisPtr = _obj.ThisPtr;
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, double, int>**)ThisPtr)[slot](ThisPtr, value));
            global::System.GC.KeepAlive(_obj);
        }

        private static unsafe int GetInt32(IObjectReference _obj, int slot)
        {
            var ThisPtr = _obj.ThisPtr;
            int __retval = default;
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, int*, int>**)ThisPtr)[slot](ThisPtr, &__retval));
            global::System.GC.KeepAlive(_obj);
            return __retval;
        }

        private static unsafe void SetInt32(IObjectReference _obj, int slot, int value)
        {
            var ThisPtr = _obj.ThisPtr;
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, int, int>**)ThisPtr)[slot](ThisPtr, value));
            global::System.GC.KeepAlive(_obj);
        }

        /// <summary>
        /// Any nonzero byte reads as true.
        /// </summary>
        private static unsafe bool GetBoolean(IObjectReference _obj, int slot)
        {
            var ThisPtr = _obj.ThisPtr;
            byte __retval = default;
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, byte*, int>**)ThisPtr)[slot](ThisPtr, &__retval));
            global::System.GC.KeepAlive(_obj);
            return __retval != 0;
        }

        private static unsafe void SetBoolean(IObjectReference _obj, int slot, bool value)
        {
            var ThisPtr = _obj.ThisPtr;
            // True is sent as 1 and false as 0.
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<IntPtr, byte, int>**)ThisPtr)[slot](ThisPtr, (byte)(value ? 1 : 0)));
            global::System.GC.KeepAlive(_obj);
        }
    }
#nullable restore
}
