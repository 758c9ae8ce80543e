/*
 * About popup contract that exposes read-only driver, model, version and printer language strings.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    public interface IUIAboutPopupVM : IFeaturePopupViewModelBase
    {
        string DriverName { get; }
        string ModelName { get; }
        string Version { get; }
        string PrinterLanguage { get; }
    }
}
