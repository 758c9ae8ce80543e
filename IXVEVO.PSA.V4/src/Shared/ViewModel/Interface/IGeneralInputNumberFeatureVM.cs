/*
 * Integer input feature with a settable value and read-only minimum and maximum bounds.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IGeneralInputNumberFeatureVM : IGeneralInputFeatureBaseVM
    {
        int MaxValue { get; }

        int MinValue { get; }

        int Value { get; set; }

    }
}
