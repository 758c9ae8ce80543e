/*
 * Radio option view model with a checked state and an optional text label.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IRadioFeatureSimpleVM : IFeatureSimpleVM
    {
        bool IsChecked { get; set; }
        bool HasLabel { get; set; }
        string LabelText { get; set; }
    }
}
