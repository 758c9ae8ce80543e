/*
 * Managed wrapper for a native LFPRenderingComponent.Facade object: the public constructor
 * activates a new instance through the class's activation factory and holds it as an IFacade
 * reference, while FromAbi and the internal constructor wrap an existing one. Every method and
 * property passes that reference to the matching static helper in IFacadeMethods, so each access
 * is a call into the native object and the wrapper caches no values. Equality and hashing go by
 * the native interface pointer. Two per-object dictionaries used by the WinRT runtime are created
 * lazily and at most once, and QueryInterface calls are forwarded to the wrapped object.
 */
using ABI.LFPRenderingComponent;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;
using WinRT;
using WinRT.Interop;

namespace LFPRenderingComponent
{
    [global::WinRT.WindowsRuntimeType("LFPRenderingComponent")]
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.LFPRenderingComponent.Facade))]
    [global::ABI.LFPRenderingComponent.FacadeRcwFactory]
    [global::WinRT.ProjectedRuntimeClass(typeof(global::LFPRenderingComponent.IFacade))]
    unsafe public sealed class Facade : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.Runtime.InteropServices.Marshalling.IUnmanagedVirtualMethodTableProvider, global::System.IEquatable<global::LFPRenderingComponent.Facade>
    {
        /// <summary>
        /// The IFacade reference set by either constructor; all forwarding and identity checks go
        /// through it.
        /// </summary>
        private readonly global::WinRT.IObjectReference _inner;
        /// <summary>
        /// Created on first use by MakeQueryInterfaceCache; volatile so a dictionary published by
        /// one thread is seen by the others.
        /// </summary>
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
        /// <summary>
        /// Same lazy, once-only creation as the cache above, through MakeAdditionalTypeData.
        /// </summary>
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;
        /// <summary>
        /// Raw native pointer of the wrapped object, used by equality, hashing and the public
        /// constructor's registration step.
        /// </summary>
        private global::System.IntPtr ThisPtr
        {
            get
            {
                if (_inner is object)
                {
                    return _inner.ThisPtr;
                }
                else
                {
                    return ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr;
                }
            }
        }

        /// <summary>
        /// Alias for _inner: both constructors obtain it for the IFacade IID, so it can be handed
        /// straight to IFacadeMethods.
        /// </summary>
        private global::WinRT.IObjectReference _objRef_global__LFPRenderingComponent_IFacade => _inner;

        /// <summary>
        /// Activation factory for the runtime class, cached in the static field below. The cached
        /// reference is reused only if it is non-null and valid in the caller's current COM
        /// context; otherwise a fresh one is fetched by class name and stored, so code in another
        /// context gets a factory usable there. Two threads can both fetch at once, and the last
        /// store is the one kept.
        /// </summary>
        private static global::WinRT.IObjectReference _objRef_global__LFPRenderingComponent_Facade
        {
            get
            {
                global::WinRT.IObjectReference objRef = ___objRef_global__LFPRenderingComponent_Facade;
                return objRef is not null && objRef.IsInCurrentContext ? objRef : ___objRef_global__LFPRenderingComponent_Facade = global::WinRT.ActivationFactory.Get("LFPRenderingComponent.Facade");
            }
        }
        private static volatile global::WinRT.IObjectReference ___objRef_global__LFPRenderingComponent_Facade;


        /// <summary>
        /// Activation must come first, because registration reads ThisPtr, which comes from _inner.
        /// This wrapper is registered against the new native pointer before ComWrappersHelper.Init
        /// runs on the reference.
        /// </summary>
        public Facade()
        {
            _inner = ABI.WinRT.Interop.IActivationFactoryMethods.ActivateInstanceUnsafe(_objRef_global__LFPRenderingComponent_Facade, ABI.LFPRenderingComponent.IFacadeMethods.IID);
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            WinRT.ComWrappersHelper.Init(_inner, false);
        }

        /// <summary>
        /// A zero pointer yields null rather than a wrapper; any other pointer is turned into a
        /// Facade by MarshalInspectable.
        /// </summary>
        public static global::LFPRenderingComponent.Facade FromAbi(global::System.IntPtr thisPtr)
        {
            if (thisPtr == default)
            {
                return null;
            };

            return global::WinRT.MarshalInspectable<global::LFPRenderingComponent.Facade>.FromAbi(thisPtr);
        }

        /// <summary>
        /// Wraps an existing object reference by querying it for IFacade; unlike the public
        /// constructor, it neither activates a new instance nor registers the wrapper.
        /// </summary>
        internal Facade(global::WinRT.IObjectReference objRef)
        {
            _inner = objRef.As(ABI.LFPRenderingComponent.IFacadeMethods.IID);
        }

        /// <summary>
        /// Compares native pointers, with null counting as a zero pointer: two nulls are equal,
        /// null and a live wrapper are not, and two different managed wrappers over the same
        /// interface pointer are equal.
        /// </summary>
        public static bool operator ==(Facade x, Facade y)
        {
            return (x?.ThisPtr ?? default) == (y?.ThisPtr ?? default);
        }

        public static bool operator !=(Facade x, Facade y)
        {
            return !(x == y);
        }

        public bool Equals(Facade other)
        {
            return this == other;
        }

        /// <summary>
        /// Any object that is not a Facade, including null, compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Facade other && this == other;
        }

        /// <summary>
        /// Hashes the same pointer that == compares, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ThisPtr.GetHashCode();
        }
        /// <summary>
        /// Tells the runtime this object can be unwrapped to its native reference, which is _inner.
        /// </summary>
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        /// <summary>
        /// CompareExchange installs the new dictionary only while the field is still null; a thread
        /// that loses the race drops its own dictionary and reads back the winner's, so all callers
        /// share one instance.
        /// </summary>
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            _ = global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
            return _queryInterfaceCache;
        }

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        /// <summary>
        /// Same once-only pattern as MakeQueryInterfaceCache, applied to the additional type data.
        /// </summary>
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            _ = global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
            return _additionalTypeData;
        }

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        /// <summary>
        /// Starts the native operation and returns its IAsyncOperation; the bool result is
        /// available only once that operation completes. IFacadeMethods marshals the streams, the
        /// action value and the flag.
        /// </summary>
        public global::Windows.Foundation.IAsyncOperation<bool> RenderXPS(global::Windows.Storage.Streams.IInputStream input, global::Windows.Storage.Streams.IOutputStream output, global::LFPRenderingComponent.Actions action, bool isPDFPassthrough)
        {
            return ABI.LFPRenderingComponent.IFacadeMethods.RenderXPS(_objRef_global__LFPRenderingComponent_IFacade, input, output, action, isPDFPassthrough);
        }

        /// <summary>
        /// Both delegates are marshaled so that native code can call back into managed code;
        /// ReleaseInputStreamDelegate takes no arguments, and CompletedPageDelegate returns a bool
        /// to the native side.
        /// </summary>
        public global::Windows.Foundation.IAsyncOperation<bool> RenderThumbnails(global::Windows.Storage.Streams.IInputStream input, string folderPath, string jobName, global::LFPRenderingComponent.CompletedPageDelegate completedPageDelegate, global::LFPRenderingComponent.ReleaseInputStreamDelegate releaseInputStreamDelegate, bool logToFile)
        {
            return ABI.LFPRenderingComponent.IFacadeMethods.RenderThumbnails(_objRef_global__LFPRenderingComponent_IFacade, input, folderPath, jobName, completedPageDelegate, releaseInputStreamDelegate, logToFile);
        }

        /// <summary>
        /// The seven out values are assigned by the ABI call before this method returns, not when
        /// the returned operation completes.
        /// </summary>
        public global::Windows.Foundation.IAsyncOperation<bool> GetTransformations(global::Windows.Storage.Streams.IInputStream input, out int xDim, out int yDim, out int copies, out int top, out int bottom, out int left, out int right, global::LFPRenderingComponent.Actions action, bool isPDFPassthrough)
        {
            return ABI.LFPRenderingComponent.IFacadeMethods.GetTransformations(_objRef_global__LFPRenderingComponent_IFacade, input, out xDim, out yDim, out copies, out top, out bottom, out left, out right, action, isPDFPassthrough);
        }

        /// <summary>
        /// Synchronous: unlike the other methods here, this call returns no async operation.
        /// </summary>
        public void SetIPPCreateJobRequestDelegate(global::LFPRenderingComponent.IPPCreateJobRequestDelegate ippCreateJobRequestDelegate)
        {
            ABI.LFPRenderingComponent.IFacadeMethods.SetIPPCreateJobRequestDelegate(_objRef_global__LFPRenderingComponent_IFacade, ippCreateJobRequestDelegate);
        }

        /// <summary>
        /// The count is delivered through IAsyncOperation&lt;uint&gt;, whose ABI helpers are set up
        /// by the UInt32 generic instantiation classes.
        /// </summary>
        public global::Windows.Foundation.IAsyncOperation<uint> GetXPSNumberPages(global::Windows.Storage.Streams.IInputStream input)
        {
            return ABI.LFPRenderingComponent.IFacadeMethods.GetXPSNumberPages(_objRef_global__LFPRenderingComponent_IFacade, input);
        }

        /// <summary>
        /// Each getter and setter below is one call through IFacadeMethods on _inner; no value is
        /// cached, so every read goes back to the native object.
        /// </summary>
        public string ApplicationName
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_ApplicationName(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_ApplicationName(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public double BandMaxMemUsage
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_BandMaxMemUsage(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_BandMaxMemUsage(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public int BoundingBoxBottom
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_BoundingBoxBottom(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_BoundingBoxBottom(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public int BoundingBoxLeft
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_BoundingBoxLeft(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_BoundingBoxLeft(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public int BoundingBoxRight
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_BoundingBoxRight(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_BoundingBoxRight(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public int BoundingBoxTop
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_BoundingBoxTop(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_BoundingBoxTop(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public string ConfigFile
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_ConfigFile(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_ConfigFile(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public bool DumpBands
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_DumpBands(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_DumpBands(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public string JobName
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_JobName(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_JobName(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public string JobTicket
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_JobTicket(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_JobTicket(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public bool LogToFile
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_LogToFile(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_LogToFile(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public int MediaSizeX
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_MediaSizeX(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_MediaSizeX(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public int MediaSizeY
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_MediaSizeY(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_MediaSizeY(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public string PSAVersion
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_PSAVersion(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_PSAVersion(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public string PrintCabalities
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_PrintCabalities(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_PrintCabalities(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public double RasterizationMaxMemUsage
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_RasterizationMaxMemUsage(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_RasterizationMaxMemUsage(_objRef_global__LFPRenderingComponent_IFacade, value);
        }

        public int RasterizationMaxThreads
        {
            get => ABI.LFPRenderingComponent.IFacadeMethods.get_RasterizationMaxThreads(_objRef_global__LFPRenderingComponent_IFacade);
            set => ABI.LFPRenderingComponent.IFacadeMethods.set_RasterizationMaxThreads(_objRef_global__LFPRenderingComponent_IFacade, value);
        }
        /// <summary>
        /// Always false, so this check never holds back an interface id from the native object.
        /// </summary>
        private bool IsOverridableInterface(Guid iid) => false;
        /// <summary>
        /// ppv is cleared first so that every NotHandled path leaves it zero. IInspectable and
        /// IWeakReferenceSource are left to the runtime's default handling; any other IID is
        /// requested from the wrapped native object, and a non-negative HRESULT from TryAs means
        /// the object supplied the pointer.
        /// </summary>
        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref Guid iid, out IntPtr ppv)
        {
            ppv = default;

            if (IsOverridableInterface(iid) || iid == IID.IID_IInspectable || iid == IID.IID_IWeakReferenceSource)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
    }
}
