/*
 * Callback set through Facade.SetIPPCreateJobRequestDelegate; it receives two dimensions, a copy
 * count and an input bin as integers, and returns an IOutputStream to native code.
 */
using LFPRenderingComponent;
using Windows.Storage.Streams;
using WinRT;

#nullable enable
namespace LFPRenderingComponent
{
    [global::WinRT.WindowsRuntimeType("LFPRenderingComponent")]
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.LFPRenderingComponent.IPPCreateJobRequestDelegate))]
    [global::WinRT.WinRTExposedType(typeof(global::ABI.LFPRenderingComponent.IPPCreateJobRequestDelegateWinRTTypeDetails))]
    public delegate global::Windows.Storage.Streams.IOutputStream IPPCreateJobRequestDelegate(int xDim, int yDim, int copies, int inputBin);
}
