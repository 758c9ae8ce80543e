/*
 * Combo-box component bound to one feature part, with an editable description and more-option
 * support.
 */
using VM = IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface ISimpleComboComponentVM : IComponentViewModel, Interface.IHasMoreOption
    {
        string Description { get; set; }
        VM.IFeaturePartViewModel Part { get; set; }
    }
}
