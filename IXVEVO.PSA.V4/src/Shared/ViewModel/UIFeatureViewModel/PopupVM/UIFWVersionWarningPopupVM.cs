/*
 * Backs a warning popup that has no close button, one OK command and a don't-show-again checkbox,
 * with its title, body and support-link text read from the string dictionary. Init must be called
 * before OK is pressed, because it stores the window to close and loads the saved checkbox state
 * for the given queue. OK writes the checkbox state back through the same per-queue store and then
 * closes that window.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UIFWVersionWarningPopupVM : FeaturePopupViewModelBase, IUIFWVersionWarningPopupVM
    {
        private readonly IDontShowAgain _dontShowAgain;
        private ICurrentWindowWrapper _window;
        public UIFWVersionWarningPopupVM(IGPDStringDictionary gpdStringDictionary, IDontShowAgain dontShowAgain)
        {
            _dontShowAgain = dontShowAgain;
            IsCloseVisible = false;
            Commands.Add(new FeaturePopupCommand("IDS_OK", new RelayCommand(null, OnOK), true, gpdStringDictionary));
            CheckBoxText = gpdStringDictionary.GetString("IDS_DONT_SHOW_AGAIN_CHECKBOX");
            IsCheckBoxVisible = true;
            Text = gpdStringDictionary.GetString("IDS_FW_UPDATE_TEXT");
            SupportText = gpdStringDictionary.GetString("IDS_GET_SUPPORT_HYPERLINK");
            SupportUri = "https://support.vendor.example/drivers/printers";
            Title = gpdStringDictionary.GetString("IDS_FW_UPDATE_TITLE");
        }

        public string Text { get; }
        public string SupportText { get; }
        public string SupportUri { get; }
        /// <summary>
        /// Calling Init again with another queue re-reads the checkbox state for that queue and
        /// replaces any unsaved tick.
        /// </summary>
        public void Init(string queueName, ICurrentWindowWrapper window)
        {
            _window = window;
            _dontShowAgain.Init(queueName);
            IsCheckBoxChecked = _dontShowAgain.GetDontShowAgain();
        }

        private void OnOK(object obj)
        {
            _dontShowAgain.SetDontShowAgain(IsCheckBoxChecked);
            _window.Close();
        }
    }
}
