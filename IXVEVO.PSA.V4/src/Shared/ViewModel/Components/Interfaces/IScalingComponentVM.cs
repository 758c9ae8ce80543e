/*
 * Scaling component that combines page scaling, scale-offset alignment and target media size
 * feature parts with a numeric scale component. It also has a scale-to-fit flag, whose changes are
 * announced through ScaleToFitChanged, and an IsValid flag used for validation.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IScalingComponentVM : IComponentViewModel, Interface.IValidationCheckable
    {
        event ScaleToFitChangedHandler ScaleToFitChanged;
        int PageScalingDefaultValue { get; }
        bool IsScaleToFit { get; set; }
        bool IsScaleToFitVisible { get; set; }
        bool IsValid { get; set; }
        IFeaturePartViewModel PageScalingPartVM { get; }
        ISimpleNumericComponentVM PageScalingScalePartVM { get; }
        IFeaturePartViewModel ScaleOffsetAlignmentPartVM { get; }
        string ScaledToFitDisplayName { get; }
        IFeaturePartViewModel TargetMediaSizePartVM { get; }
    }
}
