/*
 * Common input feature contract with a read-only unit string and a mandatory flag.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IGeneralInputFeatureBaseVM
    {
        string Unit { get; }

        bool IsMandatory { get; }
    }
}
