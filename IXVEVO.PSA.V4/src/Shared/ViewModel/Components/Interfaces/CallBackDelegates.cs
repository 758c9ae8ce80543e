/*
 * Two callback delegates: one takes a bool flag, the other an input-bin component view model.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public delegate void ScaleToFitChangedHandler(bool isScaleToFit);
    
    public delegate void InputBinPartChangedHandler(IInputBinComponentVM vm);
}
