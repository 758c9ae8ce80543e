/*
 * Replaces a feature's option item collection and its selected option in a single call.
 */
using System.Collections.ObjectModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IForceItemsChange
    {
        void ForceItemSourceChange(ObservableCollection<IOptionPartViewModel> items, IOptionPartViewModel selectedItem);
    }
}
