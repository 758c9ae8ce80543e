/*
 * Tree node for feature groups: a named node with a parent group and an observable list of child
 * features.
 */
using System.Collections.ObjectModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IFeatureGroupBaseVM
    {
        IFeatureGroupBaseVM Parent { get; }
        ObservableCollection<IFeatureBaseVM> Child { get; }
        string Name { get; }

    }
}
