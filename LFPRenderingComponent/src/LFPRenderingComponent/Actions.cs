/*
 * Lists the actions the rendering component accepts; members take implicit values 0 through 5 in
 * declaration order, so reordering or inserting one changes the integer sent across the ABI.
 */
using ABI.LFPRenderingComponent;

#nullable enable
namespace LFPRenderingComponent
{
    [global::WinRT.WindowsRuntimeType("LFPRenderingComponent")]
    [global::WinRT.WinRTExposedType(typeof(global::WinRT.EnumTypeDetails<global::LFPRenderingComponent.Actions>))]
    public enum Actions
    {
        PCL3GuiBertDune,
        PCL3GuiBertSirius,
        PCL3GuiAtlas,
        PDFPackage,
        OnlySaveAsImage,
        PJLPDF,
    }
}
