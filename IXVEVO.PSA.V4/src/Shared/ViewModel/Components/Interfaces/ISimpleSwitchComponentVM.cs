/*
 * Contract for a two-state switch component that holds a bool IsChecked, a feature part, and the
 * FalseItem and TrueItem option view models.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface ISimpleSwitchComponentVM : IComponentViewModel
    {
        IOptionPartViewModel FalseItem { get; set; }

        bool IsChecked { get; set; }

        IOptionPartViewModel TrueItem { get; set; }

        IFeaturePartViewModel Part { get; set; }

    }
}
