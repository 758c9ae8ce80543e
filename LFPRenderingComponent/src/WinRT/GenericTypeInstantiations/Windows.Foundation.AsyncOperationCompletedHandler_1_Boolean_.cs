/*
 * Native-callable completion handler for IAsyncOperation<bool>: it turns the native
 * async-operation pointer into a projected object and passes it, together with the status, to the
 * shared handler helper.
 */
using System;
using System.Runtime.InteropServices;
using WinRT;

namespace WinRT.GenericTypeInstantiations
{
#nullable enable
    internal static partial class Windows_Foundation_AsyncOperationCompletedHandler_1_Boolean
    {
        public static bool EnsureInitialized()
        {
            return Initialized;
        }

        /// <summary>
        /// Called from native code using the stdcall convention. The IAsyncOperation&lt;bool&gt;
        /// helper is initialized first so that asyncInfo can be wrapped; bool travels as byte in
        /// the ABI.
        /// </summary>
        [UnmanagedCallersOnly(CallConvs = new[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
        private static unsafe int Do_Abi_Invoke(nint thisPtr, nint asyncInfo, global::Windows.Foundation.AsyncStatus asyncStatus)
        {
            Windows_Foundation_IAsyncOperation_1_Boolean.EnsureInitialized();
            try
            {
                ABI.Windows.Foundation.AsyncOperationCompletedHandlerMethods<bool, byte>.Abi_Invoke(thisPtr, MarshalInterface<global::Windows.Foundation.IAsyncOperation<bool>>.FromAbi(asyncInfo), asyncStatus);
            }
            catch (Exception __exception__)
            {
                // Exceptions may not leave an UnmanagedCallersOnly method, so each one is recorded
                // as error info and returned as an HRESULT; 0 reports success.
                global::WinRT.ExceptionHelpers.SetErrorInfo(__exception__);
                return global::WinRT.ExceptionHelpers.GetHRForException(__exception__);
            }
            return 0;
        }
        private static bool Initialized { get; } = Init();
    }
#nullable restore
}
