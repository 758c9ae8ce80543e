/*
 * Simple combo component with more-option support that adds an InputBinPartChanged event.
 */
using VM = IXVEVO.PSA.V4.Shared.ViewModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IInputBinComponentVM : ISimpleComboComponentVM, Interface.IHasMoreOption
    {
        event InputBinPartChangedHandler InputBinPartChanged;
    }
}
