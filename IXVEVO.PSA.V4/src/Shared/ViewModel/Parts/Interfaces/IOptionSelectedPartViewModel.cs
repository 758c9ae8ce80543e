/*
 * Option part that also carries a settable IsSelected flag.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces
{
    public interface IOptionSelectedPartViewModel : IOptionPartViewModel
    {
        bool IsSelected { get; set; }
    }
}
