/*
 * Contract for a text box component bound to a feature part, with a settable description and a
 * read-only DisallowedPattern string.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface ISimpleTextBoxComponentVM : IComponentViewModel
    {
        string Description { get; set; }

        string DisallowedPattern { get; }

        IFeaturePartViewModel Part { get; set; }

    }
}
