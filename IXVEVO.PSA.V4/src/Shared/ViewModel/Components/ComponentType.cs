/*
 * Lists the kinds of settings UI components, numbered consecutively from 0 to 21 with no gaps.
 * Every value is written out, so reordering the lines leaves each member's number unchanged. A new
 * member needs the next free number, which is 22.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    public enum ComponentType
    {
        SimpleComboComponent = 0,
        SimpleSwitchComponent = 1,
        ImageRadioComponent = 2,
        SimpleNumericComponent = 3,
        PrintQualityComponent = 4,
        ScalingComponent = 5,
        SecurityFeatureComponent = 6,
        PaperSizeComponent = 7,
        PaperTypeComponent = 8,
        CMYKColorComponent = 9,
        PageMirrorImageComponent = 10,
        BorderlessComponent = 11,
        InputBinComponent = 12,
        JobAccountComponent = 13,
        AccountIdComponent = 14,
        ColorAdjustmentsComponent = 15,
        ActivatePdfPasstroughComponent = 16,
        RenderingEngineComponent = 17,
        UnitsPreferenceComponent = 18,
        FamilyFilteringComponent = 19,
        JobStorageDeleteComponent = 20,
        BorderlessKeepScaleComponent = 21,
    }
}
