/*
 * Connects three callback delegate types and the Facade class to the Windows Runtime ABI through
 * the C#/WinRT runtime. Each delegate class works in two directions. Managed delegates become
 * native references through CreateMarshaler, CreateMarshaler2 and FromManaged. Native callers
 * reach them through Do_Abi_Invoke, which finds the managed delegate behind the pointer and turns
 * any exception into an HRESULT. Native delegate pointers come back as managed delegates through
 * FromAbi or CreateRcw, which wrap the pointer in a NativeDelegateWrapper. The TypeDetails classes
 * pair each IID with its vtable pointer for ComWrappers, and the Facade struct and factory
 * attribute do the matching work for the Facade class.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace ABI.LFPRenderingComponent
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [Guid("00129D2E-84E4-5425-96FA-BFD907E20F77")]
    unsafe public static partial class CompletedPageDelegate
    {
        /// <summary>
        /// Vtable pointer that CompletedPageDelegateWinRTTypeDetails hands to ComWrappers for this
        /// delegate's IID, so native callers holding a wrapped managed delegate reach it through
        /// this table.
        /// </summary>
        public static readonly IntPtr AbiToProjectionVftablePtr;
        /// <summary>
        /// A null delegate yields a null reference without calling MarshalDelegate at all.
        /// Otherwise the reference is built for this delegate's IID, and each one must later go to
        /// DisposeMarshaler.
        /// </summary>
        public static global::WinRT.IObjectReference CreateMarshaler(global::LFPRenderingComponent.CompletedPageDelegate managedDelegate) => managedDelegate is not null ? global::WinRT.MarshalDelegate.CreateMarshaler(managedDelegate, IID) : null;
        /// <summary>
        /// Struct-returning form used by FromManaged and CreateMarshalerArray. Unlike
        /// CreateMarshaler, it passes the delegate to MarshalDelegate as is and leaves null
        /// handling to that call.
        /// </summary>
        public static global::WinRT.ObjectReferenceValue CreateMarshaler2(global::LFPRenderingComponent.CompletedPageDelegate managedDelegate) { return global::WinRT.MarshalDelegate.CreateMarshaler2(managedDelegate, IID); }

        /// <summary>
        /// Reads the raw pointer held by a reference from CreateMarshaler, for passing into a
        /// native call while that reference is still undisposed.
        /// </summary>
        public static IntPtr GetAbi(global::WinRT.IObjectReference value) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.GetAbi(value);
        /// <summary>
        /// Reverse of FromManaged: turns a native delegate pointer into a managed
        /// CompletedPageDelegate through MarshalDelegate.
        /// </summary>
        public static global::LFPRenderingComponent.CompletedPageDelegate FromAbi(IntPtr nativeDelegate) => global::WinRT.MarshalDelegate.FromAbi<global::LFPRenderingComponent.CompletedPageDelegate>(nativeDelegate);
        /// <summary>
        /// Gets an object reference for this IID from the pointer, wraps it, and returns the
        /// wrapper's Invoke as the delegate. Because the delegate's target is the wrapper, the
        /// wrapper and its native reference stay alive for as long as the returned delegate does.
        /// </summary>
        public static global::LFPRenderingComponent.CompletedPageDelegate CreateRcw(IntPtr ptr) => new ABI.LFPRenderingComponent.CompletedPageDelegate.NativeDelegateWrapper(global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface<global::WinRT.Interop.IUnknownVftbl>(ptr, IID)).Invoke;

        /// <summary>
        /// Detach takes the pointer out of the ObjectReferenceValue, so the reference now belongs
        /// to the caller, who releases it with DisposeAbi.
        /// </summary>
        public static IntPtr FromManaged(global::LFPRenderingComponent.CompletedPageDelegate managedDelegate) => CreateMarshaler2(managedDelegate).Detach();

        /// <summary>
        /// Releases a reference made by CreateMarshaler; each CreateMarshaler call needs one
        /// matching call here.
        /// </summary>
        public static void DisposeMarshaler(global::WinRT.IObjectReference value) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.DisposeMarshaler(value);
        /// <summary>
        /// Releases a raw pointer from FromManaged, which owns a reference after Detach.
        /// </summary>
        public static void DisposeAbi(IntPtr abi) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.DisposeAbi(abi);
        /// <summary>
        /// Each element is marshaled through CreateMarshaler2, and the returned MarshalerArray
        /// holds those references until DisposeMarshalerArray is called on it.
        /// </summary>
        public static global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.MarshalerArray CreateMarshalerArray(global::LFPRenderingComponent.CompletedPageDelegate[] array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        public static (int length, IntPtr data) GetAbiArray(object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.GetAbiArray(box);
        /// <summary>
        /// Allocates a new managed array and converts each native element with FromAbi.
        /// </summary>
        public static global::LFPRenderingComponent.CompletedPageDelegate[] FromAbiArray(object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.FromAbiArray(box, FromAbi);
        /// <summary>
        /// Same per-element FromAbi conversion, but it writes into the caller's existing array
        /// instead of allocating one.
        /// </summary>
        public static void CopyAbiArray(global::LFPRenderingComponent.CompletedPageDelegate[] array, object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.CopyAbiArray(array, box, FromAbi);
        /// <summary>
        /// Each element goes through FromManaged, so each pointer in the returned buffer owns a
        /// reference; release the buffer with DisposeAbiArray.
        /// </summary>
        public static (int length, IntPtr data) FromManagedArray(global::LFPRenderingComponent.CompletedPageDelegate[] array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.FromManagedArray(array, (o) => FromManaged(o));
        public static void DisposeMarshalerArray(global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.MarshalerArray array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.CompletedPageDelegate>.DisposeMarshalerArray(array);
        /// <summary>
        /// Releases native delegate arrays through the shared MarshalInspectable helper, the same
        /// one the Facade struct uses.
        /// </summary>
        public static void DisposeAbiArray(object box) => global::WinRT.MarshalInspectable<object>.DisposeAbiArray(box);

        /// <summary>
        /// Native code calls this through the vtable. UnmanagedCallersOnly with stdcall means C#
        /// cannot call it directly and no exception may leave it, which is why the body catches
        /// everything.
        /// </summary>
        [global::System.Runtime.InteropServices.UnmanagedCallersOnlyAttribute(CallConvs = new Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
        private static unsafe int Do_Abi_Invoke(IntPtr thisPtr, IntPtr filePath, int pageNumber, int totalPages, byte* result)
        {
            // *result is cleared before the try, so a failed call leaves false (0) in the caller's
            // slot instead of whatever it held before.
            bool __result = default;
            *result = default;
            try
            {
                // FindObject maps thisPtr back to the managed delegate behind it, and
                // MarshalString.FromAbi turns the HSTRING into a string, while pageNumber and
                // totalPages pass through as plain ints. The returned bool is then written as one
                // byte, 1 or 0, because the ABI boolean is a single byte.
                __result = global::WinRT.ComWrappersSupport.FindObject<global::LFPRenderingComponent.CompletedPageDelegate>(thisPtr).Invoke(global::WinRT.MarshalString.FromAbi(filePath), pageNumber, totalPages);
                *result = __result ? (byte)1 : (byte)0;
            }
            catch (Exception __exception__)
            {
                // Records the exception as error info that the native caller can query, then
                // returns its failing HRESULT. Because the assignment to *result never ran, the
                // caller still sees 0.
                global::WinRT.ExceptionHelpers.SetErrorInfo(__exception__);
                return global::WinRT.ExceptionHelpers.GetHRForException(__exception__);
            }
            // S_OK; on this path *result holds the delegate's answer.
            return 0;
        }

        private sealed partial class NativeDelegateWrapper : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.Runtime.InteropServices.Marshalling.IUnmanagedVirtualMethodTableProvider
        {
            /// <summary>
            /// Reference to the native delegate's IUnknown; NativeObject hands it to the WinRT
            /// runtime.
            /// </summary>
            private readonly global::WinRT.ObjectReference<global::WinRT.Interop.IUnknownVftbl> _nativeDelegate;

            public NativeDelegateWrapper(global::WinRT.ObjectReference<global::WinRT.Interop.IUnknownVftbl> nativeDelegate)
            {
                _nativeDelegate = nativeDelegate;
            }

            /// <summary>
            /// Lets C#/WinRT find the native object behind this wrapper, for example when the
            /// delegate is marshaled back to native code.
            /// </summary>
            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _nativeDelegate;
            /// <summary>
            /// True tells the runtime it can use NativeObject directly for this wrapper instead of
            /// wrapping the managed delegate again.
            /// </summary>
            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

            /// <summary>
            /// Lazily creates the query-interface cache on first use, and is safe when several
            /// threads get there at once.
            /// </summary>
            private global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                // Installs a new dictionary only while the field is still null. If two threads
                // race, one dictionary wins and the other is discarded.
                Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
                // Reads the field again instead of returning the dictionary it just built, so the
                // losing thread also gets the winner's instance.
                return _queryInterfaceCache;
            }
            /// <summary>
            /// Declared volatile so a thread that sees a non-null field also sees the fully built
            /// dictionary. It stays null until first access.
            /// </summary>
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache = null;
            /// <summary>
            /// Interface references obtained by casting this wrapper to other interfaces, keyed by
            /// the interface's type handle; built on first access by MakeQueryInterfaceCache.
            /// </summary>
            global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();

            /// <summary>
            /// Same lazy compare-and-swap pattern as MakeQueryInterfaceCache, for per-type data the
            /// WinRT runtime attaches to this object.
            /// </summary>
            private global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, object> MakeAdditionalTypeData()
            {
                Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
                return _additionalTypeData;
            }
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, object> _additionalTypeData = null;
            /// <summary>
            /// Built on first access; later reads return the same dictionary.
            /// </summary>
            global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        }
    }
}
namespace ABI.LFPRenderingComponent
{
    /// <summary>
    /// Gives ComWrappers the interface entry for CompletedPageDelegate, so a managed delegate
    /// exposed to native code answers its IID with AbiToProjectionVftablePtr.
    /// </summary>
    internal sealed class CompletedPageDelegateWinRTTypeDetails : global::WinRT.DelegateTypeDetails<global::LFPRenderingComponent.CompletedPageDelegate>
    {
        public override global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry GetDelegateInterface()
        {
            return new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry() { IID = CompletedPageDelegate.IID, Vtable = CompletedPageDelegate.AbiToProjectionVftablePtr };
        }
    }
}
namespace ABI.LFPRenderingComponent
{
    /// <summary>
    /// Marshaling helpers for the Facade runtime class. Instances cross the boundary as inspectable
    /// pointers for IFacadeMethods.IID rather than as delegates.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public struct Facade
    {
        /// <summary>
        /// Null maps to a null reference. Otherwise MarshalInspectable builds a reference to the
        /// object for IFacadeMethods.IID.
        /// </summary>
        public static global::WinRT.IObjectReference CreateMarshaler(global::LFPRenderingComponent.Facade obj) => obj is not null ? global::WinRT.MarshalInspectable<global::LFPRenderingComponent.Facade>.CreateMarshaler<global::WinRT.Interop.IUnknownVftbl>(obj, IFacadeMethods.IID, true) : null;
        /// <summary>
        /// Struct-returning form used by FromManaged and CreateMarshalerArray, with the same IID
        /// and flag as CreateMarshaler.
        /// </summary>
        public static global::WinRT.ObjectReferenceValue CreateMarshaler2(global::LFPRenderingComponent.Facade obj) => global::WinRT.MarshalInspectable<object>.CreateMarshaler2(obj, IFacadeMethods.IID, true);

        /// <summary>
        /// A null reference gives IntPtr.Zero, so a null marshaler can be passed straight into a
        /// native call.
        /// </summary>
        public static IntPtr GetAbi(global::WinRT.IObjectReference value) => value is null ? IntPtr.Zero : global::WinRT.MarshalInterfaceHelper<object>.GetAbi(value);
        /// <summary>
        /// Defers to the projected Facade class's own FromAbi.
        /// </summary>
        public static global::LFPRenderingComponent.Facade FromAbi(IntPtr thisPtr) => global::LFPRenderingComponent.Facade.FromAbi(thisPtr);
        /// <summary>
        /// Null becomes IntPtr.Zero. Otherwise the detached pointer owns a reference that must be
        /// released, for example through DisposeAbi.
        /// </summary>
        public static IntPtr FromManaged(global::LFPRenderingComponent.Facade obj) => obj is not null ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;
        public static global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.Facade>.MarshalerArray CreateMarshalerArray(global::LFPRenderingComponent.Facade[] array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.Facade>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        public static (int length, IntPtr data) GetAbiArray(object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.Facade>.GetAbiArray(box);
        public static global::LFPRenderingComponent.Facade[] FromAbiArray(object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.Facade>.FromAbiArray(box, FromAbi);
        public static void CopyAbiArray(global::LFPRenderingComponent.Facade[] array, object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.Facade>.CopyAbiArray(array, box, FromAbi);
        /// <summary>
        /// Each element goes through FromManaged, so null elements become zero pointers and the
        /// others own a reference.
        /// </summary>
        public static (int length, IntPtr data) FromManagedArray(global::LFPRenderingComponent.Facade[] array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.Facade>.FromManagedArray(array, (o) => FromManaged(o));

        /// <summary>
        /// Releases through the untyped inspectable helper, matching the MarshalInspectable call
        /// that built the reference.
        /// </summary>
        public static void DisposeMarshaler(global::WinRT.IObjectReference value) => global::WinRT.MarshalInspectable<object>.DisposeMarshaler(value);
        public static void DisposeMarshalerArray(global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.Facade>.MarshalerArray array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.Facade>.DisposeMarshalerArray(array);
        /// <summary>
        /// Releases a pointer handed out by FromManaged.
        /// </summary>
        public static void DisposeAbi(IntPtr abi) => global::WinRT.MarshalInspectable<object>.DisposeAbi(abi);
        public static void DisposeAbiArray(object box) => global::WinRT.MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
namespace ABI.LFPRenderingComponent
{
    /// <summary>
    /// When the WinRT runtime meets a native Facade instance, CreateInstance builds the managed
    /// Facade around the inspectable's object reference, so both use that one native reference.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal sealed class FacadeRcwFactoryAttribute : global::WinRT.WinRTImplementationTypeRcwFactoryAttribute
    {
        public override object CreateInstance(global::WinRT.IInspectable inspectable) => new global::LFPRenderingComponent.Facade(inspectable.ObjRef);
    }
}
namespace ABI.LFPRenderingComponent
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [Guid("A42E92EF-0CA6-5A4C-8915-7F4CA6B50B93")]
    unsafe public static partial class IPPCreateJobRequestDelegate
    {
        /// <summary>
        /// Vtable pointer that IPPCreateJobRequestDelegateWinRTTypeDetails hands out for this
        /// delegate's IID.
        /// </summary>
        public static readonly IntPtr AbiToProjectionVftablePtr;
        /// <summary>
        /// Same marshaling surface as CompletedPageDelegate, typed for IPPCreateJobRequestDelegate;
        /// a null delegate gives a null reference.
        /// </summary>
        public static global::WinRT.IObjectReference CreateMarshaler(global::LFPRenderingComponent.IPPCreateJobRequestDelegate managedDelegate) => managedDelegate is not null ? global::WinRT.MarshalDelegate.CreateMarshaler(managedDelegate, IID) : null;
        public static global::WinRT.ObjectReferenceValue CreateMarshaler2(global::LFPRenderingComponent.IPPCreateJobRequestDelegate managedDelegate) { return global::WinRT.MarshalDelegate.CreateMarshaler2(managedDelegate, IID); }

        public static IntPtr GetAbi(global::WinRT.IObjectReference value) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.GetAbi(value);
        public static global::LFPRenderingComponent.IPPCreateJobRequestDelegate FromAbi(IntPtr nativeDelegate) => global::WinRT.MarshalDelegate.FromAbi<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>(nativeDelegate);
        /// <summary>
        /// Wraps the native pointer for this IID and returns the wrapper's Invoke, so the wrapper
        /// lives as long as the returned delegate.
        /// </summary>
        public static global::LFPRenderingComponent.IPPCreateJobRequestDelegate CreateRcw(IntPtr ptr) => new ABI.LFPRenderingComponent.IPPCreateJobRequestDelegate.NativeDelegateWrapper(global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface<global::WinRT.Interop.IUnknownVftbl>(ptr, IID)).Invoke;

        /// <summary>
        /// Detached pointer owned by the caller; release it with DisposeAbi.
        /// </summary>
        public static IntPtr FromManaged(global::LFPRenderingComponent.IPPCreateJobRequestDelegate managedDelegate) => CreateMarshaler2(managedDelegate).Detach();

        public static void DisposeMarshaler(global::WinRT.IObjectReference value) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.DisposeMarshaler(value);
        public static void DisposeAbi(IntPtr abi) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.DisposeAbi(abi);
        public static global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.MarshalerArray CreateMarshalerArray(global::LFPRenderingComponent.IPPCreateJobRequestDelegate[] array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        public static (int length, IntPtr data) GetAbiArray(object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.GetAbiArray(box);
        public static global::LFPRenderingComponent.IPPCreateJobRequestDelegate[] FromAbiArray(object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.FromAbiArray(box, FromAbi);
        public static void CopyAbiArray(global::LFPRenderingComponent.IPPCreateJobRequestDelegate[] array, object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.CopyAbiArray(array, box, FromAbi);
        /// <summary>
        /// Every element goes through FromManaged and owns a reference until DisposeAbiArray runs.
        /// </summary>
        public static (int length, IntPtr data) FromManagedArray(global::LFPRenderingComponent.IPPCreateJobRequestDelegate[] array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.FromManagedArray(array, (o) => FromManaged(o));
        public static void DisposeMarshalerArray(global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.MarshalerArray array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>.DisposeMarshalerArray(array);
        public static void DisposeAbiArray(object box) => global::WinRT.MarshalInspectable<object>.DisposeAbiArray(box);

        /// <summary>
        /// Native entry for the callback that takes xDim, yDim, copies and inputBin as plain ints
        /// and returns an IOutputStream pointer through result.
        /// </summary>
        [global::System.Runtime.InteropServices.UnmanagedCallersOnlyAttribute(CallConvs = new Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
        private static unsafe int Do_Abi_Invoke(IntPtr thisPtr, int xDim, int yDim, int copies, int inputBin, IntPtr* result)
        {
            // *result is cleared first, so any failure hands the caller a null stream pointer.
            global::Windows.Storage.Streams.IOutputStream __result = default;
            *result = default;
            try
            {
                // The stream returned by the managed delegate is marshaled with
                // MarshalInterface.FromManaged, which gives the native caller a pointer it owns
                // and must release.
                __result = global::WinRT.ComWrappersSupport.FindObject<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>(thisPtr).Invoke(xDim, yDim, copies, inputBin);
                *result = global::WinRT.MarshalInterface<global::Windows.Storage.Streams.IOutputStream>.FromManaged(__result);
            }
            catch (Exception __exception__)
            {
                // The exception becomes error info plus a failing HRESULT. result stays null even
                // if marshaling the stream threw, because the assignment never completed.
                global::WinRT.ExceptionHelpers.SetErrorInfo(__exception__);
                return global::WinRT.ExceptionHelpers.GetHRForException(__exception__);
            }
            // S_OK; result now holds the marshaled stream.
            return 0;
        }

        private sealed partial class NativeDelegateWrapper : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.Runtime.InteropServices.Marshalling.IUnmanagedVirtualMethodTableProvider
        {
            /// <summary>
            /// Native delegate reference that NativeObject exposes to the runtime.
            /// </summary>
            private readonly global::WinRT.ObjectReference<global::WinRT.Interop.IUnknownVftbl> _nativeDelegate;

            public NativeDelegateWrapper(global::WinRT.ObjectReference<global::WinRT.Interop.IUnknownVftbl> nativeDelegate)
            {
                _nativeDelegate = nativeDelegate;
            }

            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _nativeDelegate;
            /// <summary>
            /// Lets the runtime use the native object directly when this wrapper goes back to
            /// native code.
            /// </summary>
            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

            private global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                // Only the first thread to get here installs its dictionary; a racing thread's
                // dictionary is dropped.
                Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
                // Re-reading the field gives every thread the single installed instance.
                return _queryInterfaceCache;
            }
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache = null;
            global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();

            private global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, object> MakeAdditionalTypeData()
            {
                // Same compare-and-swap publication as the query-interface cache above.
                Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
                return _additionalTypeData;
            }
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, object> _additionalTypeData = null;
            global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        }
    }
}
namespace ABI.LFPRenderingComponent
{
    internal sealed class IPPCreateJobRequestDelegateWinRTTypeDetails : global::WinRT.DelegateTypeDetails<global::LFPRenderingComponent.IPPCreateJobRequestDelegate>
    {
        public override global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry GetDelegateInterface()
        {
            return new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry() { IID = IPPCreateJobRequestDelegate.IID, Vtable = IPPCreateJobRequestDelegate.AbiToProjectionVftablePtr };
        }
    }
}
namespace ABI.LFPRenderingComponent
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [Guid("DE3AB304-2D3D-5557-98C6-1FBDD0507DF7")]
    unsafe public static partial class ReleaseInputStreamDelegate
    {
        /// <summary>
        /// Vtable pointer that ReleaseInputStreamDelegateWinRTTypeDetails hands out for this
        /// delegate's IID.
        /// </summary>
        public static readonly IntPtr AbiToProjectionVftablePtr;
        /// <summary>
        /// Null gives a null reference; otherwise the reference must later go to DisposeMarshaler.
        /// </summary>
        public static global::WinRT.IObjectReference CreateMarshaler(global::LFPRenderingComponent.ReleaseInputStreamDelegate managedDelegate) => managedDelegate is not null ? global::WinRT.MarshalDelegate.CreateMarshaler(managedDelegate, IID) : null;
        public static global::WinRT.ObjectReferenceValue CreateMarshaler2(global::LFPRenderingComponent.ReleaseInputStreamDelegate managedDelegate) { return global::WinRT.MarshalDelegate.CreateMarshaler2(managedDelegate, IID); }

        public static IntPtr GetAbi(global::WinRT.IObjectReference value) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.GetAbi(value);
        public static global::LFPRenderingComponent.ReleaseInputStreamDelegate FromAbi(IntPtr nativeDelegate) => global::WinRT.MarshalDelegate.FromAbi<global::LFPRenderingComponent.ReleaseInputStreamDelegate>(nativeDelegate);
        /// <summary>
        /// The returned delegate is bound to the wrapper's Invoke, which keeps the native reference
        /// alive with it.
        /// </summary>
        public static global::LFPRenderingComponent.ReleaseInputStreamDelegate CreateRcw(IntPtr ptr) => new ABI.LFPRenderingComponent.ReleaseInputStreamDelegate.NativeDelegateWrapper(global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface<global::WinRT.Interop.IUnknownVftbl>(ptr, IID)).Invoke;

        /// <summary>
        /// The caller owns the detached pointer and releases it through DisposeAbi.
        /// </summary>
        public static IntPtr FromManaged(global::LFPRenderingComponent.ReleaseInputStreamDelegate managedDelegate) => CreateMarshaler2(managedDelegate).Detach();

        public static void DisposeMarshaler(global::WinRT.IObjectReference value) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.DisposeMarshaler(value);
        public static void DisposeAbi(IntPtr abi) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.DisposeAbi(abi);
        public static global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.MarshalerArray CreateMarshalerArray(global::LFPRenderingComponent.ReleaseInputStreamDelegate[] array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        public static (int length, IntPtr data) GetAbiArray(object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.GetAbiArray(box);
        public static global::LFPRenderingComponent.ReleaseInputStreamDelegate[] FromAbiArray(object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.FromAbiArray(box, FromAbi);
        public static void CopyAbiArray(global::LFPRenderingComponent.ReleaseInputStreamDelegate[] array, object box) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.CopyAbiArray(array, box, FromAbi);
        /// <summary>
        /// Every element goes through FromManaged and owns a reference until DisposeAbiArray runs.
        /// </summary>
        public static (int length, IntPtr data) FromManagedArray(global::LFPRenderingComponent.ReleaseInputStreamDelegate[] array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.FromManagedArray(array, (o) => FromManaged(o));
        public static void DisposeMarshalerArray(global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.MarshalerArray array) => global::WinRT.MarshalInterfaceHelper<global::LFPRenderingComponent.ReleaseInputStreamDelegate>.DisposeMarshalerArray(array);
        public static void DisposeAbiArray(object box) => global::WinRT.MarshalInspectable<object>.DisposeAbiArray(box);

        /// <summary>
        /// Native entry for the parameterless callback. There is no result pointer, so the HRESULT
        /// is the only value returned.
        /// </summary>
        [global::System.Runtime.InteropServices.UnmanagedCallersOnlyAttribute(CallConvs = new Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
        private static int Do_Abi_Invoke(IntPtr thisPtr)
        {
            try
            {
                // Invokes the managed delegate found for thisPtr; nothing is marshaled in or out.
                global::WinRT.ComWrappersSupport.FindObject<global::LFPRenderingComponent.ReleaseInputStreamDelegate>(thisPtr).Invoke();
            }
            catch (Exception __exception__)
            {
                // A thrown exception is reported only as error info and an HRESULT, the native
                // caller's sole sign of failure.
                global::WinRT.ExceptionHelpers.SetErrorInfo(__exception__);
                return global::WinRT.ExceptionHelpers.GetHRForException(__exception__);
            }
            // 0 means the delegate ran to completion.
            return 0;
        }

        private sealed partial class NativeDelegateWrapper : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.Runtime.InteropServices.Marshalling.IUnmanagedVirtualMethodTableProvider
        {
            /// <summary>
            /// Native delegate reference that NativeObject exposes to the runtime.
            /// </summary>
            private readonly global::WinRT.ObjectReference<global::WinRT.Interop.IUnknownVftbl> _nativeDelegate;

            public NativeDelegateWrapper(global::WinRT.ObjectReference<global::WinRT.Interop.IUnknownVftbl> nativeDelegate)
            {
                _nativeDelegate = nativeDelegate;
            }

            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _nativeDelegate;
            /// <summary>
            /// Lets the runtime reuse the native object when this wrapper is marshaled back.
            /// </summary>
            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

            private global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                // Publishes one dictionary across racing threads; any extra one built in a race is
                // discarded.
                Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
                return _queryInterfaceCache;
            }
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache = null;
            global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();

            private global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, object> MakeAdditionalTypeData()
            {
                Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
                return _additionalTypeData;
            }
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, object> _additionalTypeData = null;
            /// <summary>
            /// Lazily built per-type data store, with the same compare-and-swap publication as the
            /// query-interface cache.
            /// </summary>
            global::System.Collections.Concurrent.ConcurrentDictionary<RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        }
    }
}
