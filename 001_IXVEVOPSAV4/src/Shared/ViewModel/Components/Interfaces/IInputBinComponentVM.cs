using VM = IXVEVO.PSA.V4.Shared.ViewModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    /// <summary>
    /// When input bin feature part changed
    /// </summary>
    /// <param name="part"></param>
    public delegate void InputBinPartChangedHandler(VM.Parts.Interfaces.IFeaturePartViewModel part);

    /// <summary>
    /// Input bin combo box that also raises an event when its part changes.
    /// </summary>
    public interface IInputBinComponentVM : ISimpleComboComponentVM, Interface.IHasMoreOption
    {
        event InputBinPartChangedHandler InputBinPartChanged;
    }
}
