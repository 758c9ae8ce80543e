/*
 * Checkbox-style component for a feature part. IsChecked is paired with TrueItem and FalseItem,
 * the option parts for the two states.
 */
using VM = IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IPageMirrorImageComponentVM : IComponentViewModel
    {
        VM.IOptionPartViewModel FalseItem { get; set; }
        bool IsChecked { get; set; }
        VM.IOptionPartViewModel TrueItem { get; set; }
        VM.IFeaturePartViewModel Part { get; set; }
    }
}
