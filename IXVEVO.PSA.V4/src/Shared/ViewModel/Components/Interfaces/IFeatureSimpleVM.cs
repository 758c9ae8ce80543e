/*
 * Minimal feature view model: a display name for the UI and a MultiTypeWrapper name, with change
 * notification.
 */
using IXVEVO.PSA.PrintSchema.Utils;
using System.ComponentModel;
using VM = IXVEVO.PSA.V4.Shared.ViewModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IFeatureSimpleVM : VM.Interface.IViewModelBase, INotifyPropertyChanged
    {
        string DisplayName { get; }
        MultiTypeWrapper Name { get; }
    }
}
