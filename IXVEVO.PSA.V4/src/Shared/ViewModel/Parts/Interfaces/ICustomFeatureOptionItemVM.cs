/*
 * Declares a callback that receives an option view model to delete, and a contract for custom
 * option items with a custom-button command and an IsCustom flag.
 */
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces
{
    public delegate void DeleteOptionPartViewModel(IOptionPartViewModel option);

    public interface ICustomFeatureOptionItemVM
    {
        ICommand CustomButtonClicked { get; set; }

        bool IsCustom { get; set; }
    }
}
