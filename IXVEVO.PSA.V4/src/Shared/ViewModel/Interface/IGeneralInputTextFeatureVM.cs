/*
 * Text input feature with a settable string value and read-only minimum and maximum lengths.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IGeneralInputTextFeatureVM
    {
        int MaxLength { get; }

        int MinLength { get; }

        string Value { get; set; }
    }
}
