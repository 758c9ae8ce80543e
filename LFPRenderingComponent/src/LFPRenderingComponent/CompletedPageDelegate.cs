/*
 * Callback passed to Facade.RenderThumbnails; it receives a file path, a page number and the total
 * page count, and returns a bool to the native caller.
 */
using ABI.LFPRenderingComponent;

#nullable enable
namespace LFPRenderingComponent
{
    [global::WinRT.WindowsRuntimeType("LFPRenderingComponent")]
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.LFPRenderingComponent.CompletedPageDelegate))]
    [global::WinRT.WinRTExposedType(typeof(global::ABI.LFPRenderingComponent.CompletedPageDelegateWinRTTypeDetails))]
    public delegate bool CompletedPageDelegate(string filePath, int pageNumber, int totalPages);
}
