/*
 * Backs the device tab. It exposes the selected printer's display and model names, a fixed support
 * address, a firmware-update flag and bindable automation IDs, and it opens an about popup from
 * the information button. The constructor builds the automation IDs and registers fallback text
 * for three string keys. Initialize must then run to create the information command and check
 * firmware for the queue, and UnInitialize drops the commands. The about popup is built anew on
 * each click, and both its close and OK commands step the modal service back.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;
using RalbeTia;
using System.Collections.Generic;
using System.Windows.Input;
using IXVEVO.PSA.PrintSchema;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using IXVEVO.PSA.V4.Shared.Model;

using System.Runtime.CompilerServices;

// ReSharper disable StringLiteralTypo

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    public class DeviceTabViewModel : ViewModelBase, IDeviceTabViewModel
    {
        private readonly IGPDStringDictionary _gpdStringDictionary;
        private readonly IDeviceTabModel _deviceTabModel;
        private readonly IPopupManager _popupManager;
        private readonly ILocalizationHelper _localizationHelper;
        private readonly ICompositionModel _compositionModel;
        private readonly IPrintSchemaBooleanTrueValueDictionary _trueValueDict;
        private readonly ISettingsPopupModel _settingsPopupModel;
        private readonly IComponentViewModelDictionary _componentViewModelDictionary;
        private readonly IStringWrapper _string;
        private readonly IPSALogger _log;
        private readonly IFWVersionChecker _fwVersionChecker;
        /// <summary>
        /// Read through the device tab model on each access, so it follows the current selection,
        /// but no change notification is raised here when that selection changes.
        /// </summary>
        public IPrinterDestinationModel SelectedPrinterDestinationModel => _deviceTabModel.SelectedPrinterDestinationModel;
        public string DisplayName => SelectedPrinterDestinationModel.DisplayName;
        /// <summary>
        /// Uses the model name, not the display name, as the identifier.
        /// </summary>
        public string AutomationID => SelectedPrinterDestinationModel.ModelName;
        /// <summary>
        /// False until Initialize runs; the private setter raises no PropertyChanged, so a view
        /// bound earlier is not told of the new value.
        /// </summary>
        public bool IsFwUpdateNeeded { get; private set; }
        /// <summary>
        /// Fixed value that does not depend on the selected printer.
        /// </summary>
        public string SupportUri { get => "https://support.vendor.example/drivers/printers"; }

        /// <summary>
        /// Null until Initialize creates it and again after UnInitialize.
        /// </summary>
        public ICommand InformationButtonClickedCommand { get; private set; }
        public ICommand SettingsButtonClickedCommand { get; private set; }

        /// <summary>
        /// Automation Id for the application IDs Printer label. (eg. "Printer")
        /// </summary>
        private string _DeviceTabIdsPrinterAutomationId;
        public string DeviceTabIdsPrinterAutomationId
        {
            get => _DeviceTabIdsPrinterAutomationId;
            set
            {
                _DeviceTabIdsPrinterAutomationId = value;
                // The literal must match the property name exactly for bindings to refresh; each
                // of these setters notifies on every assignment, even when the value is unchanged.
                OnPropertyChanged("DeviceTabIdsPrinterAutomationId");
            }
        }

        /// <summary>
        /// Automation Id for the selected printer destination model.
        /// </summary>
        private string _DeviceTabSelectedPrinterDestinationModelAutomationId;
        public string DeviceTabSelectedPrinterDestinationModelAutomationId
        {
            get => _DeviceTabSelectedPrinterDestinationModelAutomationId;
            set
            {
                _DeviceTabSelectedPrinterDestinationModelAutomationId = value;
                OnPropertyChanged("DeviceTabSelectedPrinterDestinationModelAutomationId");
            }
        }

        /// <summary>
        /// Automation Id for the application printer name combobox.
        /// </summary>
        private string _DeviceTabPrinterNameComboboxAutomationId;
        public string DeviceTabPrinterNameComboboxAutomationId
        {
            get => _DeviceTabPrinterNameComboboxAutomationId;
            set
            {
                _DeviceTabPrinterNameComboboxAutomationId = value;
                OnPropertyChanged("DeviceTabPrinterNameComboboxAutomationId");
            }
        }

        /// <summary>
        /// Automation Id for the application refresh button tooltip.
        /// </summary>
        private string _DeviceTabIdsRefreshButtonToolTipAutomationId;
        public string DeviceTabIdsRefreshButtonToolTipAutomationId
        {
            get => _DeviceTabIdsRefreshButtonToolTipAutomationId;
            set
            {
                _DeviceTabIdsRefreshButtonToolTipAutomationId = value;
                OnPropertyChanged("DeviceTabIdsRefreshButtonToolTipAutomationId");
            }
        }

        /// <summary>
        /// Automation Id for the device table dummy button.
        /// </summary>
        private string _DeviceTableDummyButtonAutomationId;
        public string DeviceTableDummyButtonAutomationId
        {
            get => _DeviceTableDummyButtonAutomationId;
            set
            {
                _DeviceTableDummyButtonAutomationId = value;
                OnPropertyChanged("DeviceTableDummyButtonAutomationId");
            }
        }

        /// <summary>
        /// Automation Id for the information button.
        /// </summary>
        private string _DeviceTabAboutButtonAutomationId;
        public string DeviceTabAboutButtonAutomationId
        {
            get => _DeviceTabAboutButtonAutomationId;
            set
            {
                _DeviceTabAboutButtonAutomationId = value;
                OnPropertyChanged("DeviceTabAboutButtonAutomationId");
            }
        }

        /// <summary>
        /// Automation Id for the Setting button.
        /// </summary>
        private string _DeviceTabSettingButtonAutomationId;
        public string DeviceTabSettingButtonAutomationId
        {
            get => _DeviceTabSettingButtonAutomationId;
            set
            {
                _DeviceTabSettingButtonAutomationId = value;
                OnPropertyChanged("DeviceTabSettingButtonAutomationId");
            }
        }

        public DeviceTabViewModel(
            ICompositionModel compositionModel,
            IDeviceTabModel deviceTabModel,
            ISettingsPopupModel settingsPopupModel,
            IComponentViewModelDictionary componentViewModelDictionary,
            IGPDStringDictionary gpdStringDictionary,
            IPopupManager popupManager,
            ILocalizationHelper localizationHelper,
            IStringWrapper s,
            IPSALogger log,
            IPrintSchemaBooleanTrueValueDictionary trueValueDict,
            IFWVersionChecker fwVersionChecker)
        {
            _trueValueDict = trueValueDict;
            _fwVersionChecker = fwVersionChecker;
            _settingsPopupModel = settingsPopupModel;
            _deviceTabModel = deviceTabModel;
            _compositionModel = compositionModel;
            _gpdStringDictionary = gpdStringDictionary;
            _popupManager = popupManager;
            _componentViewModelDictionary = componentViewModelDictionary;
            _localizationHelper = localizationHelper;
            _string = s;
            _log = log;

            // Backing fields are set directly rather than through the setters, so no change
            // notifications fire during construction.
            _DeviceTabIdsPrinterAutomationId = CreateAutomationID(ViewModelType.Component, "DeviceTabIdsPrinter");
            _DeviceTabSelectedPrinterDestinationModelAutomationId = CreateAutomationID(ViewModelType.Component, "DeviceTabSelectedPrinterDestinationModel");
            _DeviceTabPrinterNameComboboxAutomationId = CreateAutomationID(ViewModelType.Component, "DeviceTabPrinterNameCombobox");
            _DeviceTabIdsRefreshButtonToolTipAutomationId = CreateAutomationID(ViewModelType.Component, "DeviceTabIdsRefreshButtonToolTip");
            _DeviceTableDummyButtonAutomationId = CreateAutomationID(ViewModelType.Component, "DeviceTableDummyButton");
            _DeviceTabAboutButtonAutomationId = CreateAutomationID(ViewModelType.Component, "DeviceTabAboutButton");
            _DeviceTabSettingButtonAutomationId = CreateAutomationID(ViewModelType.Component, "DeviceTabSettingButton");

            // Runs in the constructor so the three keys are registered before any view or popup
            // looks them up.
            SupportBackwardCompatibility();
        }

        /// <summary>
        /// Uses only the queue name from the event arguments; calling it again replaces the command
        /// and re-checks firmware.
        /// </summary>
        public void Initialize(IPrinterExtensionEventArgsBase args)
        {
            InformationButtonClickedCommand = new RelayCommand(null,
            (y) =>
                {
                    OnInformationButtonClicked(y);
                });
            // Decided once per Initialize, so a firmware change is not reflected until Initialize
            // runs again.
            IsFwUpdateNeeded = _fwVersionChecker.NeedsFWUpdate(args.QueueName);
        }

        private void SupportBackwardCompatibility()
        {
            AddMissingStrings();
        }

        private void AddMissingStrings()
        {
            // English fallback text for the printer label and the about and settings tooltips.
            var dict = new Dictionary<string, string>
            {
                ["IDS_PRINTER"] = "Printer",
                ["IDS_ABOUT_BUTTON_TOOLTIP"] = "About this driver",
                ["IDS_SETTINGS_BUTTON_TOOLTIP"] = "Preferences"
            };

            _gpdStringDictionary.AddStrings(dict);
        }

        /// <summary>
        /// Clears both commands so bound controls lose them; Initialize must run again to restore
        /// the information command.
        /// </summary>
        public void UnInitialize()
        {
            InformationButtonClickedCommand = null;
            SettingsButtonClickedCommand = null;
        }
        /// <summary>
        /// Builds a fresh about popup on every click from the composition model and string
        /// dictionary, then shows it through the popup manager.
        /// </summary>
        private void OnInformationButtonClicked(object obj)
        {
            var aboutPopup = new UIAboutPopupVM(_compositionModel, _gpdStringDictionary, _string);

            aboutPopup.CloseCommand = new RelayCommand(null,
                (x) =>
                {
                    // Closing the popup steps the modal service back with false.
                    _popupManager.GlobalPopupServices.ModalService.GoBackward(false);
                });

            // The OK button's label comes from the IDS_OK string key, and unlike the close command
            // it calls GoBackward with true.
            aboutPopup.Commands.Add(new FeaturePopupCommand("IDS_OK", new RelayCommand(null, (x) => { _popupManager.GlobalPopupServices.ModalService.GoBackward(true); }), true, _gpdStringDictionary));

            _popupManager.ShowPopupDialog(aboutPopup, null);            
        }
    }
}
