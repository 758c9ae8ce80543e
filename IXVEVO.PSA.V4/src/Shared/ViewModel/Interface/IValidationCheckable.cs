/*
 * Exposes a read-only flag that says whether a component is valid.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IValidationCheckable
    {
        bool IsComponentValid { get; }
    }
}
