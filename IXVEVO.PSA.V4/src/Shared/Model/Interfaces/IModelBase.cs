/*
 * Change-notification contract that adds a separate FeatureChanged event beside PropertyChanged.
 */
using System.ComponentModel;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    public interface IModelBase : INotifyPropertyChanged
    {
        event PropertyChangedEventHandler FeatureChanged;
    }
}
