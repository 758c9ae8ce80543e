/*
 * Parameterless callback passed to Facade.RenderThumbnails;
 * ReleaseInputStreamDelegateWinRTTypeDetails supplies its ABI interface entry through the
 * WinRTExposedType attribute.
 */
using WinRT;
using ABI.LFPRenderingComponent;

#nullable enable
namespace LFPRenderingComponent
{
    [global::WinRT.WindowsRuntimeType("LFPRenderingComponent")]
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.LFPRenderingComponent.ReleaseInputStreamDelegate))]
    [global::WinRT.WinRTExposedType(typeof(global::ABI.LFPRenderingComponent.ReleaseInputStreamDelegateWinRTTypeDetails))]
    public delegate void ReleaseInputStreamDelegate();
}
