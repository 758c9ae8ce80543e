/*
 * Base view model contract: property change notification, a separate FeatureChanged event of the
 * same handler type, and automation ID creation from a ViewModelType plus variable arguments.
 */
using System.ComponentModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public enum ViewModelType
    {
        Component, Part, Option
    }

    public interface IViewModelBase : INotifyPropertyChanged
    {
        event PropertyChangedEventHandler FeatureChanged;

        string CreateAutomationID(ViewModelType type, params object[] args);
    }
}
