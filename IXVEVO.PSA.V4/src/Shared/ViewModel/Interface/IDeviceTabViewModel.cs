/*
 * Contract for the device tab view model. It exposes the selected printer destination model, a
 * display name, a support URI and a firmware-update flag, plus commands for the information and
 * settings buttons. Initialize receives printer extension event args and is paired with
 * UnInitialize.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IDeviceTabViewModel : IViewModelBase
    {
        IPrinterDestinationModel SelectedPrinterDestinationModel { get; }
        string DisplayName { get; }
        string AutomationID { get; }

        bool IsFwUpdateNeeded { get; }
        string SupportUri { get; }
        ICommand InformationButtonClickedCommand { get; }
        ICommand SettingsButtonClickedCommand { get; }

        /// <summary>
        /// Unlike the read-only members above, these automation ID strings all have setters, so an
        /// implementation or view can assign them at any time.
        /// </summary>
        string DeviceTabIdsPrinterAutomationId { get; set; }
        string DeviceTabSelectedPrinterDestinationModelAutomationId { get; set; }
        string DeviceTabPrinterNameComboboxAutomationId { get; set; }
        string DeviceTabIdsRefreshButtonToolTipAutomationId { get; set; }
        string DeviceTableDummyButtonAutomationId { get; set; }

        string DeviceTabAboutButtonAutomationId { get; set; }
        string DeviceTabSettingButtonAutomationId { get; set; }

        void Initialize(IPrinterExtensionEventArgsBase args);
        void UnInitialize();
    }
}
